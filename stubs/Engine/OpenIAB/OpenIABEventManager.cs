// Stand-in for OpenIAB's OpenIABEventManager (namespace OnePF): the billing events the game
// subscribes, in the string-taking form MainStart uses. The OpenIAB stand-in raises only the
// unpaid answers; the Raise methods are public so a test's own call may raise a paid one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public class OpenIABEventManager : MonoBehaviour
	{
		// Subscribed by the game, never raised: there is no store here to support billing, list
		// an inventory or be paid.
#pragma warning disable CS0067
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string> purchaseSucceededEvent;
#pragma warning restore CS0067
		public static event Action<string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		static readonly Queue<Action> pending = new Queue<Action>();
		static OpenIABEventManager listener;

		// Queues a store answer; it is raised from this component's next Update. Answers queued
		// for a receiver that has since been destroyed are lost with it.
		internal static void Answer(Action raise)
		{
			if (listener == null)
			{
				pending.Clear();
				GameObject holder = new GameObject("OpenIABEventManager");
				DontDestroyOnLoad(holder);
				listener = holder.AddComponent<OpenIABEventManager>();
			}
			pending.Enqueue(raise);
		}

		void Update()
		{
			// Answers queued while these run wait for the next frame.
			for (int n = pending.Count; n > 0; n--)
				pending.Dequeue()();
		}

		public static void RaiseBillingNotSupported(string error)
		{
			if (billingNotSupportedEvent != null)
				billingNotSupportedEvent(error);
		}

		public static void RaiseQueryInventorySucceeded(Inventory inventory)
		{
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent(inventory);
		}

		public static void RaisePurchaseFailed(string error)
		{
			if (purchaseFailedEvent != null)
				purchaseFailedEvent(error);
		}

		public static void RaiseConsumePurchaseSucceeded(Purchase purchase)
		{
			if (consumePurchaseSucceededEvent != null)
				consumePurchaseSucceededEvent(purchase);
		}

		public static void RaiseConsumePurchaseFailed(string error)
		{
			if (consumePurchaseFailedEvent != null)
				consumePurchaseFailedEvent(error);
		}
	}
}
