/*
 * Checks the splash and the main menu by starting the program through Game, advancing with wait,
 * pressing buttons with click and key commands, and reading what the game printed, PlayerPrefs and
 * which UI objects are active. Restarting with Start on the same prefs file shows what each screen
 * kept between starts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		[Fact]
		public void SplashShowsBothTexturesInitialisesServicesAndLoadsTheGameScene()
		{
			using var g = new Game();
			// Fifty waits in, only the first splash texture has been shown; the further eighty
			// make the 130 that Game.AtMenu waits to reach the menu.
			g.Run("wait 50");
			Assert.Contains("texture splash_0", g.Output);
			Assert.DoesNotContain("texture splash_1", g.Output);
			g.Run("wait 80");
			string o = g.Output;
			Assert.True(o.IndexOf("texture splash_1") < o.IndexOf("[scene] templeRun loaded"));
			Assert.Contains("[admob] init", o);
			Assert.Contains("[billing] init", o);
			Assert.Equal("templeRun", Engine.LoadedLevel);
			Assert.True(Game.Active("Splash"), "the splash object survives the load");
			Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(UITexture)));
		}

		[Fact]
		public void SplashLoadsNoAdsOnceAdsAreRemoved()
		{
			// This line is written to the prefs file before the start, and with it the ad service
			// does not start up while billing still does.
			using var g = new Game(prefLines: "showAad=1");
			g.Run("wait 130");
			Assert.DoesNotContain("[admob] init", g.Output);
			Assert.Contains("[billing] init", g.Output);
		}

		[Fact]
		public void DailyBonusIsPaidOnceADayWithItsBanner()
		{
			using var g = Game.AtMenu();
			// A first start with no saved date or coins pays the daily 500 coins into an empty
			// balance.
			Assert.Equal(500, PlayerPrefs.GetInt("COINS"));
			Assert.Equal("500  Coins  Added", Game.Text("UI Root/DailyCoinsToken/Label"));
			g.Run("wait 70");
			Assert.Equal(417.92f, Game.Find("UI Root/DailyCoinsToken").transform.localPosition.y, 2);
			g.Run("wait 240");
			Assert.False(Game.Active("UI Root/DailyCoinsToken"), "the banner hides after sliding out");

			// Started again on the same prefs file on the same day, the balance stays at 500 and
			// the banner stays hidden.
			g.Start();
			g.Run("wait 130");
			Assert.Equal(500, PlayerPrefs.GetInt("COINS"));
			Assert.False(Game.Active("UI Root/DailyCoinsToken"));
		}

		[Fact]
		public void DailyBonusComesAgainOnAnotherDay()
		{
			// An older saved date pays the bonus again: 20 saved coins plus 500 gives 520, and the
			// date is rewritten as today's in month/day/year form.
			using var g = Game.AtMenu("Todaydate=01/01/2020", "COINS=20");
			Assert.Equal(520, PlayerPrefs.GetInt("COINS"));
			Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy"), PlayerPrefs.GetString("Todaydate"));
		}

		[Fact]
		public void SoundButtonMutesEverySourceAndTheStateIsKept()
		{
			using var g = Game.AtMenu();
			AudioSource source = Game.Script<AudioSource>("Main Camera/AudioManager");
			Assert.False(source.mute);
			g.Run("click SoundClickBtn");
			Assert.Equal("mute_button", Game.Sprite("UI Root/MainMenuHUD/SoundButton/Background"));
			// The choice is kept under sound, so after the restart the paused run's menu starts
			// muted, with the mute sprite.
			Assert.Equal("off", PlayerPrefs.GetString("sound"));
			Assert.True(source.mute);

			g.Start();
			g.Run("wait 130", "click PlayClickBtn", "key escape");
			Assert.True(Game.Script<AudioSource>("Main Camera/AudioManager").mute);
			Assert.Equal("mute_button", Game.Sprite("UI Root/GamePauseHUD/MovingPanel/SoundButton/Background"));
			g.Run("click SoundClickBtn");
			Assert.Equal("sound_button", Game.Sprite("UI Root/GamePauseHUD/MovingPanel/SoundButton/Background"));
			Assert.False(Game.Script<AudioSource>("Main Camera/AudioManager").mute);
		}

		[Fact]
		public void MenuButtonsOpenTheirScreensAndBackReturns()
		{
			using var g = Game.AtMenu();
			(string open, string screen, string back)[] routes =
			{
				("MeButtonClick", "MeCharacterHUD", "key escape"),
				("MissionBtnClick", "MissionHUD", "click BackButtonOnMissionClick"),
				("ShopClickBtn", "ShopHUD", "click HomeButtonClick"),
				("HighScoreBtnClick", "LeaderBoardHUD", "click HomeBtnClick"),
				("TochSelectBtnClick", "TouchSelectHUD", "click HomeBtnClick"),
			};
			foreach (var r in routes)
			{
				g.Run("click " + r.open, "wait 1");
				Assert.True(Game.Active("UI Root/" + r.screen), r.open);
				g.Run(r.back, "wait 2");
				Assert.False(Game.Active("UI Root/" + r.screen), r.back);
				Assert.True(Game.Active("UI Root/MainMenuHUD"), r.back);
			}
			// Split gives one more piece than there are load lines, so Length - 2 + 1 counts them:
			// two loads give three pieces and 3 - 2 + 1 = 2, the splash's load and one more made
			// while walking these routes.
			Assert.Equal(2, g.Output.Split("[scene] templeRun loaded").Length - 2 + 1);
		}

		[Fact]
		public void SettingsGridSlidesOpenAndClosed()
		{
			using var g = Game.AtMenu();
			g.Run("click settinsclick", "wait 40");
			// The third argument compares to three decimal places; the first click slides the Grid
			// open and the second slides the BgGrid back.
			Assert.Equal(1.81496f, Game.Find("UI Root/MainMenuHUD/Grid").transform.localPosition.y, 3);
			g.Run("click settinsclick", "wait 40");
			Assert.Equal(-137.095f, Game.Find("UI Root/MainMenuHUD/BgGrid").transform.localPosition.y, 3);
		}

		[Fact]
		public void PlayStartsARunFromTheMenu()
		{
			using var g = Game.AtMenu();
			g.Run("click PlayClickBtn", "wait 1");
			Assert.Equal(GameState.GameRunning, Game.Script<MainScript>().gameState);
			Assert.False(Game.Active("UI Root/MainMenuHUD"));
			Assert.True(Game.Active("UI Root/GamePlayHUD"));
		}
	}
}
