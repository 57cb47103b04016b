// Stand-ins for the phone's ad services (AdMob, StartApp): nothing is shown here; each call
// prints what the phone would show, and the banner's state is kept.
using UnityEngine;

public enum AdMobAndroidAd { SMART_BANNER }
public enum AdMobAdPlacement { TOP_CENTER }

public static class AdMobAndroid
{
	public static bool bannerCreated { get; private set; }
	public static bool bannerVisible { get; private set; }

	public static void init(string publisherId) => Engine.Print("[admob] init");
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		bannerCreated = bannerVisible = true;
		Engine.Print("[admob] banner " + type + " created at " + placement);
	}
	public static void hideBanner(bool hide)
	{
		if (!bannerCreated || bannerVisible == !hide) return;
		bannerVisible = !hide;
		Engine.Print("[admob] banner " + (hide ? "hidden" : "shown"));
	}
	public static void requestInterstital(string publisherId) => Engine.Print("[admob] interstitial requested");
	public static void Reset() { bannerCreated = bannerVisible = false; }
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd() => Engine.Print("[startapp] ad loaded");
		public static void showAd() => Engine.Print("[startapp] ad shown");
		public static void showAd(bool exitAd) => Engine.Print("[startapp] " + (exitAd ? "exit " : "") + "ad shown");
	}
}
