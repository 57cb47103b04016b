/*
 * Drives the coin store screen. Each time the screen is enabled, it refreshes the balance label
 * from ScoreManager. Each buy handler logs the tap through ClickManagerScript's analytics object,
 * then starts a store purchase by product id. Navigation buttons swap this screen for the boost,
 * leaderboard or main menu panels, and escape reloads the scene. This script only starts
 * purchases; nothing in it adds coins.
 */
using UnityEngine;

public class InAppPurchaseHudScript : MonoBehaviour {
	public ScoreManager scoreManagerScript;
	public GameObject BoostHud;
	public GameObject MainLeaderBoardHud;
	public GameObject InAppPurchaseHud;
	public GameObject Main_menuHUD;
	public UILabel TotalCoinLabel;
	public ClickManagerScript clickManagerScript;
		
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		// This runs in OnEnable, not Start, so the label is current every time the screen reopens
		// after coins were spent or earned elsewhere.
		TotalCoinLabel.text = scoreManagerScript.GetCoins().ToString();
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{		
				Application.LoadLevel("templeRun");
		}
	}
	
	void HomeBtnClick()
	{
		InAppPurchaseHud.SetActiveRecursively(false);
		Main_menuHUD.SetActiveRecursively(true);
	}
	
	void BoostBtnClick()
	{
		gameObject.SetActiveRecursively(false);
		BoostHud.SetActiveRecursively(true);
	}
	
	void LeaderboardBtnClick()
	{
		gameObject.SetActiveRecursively(false);
		MainLeaderBoardHud.SetActiveRecursively(true);
	}
	
	void bagOfCoins_BuyButtonOnClick() {	
		clickManagerScript.mNerdFlurry.LogEvent (" In app Product BAG of coins Clicked", false);
		// The product id strings must match the ids configured in the store for the purchase
		// request to find the product.
		IABAndroid.purchaseProduct ("bag_of_coins");
	}
	
	void stackOfCoins_BuyButtonClick() {
		clickManagerScript.mNerdFlurry.LogEvent (" In app Product STACK of coins Clicked", false);
		IABAndroid.purchaseProduct ("stak_night");
	}
	
	void pileOfCoins_BuyButtonClick() {
		clickManagerScript.mNerdFlurry.LogEvent (" In app Product PILE of coins Clicked", false);
		IABAndroid.purchaseProduct ("pile_of_coins");
	}
	
	void BucketOfCoins_BuyButtonClick() {
		clickManagerScript.mNerdFlurry.LogEvent (" In app Product BUCKET of coins Clicked", false);
		IABAndroid.purchaseProduct ("bucket_of_coins");
	}
	
	void RemoveAd_BuyButtonClick() {
		
		clickManagerScript.mNerdFlurry.LogEvent (" In app Product REMOVE AD Clicked", false);
		IABAndroid.purchaseProduct ("remove_allads");
	}
}
