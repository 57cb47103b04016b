/*
 * Tracks coins and distance for the current run, shows them on HUD labels, and keeps scores,
 * coins, tutorial, character and mission progress in PlayerPrefs. While the game runs, Update sets
 * coin and distance multipliers from the player state and the saved mission number, then adds one
 * multiplied step to distance. Start launches a coroutine that checks the current mission goal
 * every second, saves the next mission number and slides a token label in and out. The top three
 * scores live in static arrays that are sorted together with their dates.
 */
using UnityEngine;
using System.Collections;

public class ScoreManager : MonoBehaviour {
	public int coins;
	private int multiplier;
	private int distMultiplier;
	public int distance;
	public UILabel CoinText;
	public UILabel ScoreLabel;
	public UILabel MultiplyerLabel;
	private UILabel MissionLabel;
	public GameObject MissionToken;
	/// <summary>
	/// Static, so every ScoreManager instance shares these arrays. After sorting, index 0 holds the
	/// lowest score and index 2 the best.
	/// </summary>
	public static int[] highscores = new int[3];
	public static string[] date = new string[]{"NA","NA","NA"};
	private MainScript mainScript;
    public ClickManagerScript clickManagerScript;
	
	private int playerHealth = 100;
    private int lukaHitCount;
    private int smallBarricadeJumpCount;
    private int rollCount;

	// Use this for initialization
	void Start () {
		multiplier = 1;
		distMultiplier = 1;
		coins = 0;
		distance = 0;
		playerHealth = 100;
		
		// The mission text label must be the first child of MissionToken.
		MissionLabel = MissionToken.transform.GetChild(0).gameObject.GetComponent<UILabel>();
		mainScript = gameObject.GetComponent<MainScript>();
		// Mission 10 is the last goal, so reaching it stops new checking coroutines from starting
		// in later runs.
		if(GetMissionNumber() < 10)
		{
			StartCoroutine(StartMission(GetMissionNumber()));
		}
		
		// Missing keys read as 0 and as empty strings, and SaveLocalScoreData treats a 0 score as
		// an empty slot.
		loadScores();
	}
	
	void loadScores()
	{
		for(int i = 0;i < 3 ; i ++)
		{
			highscores[i] = PlayerPrefs.GetInt(i+"highscore");
			date[i] = PlayerPrefs.GetString(i+"date");
		}
		
	}
	
