/*
 * Runs the player side of a round. Update adds elapsed seconds while the state is GameRunning and,
 * on the first frame in GameOver, shows, saves and logs the result through ScoreManager and
 * ClickManagerScript. Power-ups live in two independent slots, playerState with powerValue and
 * playerStateTwo with powerValueTwo. SetPlayerState picks or refreshes a slot; ChangeStateOne or
 * ChangeStateTwo then schedules that slot's reset by name with Invoke and starts a once-a-second
 * drain of a 180-point bar, and the reset returns the slot to Ordinary. The remaining methods
 * switch the Roll, Jump, Left and Right objects on or off.
 */
using UnityEngine;
/// <summary>
/// This is a script for Player and tha main code of the game.
/// </summary>
/// 
public class MainScript: MonoBehaviour {
	
	public int generateZombiePlat;
	public bool isZombiePlaced;
	
	// Game over already handled or not 
	bool gameOver = false;
	
	// Time of playing, since the games starts.
	public float timeCounter = 0f;
	
	//Get Reference from ClickManager.
	public ClickManagerScript clickManager;
	
	// Current Game State: GameRunning, GameOver , GamePause
	public GameState gameState;
	
	// Player Current State: Normal, Invincible, Magnetron, ScoreDoubler
	public PlayerState playerState;
	
	// Player Current State: Normal, Invincible, Magnetron, ScoreDoubler
	public PlayerState playerStateTwo;

	public ScoreManager scoreManager;
	public UILabel scoreLabel;
	public UILabel coinLabel;
	
	// current speed of player.
	public float playerSpeed; 
	
	/// <summary>
	/// Remaining bar for slot one, 180 when full. The slider gets powerValue / 180, a fraction from
	/// 1 down to 0, and a value above 0 is what keeps DecreaseValueOne rescheduling itself.
	/// </summary>
	private float powerValue = 0 ;
	private float powerValueTwo = 0;
	
	
	// purchase powet ups timing
	private PurchaseStoreScript _store;
	//Reference To Rolling
	public GameObject Roll;
	//Reference To Jump
	public GameObject Jump;
	//Reference To Left
	public GameObject Left;
	//Reference To Right
	public GameObject Right;
	
	private int  speedIncrement;
	
	/// <summary>
	/// Speed saved when Sprinter starts in slot one or two; the matching reset copies it back into
	/// playerSpeed.
	/// </summary>
	public float tempSpeed1;
	public float tempSpeed2;
	
	void Awake()
	{
		speedIncrement = 0;
	}
	
	//Use this for initialization
	void Start () {
		// Set frame rate upto 500.
		Application.targetFrameRate =500;
		// Set Ordinary game rate to start the game.
		playerState = PlayerState.Ordinary;
		playerStateTwo = PlayerState.Ordinary;
		playerSpeed = 50;
		// Must sit on the same GameObject, since every duration and drain step reads a level from
		// it.
		_store = GetComponent<PurchaseStoreScript>();
		
		tempSpeed1 = playerSpeed;
		tempSpeed2 = playerSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		// When game starts, calculate time per second. so far.
		if(gameState == GameState.GameRunning) {
			// Counts only while running, so time spent paused or after game over is not added.
			timeCounter +=  1.0f * Time.deltaTime;
		}
		
		//When the game is over.
		if (gameState == GameState.GameOver && !gameOver) {
			//When the gameover, timecounter make 0 .
			timeCounter = 0;
			// Calling GameOver view.
			clickManager.CallingGameOver();
			//show the score label
			scoreLabel.text = scoreManager.distance.ToString();
			coinLabel.text = scoreManager.coins.ToString();
			//send distance of gameover 
			scoreManager.SaveLocalScoreData(scoreManager.distance);
			//save the current coins
			scoreManager.SaveCoins(scoreManager.coins);
			//save the distance
			scoreManager.SaveScores(scoreManager.distance);
			// Set after the saves so this block runs once. The state stays GameOver on later
			// frames, and nothing in this script clears the flag.
			gameOver = true;
			
			SendScoreEventFlurry(scoreManager.distance);
		}
	}
	
	
	/// <summary>
	/// Called by name from Invoke when slot one's time runs out. Speed is restored only for
	/// Sprinter. Zeroing powerValue also ends the drain loop, because DecreaseValueOne only
	/// reschedules while the value is above 0.
	/// </summary>
	private void ResetToOriginal() 
	{
		if (playerState == PlayerState.Sprinter)
		{
			playerSpeed = tempSpeed1;
		}
		playerState = PlayerState.Ordinary;
		powerValue = 0;
		clickManager.invisibleProgressPowerImage();
	}
	
