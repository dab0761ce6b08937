// Stands in for the Android in-app billing plug-in's manager (IABAndroidManager): the object that raises the billing events.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IABAndroidManager : MonoBehaviour
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseRefundedEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action transactionsRestoredEvent;
	public static event Action<string> transactionRestoreFailedEvent;

	static IABAndroidManager instance;

	// Answers wait here with the game time they were asked at and are raised from Update in a
	// later frame, never inside the call that asked.
	class Answer { public float time; public Action raise; }
	static List<Answer> pending = new List<Answer>();

	static void Queue (Action raise)
	{
		// A scene load destroys the object; answers left from the old scene are dropped with it.
		if (!instance)
		{
			pending.Clear();
			instance = new GameObject("IABAndroidManager").AddComponent<IABAndroidManager>();
		}
		pending.Add(new Answer { time = Time.time, raise = raise });
	}

	void Update ()
	{
		List<Answer> ready = pending.FindAll(a => a.time < Time.time);
		pending.RemoveAll(a => a.time < Time.time);
		foreach (Answer a in ready)
			a.raise();
	}

	public static void AnswerBillingSupported (bool supported)
	{
		Queue(() => { if (billingSupportedEvent != null) billingSupportedEvent(supported); });
	}

	public static void AnswerPurchaseFailed (string productId)
	{
		Queue(() => { if (purchaseFailedEvent != null) purchaseFailedEvent(productId); });
	}

	public static void AnswerTransactionsRestored ()
	{
		Queue(() => { if (transactionsRestoredEvent != null) transactionsRestoredEvent(); });
	}

	// For tests only: the store's other answers, raised at once. Nothing in the game calls these.
	public static void RaisePurchaseSucceeded (string productId)
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(productId);
	}

	public static void RaisePurchaseCancelled (string productId)
	{
		if (purchaseCancelledEvent != null) purchaseCancelledEvent(productId);
	}

	public static void RaisePurchaseRefunded (string productId)
	{
		if (purchaseRefundedEvent != null) purchaseRefundedEvent(productId);
	}
}
