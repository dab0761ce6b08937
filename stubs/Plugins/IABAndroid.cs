// Stands in for the Android in-app billing plug-in's calls (IABAndroid): no store here, so the billing service answers unpaid.
using UnityEngine;

public class IABAndroid
{
	// The app's public key is kept as given; nothing checks it here.
	public static string publicKey;

	public static void init (string key)
	{
		publicKey = key;
	}

	// Answers "billing supported" in a later frame.
	public static void startCheckBillingAvailableRequest ()
	{
		IABAndroidManager.AnswerBillingSupported(true);
	}

	// Every purchase answers "failed" with its product id in a later frame.
	public static void purchaseProduct (string productId)
	{
		IABAndroidManager.AnswerPurchaseFailed(productId);
	}

	// Answers "restored" in a later frame, with nothing restored.
	public static void restoreTransactions ()
	{
		IABAndroidManager.AnswerTransactionsRestored();
	}

	public static void stopBillingService ()
	{
	}
}