	/// <summary>
	/// Fills the first zero slot if there is one; otherwise it replaces the lowest score when the
	/// new score beats it. For example, {0,0,0} plus 300 sorts to {0,0,300}, and {100,200,300} plus
	/// 150 becomes {150,200,300}.
	/// </summary>
	public void SaveLocalScoreData(int _score)
	{
		bool toSort = false;
		for(int i= 0;i < 3 ;i ++)
		{
			if(highscores[i] == 0)
			{
				highscores[i] = _score;
				date[i] = System.DateTime.Now.Date.ToShortDateString();
				toSort = true;
				break;
			}
		}
		// Sorting with date as the items array moves each date along with its score, so index 0 is
		// the lowest score before the comparison below.
		System.Array.Sort(highscores,date);
		if(toSort == false)
		{
			if(_score > highscores[0])
			{
			  highscores[0] = _score;
			  date[0] = System.DateTime.Now.Date.ToShortDateString();
			  PlayerPrefs.SetString(0+"date",date[0]);
			  PlayerPrefs.SetInt(0+"highscore",highscores[0]);
			}
			System.Array.Sort(highscores,date);
		}
		
		// All three slots are written back, so the leaderboard keys stay in ascending order.
		for(int i=0;i< 3;i++)
		{
		   PlayerPrefs.SetString(i+"date",date[i]);
		   PlayerPrefs.SetInt(i+"highscore",highscores[i]);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(mainScript.gameState == GameState.GameRunning)
		{
			CoinText.text = coins.ToString();
			ScoreLabel.text = distance.ToString();
			// A multiplier keeps its value until some state sets it again. CoinDoubler leaves
			// distMultiplier unchanged, and DoubleScorer leaves multiplier unchanged.
			if(mainScript.playerState == PlayerState.DoubleScorer)
			{
			  // For example, at mission 3 this gives 2 + 6 = 8 per frame, against 1 + 3 = 4 in the
			  // normal state.
			  distMultiplier = 2 + (2 * GetMissionNumber());
			}
			if(mainScript.playerState == PlayerState.CoinDoubler)
			{
			  multiplier = 2; 
			}
			if(mainScript.playerState == PlayerState.Normal)
			{
			  multiplier = 1;
			  distMultiplier = 1 + GetMissionNumber();//if normal state is activated then default distance multiplier will be used which depends upon the mission number completed
			}
			MultiplyerLabel.text = distMultiplier + "x";
			// Distance advances once per frame, so it grows with the frame count, not with elapsed
			// time.
			CalculateDistance(1);
		}
	}
	
	public void CoinsCollected(int values)
	{
		// Coins are scaled when they are picked up, so only coins collected while CoinDoubler is
		// active are doubled.
		coins = coins + values * multiplier;
	}
	public void CalculateDistance(int values)
	{
		distance = distance + values * distMultiplier;
	}
	
	void DecreaseHealth(int values)
	{
		playerHealth = playerHealth - values;
		// For example, from 100 health, calls of 40, 40 and 20 reach 0 on the third call and end
		// the game.
		if(playerHealth <= 0)
		{
			gameObject.GetComponent<MainScript>().gameState = GameState.GameOver;
		}
	}
	
	public void SetScore(int _score)
	{
		PlayerPrefs.SetInt("SCORE",_score);
	}
	
	public int GetScore()
	{
		return PlayerPrefs.GetInt("SCORE");
	}
	
	public void SaveScores(int _score)
	{
		if(_score > GetScore())
		{
			SetScore(_score);
		}
	}
	
	public void SetCoins(int coins)
	{
		PlayerPrefs.SetInt("COINS",coins);
	}
	
	public int GetCoins()
	{
		return PlayerPrefs.GetInt ("COINS");
	}
	
	public void SaveCoins(int _coins)
	{
		// Adds this run's coins to the stored total instead of replacing it.
		_coins +=GetCoins();
	    SetCoins(_coins);
	}
	
	public void SetTutorialOnStart(int isTrue)
	{
	    PlayerPrefs.SetInt("TUTORIAL",isTrue);	
	}
	
	public int GetTutorialStatus()
	{
		return (PlayerPrefs.GetInt("TUTORIAL"));	
	}
	
	public void SetCharacter(int charIdx)
	{
		PlayerPrefs.SetInt("ME",charIdx);
	}
	
	public int GetCharacterNumber()
	{
		return (PlayerPrefs.GetInt("ME"));
	}
	
	private void SetMission(int missionNum)
	{
		PlayerPrefs.SetInt("MISSION",missionNum);
	}
	
	public int GetMissionNumber()
	{
		return (PlayerPrefs.GetInt("MISSION"));
	}
	
	
	public void LukaHit(int values)
	{
		lukaHitCount += values;
	}	
	
	public void BarricadeJump(int values)
	{
		smallBarricadeJumpCount += values;
	}
	
	public void LargeBarricadeRoll(int values)
	{
		rollCount += values;
	}
	
	/// <summary>
	/// One second after starting, checks only the goal for missionNum, then starts itself again
	/// with the possibly advanced number. At most one mission completes per second, and the loop
	/// keeps running after mission 10.
	/// </summary>
	public IEnumerator StartMission(int missionNum)
	{
		yield return new WaitForSeconds(1f);
		
		// Coin goals compare against this run's coins, not the saved total.
		if(coins >= 100 && missionNum == 0)
		{
			TweenMissionToken("Mission 1 Completed");
		    missionNum = 1;
            // Only missions 1, 2, 5 and 10 clear the counters, so counts carry over between other
            // missions. For example, hits counted toward mission 6's 20 also count toward mission
            // 8's 25.
            ResetMissionValues();										
			SetMission(missionNum);
            clickManagerScript.mNerdFlurry.LogEvent("Mission 1 Completed", false);
			
		}else if(coins >= 500 && missionNum == 1){
		
			TweenMissionToken("Mission 2 Completed");
			missionNum = 2;
			SetMission(missionNum);
			ResetMissionValues();
            clickManagerScript.mNerdFlurry.LogEvent("Mission 2 Completed", false);

		}else if(smallBarricadeJumpCount >= 10 && missionNum == 2)
		{
			TweenMissionToken("Mission 3 Completed");	
			missionNum = 3;
			SetMission(missionNum);
            clickManagerScript.mNerdFlurry.LogEvent("Mission 3 Completed", false);

		}else if(lukaHitCount >= 10 && missionNum == 3)
		{
			TweenMissionToken("Mission 4 Completed");
			missionNum = 4;
			SetMission(missionNum);
            clickManagerScript.mNerdFlurry.LogEvent("Mission 4 Completed", false);
		}else if(coins >= 1500 && missionNum == 4)
		{
			TweenMissionToken("Mission 5 Completed");
			missionNum = 5;
			SetMission(missionNum);
			ResetMissionValues();
            clickManagerScript.mNerdFlurry.LogEvent("Mission 5 Completed", false);
		}else if(lukaHitCount >= 20 && missionNum == 5)
		{
			TweenMissionToken("Mission 6 Completed");
			missionNum = 6;
			SetMission(missionNum);
            clickManagerScript.mNerdFlurry.LogEvent("Mission 6 Completed", false);
		}else if(smallBarricadeJumpCount >= 25 && missionNum == 6)
		{
			TweenMissionToken("Mission 7 Completed");
			missionNum = 7;
			SetMission(missionNum);
            clickManagerScript.mNerdFlurry.LogEvent("Mission 7 Completed", false);
		}else if(lukaHitCount >= 25 && missionNum == 7)
		{
			TweenMissionToken("Mission 8 Completed");
			missionNum = 8;
			SetMission(missionNum);
            clickManagerScript.mNerdFlurry.LogEvent("Mission 8 Completed", false);
		}
		else if(PlayerPrefs.GetInt("NinthMissionCoin") >= 5000 && missionNum == 8)
		{
			TweenMissionToken("Mission 9 Completed");
			missionNum = 9;
            PlayerPrefs.SetInt("NinthMissionCoin",0);
			SetMission(missionNum);
            clickManagerScript.mNerdFlurry.LogEvent("Mission 9 Completed", false);
		}
		else if(coins >= 2000 && missionNum == 9)
		{
			TweenMissionToken("Mission 10 Completed");
			missionNum = 10;
			SetMission(missionNum);
			ResetMissionValues();
            clickManagerScript.mNerdFlurry.LogEvent("Mission 10 Completed", false);
		}
		
		StartCoroutine(StartMission(missionNum));
	}
	
	private void ResetMissionValues()
	{
		lukaHitCount = 0;
		rollCount = 0;
		smallBarricadeJumpCount = 0;
	}
	
	/// <summary>
	/// Slides the token to y 413.2969 over one second. Three seconds later ResetTweenMissionToken
	/// slides it to y 530.6672, and one second after that DeactiveToken hides it; Invoke finds both
	/// methods by their exact names.
	/// </summary>
	private void TweenMissionToken(string TokenValue)
	{
	    MissionToken.SetActiveRecursively(true);
		MissionLabel.text = TokenValue;
		TweenPosition.Begin(MissionToken,1f,new Vector3(0,413.2969f,0));
		Invoke ("ResetTweenMissionToken",3f);
	}
	
	private void ResetTweenMissionToken()
	{
		TweenPosition.Begin(MissionToken,1f,new Vector3(0,530.6672f,0));
		Invoke ("DeactiveToken",1f);
	}
	
	private void DeactiveToken()
	{
		MissionToken.SetActiveRecursively(false);
	}
}
