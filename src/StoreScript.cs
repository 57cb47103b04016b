/*
 * Runs the shop screen for five power-ups, each with an upgrade level read from
 * PurchaseStoreScript. For each power-up, a Show method prices the next upgrade with CoinsRequired
 * and a slider method maps the level to a progress fill. A Deduct method records the coin total,
 * asks PurchaseStoreScript to charge the price, refreshes the slider, price label and coin total,
 * then logs an analytics event. ShowTotalCoins compares coins before and after a purchase to
 * decide whether to show the not-enough-coins popup. The screen also grants a one-time coin reward
 * for the Facebook like button, remembered in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreScript : MonoBehaviour {

	public GameObject InAppGameObj;
	public GameObject ourGangHud;
	public GameObject NotEnoughCoinsHud;
	public GameObject MainMenuHUD;
	public GameObject ShopHUD;
	public GameObject Facebook_button;
	public UILabel BoostScoreLabel;
	public UILabel CoinDoublerScoreLabel;
	public UILabel MagnetScoreLabel;
	public UILabel MultiplyerScoreLabel;
	public UILabel ShieldScoreLabel;
	public UILabel TotalUserCoins;
	public UILabel Facebooklabel;
	public PurchaseStoreScript purchaseValue;
	public ScoreManager scoreScript;
	
	public GameObject _progressbarMagnet;
	public GameObject _progressbarBoost;
	public GameObject _progressbarCoindoubler;
	public GameObject _progressbarMultiplyer;
	public GameObject _progressbarShield;
  
	/// <summary>
	/// Cached in Start from the progress-bar objects, so the slider update methods rely on Start
	/// having run first.
	/// </summary>
	UISlider sliderMagnet; 
	UISlider sliderBoost;
	UISlider sliderCoindoubler;
	UISlider sliderMultiplyer;
	UISlider sliderShield;
	UISlicedSprite DulFacebookBtn;
	
	public ClickManagerScript clickManagerScript;
	
	/// <summary>
	/// Coin total captured just before a purchase call; ShowTotalCoins compares against it to
	/// detect a purchase that charged nothing.
	/// </summary>
	int RecentCoins;
	int BoostScoreValue;
	int CoinDoublerScoreValue;
	int MagnetScoreValue;
	int MultiplyerScoreValue;
	int ShieldScoreValue;
	
	/// <summary>
	/// Name of the power-up being bought, set by each Deduct method and passed to sendFlurrydata,
	/// whose branches match these exact strings, including the lowercase "shield".
	/// </summary>
	string TAGPOWERUP;
	void Start () 
	{
		AdMobAndroid.hideBanner(true);
		
		BoostScoreValue = 500;
		CoinDoublerScoreValue = 500;
		MagnetScoreValue = 500;
		MultiplyerScoreValue = 500;
		ShieldScoreValue = 500;
		
		sliderMagnet = _progressbarMagnet.GetComponent<UISlider>();
		sliderBoost = _progressbarBoost.GetComponent<UISlider>();
		sliderCoindoubler = _progressbarCoindoubler.GetComponent<UISlider>();
		sliderMultiplyer = _progressbarMultiplyer.GetComponent<UISlider>();
		sliderShield = _progressbarShield.GetComponent<UISlider>();
		
		// Sliders and price labels are drawn once here from the saved levels; after that only the
		// Deduct methods redraw them.
		MagnetProgressSliderUpdate();
		BoostProgressSliderUpdate();
		CoinDoublerProgressSliderUpdate();
		MultiplyerProgressSliderUpdate();
		ShieldProgressSliderUpdate();
		ShowRequiredCoinsForBoost();
		ShowRequiredCoinsForCoindoubler();
		ShowRequiredCoinsForMagnet();
		ShowRequiredCoinsForMultiplyer();
		ShowRequiredCoinsForShield();
		
		// Caches the sprite of the button's child named Background so its look can switch to the
		// greyed like icon.
		DulFacebookBtn = Facebook_button.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		
		
		// A stored value of 1 means the coin reward was already claimed, so the button starts in
		// its used state.
		if(PlayerPrefs.GetInt("FacebookButton")==1)
		{
			Facebooklabel.text = "Already a Fan";
			DulFacebookBtn.spriteName = "like_grayscale";
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape returns to the main menu only while the not-enough-coins popup is hidden.
		if (Input.GetKeyDown("escape") && !NotEnoughCoinsHud.active)
        {
			MainMenuHUD.SetActiveRecursively(true);
			ShopHUD.SetActiveRecursively(false);
        }
	
	}
	
	void OnEnable()
	{
		// Only the coin total is refreshed on enable; prices and sliders keep the values drawn in
		// Start or by the last purchase.
		ShowCoinsOnEnable();
	}
	
	public void HomeButtonClick()
	{
		MainMenuHUD.SetActiveRecursively(true);
		ShopHUD.SetActiveRecursively(false);
	}
	
	
	//for Boost
	
	public void ShowRequiredCoinsForBoost()
	{
		int requiredCoins = CoinsRequired(purchaseValue.GetSprintTimeLevel());
		// 5000 only comes from the default branch of CoinsRequired, that is a level outside 0 to 4
		// such as 5, and then the label is cleared instead of showing a price.
		if(requiredCoins == 5000)
			BoostScoreLabel.text = string.Empty;
		else
		BoostScoreLabel.text = requiredCoins.ToString();
	}
	
	public void DeductCoinsForBoost()
	{
		TAGPOWERUP = "Boost";
		// The coin total is read before the charge so ShowTotalCoins can tell whether the purchase
		// went through; sendFlurrydata runs last so it reports the level after the upgrade.
		RecentCoins = scoreScript.GetCoins();
		// The price is looked up from the level before the charge, so the amount deducted is the
		// one the label showed.
		purchaseValue.DeductCoinsSprint(CoinsRequired(purchaseValue.GetSprintTimeLevel()));
		BoostProgressSliderUpdate();
		ShowRequiredCoinsForBoost();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
	}
	
	//for coindoubler
	public void ShowRequiredCoinsForCoindoubler()
	{
		int requiredCoins = CoinsRequired(purchaseValue.GetCoinDoubleTimeLevel());
		if(requiredCoins == 5000)
			CoinDoublerScoreLabel.text = string.Empty;
		else
		CoinDoublerScoreLabel.text = requiredCoins.ToString();
	}
	
	public void DeductCoinsForCoindoubler()
	{
		TAGPOWERUP = "Coindoubler";
		RecentCoins = scoreScript.GetCoins();
		purchaseValue.DeductCoinDoubler(CoinsRequired(purchaseValue.GetCoinDoubleTimeLevel()));
		CoinDoublerProgressSliderUpdate();
		ShowRequiredCoinsForCoindoubler();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
	}
	//for Magnet
	
	public void ShowRequiredCoinsForMagnet()
	{
		int requiredCoins = CoinsRequired(purchaseValue.GetMagnetTimeLevel());
		if(requiredCoins == 5000)
			MagnetScoreLabel.text = string.Empty;
		else
		MagnetScoreLabel.text = requiredCoins.ToString();
	}
	
	public void DeductCoinsForMagnet()
	{
		TAGPOWERUP = "Magnet";
		RecentCoins = scoreScript.GetCoins();
		purchaseValue.DeductCoinsMagnet(CoinsRequired(purchaseValue.GetMagnetTimeLevel()));
		MagnetProgressSliderUpdate();
		ShowRequiredCoinsForMagnet();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
	}
	
	//for Multiplyer
	public void ShowRequiredCoinsForMultiplyer()
	{
		int requiredCoins = CoinsRequired(purchaseValue.GetScoreMultiplierTimeLevel());
		if(requiredCoins == 5000)
			MultiplyerScoreLabel.text = string.Empty;
		else
		MultiplyerScoreLabel.text = requiredCoins.ToString();
	}
	
	public void DeductCoinsForMultiplyer()
	{
		TAGPOWERUP = "Multiplier";
		RecentCoins = scoreScript.GetCoins();
		purchaseValue.DeductCoinsScoreMultiplier(CoinsRequired(purchaseValue.GetScoreMultiplierTimeLevel()));
		MultiplyerProgressSliderUpdate();
		ShowRequiredCoinsForMultiplyer();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
		
	}
	
	public void LikeFacebookClick()
	{
		// GetInt returns 0 when the key was never set, so the reward is given once, and setting
		// the key to 1 blocks later clicks.
		if(PlayerPrefs.GetInt("FacebookButton")==0)
		{
		scoreScript.SaveCoins(1000);
		ShowTotalCoins();
		Facebooklabel.text = "Already a Fan";
		Application.OpenURL("https://www.facebook.com/examplestudio");
		DulFacebookBtn.spriteName = "like_grayscale";
		PlayerPrefs.SetInt("FacebookButton",1);
		}
	}
	
	
	
	//for Shields
	
	public void ShowRequiredCoinsForShield()
	{
		int requiredCoins = CoinsRequired(purchaseValue.GetShieldTimeLevel());
		if(requiredCoins == 5000)
			ShieldScoreLabel.text = string.Empty;
		else
		ShieldScoreLabel.text = requiredCoins.ToString();
	}
	
	public void DeductCoinsForShield()
	{
		TAGPOWERUP = "shield";
		RecentCoins = scoreScript.GetCoins();
		purchaseValue.DeductCoinsShield(CoinsRequired(purchaseValue.GetShieldTimeLevel()));
		ShieldProgressSliderUpdate();
		ShowRequiredCoinsForShield();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
	}
	
	public void ShowTotalCoins()
	{
		int totalCoins = scoreScript.GetCoins();
		TotalUserCoins.text = totalCoins.ToString();
		// Equal totals mean the Deduct call charged nothing, for example 400 coins before and
		// after a 500 price, and that opens the popup. RecentCoins is only set by the Deduct
		// methods, so a call from LikeFacebookClick compares against the last purchase attempt, or
		// 0 if there was none.
		if(RecentCoins == totalCoins)
		{
			NotEnoughCoinsHud.SetActiveRecursively(true);
		}
	}
	
	public void ShowCoinsOnEnable()
	{
		int totalCoins = scoreScript.GetCoins();
		TotalUserCoins.text = totalCoins.ToString();
	}
	//SLIDER UPDATE
	public void MagnetProgressSliderUpdate()
	{
		// Levels 1 to 5 fill the bar to 0.22, 0.42, 0.61, 0.8 and 1; any other level, including 0,
		// leaves the slider value unchanged. The other four slider methods use the same table.
		if(purchaseValue.GetMagnetTimeLevel() == 1)
		{
			sliderMagnet.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetMagnetTimeLevel() == 2)
		{
			sliderMagnet.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetMagnetTimeLevel() == 3)
		{
			sliderMagnet.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetMagnetTimeLevel() == 4)
		{
			sliderMagnet.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetMagnetTimeLevel() == 5)
		{
			sliderMagnet.sliderValue = 1;
		}
	}
	
	public void BoostProgressSliderUpdate()
	{
		if(purchaseValue.GetSprintTimeLevel() == 1)
		{
			sliderBoost.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetSprintTimeLevel() == 2)
		{
			sliderBoost.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetSprintTimeLevel() == 3)
		{
			sliderBoost.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetSprintTimeLevel() == 4)
		{
			sliderBoost.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetSprintTimeLevel() == 5)
		{
			sliderBoost.sliderValue = 1;
		}
	}
	
	public void MultiplyerProgressSliderUpdate()
	{
		if(purchaseValue.GetScoreMultiplierTimeLevel() == 1)
		{
			sliderMultiplyer.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetScoreMultiplierTimeLevel() == 2)
		{
			sliderMultiplyer.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetScoreMultiplierTimeLevel() == 3)
		{
			sliderMultiplyer.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetScoreMultiplierTimeLevel() == 4)
		{
			sliderMultiplyer.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetScoreMultiplierTimeLevel() == 5)
		{
			sliderMultiplyer.sliderValue = 1;
		}
	}
	
	
	public void CoinDoublerProgressSliderUpdate()
	{
		if(purchaseValue.GetCoinDoubleTimeLevel() == 1)
		{
			sliderCoindoubler.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetCoinDoubleTimeLevel() == 2)
		{
			sliderCoindoubler.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetCoinDoubleTimeLevel() == 3)
		{
			sliderCoindoubler.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetCoinDoubleTimeLevel() == 4)
		{
			sliderCoindoubler.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetCoinDoubleTimeLevel() == 5)
		{
			sliderCoindoubler.sliderValue = 1;
		}
	}
	
	public void ShieldProgressSliderUpdate()
	{
		if(purchaseValue.GetShieldTimeLevel() == 1)
		{
			sliderShield.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetShieldTimeLevel() == 2)
		{
			sliderShield.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetShieldTimeLevel() == 3)
		{
			sliderShield.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetShieldTimeLevel() == 4)
		{
			sliderShield.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetShieldTimeLevel() == 5)
		{
			sliderShield.sliderValue = 1;
		}
	}
	
	void sendFlurrydata(string tagpowerup)
	{
		// Each event carries one entry, keyed by the event name, whose value is the power-up's
		// level as read after the purchase.
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		if(tagpowerup == "shield")
		{
			articleParams.Add("Shield purchased",purchaseValue.GetShieldTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent("Shield purchased", articleParams, false);
		}
		else if(tagpowerup == "Magnet")
		{
			articleParams.Add("Magnet purchased",purchaseValue.GetMagnetTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent("Magnet purchased", articleParams, false);
		}
		else if(tagpowerup == "Multiplier")
		{
			articleParams.Add("Multiplier purchased",purchaseValue.GetScoreMultiplierTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent("Multiplier purchased", articleParams, false);
		}
		else if(tagpowerup == "Coindoubler")
		{
			articleParams.Add("Coindoubler purchased",purchaseValue.GetCoinDoubleTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent("Coindoubler purchased", articleParams, false);
		}
		else if(tagpowerup == "Boost")
		{
			articleParams.Add("Boost purchased",purchaseValue.GetSprintTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent("Boost purchased", articleParams, false);
		}
		else if(tagpowerup=="fb")
		{
			articleParams.Add("fb clicked","coins saved");
			clickManagerScript.mNerdFlurry.LogEvent("fb like  purchased", articleParams, false);
		}
	}
	
	void InAppBtnClick()
	{
		this.gameObject.SetActiveRecursively(false);
		InAppGameObj.SetActiveRecursively(true);
	}
	
	void OurGangClick()
	{
		this.gameObject.SetActiveRecursively(false);
		ourGangHud.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Takes the current level and returns the price of the next upgrade, for example level 2 costs
	/// 3000. Any level not listed returns 5000, which the Show methods treat as no price to show.
	/// </summary>
	int CoinsRequired(int level)
	{
		switch(level)
		{
	case 0:
		return 500;
	case 1:
		return 1500;
	case 2:
		return 3000;
	case 3:
		return 7000;
	case 4:
		return 10000;
	default:
		return 5000;
	
		}
	}
}
