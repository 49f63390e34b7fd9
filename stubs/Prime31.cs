/*
 * Stand-in for the Prime31 Google Play billing plug-in, written from the game's calls only. The
 * billing service is not rebuilt: it always answers unpaid. init only logs, queryInventory
 * reports an empty inventory, and purchaseProduct always fails. The manager's callbacks are
 * plain static delegate fields, so a test can raise a completed purchase itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
	}

	public static class GoogleIABManager
	{
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
	}

	public static class GoogleIAB
	{
		/// <summary>
		/// Error code given with every failed purchase: billing unavailable.
		/// </summary>
		public const int BillingUnavailable = 3;

		public static void init(string key)
		{
			Debug.Log("GoogleIAB.init: stand-in, billing unavailable");
		}

		/// <summary>
		/// Reports at once that nothing was bought and no products are known.
		/// </summary>
		public static void queryInventory(string[] skus)
		{
			Debug.Log("GoogleIAB.queryInventory: stand-in, empty inventory");
			if (GoogleIABManager.queryInventorySucceededEvent != null) {
				GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
			}
		}

		/// <summary>
		/// Always fails at once with "billing unavailable".
		/// </summary>
		public static void purchaseProduct(string sku, string developerPayload)
		{
			Debug.Log("GoogleIAB.purchaseProduct " + sku + ": stand-in, billing unavailable");
			if (GoogleIABManager.purchaseFailedEvent != null) {
				GoogleIABManager.purchaseFailedEvent("billing unavailable", BillingUnavailable);
			}
		}
	}

	public static class Utils
	{
		/// <summary>
		/// Logs the object; a list is logged as its count and then each item.
		/// </summary>
		public static void logObject(object obj)
		{
			ICollection list = obj as ICollection;
			if (list == null) {
				Debug.Log(obj);
				return;
			}
			Debug.Log("count: " + list.Count);
			foreach (object item in list) {
				Debug.Log(item);
			}
		}
	}
}
