/*
 * Connects the Tapjoy plugin on Android and turns its callbacks into game effects. Currency earned
 * through Tapjoy is added to the player's coins through the GameManager's ScoreManager. A fetched
 * full-screen ad is shown at once, while a display ad is shown only when no offer view is open.
 * Handlers are subscribed to the plugin's static events on enable and removed on disable. Closing
 * an offer view triggers a fresh points query, whose result comes back through the get-points
 * callback.
 */
using UnityEngine;

public class TapJoyEventListener : MonoBehaviour {

	private bool autoRefresh = false;
	private bool openingFullScreenAd = false;
	private string tapPointsLabel = "";
	ScoreManager scoreManager;
	
	// Use this for initialization
	void Start () {
		// Requires a scene object named GameManager carrying a ScoreManager, since AddCoinsToStore
		// writes coins through it.
		scoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		
		if(Application.platform == RuntimePlatform.Android)
		{
			// Attaches the current thread to the Java VM before the plugin's Android code is used
			// by the connect request below.
			AndroidJNI.AttachCurrentThread();
		}
		
		if(Application.platform == RuntimePlatform.Android)
			TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID","YOUR_TAPJOY_SECRET_KEY");
		
	}
	
	/// <summary>
	/// Subscribing in OnEnable puts the handlers in place before Start sends the connect request,
	/// and again each time the listener is enabled after OnDisable removed them.
	/// </summary>
	void OnEnable()
	{
		//Add Event Listeners on Enable
		//Connect Callback Events
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
		//TapPoints Callback Events
		TapjoyPlugin.getTapPointsSucceeded += HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed += HandleGetTapPointsFailed;
		TapjoyPlugin.spendTapPointsSucceeded += HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed += HandleSpendTapPointsFailed;
		TapjoyPlugin.awardTapPointsSucceeded += HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed += HandleAwardTapPointsFailed;
		TapjoyPlugin.tapPointsEarned += HandleTapPointsEarned;
		//Tap Service Callback Events
		TapjoyPlugin.getFullScreenAdSucceeded += HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed += HandleGetFullScreenAdFailed;
		TapjoyPlugin.getDisplayAdSucceeded += HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed += HandleGetDisplayAdFailed;
		//Video Service Callback Events
		TapjoyPlugin.videoAdStarted += HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed += HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted += HandleVideoAdCompleted;
		//Tapjoy Offerwall Callback Events
		TapjoyPlugin.viewOpened += HandleViewOpened;
		TapjoyPlugin.viewClosed += HandleViewClosed;
		TapjoyPlugin.showOffersFailed += HandleShowOffersFailed;
	}
	
	
	/// <summary>
	/// The plugin's events are static, so without these removals a disabled or destroyed listener
	/// would still receive callbacks.
	/// </summary>
	void OnDisable()
	{
		//Remove Event Listeners on Disable
		//Connect Callback Events
		TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
		//TapPoints Call Backs
		TapjoyPlugin.getTapPointsSucceeded -= HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed -= HandleGetTapPointsFailed;
		TapjoyPlugin.spendTapPointsSucceeded -= HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed -= HandleSpendTapPointsFailed;
		TapjoyPlugin.awardTapPointsSucceeded -= HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed -= HandleAwardTapPointsFailed;
		TapjoyPlugin.tapPointsEarned -= HandleTapPointsEarned;
		//Tap Service Callback Events
		TapjoyPlugin.getFullScreenAdSucceeded -= HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed -= HandleGetFullScreenAdFailed;
		TapjoyPlugin.getDisplayAdSucceeded -= HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed -= HandleGetDisplayAdFailed;
		//Video Service Callback Events
		TapjoyPlugin.videoAdStarted -= HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed -= HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted -= HandleVideoAdCompleted;
		//Tapjoy Offerwall Callback Events
		TapjoyPlugin.viewOpened -= HandleViewOpened;
		TapjoyPlugin.viewClosed -= HandleViewClosed;
		TapjoyPlugin.showOffersFailed -= HandleShowOffersFailed;
	}
	
	//Connect Methods
	public void HandleTapjoyConnectSuccess()
	{
		
	}
	
	public void HandleTapjoyConnectFailed()
	{
		
	}	
	
	//TapPoint Methods
	void HandleGetTapPointsSucceeded(int points)
	{
		// The int argument is ignored; the label is rebuilt from QueryTapPoints.
		tapPointsLabel = "Total TapPoints: "+TapjoyPlugin.QueryTapPoints();
	}
	
	public void HandleGetTapPointsFailed()
	{
		
	}
	
	public void HandleSpendTapPointsSucceeded(int points)
	{
		tapPointsLabel = "Total TapPoints: "+TapjoyPlugin.QueryTapPoints();
	}
	
	public void HandleSpendTapPointsFailed()
	{
		
	}
	
	public void HandleAwardTapPointsSucceeded()
	{
		tapPointsLabel = "Total TapPoints: "+TapjoyPlugin.QueryTapPoints();
	}
	
	public void HandleAwardTapPointsFailed()
	{
		
	}
	
	public void HandleTapPointsEarned(int points)
	{
		// The earned amount is passed straight to ScoreManager.SaveCoins.
		tapPointsLabel = "Currency Earned: "+points;
		AddCoinsToStore(points);
	}
	
	void AddCoinsToStore(int coinsearned)
	{
		scoreManager.SaveCoins(coinsearned);
	}
	
	//Native Ads Callbacks
	public void HandleGetFullScreenAdSucceeded()
	{
		// Shows the ad as soon as it has loaded, with no further check.
		TapjoyPlugin.ShowFullScreenAd();
	}
	
	public void HandleGetFullScreenAdFailed()
	{
		
	}
	
	public void HandleGetDisplayAdSucceeded()
	{
		// openingFullScreenAd is true between HandleViewOpened and HandleViewClosed, so a display
		// ad fetched while an offer view is open is not shown.
		if(!openingFullScreenAd)
			TapjoyPlugin.ShowDisplayAd();
	}
	
	public void HandleGetDisplayAdFailed()
	{
		
	}
	
	//Video Ad Callbacks
	public void HandleVideoAdStarted()
	{
		
	}
	
	public void HandleVideoAdFailed()
	{
		
	}
	
	public void HandleVideoAdCompleted()
	{
		
	}
	
	//Tapjoy Offerwall Callbacks
	public void HandleViewOpened(TapjoyViewType viewType)
	{
		openingFullScreenAd = true;
	}
	
	public void HandleViewClosed(TapjoyViewType viewType)
	{
		// Points may have changed while the view was open, so a new query is sent; its answer
		// arrives in HandleGetTapPointsSucceeded.
		TapjoyPlugin.GetTapPoints();
		openingFullScreenAd = false;
	}
	
	public void HandleShowOffersFailed()
	{
		
	}	
}
