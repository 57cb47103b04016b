// Stand-in for the Tapjoy offer wall: opening the wall prints and closes it again at once, and the
// points held start at none. Points earned are reported only by a test's own call.
using System;
using UnityEngine;

public enum TapjoyViewType { OFFERWALL }

public static class TapjoyPlugin
{
	static int points;

	public static event Action connectCallSucceeded, connectCallFailed;
	public static event Action<int> getTapPointsSucceeded, spendTapPointsSucceeded, tapPointsEarned;
	public static event Action getTapPointsFailed, spendTapPointsFailed, awardTapPointsSucceeded, awardTapPointsFailed;
	public static event Action getFullScreenAdSucceeded, getFullScreenAdFailed, getDisplayAdSucceeded, getDisplayAdFailed;
	public static event Action videoAdStarted, videoAdFailed, videoAdCompleted, showOffersFailed;
	public static event Action<TapjoyViewType> viewOpened, viewClosed;

	public static void RequestTapjoyConnect(string appId, string secretKey)
	{
		Engine.Print("[tapjoy] connected");
		connectCallSucceeded?.Invoke();
	}
	public static void ShowOffers()
	{
		Engine.Print("[tapjoy] offer wall opened");
		viewOpened?.Invoke(TapjoyViewType.OFFERWALL);
		Engine.Print("[tapjoy] offer wall closed");
		viewClosed?.Invoke(TapjoyViewType.OFFERWALL);
	}
	public static void GetTapPoints()
	{
		Engine.Print("[tapjoy] points asked: " + points);
		getTapPointsSucceeded?.Invoke(points);
	}
	public static int QueryTapPoints() => points;
	public static void ShowFullScreenAd() => Engine.Print("[tapjoy] full-screen ad shown");
	public static void ShowDisplayAd() => Engine.Print("[tapjoy] display ad shown");

	/// <summary>Tapjoy reporting points earned on an offer; nothing in the game or the host calls it.</summary>
	public static void PointsEarned(int earned)
	{
		points += earned;
		tapPointsEarned?.Invoke(earned);
	}
	public static void Reset() { points = 0; }
}
