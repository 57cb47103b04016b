/*
 * Builds the game scene in code: one GameManager object carrying the gameplay scripts, a UI Root
 * holding every HUD, then the player, a following camera with its audio, the chaser and the track.
 * Each script field is filled by assignment with the object or component it works on. So BuildGame
 * first makes the GameManager components and the click manager, then hands them to BuildHuds,
 * BuildPlayer and BuildTrack. BuildHuds ends by hiding every HUD but the main menu, with the
 * banners and prompts, so the scene opens on the main menu.
 */
using UnityEngine;

namespace Host
{
	/// <summary>The game scene "templeRun": the managers, the menus and HUDs, the player, the camera and the track.</summary>
	public static partial class Scenes
	{
		/// <summary>
		/// A quarter turn about the vertical axis that points the +z forward direction along -x,
		/// the way Turn's exit track leaves; it is set on the turn markers and on the join and
		/// destroy points.
		/// </summary>
		static readonly Quaternion TurnedLeft = Quaternion.Euler(0, -90, 0);

		static void BuildGame()
		{
			// CoinsScript finds this object by the name "GameManager" and reads MainScript and
			// ScoreManager from it, so the name and both components must stay together here.
			GameObject gm = Obj("GameManager");
			MainScript main = Add<MainScript>(gm);
			ScoreManager score = Add<ScoreManager>(gm);
			PurchaseStoreScript store = Add<PurchaseStoreScript>(gm);
			ObjectPoolingScript pool = Add<ObjectPoolingScript>(gm);
			CreateScript create = Add<CreateScript>(gm);
			Add<SwipeScript>(gm);
			Add<TapJoyEventListener>(gm);

			GameObject ui = Obj("UI Root");
			ClickManagerScript click = Add<ClickManagerScript>(ui);
			BuildHuds(ui, click, main, score, store);

			// Built after the HUDs because the player controller is handed the click manager made
			// above.
			GameObject player = BuildPlayer(click);
			// The start position uses the same height 12 and distance 15, behind the player at z
			// 0, that the follow script is given below.
			GameObject cam = Obj("Main Camera", tag: "MainCamera", at: new Vector3(0, 12, -15));
			// With straight track pieces 60 long, a far plane of 250 reaches a little over four
			// pieces ahead (250 / 60 is about 4.2).
			Add<Camera>(cam).farClipPlane = 250f;
			CameraFollow follow = Add<CameraFollow>(cam);
			follow.target = player.transform;
			follow.distance = 15f;
			follow.height = 12f;
			follow.damping = 10f;
			GameObject audio = Obj("AudioManager", cam);
			Add<AudioSource>(audio);
			Add<AudioManager>(audio)._audio = new[] { new AudioClip("coin"), new AudioClip("powerup") };

			GameObject chaser = Obj("ZombieChase", at: new Vector3(0, 7, -5));
			Add<Renderer>(chaser);
			Add<ZombieChase>(chaser);

			// Fills the pool and spawner components on GameManager with the track prefabs and the
			// pooled objects.
			BuildTrack(pool, create);
		}