	/// <summary>
	/// Slot-two counterpart of ResetToOriginal, restoring tempSpeed2 and hiding the second bar.
	/// </summary>
	private void ResetToOriginalSecond() 
	{
		if (playerStateTwo == PlayerState.Sprinter)
		{
			playerSpeed = tempSpeed2;
		}
		playerStateTwo = PlayerState.Ordinary;
		powerValueTwo =0 ;
		clickManager.invisibleSecondProgressPowerImage();
	}
	
	//Set state of player from the picked powerup.
	public void SetPlayerState(PlayerState powerUpState)
	{
		// Picking up a power-up already running in a slot refills that slot. The pending reset and
		// drain are cancelled first, so the old timer cannot end it early and two drain loops
		// cannot run at once; ChangeStateOne or ChangeStateTwo then starts a full timer again.
		if (playerState == powerUpState)
		{
			powerValue = 180;
			CancelInvoke("ResetToOriginal");
			CancelInvoke("DecreaseValueOne");
			ChangeStateOne();
		}
		else if (playerStateTwo == powerUpState)
		{
			powerValueTwo = 180;
			CancelInvoke("ResetToOriginalSecond");
			CancelInvoke("DecreaseValueTwo");
			ChangeStateTwo();
		}
		
		// A new type goes into slot one if it is Ordinary, otherwise into slot two; if both slots
		// hold other types, the pick-up is ignored. After a refill above neither test passes, so
		// this method never puts the same type in both slots.
		if (playerState == PlayerState.Ordinary && playerStateTwo != powerUpState)
		{
			playerState = powerUpState;
			ChangeStateOne();
		}
		else if (playerStateTwo == PlayerState.Ordinary && playerState != powerUpState)
		{
			playerStateTwo = powerUpState;
			ChangeStateTwo();
		}
	}
	
