/*
 * Runs the main menu scene: on load it registers itself as the shared instance, loads saved
 * settings, shows the coin total and forces the camera aspect. On start it shows a banner and,
 * once per app run, counts menu visits in PlayerPrefs under "rateme", opening the rating panel
 * when the count reaches rateMeCount. Each button handler plays the tap sound before acting.
 */
using UnityEngine;

public class MainScreen : MonoBehaviour
{	
	
	public static MainScreen  instance;
	
	public GameObject storeScreenPopupPrefab;
	public TextMesh  totalCoinText;
	
	public GameObject resetButton;
	
	public int rateMeCount;
	public GameObject rateMePanel;

	/// <summary>
	/// Static, so it survives scene reloads and the rate check runs once per process rather than on
	/// every menu load.
	/// </summary>
	static bool isRateCheck = false;

	private string moreGamesLinkANDROID = "market://search?q=pub:Example+Games+Studio";
	private string moreGamesLinkIOS = "https://itunes.apple.com/us/developer/example-developer/id000000000";
	private string rateMeLinkANDROID = "market://details?id=" + "com.example.game";
	private string rateMeLinkIOS = "https://itunes.apple.com/us/app/example-app/id000000000?mt=8";


	void Awake ()
	{
		instance = this;
		Game.LoadGameSettings ();
		UpdateGUI ();
		
		Camera.main.aspect = 1.5f;
	}
	
	// Use this for initialization
	void Start ()
	{

		//if ready for app store, remove reset button
		if (Game.isReadyForAppStore) {
			Destroy (resetButton);
		}
		
		Debug.Log ("hackyhack: MainScreen.cs - awake function is called.");
		AdSettings.ShowBanner ();

		if (isRateCheck == false) {
			isRateCheck = true;
		
			int rateCount = PlayerPrefs.GetInt ("rateme", 0);
			rateCount += 1;
			// With rateMeCount 5, a stored 4 becomes 5, the panel opens and 0 is saved.
			if (rateCount >= rateMeCount)
			{
				rateCount = 0;
				ShowRateMePanel();
			}
			PlayerPrefs.SetInt ("rateme", rateCount);
		}
	}
	
	internal void OnPlayButtonClicked (Themes _currentTheme, GameObject themeButton)
	{
		SoundFxManager.instance.buttonTapSound.Play ();
		
		Game.currentTheme = _currentTheme;
		
		//prevent spamming
		Invoke ("_PlayButtonClicked", 1);
	}
	
	/// <summary>
	/// Called by name through Invoke one second after a play tap, so renaming it silently breaks
	/// the scene load.
	/// </summary>
	void _PlayButtonClicked ()
	{
		Application.LoadLevel ("Game Play");
	}
	
	void ResetButtonClicked ()
	{
		SoundFxManager.instance.buttonTapSound.Play ();
		
		Game.Reset ();
		// Reloading this scene reruns Awake, so the coin text shows the reset value.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	
	
	internal void UpdateGUI ()
	{
		totalCoinText.text = Game.noOfCoinsLeft.ToString ();
	}
	
	void ShowAdsButtonClicked ()
	{
		SoundFxManager.instance.buttonTapSound.Play ();
		
		MyChartboost.ShowRewardedVideo();
	}
	
	void OnBuyButtonClicked ()
	{
		// An existing store popup blocks a second one.
		if (StoreScreen.instance)
			return;
		
		SoundFxManager.instance.buttonTapSound.Play ();
		Instantiate (storeScreenPopupPrefab, Vector3.zero, Quaternion.identity);
	}
	
	void onWatchVideoRewardedClicked()
	{
		SoundFxManager.instance.buttonTapSound.Play ();
		Debug.Log("show reward video");
		MyChartboost.ShowRewardedVideo();
	}
	
	void UnlockAllThemeButtonClicked ()
	{
		SoundFxManager.instance.buttonTapSound.Play ();
		InAppController.instance.PurchaseProduct (InAppController.unlockAllThemeIdentifier);
	}

	void OnMoreGamesButtonClick()
	{
		SoundFxManager.instance.buttonTapSound.Play ();
		Application.OpenURL (moreGamesLinkANDROID);
	}

	void ShowRateMePanel()
	{
		SoundFxManager.instance.buttonTapSound.Play ();

		rateMePanel.SetActive (true);
	}

	public void OnRateMeButtonClick()
	{
		SoundFxManager.instance.buttonTapSound.Play ();

		// Pushes the counter below zero, e.g. 0 - 5 = -5, so with rateMeCount 5 the panel returns
		// only after ten more runs.
		PlayerPrefs.SetInt ("rateme", PlayerPrefs.GetInt ("rateme", 0) - rateMeCount);
		Application.OpenURL (rateMeLinkANDROID);
	}
	
}
