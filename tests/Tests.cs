/*
 * xUnit tests drive the game through the stub engine and check the printed text and the
 * PlayerPrefs files. All state is static and shared, so the constructor clears saved prefs and
 * resets both flags and the level hook before each test. The last test instead runs the built
 * program as five separate processes in one fresh folder, so prefs carry over from launch to
 * launch.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Tests
{
	public Tests ()
	{
		// Creating the folder first keeps Delete from throwing when it does not exist yet.
		Directory.CreateDirectory ("PlayerPrefs");
		Directory.Delete ("PlayerPrefs", true);
		Game.isReadyForAppStore = true;
		OpenIABTest.pays = false;
		Application.onLevelLoad = Example.BuildLevel;
	}

	[Fact]
	public void MenuShowsStoredCoinsAndResetClearsThem ()
	{
		PlayerPrefs.SetInt ("Coins", 70);
		PlayerPrefs.SetInt ("All Themes Unlocked", 1);
		Application.LoadLevel (0);
		Assert.Equal ("70", MainScreen.instance.totalCoinText.text);
		Assert.Equal (1.5f, Camera.main.aspect);
		// A non-null object converts to false only once it is destroyed, so an app-store build
		// removed the reset button.
		Assert.False (MainScreen.instance.resetButton);
		Example.Send ("ResetButtonClicked");
		Assert.Equal ("0", MainScreen.instance.totalCoinText.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("All Themes Unlocked"));
	}

	[Fact]
	public void PlayLoadsGamePlayOneSecondLater ()
	{
		Application.LoadLevel (0);
		MainScreen.instance.OnPlayButtonClicked (Themes.Theme2, null);
		Assert.Equal (Themes.Theme2, Game.currentTheme);
		MonoBehaviour.Wait (0.5f);
		Assert.Equal ("Main Menu", Application.loadedLevelName);
		MonoBehaviour.Wait (0.5f);
		Assert.Equal ("Game Play", Application.loadedLevelName);
	}

	[Fact]
	public void Purchases ()
	{
		Application.LoadLevel (0);
		var menu = MainScreen.instance;
		Example.Send ("UnlockAllThemeButtonClicked");
		Assert.Same (menu, MainScreen.instance);
		Assert.Equal (0, Game.isAllThemeUnlocked);

		OpenIABTest.pays = true;
		Example.Send ("UnlockAllThemeButtonClicked");
		Assert.Equal (1, PlayerPrefs.GetInt ("All Themes Unlocked"));
		// The failed purchase left the menu in place, while the paid unlock brought a new
		// MainScreen.
		Assert.NotSame (menu, MainScreen.instance);

		Application.LoadLevel (1);
		Example.Send ("PurchaseProduct", InAppController.coinPack1IAPIdentifier);
		Assert.Equal ("10000", GUIManager.instance.totalCoinText.text);
		Assert.Equal (10000, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Has Done IAP"));
	}

	[Fact]
	public void TestBuildGrantsPurchaseAfterThreeSeconds ()
	{
		Game.isReadyForAppStore = false;
		Application.LoadLevel (0);
		Assert.True (MainScreen.instance.resetButton);
		Example.Send ("PurchaseProduct", InAppController.coinPack2IAPIdentifier);
		// With isReadyForAppStore false, the coin pack comes from a timed invoke: nothing at two
		// seconds, then 30000 coins at three.
		MonoBehaviour.Wait (2);
		Assert.Equal ("0", MainScreen.instance.totalCoinText.text);
		MonoBehaviour.Wait (1);
		Assert.Equal ("30000", MainScreen.instance.totalCoinText.text);
	}

	[Fact]
	public void FifthLaunchShowsRateMe ()
	{
		var folder = Directory.CreateTempSubdirectory ().FullName;
		string Launch (string input)
		{
			var process = Process.Start (new ProcessStartInfo ("dotnet", typeof (Example).Assembly.Location) { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true });
			process.StandardInput.Write (input);
			process.StandardInput.Close ();
			return process.StandardOutput.ReadToEnd ();
		}
		// The first four launches, given no input, must not show the rate-me panel.
		for (int i = 0; i < 4; i++)
			Assert.DoesNotContain ("rate-me", Launch (""));
		// Each line of input sends one button message to the fifth launch, and its output is
		// checked for what each click prints.
		var fifth = Launch ("ResetButtonClicked\nOnRateMeButtonClick\nOnMoreGamesButtonClick\nShowAdsButtonClicked\nonWatchVideoRewardedClicked\nOnBuyButtonClicked\nOnBuyButtonClicked\n");
		Assert.Equal (1, Regex.Count (fifth, "rate-me panel shown"));
		Assert.Contains ("banner ad asked for", fifth);
		Assert.Contains ("opened market://details", fifth);
		Assert.Contains ("opened market://search", fifth);
		Assert.Equal (2, Regex.Count (fifth, "rewarded video asked for"));
		Assert.Equal (1, Regex.Count (fifth, "store popup shown"));
		Assert.Equal ("-5", File.ReadAllText (folder + "/PlayerPrefs/rateme"));
	}
}
