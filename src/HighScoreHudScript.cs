/*
 * Fills a leaderboard panel with three saved scores and their dates, and switches from it to other
 * panels. Values come from PlayerPrefs keys made of an index plus "highscore" or "date", such as
 * "0highscore", the same keys ScoreManager writes. Escape and each button handler turn one panel
 * off and another on.
 */
using UnityEngine;

public class HighScoreHudScript : MonoBehaviour {
		
	public UILabel highscoreLabel0;
	public UILabel highscoreLabel1;
	public UILabel highscoreLabel2;
	public UILabel dateLabel0;
	public UILabel dateLabel1;
	public UILabel dateLabel2;
	
	public GameObject _leaderBoardHUD;
	public GameObject MainNenuHUD;
	public GameObject BoostHud;
	public GameObject OurGangHud;
	
	// Use this for initialization
	void Start () {
  	// A stored 0 or empty date shows as "NA". Because Unity runs Start once per component, scores
  	// saved later are not shown when the panel is merely re-enabled.
  	highscoreLabel0.text = PlayerPrefs.GetInt(0+"highscore").ToString() == "0" ? "NA":PlayerPrefs.GetInt(0+"highscore").ToString();
	highscoreLabel1.text = PlayerPrefs.GetInt(1+"highscore").ToString() == "0" ? "NA":PlayerPrefs.GetInt(1+"highscore").ToString();
	highscoreLabel2.text = PlayerPrefs.GetInt(2+"highscore").ToString() == "0" ? "NA":PlayerPrefs.GetInt(2+"highscore").ToString();
	
	dateLabel0.text = PlayerPrefs.GetString(0+"date") == string.Empty ? "NA":PlayerPrefs.GetString(0+"date");
	dateLabel1.text = PlayerPrefs.GetString(1+"date") == string.Empty ? "NA":PlayerPrefs.GetString(1+"date");
	dateLabel2.text = PlayerPrefs.GetString(2+"date") == string.Empty ? "NA":PlayerPrefs.GetString(2+"date");	
	}
	
	void OnEnable()
	{
	    AdMobAndroid.hideBanner(true);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("escape"))
		{
		   // Escape turns off the object referenced by _leaderBoardHUD, while the button handlers
		   // below turn off gameObject itself.
		   _leaderBoardHUD.SetActiveRecursively(false);
		   MainNenuHUD.SetActiveRecursively(true);
		}
	}
		
	/// <summary>
	/// Each handler deactivates this panel and its children first, then activates its destination
	/// panel.
	/// </summary>
	void HomeBtnClick()
	{
		gameObject.SetActiveRecursively(false);
		MainNenuHUD.SetActiveRecursively(true);
	}
	void OurGangBtnClick()
	{
		gameObject.SetActiveRecursively(false);
		OurGangHud.SetActiveRecursively(true);
	}
	void BoostBtnClick()
	{
		gameObject.SetActiveRecursively(false);
		BoostHud.SetActiveRecursively(true);
	}
}
