// Stand-in for Google Play in-app billing: no store is here, so every purchase asked for answers
// unpaid through purchaseFailedEvent. A paid purchase is reported only by a test's own call.
using System;
using UnityEngine;

public static class IABAndroid
{
	public static void init(string publicKey) => Engine.Print("[billing] init");
	public static void startCheckBillingAvailableRequest()
	{
		Engine.Print("[billing] availability checked");
		IABAndroidManager.billingSupported(true);
	}
	public static void purchaseProduct(string productId)
	{
		Engine.Print("[billing] purchase asked for " + productId);
		Engine.Print("[billing] " + productId + " unpaid");
		IABAndroidManager.purchaseFailed(productId);
	}
}

/// <summary>The billing events; the store's answers come in through the lower-case methods.</summary>
public static class IABAndroidManager
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string, string> purchaseSignatureVerifiedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseRefundedEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action transactionsRestoredEvent;
	public static event Action<string> transactionRestoreFailedEvent;

	public static void billingSupported(bool supported) => billingSupportedEvent?.Invoke(supported);
	public static void purchaseFailed(string productId) => purchaseFailedEvent?.Invoke(productId);
	/// <summary>The store reporting a purchase paid; nothing in the game or the host calls it.</summary>
	public static void purchaseSucceeded(string productId) => purchaseSucceededEvent?.Invoke(productId);
}
