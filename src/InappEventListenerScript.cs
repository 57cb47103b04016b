/*
 * Credits in-app purchases to the player's coin total. While the component is enabled, its
 * handlers are attached to the billing events of IABAndroidManager. purchaseSucceededEvent is the
 * only handler with a body: it passes the product id to AddCoinsToTheGameWallet, which adds a
 * fixed amount to the COINS value in PlayerPrefs and writes the new total to TotalUserCoins.
 */
using UnityEngine;

public class InappEventListenerScript : MonoBehaviour 
{
	public UILabel TotalUserCoins;
	public UILabel TotalSpecialPowerupForBuy;
	
	string removead_powerText= string.Empty;
	string bucket_of_coinsText= string.Empty;
	string pile_of_coinsText= string.Empty;
	string stack_of_coinsText= string.Empty;
	string bag_of_coinsText= string.Empty;
	
	/// <summary>
	/// Each subscription here has a matching removal in OnDisable, so handlers are attached only
	/// while enabled and are not added twice when the component is re-enabled.
	/// </summary>
	void OnEnable()
	{
		//Listen to all billing events
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent += transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailedEvent;
	}
	
	
	/// <summary>
	/// Detaching the same set of handlers stops billing callbacks from reaching a disabled or
	/// destroyed component.
	/// </summary>
	void OnDisable()
	{
		//Remove all event handlers
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -= transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailedEvent;
	}
	
	void billingSupportedEvent( bool isSupported )
	{
	}
	
	private void purchaseSignatureVerifiedEvent(string signedData, string signature)
	{
	}
	
	private void purchaseSucceededEvent(string productId)
	{
		AddCoinsToTheGameWallet(productId);
	}
	
	private void purchaseCancelledEvent(string productId)
	{
	}
	
	private void purchaseRefundedEvent(string productId)
	{
	}
	
	private void purchaseFailedEvent(string productId)
	{
	}
	
	private void transactionsRestoredEvent()
	{
	}
	
	private void transactionRestoreFailedEvent(string error)
	{
	}
	
	/// <summary>
	/// Compares the id exactly against five product ids, and an unmatched id changes nothing. Each
	/// branch reads COINS (0 if never saved), adds its amount and writes it back before updating
	/// the label. For example, 1200 coins plus bag_of_coins saves 26200.
	/// </summary>
	private void AddCoinsToTheGameWallet(string productid)
	{
		if (productid == "bucket_of_coins")
		{
			int totalCoinAdded= (PlayerPrefs.GetInt("COINS") + 100000);
			PlayerPrefs.SetInt("COINS", totalCoinAdded);
			
			TotalUserCoins.text= totalCoinAdded.ToString();
		}
		else if (productid == "remove_allads")
		{
			// This product also sets the showAad flag to 1 before granting its 5000 coins.
			PlayerPrefs.SetInt("showAad", 1);

			int totalCoinAdded= (PlayerPrefs.GetInt("COINS") + 5000);
			PlayerPrefs.SetInt("COINS", totalCoinAdded);
			
			TotalUserCoins.text= totalCoinAdded.ToString();
		}
		else if (productid == "stak_night")
		{
			int totalCoinAdded= (PlayerPrefs.GetInt("COINS") + 10000);
			PlayerPrefs.SetInt("COINS", totalCoinAdded);
			
			TotalUserCoins.text= totalCoinAdded.ToString();
		}
		else if (productid == "bag_of_coins")
		{
			int totalCoinAdded= (PlayerPrefs.GetInt("COINS") + 25000);
			PlayerPrefs.SetInt("COINS", totalCoinAdded);
			
			TotalUserCoins.text= totalCoinAdded.ToString();
		}
		else if (productid == "pile_of_coins")
		{
			int totalCoinAdded= (PlayerPrefs.GetInt("COINS") + 50000);
			PlayerPrefs.SetInt("COINS", totalCoinAdded);
			
			TotalUserCoins.text= totalCoinAdded.ToString();
		}
	}
}
