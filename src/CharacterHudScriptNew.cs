/*
 * Runs the character shop screen. On start it hides the ad banner, shows the coin balance, and
 * marks which characters are bought and which one is chosen. Ownership of the two paid characters
 * is kept in PlayerPrefs as "purchased" under a per-character key. The chosen index (0, 1 or 2)
 * and the coin total live in ScoreManager. The select methods do one of three things: buy a
 * character for 7000 coins, open the not-enough-coins panel, or reselect a character already
 * owned.
 */
using UnityEngine;
using System;

public class CharacterHudScriptNew: MonoBehaviour {
	public GameObject NotEnoughCoinsHud;
	public ScoreManager scoreManagerScript;
	public GameObject InAppHud;
	public GameObject LeaderBoardHud;
	public UISprite JosphSelectedImage;
	public UISprite OliviaSelectedImage;
	public UISprite HongSelectedImage;
	public UILabel TotalCoinLabel;
	public UILabel HongCoinLabel;
	public UILabel OliviaCoinLabel;

	public GameObject Main_menuHUD;
	public GameObject CharacterHUD;
	public GameObject HongBuyButton;
	public GameObject HongCoinImg;
	public GameObject OliviaCoinImg;
	public GameObject OliviaBuyButton;
		
	void Start () {
		AdMobAndroid.hideBanner(true);
		
		TotalCoinLabel.text = scoreManagerScript.GetCoins().ToString();
		// An owned character has its price image and label cleared, and its buy button shows the
		// select sprite, so ownership still shows after the scene reloads.
		if(PlayerPrefs.GetString("purchaseHong").Equals("purchased"))
		{
			HongCoinImg.SetActiveRecursively(false);
			HongCoinLabel.text = string.Empty;
			HongBuyButton.GetComponentInChildren<UISlicedSprite>().spriteName = "Select_button";
		}
		if(PlayerPrefs.GetString("purchaseOlivia").Equals("purchased"))
		{
			OliviaCoinImg.SetActiveRecursively(false);
			OliviaCoinLabel.text = string.Empty;
			OliviaBuyButton.GetComponentInChildren<UISlicedSprite>().spriteName = "Select_button";
		}	
		
		
		// Only the stored index gets the arrow box; the other boxes keep their scene sprites.
		// Index 1 is Hong and 2 is Olivia, the same as in the Select methods.
		if(scoreManagerScript.GetCharacterNumber() == 0)
		{
			JosphSelectedImage.spriteName = "box-with-arrow";
		} else if(scoreManagerScript.GetCharacterNumber() == 2)
		{
			OliviaSelectedImage.spriteName = "box-with-arrow";
		} else if(scoreManagerScript.GetCharacterNumber() == 1)
		{
			HongSelectedImage.spriteName = "box-with-arrow";
		}
	}
	
	void OnEnable()
	{
		
	}
	
	void Update ()
	{
		// Escape reloads the scene unless the not-enough-coins panel is active, so back presses do
		// nothing while that panel is up.
		if(Input.GetKeyDown(KeyCode.Escape) && !NotEnoughCoinsHud.active)
		{
	
				Application.LoadLevel("templeRun");
		}
	}

	void HomeBtnClick()
	{
		Application.LoadLevel("templeRun");
	}
	
	void LeaderBoardBtnClick()
	{
		// This screen is turned off before the leaderboard is shown, so the two panels are never
		// active together.
		gameObject.SetActiveRecursively(false);
		LeaderBoardHud.SetActiveRecursively(true);
	}
	
	void InAppBtnClick()
	{
		gameObject.SetActiveRecursively(false);
		InAppHud.SetActiveRecursively(true);
	}
	
	public void SelectJosphCharacter()
	{
		scoreManagerScript.SetCharacter(0);
		JosphSelectedImage.spriteName = "box-with-arrow";
		OliviaSelectedImage.spriteName = "blank";
		HongSelectedImage.spriteName = "blank";
	}
	
	public void SelectHongCharacter()
	{
		// There are three cases, decided by the balance and the stored key. An unbought character
		// with at least 7000 coins is bought. An unbought one with fewer coins opens the shortage
		// panel. An owned one is just selected. For example, 7500 coins and no key leaves 500,
		// selects index 1 and stores "purchased". Any other stored value matches no branch.
		if(scoreManagerScript.GetCoins() >= 7000 && PlayerPrefs.GetString("purchaseHong").Equals(string.Empty))
		{
			// The new total is written to ScoreManager and shown in the label, so the saved
			// balance and the displayed one stay equal.
			int totalCoin = scoreManagerScript.GetCoins() - 7000;
			scoreManagerScript.SetCoins(totalCoin);
			scoreManagerScript.SetCharacter(1);
			TotalCoinLabel.text = totalCoin.ToString();
			HongSelectedImage.spriteName = "box-with-arrow";
			JosphSelectedImage.spriteName = "blank";
			OliviaSelectedImage.spriteName = "blank";
			HongCoinImg.SetActiveRecursively(false);
			HongCoinLabel.text = " ";
			HongBuyButton.GetComponentInChildren<UISlicedSprite>().spriteName = "Select_button";
			// The key is stored after the coins are taken, so the next tap falls into the owned
			// branch and does not charge again.
			PlayerPrefs.SetString("purchaseHong", "purchased");
		} else if(scoreManagerScript.GetCoins() < 7000 && PlayerPrefs.GetString("purchaseHong").Equals(string.Empty))
		{
			NotEnoughCoinsHud.SetActiveRecursively(true);
		} else if(PlayerPrefs.GetString("purchaseHong").Equals("purchased"))
		{
			scoreManagerScript.SetCharacter(1);
			HongSelectedImage.spriteName = "box-with-arrow";
			JosphSelectedImage.spriteName = "blank";
			OliviaSelectedImage.spriteName = "blank";
		}
	}
	
	public void SelectOliviaCharacter()
	{
		// This follows the same three-way rule as SelectHongCharacter, using the "purchaseOlivia"
		// key and index 2.
		if(scoreManagerScript.GetCoins() >= 7000 && PlayerPrefs.GetString("purchaseOlivia").Equals(string.Empty))
		{
			int totalCoin = scoreManagerScript.GetCoins() - 7000;
			scoreManagerScript.SetCoins(totalCoin);
			scoreManagerScript.SetCharacter(2);
			TotalCoinLabel.text = totalCoin.ToString();
			OliviaSelectedImage.spriteName = "box-with-arrow";
			JosphSelectedImage.spriteName = "blank";
			HongSelectedImage.spriteName = "blank";
			OliviaCoinImg.SetActiveRecursively(false);
			OliviaCoinLabel.text = " ";
			OliviaBuyButton.GetComponentInChildren<UISlicedSprite>().spriteName = "Select_button";
			PlayerPrefs.SetString("purchaseOlivia", "purchased");
		} else if(scoreManagerScript.GetCoins() < 7000 && PlayerPrefs.GetString("purchaseOlivia").Equals(string.Empty))
		{
			NotEnoughCoinsHud.SetActiveRecursively(true);
		} else if(PlayerPrefs.GetString("purchaseOlivia").Equals("purchased")) {
			scoreManagerScript.SetCharacter(2);
			OliviaSelectedImage.spriteName = "box-with-arrow";
			JosphSelectedImage.spriteName = "blank";
			HongSelectedImage.spriteName = "blank";
		}
	}
}
