/*
 * Checks the game's calls into purchase, ad, offer-wall, sharing and analytics services by reading
 * the lines those services log and the coin balance they change. Some tests trigger a service
 * callback directly to stand for the platform's answer. Others slice the output from a mark so
 * that only lines written after a given step are checked. The inventory tests load a separate
 * scene and check equipping through slot labels, the equipment script and the shared item-in-hand
 * field.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ServiceTests
	{
		/// <summary>
		/// Builds the Todaydate preset from the current day in MM/dd/yyyy format.
		/// </summary>
		static string Today => "Todaydate=" + System.DateTime.Now.ToString("MM/dd/yyyy");

		[Fact]
		public void ACoinPackIsAskedForAndUnpaidAddsNothing()
		{
			using var g = Game.AtMenu("COINS=100", Today);
			g.Run("click MeButtonClick", "click InAppBtnClick");
			Assert.Equal("100", Game.Text("UI Root/InAppPurchaseHUD/TotalCoins"));
			// Takes a mark so that Since returns only the output written after this point.
			int mark = g.Mark;
			// Clicking a coin pack only requests the purchase. With no paid callback the balance
			// stays at 100.
			g.Run("click bagOfCoins_BuyButtonOnClick");
			Assert.Contains("[billing] purchase asked for bag_of_coins", g.Since(mark));
			Assert.Contains("[billing] bag_of_coins unpaid", g.Since(mark));
			Assert.Contains("[flurry] event:  In app Product BAG of coins Clicked", g.Since(mark));
			Assert.Equal(100, PlayerPrefs.GetInt("COINS"));
		}

		[Fact]
		public void APaidPackAddsItsCoinsAndRemoveAdsStopsTheAds()
		{
			using var g = Game.AtMenu("COINS=0", Today);
			g.Run("click MeButtonClick", "click InAppBtnClick");
			(string id, int coins)[] packs = { ("bag_of_coins", 25000), ("stak_night", 10000), ("pile_of_coins", 50000), ("bucket_of_coins", 100000), ("remove_allads", 5000) };
			int total = 0;
			foreach (var p in packs)
			{
				// Invokes the purchase success callback directly. The running total checks that
				// each pack adds its own amount: 25000, then +10000 to 35000, and so on up to
				// 190000 with the ad-removal pack.
				IABAndroidManager.purchaseSucceeded(p.id);
				total += p.coins;
				Assert.Equal(total, PlayerPrefs.GetInt("COINS"));
			}
			Assert.Equal(total.ToString(), Game.Text("UI Root/InAppPurchaseHUD/TotalCoins"));
			// The ad-removal pack also sets showAad to 1. After a restart and a played run, no ad
			// line appears in the output from the mark.
			Assert.Equal(1, PlayerPrefs.GetInt("showAad"));

			int mark = g.Mark;
			g.Start();
			g.Run("wait 130", "click PlayClickBtn", "wait 2");
			string o = g.Since(mark);
			Assert.DoesNotContain("[admob]", o);
			Assert.DoesNotContain("[startapp] ad shown", o);
		}

		[Fact]
		public void AdsShowABannerAtTheMenuAnInterstitialOnPlayAndHideElsewhere()
		{
			using var g = Game.AtMenu();
			// The banner is created and shown at the menu and hidden in the shop. Play requests an
			// interstitial, and opening the gang screen ends the output with an ad-loaded line.
			Assert.Contains("[admob] banner SMART_BANNER created at TOP_CENTER", g.Output);
			Assert.True(AdMobAndroid.bannerVisible);
			Assert.Contains("[startapp] ad shown", g.Output);
			g.Run("click ShopClickBtn");
			Assert.False(AdMobAndroid.bannerVisible);
			g.Run("click HomeButtonClick", "click PlayClickBtn");
			Assert.Contains("[admob] interstitial requested", g.Output);
			g.Run("key escape", "click HomeClickBtn", "wait 2", "click HighScoreBtnClick", "click OurGangBtnClick");
			Assert.EndsWith("[startapp] ad loaded", g.Output.TrimEnd());
		}

		[Fact]
		public void TheOfferWallOpensClosesAndEarnedPointsBecomeCoins()
		{
			using var g = Game.AtMenu("COINS=10", Today);
			int mark = g.Mark;
			g.Run("click EarnCoinsButton");
			string o = g.Since(mark);
			// The offer wall must log its open line before its close line, and the points request
			// must come after the close.
			Assert.True(o.IndexOf("[tapjoy] offer wall opened") < o.IndexOf("[tapjoy] offer wall closed"));
			Assert.Contains("[tapjoy] points asked: 0", o.Substring(o.IndexOf("[tapjoy] offer wall closed")));
			// Calls the earned-points callback directly. The 250 points are added to the 10
			// starting coins, giving 260.
			TapjoyPlugin.PointsEarned(250);
			Assert.Equal(260, PlayerPrefs.GetInt("COINS"));
		}

		[Fact]
		public void SharingAndLinksReachThePhoneAndTheFacebookLikePaysOnce()
		{
			using var g = Game.AtMenu("COINS=0", Today);
			// The page button is clicked twice, yet only one URL line is logged and the 1000-coin
			// reward is paid once. The button then switches to its desaturated sprite.
			g.Run("click shareButtonWhatsApp", "click shareButtonCommon", "click MoreApp", "click MainMenuRateThisAppClick", "click FbButtonClick", "click FbButtonClick");
			string o = g.Output;
			Assert.Contains("[android] com.melrilin.sharingsdk.MainActivity.whatAppSharing(Hey Friend Download", o);
			Assert.Contains("[android] com.melrilin.sharingsdk.MainActivity.commomnSharing(Hey Friend Download", o);
			Assert.Contains("[url] http://melrilin.mobi/webmoreapp/", o);
			Assert.Contains("[url] market://details?id=", o);
			Assert.Single(o.Split('\n'), l => l.StartsWith("[url] https://www.facebook.com/drasaria"));
			Assert.Equal(1000, PlayerPrefs.GetInt("COINS"));
			Assert.Equal("fb-desaturat", Game.Sprite("UI Root/MainMenuHUD/FbButton"));
		}

		[Fact]
		public void AnalyticsRecordTheSessionAndEachEventInOrder()
		{
			using var g = Game.AtMenu("TUTORIAL=1");
			g.Run("click ShopClickBtn", "click DeductCoinsForBoost");
			// Events are recorded in call order: the startup event, the shop click, then the
			// purchase, which carries the parameter value 1.
			var names = NerdFlurry.Events.Select(e => e.name).ToList();
			Assert.Equal(new[] { "3DJungleRunner Event", "Shop Button Clicked", "Boost purchased" }, names);
			Assert.Equal("1", NerdFlurry.Events[2].parameters["Boost purchased"]);
			Assert.Contains("[flurry] session started", g.Output);
		}

		[Theory]
		[InlineData(1000, "User has scored between 0 and 1000")]
		[InlineData(1001, "User has scored between 1000 and 5000")]
		[InlineData(25001, "User has scored between 25000 and 50000")]
		public void GameOverLogsTheScoreBand(int distance, string band)
		{
			// Sets the distance and forces game over, then reads the last analytics event. A
			// distance of 1000 falls in the lowest band and 1001 in the next, so each band's upper
			// bound belongs to it.
			using var g = Run.Start();
			Run.Score.distance = distance;
			Run.Main.gameState = GameState.GameOver;
			g.Run("wait 1");
			Assert.Equal(band, NerdFlurry.Events.Last().name);
		}
	}

	public class InventoryTests
	{
		static string Slot(string slot) => Game.Text("UI Root/" + slot + "Slot/Label");

		[Fact]
		public void ItemsAreEquippedByIdAndTheButtonEquipsARandomOne()
		{
			using var g = new Game(Host.Scenes.Inventory);
			g.Run("wait 1");
			// Equipped items are resolved by ID into labels ending in their base names. The Boots
			// slot stays empty, and an unresolvable ID only logs a warning.
			Assert.EndsWith(" Sword", Slot("Weapon"));
			Assert.EndsWith(" Round Shield", Slot("Shield"));
			Assert.EndsWith(" Leather Armor", Slot("Body"));
			Assert.Equal("", Slot("Boots"));
			Assert.Contains("[warning] Can't resolve the item ID of 42", g.Output);
			var before = new[] { "Weapon", "Shield", "Body", "Boots" }.Select(Slot).ToList();
			// Five clicks on the random-equip handler must change at least one slot label.
			for (int i = 0; i < 5; i++) g.Run("click OnClick");
			Assert.NotEqual(before, new[] { "Weapon", "Shield", "Body", "Boots" }.Select(Slot).ToList());
		}

		[Fact]
		public void EquipGivesBackTheItemItReplaced()
		{
			using var g = new Game(Host.Scenes.Inventory);
			g.Run("wait 1");
			InvEquipment equipment = Game.Script<InvEquipment>("Character");
			InvGameItem sword = equipment.GetItem(InvBaseItem.Slot.Weapon);
			var axe = new InvGameItem(1, InvDatabase.FindByID(1));
			// Equip returns the item it displaced from the weapon slot and puts the new one in its
			// place. For item 4 it returns null.
			Assert.Same(sword, equipment.Equip(axe));
			Assert.Same(axe, equipment.GetItem(InvBaseItem.Slot.Weapon));
			Assert.Null(equipment.Equip(new InvGameItem(4, InvDatabase.FindByID(4))));
		}

		[Fact]
		public void ATapTakesTheSlotsItemOrPutsTheItemInHand()
		{
			using var g = new Game(Host.Scenes.Inventory);
			g.Run("wait 1");
			string sword = Slot("Weapon");
			// A tap on a filled slot with empty hands moves its item into the shared item-in-hand
			// field and clears the slot.
			g.Run("click OnClick WeaponSlot");
			Assert.Equal("", Slot("Weapon"));
			Assert.Equal(sword, UIItemSlot.itemInHand.name);
			// Tapping the shield slot while holding the weapon leaves the weapon in hand. Tapping
			// the weapon slot puts it back and empties the hand.
			g.Run("click OnClick ShieldSlot");
			Assert.Equal(sword, UIItemSlot.itemInHand.name);
			g.Run("click OnClick WeaponSlot");
			Assert.Equal(sword, Slot("Weapon"));
			Assert.Null(UIItemSlot.itemInHand);
		}
	}
}