		/// <summary>
		/// Makes the thirteen HUD objects under the UI root and their widgets, and wires each HUD
		/// script to the other HUDs and to the shared managers. The click manager, main and score
		/// scripts get their cross references at the end, once every HUD exists.
		/// </summary>
		static void BuildHuds(GameObject ui, ClickManagerScript click, MainScript main, ScoreManager score, PurchaseStoreScript store)
		{
			GameObject menu = Obj("MainMenuHUD", ui);
			GameObject play = Obj("GamePlayHUD", ui);
			GameObject pause = Obj("GamePauseHUD", ui);
			GameObject over = Obj("GameOverHUD", ui);
			GameObject shop = Obj("ShopHUD", ui);
			GameObject me = Obj("MeCharacterHUD", ui);
			GameObject gang = Obj("OurGangHUD", ui);
			GameObject mission = Obj("MissionHUD", ui);
			GameObject leader = Obj("LeaderBoardHUD", ui);
			GameObject touch = Obj("TouchSelectHUD", ui);
			GameObject inapp = Obj("InAppPurchaseHUD", ui);
			GameObject notEnough = Obj("NotEnoughCoinsHUD", ui);
			GameObject rate = Obj("RateDialogBox", ui);

			// Main menu
			MainMenuBackHandleScript back = Add<MainMenuBackHandleScript>(menu);
			Add<StartAppBackPlugin>(menu);
			// The object name drops the spaces while the label keeps them: "High Scores" becomes
			// HighScoresButton showing "High Scores".
			foreach (string b in new[] { "Play", "Me", "Missions", "Shop", "High Scores", "Touch", "Settings", "Earn Coins" })
				Label(b.Replace(" ", "") + "Button", menu, b);
			// Button adds a "Background" sliced sprite child; the click manager keeps the button
			// object, not the sprite.
			click.SoundBtn = Button("SoundButton", menu, "sound_button");
			click.FbButton = Obj("FbButton", menu);
			Add<UISlicedSprite>(click.FbButton).spriteName = "fb";
			click.bgGrid = Obj("BgGrid", menu, at: new Vector3(0, -137.095f, 0));
			click.grid = Obj("Grid", menu, at: new Vector3(0, -137.095f, 0));
			foreach (string b in new[] { "Share", "WhatsApp", "More Apps", "Rate" }) Label(b.Replace(" ", "") + "Button", click.grid, b);
			back.SensetivitySelectHud = touch;
			back.highScoreHud = leader;
			back.RateDialogBox = rate;
			back.clickManager = click;

			// Banners that slide in over any screen
			click.DailyCoinsToken = Obj("DailyCoinsToken", ui, at: new Vector3(0, 511.8535f, 0));
			// The banners and prompts are children of UI Root, not of a HUD, so hiding or showing
			// a HUD leaves them as they are; all of them start hidden at the end.
			Label("Label", click.DailyCoinsToken);
			score.MissionToken = Obj("MissionToken", ui, at: new Vector3(0, 530.6672f, 0));
			Label("Label", score.MissionToken);
			main.Roll = Label("RollPrompt", ui, "Roll").gameObject;
			main.Jump = Label("JumpPrompt", ui, "Jump").gameObject;
			main.Left = Label("LeftPrompt", ui, "Left").gameObject;
			main.Right = Label("RightPrompt", ui, "Right").gameObject;

			// Game play HUD
			GamePlayBackHandleScript gameplay = Add<GamePlayBackHandleScript>(play);
			gameplay.clickManager = click;
			// The labels start with a score and coin count of 0 and a multiplier of 1x.
			score.CoinText = Label("CoinText", play, "0");
			score.ScoreLabel = Label("ScoreLabel", play, "0");
			score.MultiplyerLabel = Label("MultiplyerLabel", play, "1x");
			// The two progress bars and the two multiplier icons are stored as GameObjects; the
			// icons start with an empty sprite name.
			click._progressbar = Slider("ProgressBar", play).gameObject;
			click._multiplyerIcon = Sprite<UISprite>("MultiplyerIcon", play, "").gameObject;
			click._secondProgressbar = Slider("SecondProgressBar", play).gameObject;
			click._secondMultiplyerIcon = Sprite<UISprite>("SecondMultiplyerIcon", play, "").gameObject;

			// Pause HUD
			GamePauseBackHandleScript pauseScript = Add<GamePauseBackHandleScript>(pause);
			pauseScript.gamePlay = gameplay;
			GameObject panel = Obj("MovingPanel", pause, at: new Vector3(-65.36075f, 0, 0));
			foreach (string b in new[] { "Resume", "Home", "Restart" }) Label(b + "Button", panel, b);
			// The chained assignment gives the click manager and the pause script the same sound
			// button object.
			click.PauseSoundButton = pauseScript.SoundBtn = Button("SoundButton", panel, "sound_button");

			// Game over HUD
			Add<GameOverBachHandleScript>(over);
			// MainScript keeps the CoinsValue label as coinLabel and the DistanceValue label as
			// scoreLabel.
			main.coinLabel = Label("CoinsValue", over);
			main.scoreLabel = Label("DistanceValue", over);

			// Power-up shop (the boost screen)
			StoreScript st = Add<StoreScript>(shop);
			st.InAppGameObj = inapp; st.ourGangHud = gang; st.NotEnoughCoinsHud = notEnough; st.MainMenuHUD = menu; st.ShopHUD = shop;
			st.Facebook_button = Button("FacebookButton", shop, "like");
			st.Facebooklabel = Label("FacebookLabel", shop, "Like us: 1000 coins");
			st.TotalUserCoins = Label("TotalCoins", shop);
			st.BoostScoreLabel = Label("BoostPrice", shop);
			st.CoinDoublerScoreLabel = Label("CoinDoublerPrice", shop);
			st.MagnetScoreLabel = Label("MagnetPrice", shop);
			st.MultiplyerScoreLabel = Label("MultiplierPrice", shop);
			st.ShieldScoreLabel = Label("ShieldPrice", shop);
			st._progressbarBoost = Slider("BoostLevel", shop).gameObject;
			st._progressbarCoindoubler = Slider("CoinDoublerLevel", shop).gameObject;
			st._progressbarMagnet = Slider("MagnetLevel", shop).gameObject;
			st._progressbarMultiplyer = Slider("MultiplierLevel", shop).gameObject;
			st._progressbarShield = Slider("ShieldLevel", shop).gameObject;
			st.purchaseValue = store; st.scoreScript = score; st.clickManagerScript = click;

			// Me screen: the character shop
			CharacterHudScriptNew ch = Add<CharacterHudScriptNew>(me);
			ch.NotEnoughCoinsHud = notEnough; ch.scoreManagerScript = score; ch.InAppHud = inapp; ch.LeaderBoardHud = leader;
			ch.Main_menuHUD = menu; ch.CharacterHUD = me;
			ch.TotalCoinLabel = Label("TotalCoins", me);
			// Each character's selected mark starts on the "blank" sprite.
			ch.JosphSelectedImage = Sprite<UISprite>("JosephSelected", me, "blank");
			ch.HongSelectedImage = Sprite<UISprite>("HongSelected", me, "blank");
			ch.OliviaSelectedImage = Sprite<UISprite>("OliviaSelected", me, "blank");
			// Only Hong and Olivia get a buy button, a coin image and a price label; Joseph gets
			// none. Both price labels start at "7000".
			ch.HongBuyButton = Button("HongBuyButton", me, "Buy_button");
			ch.HongCoinImg = Sprite<UISprite>("HongCoinImg", me, "coin").gameObject;
			ch.HongCoinLabel = Label("HongPrice", me, "7000");
			ch.OliviaBuyButton = Button("OliviaBuyButton", me, "Buy_button");
			ch.OliviaCoinImg = Sprite<UISprite>("OliviaCoinImg", me, "coin").gameObject;
			ch.OliviaCoinLabel = Label("OliviaPrice", me, "7000");

			// Our gang: the character preview
			CharacterScript cs = Add<CharacterScript>(gang);
			cs.scoreManagerScript = score;
			cs.mainUnselected = Sprite<UISprite>("JosephButton", gang, "unselected_bnt");
			cs.chinessUnselected = Sprite<UISprite>("HongButton", gang, "unselected_bnt");
			cs.girlUnselected = Sprite<UISprite>("OliviaButton", gang, "unselected_bnt");
			// Each assignment inside Add stores the model object in the script and gives it a
			// Renderer in one step.
			Add<Renderer>(cs.mainCharacter = Obj("JosephModel", gang));
			Add<Renderer>(cs.chinessCharacter = Obj("HongModel", gang));
			Add<Renderer>(cs.girlCharacter = Obj("OliviaModel", gang));
			cs.mainCharacterName = Label("JosephName", gang, "Joseph").gameObject;
			cs.chinessCharacterName = Label("HongName", gang, "Hong").gameObject;
			cs.girlCharacterName = Label("OliviaName", gang, "Olivia").gameObject;

			// Missions
			MissionScript ms = Add<MissionScript>(mission);
			ms.InaAppHud = inapp; ms.scoreManagerScript = score; ms.MissionHUD = mission; ms.Main_menuHUD = menu;
			ms.MissionNo = Label("MissionNo", mission);
			ms.MissionTxt = Label("MissionText", mission);
			ms.Checked = Sprite<UISprite>("Checked", mission, "blank");

			// High scores
			HighScoreHudScript hs = Add<HighScoreHudScript>(leader);
			// There are three rows, 0 to 2, each with a score label and a date label, all starting
			// empty.
			hs.highscoreLabel0 = Label("Score0", leader); hs.dateLabel0 = Label("Date0", leader);
			hs.highscoreLabel1 = Label("Score1", leader); hs.dateLabel1 = Label("Date1", leader);
			hs.highscoreLabel2 = Label("Score2", leader); hs.dateLabel2 = Label("Date2", leader);
			hs._leaderBoardHUD = leader; hs.MainNenuHUD = menu; hs.BoostHud = shop; hs.OurGangHud = gang;

			// Touch sensitivity
			TouchSelectHud ts = Add<TouchSelectHud>(touch);
			ts.HighSensecheckedSprite = Sprite<UISprite>("HighSensitivity", touch, "blank");
			ts.LowSensecheckedSprite = Sprite<UISprite>("LowSensitivity", touch, "blank");
			ts.mainMenuHud = menu;

			// In-app coin packs
			InAppPurchaseHudScript ip = Add<InAppPurchaseHudScript>(inapp);
			InappEventListenerScript ie = Add<InappEventListenerScript>(inapp);
			ip.scoreManagerScript = score; ip.BoostHud = shop; ip.MainLeaderBoardHud = leader; ip.InAppPurchaseHud = inapp;
			ip.Main_menuHUD = menu; ip.clickManagerScript = click;
			// The in-app HUD script and its event listener share one TotalCoins label.
			ip.TotalCoinLabel = ie.TotalUserCoins = Label("TotalCoins", inapp);
			ie.TotalSpecialPowerupForBuy = Label("Powerups", inapp);

			// Not-enough-coins popup and the rate dialog
			NotEnoughCoinsHudScr ne = Add<NotEnoughCoinsHudScr>(notEnough);
			ne.InAppPurchaseHud = inapp; ne.BoostHud = shop; ne.characterHud = me;
			Label("Message", notEnough, "Not enough coins");
			Label("Message", rate, "Rate this app?");

			// Set last, after every HUD object and script above exists, so the click manager, main
			// script and score manager can point at one another.
			click.Main_menuHUD = menu; click.Game_playHUD = play; click.Game_pauseHUD = pause; click.MovingPanel_GamePauseHUD = panel;
			click.Game_overHUD = over; click.ShopHUD = shop; click.MeCharacterHUD = me; click.MissionHUD = mission;
			click.scoreScript = score; click._gameStateValue = main;
			main.clickManager = click; main.scoreManager = score;
			score.clickManagerScript = click;

			// Hidden turns each object off with its children. Of the HUDs, only the main menu
			// starts visible, with its buttons and grids.
			foreach (GameObject hidden in new[] { play, pause, over, shop, me, gang, mission, leader, touch, inapp, notEnough, rate,
				click.DailyCoinsToken, score.MissionToken, main.Roll, main.Jump, main.Left, main.Right })
				Hidden(hidden);
		}
	}
}
