/*
 * Shows the player's current mission on the mission screen. Each time the object is enabled, it
 * asks ScoreManager for the mission index and fills the number and text labels from a fixed table.
 * The Escape key, the back button and the in-app button each swap this HUD for another one.
 */
using UnityEngine;

public class MissionScript : MonoBehaviour {
	
	
	public GameObject InaAppHud;
	public UILabel MissionNo;
	public UILabel MissionTxt;
	public ScoreManager scoreManagerScript;
	public UISprite Checked;
	public GameObject MissionHUD;
	public GameObject Main_menuHUD;
	void Start()
	{
		AdMobAndroid.hideBanner(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			MissionHUD.SetActiveRecursively(false);
			Main_menuHUD.SetActiveRecursively(true);
			
		}
	}
	
	void BackButtonOnMissionClick()
	{
		MissionHUD.SetActiveRecursively(false);
		Main_menuHUD.SetActiveRecursively(true);
	}
	
	void OnEnable()
	{
		// Refreshes on every enable, so reopening the screen shows whatever index ScoreManager
		// holds at that moment.
		SelectMission(scoreManagerScript.GetMissionNumber());
	}
	
	void SelectMission(int mission)
	{
		// Indexes 0 to 10 are handled; any other value leaves both labels as they were. Index 10
		// repeats the text of index 9 and also switches the Checked sprite.
		switch(mission)
		{
		case 0:
			MissionNo.text = "- 1";
			MissionTxt.text = "Get 100 coins in one run";
			break;
		case 1:
			MissionNo.text = "- 2";
			MissionTxt.text = "Get 500 coins in one run";
			break;
		case 2:
			MissionNo.text = "- 3";
			MissionTxt.text = "Jump over 10 Obstacles in one run";
			break;
		case 3://3 Kill 10 zombies in one run
			MissionNo.text = "- 4";
			MissionTxt.text = "Kill 10 zombies in one run";
			break;
		case 4://4 get 1500 coins in one run
			MissionNo.text = "- 5";
			MissionTxt.text = "Get 1500 coins in one run";
			break;
		case 5:
			MissionNo.text = "- 6";
			MissionTxt.text = "Kill 20 Zombies in one run";
			break;
		case 6://6 jump over 25 obstacles in one run
			MissionNo.text = "- 7";
			MissionTxt.text = "Jump over 25 Obstacles in one run";
			break;
		case 7://7 kill 25 zombies in one run
			MissionNo.text = "- 8";
			MissionTxt.text = "kill 25 zombies in one run";
			break;
		case 8://8 spend 5000coins
			MissionNo.text = "- 9";
			MissionTxt.text = "Spend 5000 coins";
			break;
		case 9:
			MissionNo.text = "- 10";
			MissionTxt.text = "Get 2000 coins";
			break;
		
		
		case 10:
			MissionNo.text = "- 10";
			MissionTxt.text = "Get 2000 coins";
			Checked.spriteName = "box-with-arrow"; 
				break;
		
		}
	}
	
	void InAppBtnClick()
	{
		this.gameObject.SetActiveRecursively(false);
		InaAppHud.SetActiveRecursively(true);
	}
}
