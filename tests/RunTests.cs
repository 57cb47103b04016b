/*
 * Drives whole runs through the Run helpers: each test passes the splash and menu and presses
 * play, then places pooled coins, obstacles, power-ups or a zombie a set distance ahead in the
 * player's lane. It then advances with wait and swipe commands and checks the scene's scripts, the
 * HUD labels, the clips the AudioManager source recorded and PlayerPrefs. The timing checks rely
 * on sixty waits to a second, as the progress-bar check shows. On the straight track, lanes lie
 * 5.5 units apart on x.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RunTests
	{
		[Fact]
		public void ARunGrowsTheTrackAndTheDistanceWhileTheCameraAndChaserFollow()
		{
			using var g = Run.Start();
			g.Run("wait 300");
			int distance = Run.Score.distance;
			// After 300 waits the distance lies between 290 and 305; the label may trail it by
			// one, so the range runs from distance - 1 to distance.
			Assert.InRange(distance, 290, 305);
			Assert.InRange(int.Parse(Game.Text("UI Root/GamePlayHUD/ScoreLabel")), distance - 1, distance);
			Assert.Equal("1x", Game.Text("UI Root/GamePlayHUD/MultiplyerLabel"));
			Assert.InRange(Run.Player.transform.position.z, 240f, 255f);
			// The camera stays 14 to 25 units behind the player on z, and the chaser 4 to 31
			// behind.
			Assert.InRange(Run.Player.transform.position.z - Game.Find("Main Camera").transform.position.z, 14f, 25f);
			Assert.InRange(Run.Player.transform.position.z - Game.Find("ZombieChase").transform.position.z, 4f, 31f);
			// Track pieces are instantiated clones holding a WaypointsScript; six or seven exist
			// at once, and none lies more than 160 units behind the player, since passed pieces
			// are destroyed.
			var platforms = Engine.All.Where(o => o.name.EndsWith("(Clone)") && o.GetComponentInChildren<WaypointsScript>() != null).ToList();
			Assert.InRange(platforms.Count, 6, 7);
			Assert.All(platforms, p => Assert.True(p.transform.position.z > Run.Player.transform.position.z - 160f, "passed pieces are destroyed"));
			Assert.True(Run.Pool._obstaclePoolArr.Any(o => o.active) || Run.Pool._coinPool.Any(c => c.active), "things are placed on the track ahead");
			g.Run("wait 10");
			Assert.True(Run.Score.distance > distance);
		}

		[Fact]
		public void SwipesChangeLaneJumpAndRollOrKick()
		{
			using var g = Run.Start();
			g.Run("wait 30", "swipe left", "wait 10");
			// From the middle lane at x 0, one left swipe reaches lane 0 at x -5.5; a second left
			// swipe keeps lane 0, and two right swipes then reach lane 2 at x 5.5.
			Assert.Equal(-5.5f, Run.Player.transform.position.x, 2);
			g.Run("swipe left", "wait 10");
			Assert.Equal(0, Run.Controller.playerLane);
			g.Run("swipe right", "wait 10", "swipe right", "wait 10");
			Assert.Equal(5.5f, Run.Player.transform.position.x, 2);
			g.Run("wait 20", "swipe up", "wait 5");
			Assert.True(Run.Player.transform.position.y > 2f);
			Assert.Equal(PlayerAnimations.Jump, Run.Controller.playerAnimation);
			g.Run("wait 40", "swipe down");
			Assert.Contains(Run.Controller.playerAnimation, new[] { PlayerAnimations.Roll, PlayerAnimations.Kick });

			g.Run("wait 60");
			Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
			// Feeds one touch gesture frame by frame: it begins at the screen centre (400, 240 on
			// the stub's 800 by 480 screen), moves 200 pixels left to (200, 240), and is then
			// canceled.
			foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Canceled })
			{
				Input.SetTouches(new Touch { phase = phase, position = phase == TouchPhase.Began ? centre : centre - new Vector2(200, 0) });
				g.Run("wait 1");
			}
			// With no arguments the touch list is cleared, so later frames see no touches.
			Input.SetTouches();
			g.Run("wait 10", "swipe left", "wait 10");
			// The player stood in lane 2, so reaching lane 0 takes two moves left: the canceled
			// drag counted as one besides the swipe command.
			Assert.Equal(0, Run.Controller.playerLane);
		}

		[Fact]
		public void MouseDragsSteerWhenTouchIsOne()
		{
			// With Touch=1 the swipe command still moves the player from lane 1 to lane 2, so
			// steering then runs on mouse drags.
			using var g = Run.Start("TUTORIAL=1", "Touch=1");
			g.Run("wait 30", "swipe right", "wait 10");
			Assert.Equal(2, Run.Controller.playerLane);
		}

		[Fact]
		public void ALeftSwipeInTheTurnZoneTakesTheCorner()
		{
			using var g = Game.AtMenu("TUTORIAL=1");
			// Setting platformID before play makes the run's track reach a turn; 450 waits later
			// the player is inside its turn zone.
			Game.Script<CreateScript>().platformID = 1;
			g.Run("click PlayClickBtn", "wait 450");
			Assert.True(Run.Controller.isTurnStarted, "inside the turn zone");
			g.Run("swipe left", "wait 60");
			// A left turn from heading 0 gives an euler y of 360 - 90 = 270; the player is back in
			// the middle lane and then runs toward falling x.
			Assert.Equal(270f, Run.Player.transform.eulerAngles.y, 1);
			Assert.Equal(GameState.GameRunning, Run.Main.gameState);
			Assert.Equal(1, Run.Controller.playerLane);
			float x = Run.Player.transform.position.x;
			g.Run("wait 30");
			Assert.True(Run.Player.transform.position.x < x - 20f, "runs on along the new track");
		}

		[Fact]
		public void RunningIntoTheTurnWallEndsTheRunAndCountsTheTurn()
		{
			using var g = Game.AtMenu("TUTORIAL=1");
			Game.Script<CreateScript>().platformID = 1;
			// Without a swipe the player runs into the wall at the turn; 600 waits are enough for
			// the run to end with the first death animation and for Turn to be saved as 1.
			g.Run("click PlayClickBtn", "wait 600");
			Assert.Equal(GameState.GameOver, Run.Main.gameState);
			Assert.Equal(PlayerAnimations.DeadOne, Run.Controller.playerAnimation);
			Assert.Equal(1, PlayerPrefs.GetInt("Turn"));
		}

		[Fact]
		public void CoinsAddToTheRunAndHideWithTheCoinSound()
		{
			using var g = Run.Start();
			g.Run("wait 10");
			// Coins at 10, 14 and 18 units ahead, at height 1 in the player's lane, are all
			// reached within 30 waits of running.
			GameObject[] coins = { Run.Coin(10), Run.Coin(14), Run.Coin(18) };
			g.Run("wait 30");
			Assert.Equal(3, Run.Score.coins);
			Assert.All(coins, c => Assert.False(c.active));
			// Each pickup plays the coin clip once on the AudioManager's source, which records it
			// in played.
			Assert.Equal(3, Game.Script<AudioSource>("Main Camera/AudioManager").played.Count(c => c.name == "coin"));
			Assert.Equal("3", Game.Text("UI Root/GamePlayHUD/CoinText"));
		}

		[Fact]
		public void TheCoinDoublerDoublesAndTheMagnetPullsCoinsIn()
		{
			using var g = Run.Start();
			g.Run("wait 10");
			Run.PowerUp("CoinDouble", 8);
			Run.PowerUp("Magnet", 16);
			g.Run("wait 30");
			Assert.Equal(PlayerState.CoinDoubler, Run.Main.playerState);
			Assert.Equal(PlayerState.Magnetron, Run.Main.playerStateTwo);
			// The coin sits 5.5 units to the player's right, one lane over, so only the magnet's
			// pull brings it in; the doubler then makes that one coin count 2.
			Run.Coin(15, 5.5f);
			g.Run("wait 30");
			Assert.Equal(2, Run.Score.coins);
		}

		[Fact]
		public void PatternCoinsHideWithTheCoinSound()
		{
			using var g = Run.Start();
			g.Run("wait 10");
			Run.Pool.PlaceCoinPattern(Run.Ahead(10), Run.Player.transform.rotation);
			GameObject pattern = Run.Pool.coinPatternArr.First(p => p.active);
			g.Run("wait 50");
			// Pattern coins are the pattern's children tagged CoinPat; all are hidden and eight
			// sounds are recorded, yet the run's coin count stays 0.
			Assert.All(pattern.transform.Cast<Transform>().Where(t => t.tag == "CoinPat"), t => Assert.False(t.gameObject.active));
			Assert.Equal(8, Game.Script<AudioSource>("Main Camera/AudioManager").played.Count);
			Assert.Equal(0, Run.Score.coins);
		}

		[Fact]
		public void PoolsWithNothingFreePlaceNothing()
		{
			using var g = Run.Start();
			g.Run("wait 10");
			// Every pooled obstacle and power-up is made active, so no pool has a free member.
			foreach (GameObject o in Run.Pool._obstaclePoolArr.Concat(Run.Pool._powerUpsPoolArr)) o.SetActiveRecursively(true);
			Vector3[] placed = Run.Pool._obstaclePoolArr.Concat(Run.Pool._powerUpsPoolArr).Select(o => o.transform.position).ToArray();
			Run.Pool.SelectAndPlaceObstacles(3, Run.Player);
			// The power-up placement runs on a task given two seconds, so a search that never ends
			// fails the test instead of hanging it.
			Assert.True(System.Threading.Tasks.Task.Run(() => Run.Pool.SelectAndPlacePowerUps(Run.Ahead(30), Quaternion.identity)).Wait(2000), "no free power-up ends the search");
			// Assert.Equal compares the two position sequences item by item, showing that nothing
			// was moved.
			Assert.Equal(placed, Run.Pool._obstaclePoolArr.Concat(Run.Pool._powerUpsPoolArr).Select(o => o.transform.position));
		}
	}
}

namespace Tests
{
	public class HitTests
	{
		[Fact]
		public void AFirstHitStumblesASecondWithTheChaserInViewEndsTheRun()
		{
			using var g = Run.Start();
			// The balance before the run, so the end can check that the run's coins were added to
			// it.
			int saved = PlayerPrefs.GetInt("COINS");
			g.Run("wait 240");
			// After 240 waits the chaser is out of view, so the drum below gives a first hit.
			Assert.False(Run.Chaser.isZombieVisible);
			GameObject drum = Run.Obstacle("Drum", 12);
			g.Run("wait 20");
			Assert.Equal(GameState.GameRunning, Run.Main.gameState);
			Assert.True(Run.Chaser.hit, "the chaser closes in");
			// The drum's first child holds the collider; it is a trigger after the hit, so the
			// player passes through, and it turns solid again once the drum is back in the pool.
			Collider body = drum.transform.GetChild(0).GetComponent<Collider>();
			Assert.True(body.isTrigger);
			g.Run("wait 60");
			Assert.False(drum.active, "passed obstacles go back to the pool");
			Assert.False(body.isTrigger, "and turn solid again");
			Assert.True(Run.Chaser.isZombieVisible);
			Run.Obstacle("Stone", 10);
			// Output printed before this mark is left out, so the event check below sees only the
			// second hit.
			int mark = g.Mark;
			g.Run("wait 20");
			Assert.Equal(GameState.GameOver, Run.Main.gameState);
			Assert.Equal(PlayerAnimations.DeadTwo, Run.Controller.playerAnimation);
			Assert.Contains("[flurry] event: Obstacle hit by stone", g.Since(mark));
			int distance = Run.Score.distance, coins = Run.Score.coins;
			g.Run("wait 30");
			// The game-over screen is still hidden 30 waits after the run has ended and is shown
			// 40 waits later.
			Assert.False(Game.Active("UI Root/GameOverHUD"));
			g.Run("wait 40");
			Assert.True(Game.Active("UI Root/GameOverHUD"));
			Assert.Equal(coins.ToString(), Game.Text("UI Root/GameOverHUD/CoinsValue"));
			Assert.Equal(distance.ToString(), Game.Text("UI Root/GameOverHUD/DistanceValue"));
			Assert.Equal(saved + coins, PlayerPrefs.GetInt("COINS"));
			Assert.Equal(distance, PlayerPrefs.GetInt("SCORE"));
			Assert.Contains(distance, ScoreManager.highscores);

			g.Run("click HomeScreen", "wait 2", "click HighScoreBtnClick", "wait 1");
			// With one saved score it sits in slot 2, where the best score of the table goes, and
			// slot 0 shows NA.
			Assert.Equal(distance.ToString(), Game.Text("UI Root/LeaderBoardHUD/Score2"));
			Assert.Equal(System.DateTime.Now.Date.ToShortDateString(), Game.Text("UI Root/LeaderBoardHUD/Date2"));
			Assert.Equal("NA", Game.Text("UI Root/LeaderBoardHUD/Score0"));
		}

		[Fact]
		public void TheScoreTableKeepsTheThreeBestWithTheirDates()
		{
			using var g = Game.AtMenu("0highscore=100", "0date=a", "1highscore=300", "1date=b", "2highscore=500", "2date=c");
			// Saving 200 into 100, 300, 500 drops the lowest and keeps the order: 200, 300, 500;
			// the date in slot 1 stays b, so dates stay with their scores.
			Run.Score.SaveLocalScoreData(200);
			Assert.Equal(new[] { 200, 300, 500 }, new[] { 0, 1, 2 }.Select(i => PlayerPrefs.GetInt(i + "highscore")));
			Assert.Equal("b", PlayerPrefs.GetString("1date"));
			// 50 is below all three, so the table is unchanged.
			Run.Score.SaveLocalScoreData(50);
			Assert.Equal(200, PlayerPrefs.GetInt("0highscore"));
		}

		[Fact]
		public void RollingIntoAZombieKnocksItAwayForFifteenCoins()
		{
			using var g = Run.Start();
			g.Run("wait 30");
			GameObject zombie = Run.Zombie(18);
			// The zombie stands 18 units ahead; rolling into it pays 15 coins and sets its rigid
			// body moving instead of ending the run.
			g.Run("swipe down");
			Assert.Equal(PlayerAnimations.Roll, Run.Controller.playerAnimation);
			g.Run("wait 30");
			Assert.Equal(15, Run.Score.coins);
			Assert.True(zombie.rigidbody.velocity.sqrMagnitude > 0, "knocked away");
			Assert.Equal(GameState.GameRunning, Run.Main.gameState);
			g.Run("wait 10");
			// Ten waits later the roll is over and the run animation is back.
			Assert.Equal(PlayerAnimations.Run, Run.Controller.playerAnimation);
		}

		[Fact]
		public void RunningIntoAZombieWithTheChaserInViewEndsTheRun()
		{
			using var g = Run.Start();
			g.Run("wait 30");
			// A zombie 12 units ahead that is not rolled into ends the run and pays no coins.
			Run.Zombie(12);
			g.Run("wait 30");
			Assert.Equal(GameState.GameOver, Run.Main.gameState);
			Assert.Equal(0, Run.Score.coins);
		}
	}

	public class PowerUpTests
	{
		[Fact]
		public void AShieldIsTakenShownOnTheBarAndClearsObstacles()
		{
			using var g = Run.Start();
			g.Run("wait 30");
			// A shield eight units ahead is taken within 15 waits and fills the first slot as
			// Invincible.
			Run.PowerUp("Shield", 8);
			g.Run("wait 15");
			Assert.Equal(PlayerState.Invincible, Run.Main.playerState);
			Assert.Equal("shield", Game.Sprite("UI Root/GamePlayHUD/MultiplyerIcon"));
			Assert.True(Game.Active("Main Player/shield_power"));
			Assert.Contains("powerup", Game.Script<AudioSource>("Main Camera/AudioManager").played.Select(c => c.name));
			// A drum hit while shielded is hidden instead of costing a hit, and the run goes on.
			GameObject drum = Run.Obstacle("Drum", 10);
			g.Run("wait 20");
			Assert.False(drum.active);
			Assert.Equal(GameState.GameRunning, Run.Main.gameState);
		}

		[Fact]
		public void ASprintSpeedsUpShowsTheTornadoAndHidesTheCharacter()
		{
			using var g = Run.Start();
			g.Run("wait 30");
			Run.PowerUp("Sprinter", 8);
			g.Run("wait 15");
			// Sprint raises the speed from 50 to 70; 420 waits later it is back to 50, and the
			// tornado gives way to the character again.
			Assert.Equal(70f, Run.Main.playerSpeed);
			Assert.True(Game.Active("Main Player/Tornado"));
			Assert.False(Game.Active("Main Player/animation"));
			g.Run("wait 420");
			Assert.Equal(50f, Run.Main.playerSpeed);
			Assert.False(Game.Active("Main Player/Tornado"));
			Assert.True(Game.Active("Main Player/animation"));
		}

		[Fact]
		public void TwoSlotsHoldPowerUpsForSevenPlusThreeSecondsALevel()
		{
			// With MAGNET=1 the magnet is one level up, so the Multiplier lasts 7 seconds and the
			// Magnet 7 + 3 = 10.
			using var g = Run.Start("TUTORIAL=1", "MAGNET=1");
			g.Run("wait 30");
			Run.PowerUp("Multiplier", 8);
			Run.PowerUp("Magnet", 14);
			g.Run("wait 20");
			Assert.Equal(PlayerState.DoubleScorer, Run.Main.playerState);
			Assert.Equal(PlayerState.Magnetron, Run.Main.playerStateTwo);
			Assert.Equal("2x", Game.Text("UI Root/GamePlayHUD/MultiplyerLabel"));
			GameObject third = Run.PowerUp("CoinDouble", 8);
			g.Run("wait 20");
			// Both slots are taken, so the coin doubler is not picked up and stays active on the
			// track.
			Assert.True(third.active, "no free slot: the power-up stays");
			float bar = Game.Find("UI Root/GamePlayHUD/SecondProgressBar").GetComponent<UISlider>().sliderValue;
			g.Run("wait 60");
			// Sixty waits take 0.1 off the ten-second magnet bar, which is one second, so sixty
			// waits make a second; the check holds to two decimal places.
			Assert.Equal(bar - 0.1f, Game.Find("UI Root/GamePlayHUD/SecondProgressBar").GetComponent<UISlider>().sliderValue, 2);
			g.Run("wait 400");
			// By now about 500 waits have passed since the Multiplier was taken, past its 7
			// seconds (420 waits), while the Magnet's 600 have not; 120 more pass those too.
			Assert.Equal(PlayerState.Ordinary, Run.Main.playerState);
			Assert.Equal(PlayerState.Magnetron, Run.Main.playerStateTwo);
			g.Run("wait 120");
			Assert.Equal(PlayerState.Ordinary, Run.Main.playerStateTwo);
			Assert.False(Game.Active("UI Root/GamePlayHUD/SecondProgressBar"));
			Assert.Equal("1x", Game.Text("UI Root/GamePlayHUD/MultiplyerLabel"));
		}

		[Fact]
		public void TakingAnActivePowerUpAgainStartsItsTimeAfresh()
		{
			using var g = Run.Start();
			g.Run("wait 30");
			Run.PowerUp("Multiplier", 8);
			// Taken again after 240 waits (4 seconds), the Multiplier restarts its 7 seconds in
			// the first slot instead of taking the second; 4 seconds after the second pickup it is
			// still on, and 8 seconds after it, it has ended.
			g.Run("wait 240");
			Run.PowerUp("Multiplier", 8);
			g.Run("wait 240");
			Assert.Equal(PlayerState.DoubleScorer, Run.Main.playerState);
			Assert.Equal(PlayerState.Ordinary, Run.Main.playerStateTwo);
			g.Run("wait 240");
			Assert.Equal(PlayerState.Ordinary, Run.Main.playerState);
		}

		[Fact]
		public void ShieldAndSprintEndingTogetherLeaveTheCharacterAsItWas()
		{
			using var g = Run.Start();
			g.Run("wait 30");
			Material skin = Game.Find("Main Player/animation/low_poly3").renderer.material;
			Run.PowerUp("Shield", 8);
			// The sprinter lies just past the shield, so both are taken close together and end
			// near each other; Assert.Same checks that the skin is the very same Material object
			// as before.
			Run.PowerUp("Sprinter", 15.5f);
			g.Run("wait 600");
			Assert.Same(skin, Game.Find("Main Player/animation/low_poly3").renderer.material);
		}
	}
}

namespace Tests
{
	public class PauseTutorialEffectTests
	{
		[Fact]
		public void BackInARunPausesAndResumeHomeAndRestartDoWhatTheySay()
		{
			using var g = Run.Start();
			g.Run("wait 30", "key escape", "wait 40");
			Assert.Equal(GameState.GamePaused, Run.Main.gameState);
			// Pausing sets the time scale to 0, so deltaTime is 0 and the player's z does not
			// change over the next 30 waits.
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(56.9537f, Game.Find("UI Root/GamePauseHUD/MovingPanel").transform.localPosition.x, 2);
			float z = Run.Player.transform.position.z;
			g.Run("wait 30");
			Assert.Equal(z, Run.Player.transform.position.z);

			g.Run("click ResumeClickBtn", "wait 40");
			Assert.Equal(GameState.GameRunning, Run.Main.gameState);
			Assert.False(Game.Active("UI Root/GamePauseHUD"));
			Assert.True(Run.Player.transform.position.z > z);

			// The host's pause command also leaves the run paused.
			g.Run("pause");
			Assert.Equal(GameState.GamePaused, Run.Main.gameState);
			g.Run("click RestartClickBtn", "wait 2");
			// Restart puts the time scale back to 1, so the run moves again.
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Game.Active("UI Root/GamePlayHUD"));
			Assert.Equal(GameState.GameRunning, Run.Main.gameState);

			g.Run("key escape", "click HomeClickBtn", "wait 2");
			Assert.True(Game.Active("UI Root/MainMenuHUD"));
			Assert.NotEqual(GameState.GameRunning, Run.Main.gameState);
		}

		[Fact]
		public void TheFirstRunShowsTheTutorialPromptsInOrderAndSavesIt()
		{
			using var g = Run.Start("TUTORIAL=0");
			var shown = new System.Collections.Generic.List<string>();
			// Runs up to 2400 waits, stopping once all four prompts have been seen; the player is
			// made Invincible before each wait, so obstacles cannot end the run before the prompts
			// come.
			for (int i = 0; i < 60 * 40 && shown.Count < 4; i++)
			{
				Run.Main.playerState = PlayerState.Invincible;
				g.Run("wait 1");
				foreach (string prompt in new[] { "Roll", "Jump", "Right", "Left" })
					if (Game.Active("UI Root/" + prompt + "Prompt") && !shown.Contains(prompt)) shown.Add(prompt);
			}
			// Prompts are recorded in the order they first appear.
			Assert.Equal(new[] { "Roll", "Jump", "Right", "Left" }, shown);
			Assert.Equal(1, PlayerPrefs.GetInt("TUTORIAL"));
			g.Run("wait 70");
			Assert.False(Game.Active("UI Root/LeftPrompt"), "each prompt shows for a second");
		}

		[Fact]
		public void EffectsPlayOnceAndHide()
		{
			using var g = Game.AtMenu("TUTORIAL=1");
			Assert.True(Game.Active("Main Player/FX_powerUp"));
			g.Run("wait 100");
			Assert.False(Game.Active("Main Player/FX_powerUp"), "the particle effect hides when its animation ends");
			Assert.False(Game.Active("Main Player/BoostFX"));
			Assert.False(Game.Active("Main Player/ShieldFX"), "the texture strip hides after its last frame");
			// The strip's last frame stays on the material after the effect hides.
			Assert.Equal("shieldfx_3", Run.Controller.shieldObj.renderer.material.mainTexture.name);
			g.Run("click PlayClickBtn", "wait 30");
			Run.PowerUp("Shield", 8);
			Run.PowerUp("Sprinter", 20);
			g.Run("wait 30");
			GameObject tornado = Game.Find("Main Player/Tornado");
			string first = tornado.renderer.material.mainTexture.name;
			g.Run("wait 4");
			// Four waits are enough for the tornado's texture strip to move on to another frame.
			Assert.NotEqual(first, tornado.renderer.material.mainTexture.name);
			Quaternion spin = Game.Find("Main Player/shield_power").transform.rotation;
			g.Run("wait 1");
			// The shield effect turns each frame, so the y of its rotation changes within one
			// wait.
			Assert.NotEqual(spin.y, Game.Find("Main Player/shield_power").transform.rotation.y);
			// Setting game over directly, without a hit, is enough to hide the shield effect a
			// frame later.
			Run.Main.gameState = GameState.GameOver;
			g.Run("wait 1");
			Assert.False(Game.Active("Main Player/shield_power"));
		}
	}
}
