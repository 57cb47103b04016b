/*
 * On start, hides both power-up bars, loads ads and hides the banner when "showAad" is 0, and logs
 * which character index from "ME" is being played. During play, holding escape pauses through
 * ClickManagerScript.
 */
using UnityEngine;

public class GamePlayBackHandleScript : MonoBehaviour
{
	public ClickManagerScript clickManager;
	public float pauseTimeValue;
	
	public GamePlayBackHandleScript()
	{
	}
	
	void Awake()
	{
	}
	
	void Start()
	{
		clickManager.invisibleProgressPowerImage ();
		clickManager.invisibleSecondProgressPowerImage ();
		if (PlayerPrefs.GetInt ("showAad") == 0) {
			StartApp.StartAppWrapper.loadAd();
			AdMobAndroid.hideBanner(true);
		}
		
		SendLogEvents (PlayerPrefs.GetInt ("ME"));
	}
	
	void Update()
	{	
		// Time.deltaTime is 0 while timeScale is 0, so a held escape key does not keep pausing
		// again once the game is paused.
		if (Input.GetKey ("escape") && Time.deltaTime != 0) {
			pauseTimeValue = Time.realtimeSinceStartup;
			clickManager.PauseClickBtn ();

				
		}
		
	}
	
	/// <summary>
	/// Only indexes 0, 1 and 2 are logged; any other value sends no event.
	/// </summary>
	void SendLogEvents(int index) {
		if (index == 0) {
			clickManager.mNerdFlurry.LogEvent ("User Played With JOSEPH", false);
		}
		else if (index == 1) {
			clickManager.mNerdFlurry.LogEvent ("User Played With HONG", false);
		}
		else if (index == 2) {
			clickManager.mNerdFlurry.LogEvent ("User Played With OLIVIA", false);
		}
		
	}
}
