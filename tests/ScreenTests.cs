/*
 * Drives the game's menu scene through scripted input and checks saved preferences, on-screen
 * labels, sprites and logged output for missions, the shop, character selection and menu screens.
 * Each test starts from a fresh menu whose saved values are given as key=value strings. It then
 * runs a sequence of steps: clicks on named handlers, key presses and waits. Some tests also set
 * live run state directly to force an outcome. Waits give the game's own timers time to act before
 * an assertion reads the result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MissionTests
	{
		[Fact]
		public void ARunThatCompletesAMissionShowsItsBannerAndTheNextMission()
		{
			// A tutorial value of 1 is preset so that Play starts a real run.
			using var g = Game.AtMenu("TUTORIAL=1");
			g.Run("click MissionBtnClick", "wait 1");
			Assert.Equal("Get 100 coins in one run", Game.Text("UI Root/MissionHUD/MissionText"));
			g.Run("click BackButtonOnMissionClick", "click PlayClickBtn", "wait 10");
			// Sets invincibility on every pass so nothing ends the run, and spawns coins only
			// while the pool has an inactive one. The loop is capped at 100 passes so it cannot
			// hang if coins stop counting.
			for (int i = 0; i < 100 && Run.Score.coins < 100; i++)
			{
				Run.Main.playerStateTwo = PlayerState.Invincible;
				if (Run.Pool._coinPool.Any(c => !c.active)) Run.Coin(8);
				g.Run("wait 10");
			}
			g.Run("wait 60");
			// The banner text and the saved MISSION value of 1 both appear after the completion is
			// seen, which here takes a wait of 60.
			Assert.Equal("Mission 1 Completed", Game.Text("UI Root/MissionToken/Label"));
			Assert.Equal(1, PlayerPrefs.GetInt("MISSION"));
			// Waits in steps of 10, up to 60 of them, for the invincible state to end. Only then
			// is the multiplier label read, and completing the first mission has raised it to 2x.
			for (int i = 0; i < 60 && Run.Main.playerState != PlayerState.Ordinary; i++) g.Run("wait 10");
			Assert.Equal("2x", Game.Text("UI Root/GamePlayHUD/MultiplyerLabel"));
			g.Run("key escape", "click HomeClickBtn", "wait 2", "click MissionBtnClick", "wait 1");
			Assert.Equal("- 2", Game.Text("UI Root/MissionHUD/MissionNo"));
			Assert.Equal("Get 500 coins in one run", Game.Text("UI Root/MissionHUD/MissionText"));
		}

		[Fact]
		public void MissionsCompleteInOrderAndOnlySomeResetTheCounters()
		{
			// Starts at MISSION 2 and feeds both counters at once. The first wait moves MISSION to
			// 3 and the second wait to 4 with no new input, so the third mission's completion did
			// not clear what the fourth needed, and only one mission completes per check.
			using var g = Game.AtMenu("MISSION=2");
			Run.Score.LukaHit(10);
			Run.Score.BarricadeJump(10);
			g.Run("wait 62");
			Assert.Equal(3, PlayerPrefs.GetInt("MISSION"));
			g.Run("wait 60");
			Assert.Equal(4, PlayerPrefs.GetInt("MISSION"));
			Assert.Equal("Mission 4 Completed", Game.Text("UI Root/MissionToken/Label"));
			Run.Score.coins = 1500;
			Run.Score.LukaHit(10);
			g.Run("wait 60");
			Assert.Equal(5, PlayerPrefs.GetInt("MISSION"));
			// After the fifth mission completes, another 10 hits leave MISSION at 5, so that input
			// alone does not finish the next mission.
			Run.Score.LukaHit(10);
			g.Run("wait 60");
			Assert.Equal(5, PlayerPrefs.GetInt("MISSION"));
		}

		[Fact]
		public void TheNinthMissionCountsCoinsSpentInTheStore()
		{
			using var g = Game.AtMenu("MISSION=8", "COINS=9000");
			// Two magnet upgrades cost 500 and then 1500 coins, so the spend counter reads 500 +
			// 1500 = 2000.
			g.Run("click ShopClickBtn", "wait 1", "click DeductCoinsForMagnet", "click DeductCoinsForMagnet");
			Assert.Equal(2000, PlayerPrefs.GetInt("NinthMissionCoin"));
			// Two shield upgrades are not yet enough to complete the mission. Adding boost and
			// coin-doubler purchases completes it, and the spend counter then returns to 0.
			g.Run("click DeductCoinsForShield", "click DeductCoinsForShield", "wait 60");
			Assert.Equal(8, PlayerPrefs.GetInt("MISSION"));
			g.Run("click DeductCoinsForBoost", "click DeductCoinsForCoindoubler", "wait 62");
			Assert.Equal(9, PlayerPrefs.GetInt("MISSION"));
			Assert.Equal(0, PlayerPrefs.GetInt("NinthMissionCoin"));
			Assert.Equal("Mission 9 Completed", Game.Text("UI Root/MissionToken/Label"));
		}
	}

	public class StoreTests
	{
		[Fact]
		public void AnUpgradeCostsByLevelAndRedrawsTheShop()
		{
			// Today's date is stored in the same MM/dd/yyyy format the tests use for the Todaydate
			// key.
			using var g = Game.AtMenu("COINS=8500", "Todaydate=" + System.DateTime.Now.ToString("MM/dd/yyyy"));
			g.Run("click ShopClickBtn", "wait 1", "click DeductCoinsForMagnet");
			// Prices rise with level. The first upgrade takes 8500 to 8000, so it costs 500, and
			// the label then shows the next price of 1500. Two more clicks leave 3500, so the
			// third level cost 8000 − 1500 − 3500 = 3000.
			Assert.Equal("8000", Game.Text("UI Root/ShopHUD/TotalCoins"));
			Assert.Equal("1500", Game.Text("UI Root/ShopHUD/MagnetPrice"));
			Assert.Equal(0.22f, Game.Find("UI Root/ShopHUD/MagnetLevel").GetComponent<UISlider>().sliderValue);
			Assert.Contains("[flurry] event: Magnet purchased {Magnet purchased=1}", g.Output);
			g.Run("click DeductCoinsForMagnet", "click DeductCoinsForMagnet");
			Assert.Equal(3, PlayerPrefs.GetInt("MAGNET"));
			Assert.Equal(3500, PlayerPrefs.GetInt("COINS"));
			Assert.False(Game.Active("UI Root/NotEnoughCoinsHUD"));
			// With 3500 coins left the next level cannot be afforded. The balance stays unchanged
			// and the not-enough-coins screen opens instead.
			g.Run("click DeductCoinsForMagnet");
			Assert.Equal(3500, PlayerPrefs.GetInt("COINS"));
			Assert.True(Game.Active("UI Root/NotEnoughCoinsHUD"), "short of 7000");
			g.Run("click GetCoinsClick", "wait 1");
			Assert.True(Game.Active("UI Root/InAppPurchaseHUD"));
			Assert.False(Game.Active("UI Root/ShopHUD"));
		}

		[Fact]
		public void LevelFiveIsTheLast()
		{
			// Starting at SHIELD 4, one purchase reaches level 5. There the price label goes blank
			// and the slider is full.
			using var g = Game.AtMenu("COINS=50000", "SHIELD=4");
			g.Run("click ShopClickBtn", "wait 1");
			Assert.Equal("10000", Game.Text("UI Root/ShopHUD/ShieldPrice"));
			g.Run("click DeductCoinsForShield");
			Assert.Equal(5, PlayerPrefs.GetInt("SHIELD"));
			Assert.Equal("", Game.Text("UI Root/ShopHUD/ShieldPrice"));
			Assert.Equal(1f, Game.Find("UI Root/ShopHUD/ShieldLevel").GetComponent<UISlider>().sliderValue);
			int coins = PlayerPrefs.GetInt("COINS");
			// A further purchase at level 5 changes neither the coins nor the level.
			g.Run("click CancelBtnClick", "click DeductCoinsForShield");
			Assert.Equal(coins, PlayerPrefs.GetInt("COINS"));
			Assert.Equal(5, PlayerPrefs.GetInt("SHIELD"));
		}

		[Fact]
		public void TheFacebookLikePaysOnce()
		{
			using var g = Game.AtMenu("COINS=0");
			// The second click pays nothing more: the balance stays at 1500 and exactly one
			// page-open line is logged.
			g.Run("click ShopClickBtn", "wait 1", "click LikeFacebookClick", "click LikeFacebookClick");
			Assert.Equal(1500, PlayerPrefs.GetInt("COINS"));
			Assert.Equal("Already a Fan", Game.Text("UI Root/ShopHUD/FacebookLabel"));
			Assert.Equal("like_grayscale", Game.Sprite("UI Root/ShopHUD/FacebookButton/Background"));
			Assert.Single(g.Output.Split('\n'), l => l.StartsWith("[url] https://www.facebook.com"));
		}
	}

	public class CharacterTests
	{
		[Fact]
		public void HongIsBoughtOnceAndTheNextRunUsesHim()
		{
			using var g = Game.AtMenu("COINS=8500", "TUTORIAL=1");
			// Buying the character takes 8500 to 2000, a cost of 6500, and also selects it, saving
			// ME as 1.
			g.Run("click MeButtonClick", "wait 1", "click SelectHongCharacter");
			Assert.Equal(2000, PlayerPrefs.GetInt("COINS"));
			Assert.Equal("box-with-arrow", Game.Sprite("UI Root/MeCharacterHUD/HongSelected"));
			Assert.Equal("Select_button", Game.Sprite("UI Root/MeCharacterHUD/HongBuyButton/Background"));
			Assert.Equal(1, PlayerPrefs.GetInt("ME"));
			// With 2000 coins the next character cannot be afforded, so the selection stays at 1.
			g.Run("click SelectOliviaCharacter");
			Assert.True(Game.Active("UI Root/NotEnoughCoinsHUD"));
			Assert.Equal(1, PlayerPrefs.GetInt("ME"));

			// Selecting the character again after it is owned does not charge a second time.
			g.Run("click CancelBtnClick", "click SelectJosphCharacter", "click SelectHongCharacter");
			Assert.Equal(2000, PlayerPrefs.GetInt("COINS"));
			Assert.Equal(1, PlayerPrefs.GetInt("ME"));
			g.Run("click HomeBtnClick", "wait 2", "click PlayClickBtn", "wait 2");
			// The run started from the menu uses the selected character's texture and logs the
			// character in analytics.
			Assert.Equal("character_1", Game.Find("Main Player/animation/low_poly3").renderer.material.mainTexture.name);
			Assert.Contains("[flurry] event: User Played With HONG", g.Output);
		}

		[Fact]
		public void OliviaRunsAsTheGirlModel()
		{
			// ME 2 makes the run use the girl model and deactivates the default animated model.
			using var g = Game.AtMenu("ME=2", "TUTORIAL=1");
			g.Run("click PlayClickBtn", "wait 30");
			Assert.True(Game.Active("Main Player/girlv2"));
			Assert.False(Game.Active("Main Player/animation"));
		}

		[Fact]
		public void ThePreviewShowsOneModelAndSelectSavesIt()
		{
			using var g = Game.AtMenu();
			// Browsing characters in the gang screen shows one model at a time and does not change
			// ME. Only the select button saves the choice and updates both button sprites.
			g.Run("click HighScoreBtnClick", "wait 1", "click OurGangBtnClick", "wait 1");
			Assert.True(Game.Active("UI Root/OurGangHUD/JosephModel"));
			g.Run("click SelectGirlCharacter");
			Assert.True(Game.Active("UI Root/OurGangHUD/OliviaModel"));
			Assert.False(Game.Active("UI Root/OurGangHUD/JosephName"));
			Assert.Equal(0, PlayerPrefs.GetInt("ME"));
			g.Run("click SelectButton");
			Assert.Equal(2, PlayerPrefs.GetInt("ME"));
			Assert.Equal("selected_bnt", Game.Sprite("UI Root/OurGangHUD/OliviaButton"));
			Assert.Equal("unselected_bnt", Game.Sprite("UI Root/OurGangHUD/JosephButton"));
		}
	}

	public class MenuScreenTests
	{
		[Fact]
		public void HighScoresShowThreeSlotsWithNAWhereEmpty()
		{
			// Slot 0 has no stored score or date, so both of its labels show NA.
			using var g = Game.AtMenu("1highscore=250", "1date=01/02/2026", "2highscore=900", "2date=03/04/2026");
			g.Run("click HighScoreBtnClick", "wait 1");
			Assert.Equal(new[] { "NA", "250", "900" }, new[] { 0, 1, 2 }.Select(i => Game.Text("UI Root/LeaderBoardHUD/Score" + i)));
			Assert.Equal(new[] { "NA", "01/02/2026", "03/04/2026" }, new[] { 0, 1, 2 }.Select(i => Game.Text("UI Root/LeaderBoardHUD/Date" + i)));
		}

		[Fact]
		public void TouchSensitivityIsSavedAndTicked()
		{
			using var g = Game.AtMenu();
			// High sensitivity is ticked by default. Choosing low saves Touch as 1 and moves the
			// tick, and choosing high saves 0.
			g.Run("click TochSelectBtnClick", "wait 1");
			Assert.Equal("box-with-arrow", Game.Sprite("UI Root/TouchSelectHUD/HighSensitivity"));
			g.Run("click LowSensetivityClick");
			Assert.Equal(1, PlayerPrefs.GetInt("Touch"));
			Assert.Equal("box-with-arrow", Game.Sprite("UI Root/TouchSelectHUD/LowSensitivity"));
			Assert.Equal("blank", Game.Sprite("UI Root/TouchSelectHUD/HighSensitivity"));
			g.Run("click HighSensetivityClick");
			Assert.Equal(0, PlayerPrefs.GetInt("Touch"));
		}

		[Fact]
		public void BackOnTheMenuWaitsASecondThenQuits()
		{
			using var g = Game.AtMenu();
			// A back press right after the menu opens is ignored. After a wait of 60, back quits,
			// stores rateapp as 1 and logs the exit ad and the end of the analytics session.
			g.Run("key escape");
			Assert.False(g.Runner.Quit, "back is ignored for a second after the menu opens");
			g.Run("wait 60", "key escape");
			Assert.True(g.Runner.Quit);
			Assert.Equal(1, PlayerPrefs.GetInt("rateapp"));
			Assert.Contains("[startapp] exit ad shown", g.Output);
			Assert.Contains("[flurry] session ended", g.Output);
		}

		[Fact]
		public void TheRateDialogComesOnEvenCountsUntilRated()
		{
			// A stored rateapp of 2 makes back open the rate dialog instead of quitting and raises
			// the count to 3. Following the rate link stores ratequit as yes and closes the
			// dialog.
			using var g = Game.AtMenu("rateapp=2");
			g.Run("wait 60", "key escape");
			Assert.False(g.Runner.Quit);
			Assert.True(Game.Active("UI Root/RateDialogBox"));
			Assert.Equal(3, PlayerPrefs.GetInt("rateapp"));
			g.Run("click ShowRateLink");
			Assert.Contains("[url] market://details?id=", g.Output);
			Assert.Equal("yes", PlayerPrefs.GetString("ratequit"));
			Assert.False(Game.Active("UI Root/RateDialogBox"));

			// After a restart, an even count of 4 still quits at once because the app is already
			// marked as rated. The long wait first passes the menu's startup delay.
			g.Start();
			PlayerPrefs.SetInt("rateapp", 4);
			g.Run("wait 190", "key escape");
			Assert.True(g.Runner.Quit, "rated: no dialog again");
		}

		[Fact]
		public void RateLaterQuits()
		{
			using var g = Game.AtMenu("rateapp=2");
			// Choosing later in the rate dialog quits rather than returning to the menu.
			g.Run("wait 60", "key escape", "click RateLaterButton");
			Assert.True(g.Runner.Quit);
		}
	}
}