	/// <summary>
	/// Duration in seconds is 7 + 3 times the power-up's level from PurchaseStoreScript, so level 2
	/// gives 13 s. The bar is set full and the first drain tick comes one second later; an Ordinary
	/// slot schedules nothing.
	/// </summary>
	public void ChangeStateOne() 
	{
		if (playerState != PlayerState.Ordinary)
		{
			if (playerState == PlayerState.Magnetron) {
				Invoke("ResetToOriginal", (7 + (_store.GetMagnetTimeLevel()) * 3));
				powerValue = 180;
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("magnet");
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if (playerState == PlayerState.Invincible) {
				Invoke("ResetToOriginal", (7 + (_store.GetShieldTimeLevel() * 3)));
				powerValue = 180;
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("shield");
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if (playerState == PlayerState.Sprinter) {
				Invoke("ResetToOriginal", (7 + (_store.GetSprintTimeLevel() * 3)));
				powerValue = 180;
				// Captures the current speed so ResetToOriginal can put it back when the sprint
				// ends.
				tempSpeed1 = playerSpeed;
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("boost");
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if (playerState == PlayerState.CoinDoubler) {
				Invoke("ResetToOriginal", (7 + (_store.GetCoinDoubleTimeLevel() * 3)));
				powerValue = 180;
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("coin_doubler");
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			
			// To double the score of player
			if (playerState == PlayerState.DoubleScorer) {
				Invoke("ResetToOriginal", (7 + (_store.GetScoreMultiplierTimeLevel() * 3)));
				powerValue = 180;
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("multiplier");
				clickManager.progressSliderUpdate(powerValue / 180);
			}
		}
	}

	/// <summary>
	/// Each tick removes 180 / duration using integer division. At level 0 that is 180 / 7 = 25, so
	/// seven ticks take the bar from 180 to 5, while level 1 gives 18 and empties it exactly in
	/// ten. The method reschedules itself each second only while the bar is above 0 and the game is
	/// running.
	/// </summary>
	void DecreaseValueOne() 
	{
		if (powerValue > 0 && gameState == GameState.GameRunning)
		{
			if (playerState == PlayerState.Invincible) {
				powerValue = powerValue - 180 / (7 + (_store.GetShieldTimeLevel() * 3));
				clickManager.progressSliderUpdate(powerValue / 180);
			}

			if (playerState == PlayerState.Magnetron) {
				powerValue = powerValue - 180 / (7 + (_store.GetMagnetTimeLevel() *3));
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if (playerState == PlayerState.CoinDoubler)
			{
				powerValue = powerValue - 180 / (7 + (_store.GetCoinDoubleTimeLevel() * 3));
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if (playerState == PlayerState.DoubleScorer)
			{
				powerValue = powerValue - 180 / (7 + (_store.GetScoreMultiplierTimeLevel() * 3));
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if(playerState == PlayerState.Sprinter)
			{
				powerValue = powerValue - 180 / (7 + (_store.GetSprintTimeLevel() * 3));
				clickManager.progressSliderUpdate(powerValue/180);
			}
			Invoke("DecreaseValueOne", 1.0f);
		}

		// When the run is not active, the loop has already stopped rescheduling, and this hides
		// the bar instead.
		if(powerValue > 0 && gameState != GameState.GameRunning)
		{
			clickManager.invisibleProgressPowerImage();
		}
	}
	
	
	/// <summary>
	/// Slot-two copy of ChangeStateOne, driving the second bar and saving speed into tempSpeed2.
	/// </summary>
	public void ChangeStateTwo() 
	{
		if (playerStateTwo != PlayerState.Ordinary)
		{
			if (playerStateTwo == PlayerState.Magnetron) {
				Invoke("ResetToOriginalSecond", (7 + (_store.GetMagnetTimeLevel()) * 3));
				powerValueTwo = 180;
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("magnet");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if (playerStateTwo == PlayerState.Invincible) {
				Invoke("ResetToOriginalSecond", (7 + (_store.GetShieldTimeLevel() * 3)));
				powerValueTwo = 180;
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("shield");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if (playerStateTwo == PlayerState.Sprinter) {
				Invoke("ResetToOriginalSecond", (7 + (_store.GetSprintTimeLevel() * 3)));
				powerValueTwo = 180;
				tempSpeed2 = playerSpeed;
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("boost");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if (playerStateTwo == PlayerState.CoinDoubler) {
				Invoke("ResetToOriginalSecond", (7 + (_store.GetCoinDoubleTimeLevel() * 3)));
				powerValueTwo = 180;
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("coin_doubler");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			
			// To double the score of player
			if (playerStateTwo == PlayerState.DoubleScorer) {
				Invoke("ResetToOriginalSecond", (7 + (_store.GetScoreMultiplierTimeLevel() * 3)));
				powerValueTwo = 180;
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("multiplier");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
		}
	}
	
	/// <summary>
	/// Slot-two copy of DecreaseValueOne, with the same step sizes.
	/// </summary>
	void DecreaseValueTwo() 
	{
		if (powerValueTwo > 0 && gameState == GameState.GameRunning)
		{
			if (playerStateTwo == PlayerState.Invincible) {
				powerValueTwo = powerValueTwo - 180 / (7 + (_store.GetShieldTimeLevel() * 3));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}

			if (playerStateTwo == PlayerState.Magnetron) {
				powerValueTwo = powerValueTwo - 180 / (7 + (_store.GetMagnetTimeLevel() *3));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			
			if (playerStateTwo == PlayerState.CoinDoubler)
			{
				powerValueTwo = powerValueTwo - 180 / (7 + (_store.GetCoinDoubleTimeLevel() * 3));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if (playerStateTwo == PlayerState.DoubleScorer)
			{
				powerValueTwo = powerValueTwo - 180 / (7 + (_store.GetScoreMultiplierTimeLevel() * 3));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if (playerStateTwo == PlayerState.Sprinter)
			{
				powerValueTwo = powerValueTwo - 180 / (7 + (_store.GetSprintTimeLevel() * 3));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			
			Invoke("DecreaseValueTwo", 1.0f);
		}

		if(powerValueTwo > 0 && gameState != GameState.GameRunning)
		{
			clickManager.invisibleSecondProgressPowerImage();
		}
	}
	
	/// <summary>
	/// Bands are tested in order with inclusive ends, so a score of exactly 1000 or 5000 falls into
	/// the lower band. Anything above 25000 logs the last message however large, and a negative
	/// score logs nothing.
	/// </summary>
	void SendScoreEventFlurry(int playerScore)
	{
		if (playerScore >=0 && playerScore <= 1000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 0 and 1000", false);	
		}
		else if (playerScore >=1000 && playerScore <= 5000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 1000 and 5000", false);
		}
		else if (playerScore >=5000 && playerScore <= 10000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 5000 and 10000", false);
		}
		else if (playerScore >=10000 && playerScore <= 25000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 10000 and 25000", false);
		}
		else if (playerScore > 25000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 25000 and 50000", false);
		}
	}
	
	/// <summary>
	/// These eight methods switch each control object, with its children, on or off through
	/// SetActiveRecursively.
	/// </summary>
	public void activeRoll()
	{
		Roll.SetActiveRecursively(true);
	}
	public void activeJump()
	{
		Jump.SetActiveRecursively(true);
	}
	public void activeLeft()
	{
		Left.SetActiveRecursively(true);
	}
	public void activeRight()
	{
		Right.SetActiveRecursively(true);
	}
	public void deactiveRoll()
	{
		Roll.SetActiveRecursively(false);
	}
	public void deactiveJump()
	{
		Jump.SetActiveRecursively(false);
	}
	public void deactiveLeft()
	{
		Left.SetActiveRecursively(false);
	}
	public void deactiveRight()
	{
		Right.SetActiveRecursively(false);
	}
}
