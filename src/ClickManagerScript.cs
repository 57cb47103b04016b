/*
 * Controls the menus of the game scene: it switches HUD panels, pauses and resumes, toggles sound,
 * drives the two power-up progress bars, and opens sharing, rating and store links. On start it
 * begins billing and analytics, gives a 500-coin bonus once per calendar date, caches UI
 * components, and restores the sound setting and any pending restart. Scene changes reload
 * "templeRun". The PlayerPrefs keys "GameState" and "LoadScreen" carry intent across that reload.
 * Other scripts call in for pause, game over and progress updates, and use its analytics object.
 */
using UnityEngine;
using System;

public class ClickManagerScript : MonoBehaviour
{
	// Hud for diffrent scene and window like main menu,game play game over etc
	public GameObject Main_menuHUD;
	public GameObject Game_playHUD;
	public GameObject Game_pauseHUD;
	public GameObject MovingPanel_GamePauseHUD;
	public GameObject Game_overHUD;
	public GameObject ShopHUD;
	public GameObject SoundBtn;
	public GameObject PauseSoundButton;
	public GameObject grid;
	public GameObject bgGrid;
	public GameObject _progressbar;
	public GameObject _multiplyerIcon;
	public GameObject _secondProgressbar;
	public GameObject _secondMultiplyerIcon;
	public GameObject FbButton;
	public GameObject MeCharacterHUD;
	public GameObject MissionHUD;
	public GameObject Splash;
	public GameObject DailyCoinsToken;
	public ScoreManager scoreScript;

	/// <summary>
	/// These sources are collected once in Start, so audio sources created later are not affected
	/// by the sound toggle.
	/// </summary>
	private AudioSource[] audioSources;
	private UISlicedSprite bg;
	private UISlicedSprite PauseSoundBtnBg;
	private UISlicedSprite LikedFbButtonBg;
	public MainScript _gameStateValue;
	private UISprite progressBar_Sprite;
	private UISprite secondProgressBar_Sprite;
	private UISlider slider;
	private UISlider secondSlider;
	private UILabel DailyTokenLabel;
	private string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";
	public NerdFlurry mNerdFlurry;
	/// <summary>
	/// Static, so other classes reach the same Android activity and sharing class; both are set in
	/// Start.
	/// </summary>
	public static AndroidJavaObject mCurrentActivity = null;
	/// <summary>
	/// Starts false, so the first settings click opens the grid.
	/// </summary>
	private bool settingsGridOpen;
	public static AndroidJavaClass mShareContext;
	// below string variable is variable is used for multiple public sharing like coomon for all app and add
	string shareCommon = "Hey Friend Download This Awesome Temple Zombie Runner Game for Free  Click Here :-     https://play.google.com/store/apps/details?id=com.norsavel.templezombierunner";
	/// <summary>
	/// Order matters here: the daily bonus needs DailyTokenLabel, and restoring sound needs bg and
	/// audioSources to be found first.
	/// </summary>
	void  Start ()
	{	
		IABAndroid.startCheckBillingAvailableRequest();
		// The label comes from the token's first child, so DailyCoinsToken needs at least one
		// child for this to work.
		DailyTokenLabel = DailyCoinsToken.transform.GetChild(0).gameObject.GetComponent<UILabel>();
		mNerdFlurry = new NerdFlurry ();
		mNerdFlurry.StartSession (FLURRY_API_KEY);
		mNerdFlurry.LogEvent ("3DJungleRunner Event", true);
		
		
		string todayDate = DateTime.Now.ToString("MM/dd/yyyy");
		// The bonus is given whenever the stored text differs from today's date text, which
		// includes the first launch when nothing is stored. The coins are saved before the date is
		// stored.
		if (!PlayerPrefs.GetString("Todaydate").Equals (todayDate)) {
			scoreScript.SaveCoins(500);
			DailyToken("500  Coins  Added");
			PlayerPrefs.SetString("Todaydate",todayDate);
		}
		audioSources = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
		bg = SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		PauseSoundBtnBg = PauseSoundButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		progressBar_Sprite = _multiplyerIcon.GetComponent<UISprite>();
		secondProgressBar_Sprite = _secondMultiplyerIcon.GetComponent<UISprite>();
		slider = _progressbar.GetComponent<UISlider>();
		secondSlider = _secondProgressbar.GetComponent<UISlider>();
		// FbButton is optional. When it is absent, LikedFbButtonBg stays null, and FbButtonClick
		// checks for that.
		if (FbButton != null) {
			LikedFbButtonBg = FbButton.GetComponent<UISlicedSprite>();
		}
		mCurrentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"); 
		mShareContext = new AndroidJavaClass("com.melrilin.sharingsdk.MainActivity");
		// A "restart" value stored by RestartClickBtn or RestartScreen before the reload skips the
		// main menu and goes straight into play.
		if(PlayerPrefs.GetString("GameState").Equals("restart"))
		{
			Main_menuHUD.SetActiveRecursively(false);
			Game_playHUD.SetActiveRecursively(true);
			_gameStateValue.gameState=GameState.GameRunning;	
		}
			
		// Any value other than "off", including no stored value, counts as sound on.
		if(PlayerPrefs.GetString("sound").Equals("off"))
		{
			bg.spriteName = "mute_button";
			StopSound();
		} else {
			bg.spriteName = "sound_button";
			StartSound();
		}
	}
	
