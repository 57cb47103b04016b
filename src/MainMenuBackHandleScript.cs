/*
 * Handles back presses on the main menu. On start, it shows ads when "showAad" is 0. On escape, it
 * either shows a rate dialog or quits. "rateapp" counts the escapes that show the dialog or quit.
 * The dialog appears on even, nonzero counts unless the user has already opened the rating page.
 * backValue becomes true one second after each enable, so escape does nothing right after the menu
 * appears.
 */
using UnityEngine;
using System;
using System.Collections;

public class MainMenuBackHandleScript: MonoBehaviour {
	public GameObject SensetivitySelectHud;
	public GameObject highScoreHud;
	bool backValue;
	public GameObject RateDialogBox;
	public ClickManagerScript clickManager;
	
	public MainMenuBackHandleScript() {
		
	}
	
	void Start() {
		if (PlayerPrefs.GetInt ("showAad") == 0) {
			AdMobAndroid.hideBanner(true);
			// The banner is hidden, created and then shown again in this order.
			AdMobAndroid.createBanner (AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.TOP_CENTER);
			AdMobAndroid.hideBanner(false);

			TapjoyPlugin.GetTapPoints();
			StartApp.StartAppWrapper.showAd();
		}
		
	}
	
	void OnEnable()
	{
		StartCoroutine("EnableBackAfterDelay");
	}
	
	void OnDisable()
	{
		backValue=false;
	}
	
	IEnumerator EnableBackAfterDelay() {
		yield return new WaitForSeconds(1f);
		backValue=true;
	}
	
	void Update() {		
		if(Input.GetKeyDown("escape") && !SensetivitySelectHud.active) {
			// Traced: a count of 0 quits and stores 1. A count of 2 shows the dialog and stores 3.
			// With the dialog open, backValue stays false, so further escapes fall through. A
			// count of 3 quits and stores 4, so the next counted escape shows the dialog again.
			if( PlayerPrefs.GetInt("rateapp")%2==0 && PlayerPrefs.GetInt("rateapp")!=0 && !PlayerPrefs.GetString("ratequit").Equals("yes") && backValue==true){
				backValue=false;
				PlayerPrefs.SetInt("rateapp",PlayerPrefs.GetInt("rateapp")+1);
				RateDialogBox.SetActiveRecursively(true);
			} else if (backValue==true) {
				PlayerPrefs.SetInt("rateapp",PlayerPrefs.GetInt("rateapp")+1);
				backValue=false;
				clickManager.mNerdFlurry.EndSession();
				Application.Quit();
			} else if (PlayerPrefs.GetString("ratequit").Equals("yes") && PlayerPrefs.GetInt("onetimecall")!=1) {
				PlayerPrefs.SetInt("onetimecall",1);
				clickManager.mNerdFlurry.EndSession();
				Application.Quit();
			}
		}
			
	}
	
	void RateLaterButton() {
		clickManager.mNerdFlurry.EndSession();
		Application.Quit();
	}
	
	void OnApplicationQuit() {
	}
	void ShowRateLink() {
		Application.OpenURL("market://details?id=com.norsavel.templezombierunner");
		// Storing "yes" stops the rate dialog from being shown again.
		PlayerPrefs.SetString("ratequit","yes");
		RateDialogBox.SetActiveRecursively(false);
	}
	
	void TochSelectBtnClick() {
		SensetivitySelectHud.SetActiveRecursively(true);
	}
	
	void HighScoreBtnClick() {
		gameObject.SetActiveRecursively(false);
		highScoreHud.SetActiveRecursively(true);
	}
}
