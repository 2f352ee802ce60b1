/*
 * Holds the coins, the unlock flag and the chosen theme as static state, read from and written to
 * PlayerPrefs under "Coins" and "All Themes Unlocked"; Reset zeroes both and saves them.
 */
using UnityEngine;

public class Game
{
	// false: a test build, keeping the reset button and granting dummy purchases
	public static bool isReadyForAppStore = true;
	public static Themes currentTheme;
	public static int noOfCoinsLeft;
	public static int isAllThemeUnlocked;

	internal static void LoadGameSettings ()
	{
		noOfCoinsLeft = PlayerPrefs.GetInt ("Coins", 0);
		isAllThemeUnlocked = PlayerPrefs.GetInt ("All Themes Unlocked", 0);
	}

	internal static void SaveGameSettings ()
	{
		PlayerPrefs.SetInt ("Coins", noOfCoinsLeft);
		PlayerPrefs.SetInt ("All Themes Unlocked", isAllThemeUnlocked);
	}

	internal static void Reset ()
	{
		noOfCoinsLeft = 0;
		isAllThemeUnlocked = 0;
		SaveGameSettings ();
	}
}