	void OnApplicationPause(bool pause) {
		// Pauses only while play is running, so going to the background from a menu or after game
		// over changes nothing.
		if(pause && _gameStateValue.gameState == GameState.GameRunning) {
			PauseClickBtn();
		}
	}
	
	public void MoreApp() {
		Application.OpenURL("http://melrilin.mobi/webmoreapp/games/latestGames.php?packagename=com.common.game");
	}
	
	void PlayClickBtn ()
	{
		// An interstitial is requested only while "showAad" is 0; any other stored value skips it.
		if(PlayerPrefs.GetInt ("showAad") == 0) {
			AdMobAndroid.requestInterstital("YOUR_ADMOB_PUBLISHER_ID");
		}
		
		_gameStateValue.gameState=GameState.GameRunning;
		Main_menuHUD.SetActiveRecursively(false);
		Game_playHUD.SetActiveRecursively(true);
	}
	
	public void MeButtonClick() {
		Main_menuHUD.SetActiveRecursively(false);
		MeCharacterHUD.SetActiveRecursively(true);
	}
	
	public void BackButtonOnMeHUDClick() {
		PlayerPrefs.SetString("LoadScreen","LoadAdd");
		Application.LoadLevel("templeRun");
	}
	
	public void MissionBtnClick() {
		Main_menuHUD.SetActiveRecursively(false);
		MissionHUD.SetActiveRecursively(true);
	}
	
	public void FbButtonClick() {
		// The reward is given once: while the flag is 0 (the default), it grants 1000 coins, then
		// stores 1 so later taps do nothing.
		if(PlayerPrefs.GetInt("FacebookButton") == 0) {
			scoreScript.SaveCoins(1000);
			Application.OpenURL("https://www.facebook.com/drasaria");
			if (LikedFbButtonBg != null) {
				LikedFbButtonBg.spriteName = "fb-desaturat";
			}
			PlayerPrefs.SetInt("FacebookButton", 1);
			mNerdFlurry.LogEvent ("Fb button clicked to earn 1000 coins", false);
		}
	}
	
	public void EarnCoinsButton() {
		TapjoyPlugin.ShowOffers();
	}
	
	void ShopClickBtn ()
	{
		mNerdFlurry.LogEvent ("Shop Button Clicked", false);
		Main_menuHUD.SetActiveRecursively(false);
		ShopHUD.SetActiveRecursively(true);
	}
	
	public void MainMenuRateThisAppClick() {
		mNerdFlurry.LogEvent ("Rate this app Button Clicked", false);
		Application.OpenURL("market://details?id=com.norsavel.templezombierunner");
	}
	
	public void settinsclick(){
		// Both grids move together between two fixed heights over 0.5 s, and the flag records
		// which height they were sent to.
		if(settingsGridOpen==false)
		{
			TweenPosition.Begin(bgGrid.gameObject, 0.5f, new Vector3(0.0f, 1.81496f, 0.0f));
			TweenPosition.Begin(grid.gameObject, 0.5f, new Vector3(0.0f, 1.81496f, 0.0f));
			settingsGridOpen = true;
		}
		else
		{
			TweenPosition.Begin(bgGrid.gameObject, 0.5f, new Vector3(0.0f, -137.095f, 0.0f));
			TweenPosition.Begin(grid.gameObject, 0.5f, new Vector3(0.0f, -137.095f, 0.0f));
			settingsGridOpen = false;
		}
	}
	
	void SoundClickBtn() {
		// The sprite name holds the sound state: "sound_button" means on, and anything else counts
		// as off. The main and pause buttons are kept matching, and the choice is stored for Start
		// and the pause screen to read.
		if(bg.spriteName == "sound_button") {
			PlayerPrefs.SetString("sound","off");
			bg.spriteName = "mute_button";
			PauseSoundBtnBg.spriteName = "mute_button";
			StopSound();
		} else {
			PlayerPrefs.SetString("sound", "on");
			bg.spriteName = "sound_button";
			PauseSoundBtnBg.spriteName = "sound_button";
			StartSound();
		}
	}
	
	public void PauseClickBtn() {
		// Does nothing after game over. A timeScale of 0 stops time-based updates until a resume
		// or a reload sets it back to 1.
		if(_gameStateValue.gameState != GameState.GameOver) {
			_gameStateValue.gameState=GameState.GamePaused;
			Time.timeScale = 0.0f;
			Game_pauseHUD.SetActiveRecursively(true);
			TweenPosition.Begin(MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(56.9537f, 0f, 15.66136f));
		}
	}
	
	public void showProgressPowerImage(string power) {
		progressBar_Sprite.spriteName = power;
		_multiplyerIcon.SetActiveRecursively (true);
		_progressbar.SetActiveRecursively (true);
	}
	
	public void showSecondProgressPowerImage(string secondpower) {
		secondProgressBar_Sprite.spriteName = secondpower;
		_secondMultiplyerIcon.SetActiveRecursively (true);
		_secondProgressbar.SetActiveRecursively (true);
	}
	
	public void invisibleProgressPowerImage() {
		_multiplyerIcon.SetActiveRecursively (false);
		_progressbar.SetActiveRecursively (false);
	}
	
	public void invisibleSecondProgressPowerImage() {
		_secondMultiplyerIcon.SetActiveRecursively (false);
		_secondProgressbar.SetActiveRecursively (false);
	}
	
	/// <summary>
	/// Values below 0.01 count as empty and hide the bar and its icon. For example, 0.005 hides
	/// them, while 0.01 keeps them shown.
	/// </summary>
	public void progressSliderUpdate(float x) {
		slider.sliderValue = x;
		if (x < 0.01f) {
			invisibleProgressPowerImage ();
		}
	}
	
	public void secondProgressSliderUpdate(float x) {
		secondSlider.sliderValue = x;
		if (x < 0.01f) {
			invisibleSecondProgressPowerImage ();
		}
	}
	
	
	public void shareButtonWhatsApp() {
		mShareContext.CallStatic ("whatAppSharing", new object[]{shareCommon});
	}
	
	public void shareButtonCommon() {
		mShareContext.CallStatic ("commomnSharing", new object[]{shareCommon});
	}
	
	void HomeClickBtn() {
		// Time.timeScale is global and keeps its value across a scene load, so it is reset before
		// loading; otherwise a paused value of 0 would freeze the new scene.
		Time.timeScale = 1.0f;
		PlayerPrefs.SetString("LoadScreen","LoadAdd");
		PlayerPrefs.SetString("GameState","Home");
		Application.LoadLevel("templeRun");
	}
	
	void RestartClickBtn() {
		Time.timeScale = 1.0f;
		PlayerPrefs.SetString("GameState","restart");
		Application.LoadLevel("templeRun");
	}
	
	void ResumeClickBtn() {
		Time.timeScale = 1.0f;
		_gameStateValue.gameState=GameState.GameRunning;
		// The panel slides out over 0.5 s and is disabled at 0.6 s, just after the tween has
		// finished.
		TweenPosition.Begin(MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(-65.36075f, 0f, 0f));
		Invoke("DisableGamePauseHUD", 0.6f);
	}
	
	void DisableGamePauseHUD() {
		Game_pauseHUD.SetActiveRecursively(false);
	}
	
	public void CallingGameOver(){
		// Waits one second before swapping the play HUD for the game-over HUD.
		Invoke("CallingAfterGameOver",1f);
	}
	
	private void CallingAfterGameOver(){
		Game_playHUD.SetActiveRecursively(false);
		Game_overHUD.SetActiveRecursively(true);
	}
	
	void HomeScreen() {
		PlayerPrefs.SetString("LoadScreen","LoadAdd");
		PlayerPrefs.SetString("GameState",null);
		Application.LoadLevel("templeRun");
	}
	
	void RestartScreen() {
		PlayerPrefs.SetString("GameState","restart");
		Application.LoadLevel("templeRun");
	}
	
	void StartSound() {
		foreach(AudioSource audio in audioSources) {
			audio.mute = false;
		}
	}
	
	void StopSound() {
		foreach(AudioSource audio in audioSources) {
			audio.mute = true;
		}
	}
	
	void OnApplicationQuit() {
		PlayerPrefs.SetString("GameState",null);
	}
	
	// Daily token work
	void DailyToken(string TokenValue) {
		// The token slides in over 1 s. At 3 s ResetDailyToken slides it back out over 1 s, and
		// DeactiveToken hides it one second after that.
		DailyCoinsToken.SetActiveRecursively(true);
		DailyTokenLabel.text = TokenValue;
		TweenPosition.Begin(DailyCoinsToken, 1f, new Vector3(0.0f, 417.92f, 0.0f));
		Invoke("ResetDailyToken", 3f);
	}
	
	void ResetDailyToken() {
		TweenPosition.Begin(DailyCoinsToken, 1f, new Vector3(0.0f, 511.8535f, 0.0f));
		Invoke("DeactiveToken", 1f);
	}
	
	void DeactiveToken() {
		DailyCoinsToken.SetActiveRecursively(false);
	}
}
