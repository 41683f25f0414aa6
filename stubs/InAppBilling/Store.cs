// Stand-in of the store's side of in-app billing: the products it sells, the purchases the device's
// account owns until the app consumes them, and its purchase screen. Nobody pays on this device: the
// purchase screen is left unpaid unless a test has called CompleteNextPurchase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Android.Content;

namespace Xamarin.InAppBilling.Emulation
{
	public static class Store
	{
		internal const string PurchaseAction = "com.android.vending.billing.PURCHASE";

		static readonly List<Purchase> owned = new List<Purchase>();
		static bool paid;

		/// <summary>The store sells the products the studio set up, whose ids are the app's package name and a name.</summary>
		internal static bool Lists(string productId) => productId.StartsWith("com.lorvivio.mahjong.");

		public static IList<Purchase> Owned { get { lock (owned) return owned.ToList(); } }

		/// <summary>The next purchase made on the purchase screen is paid.</summary>
		public static void CompleteNextPurchase()
		{
			lock (owned)
				paid = true;
		}

		/// <summary>A purchase paid for the account; it stays owned until the app consumes it.</summary>
		public static Purchase Buy(string productId)
		{
			var purchase = new Purchase
			{
				OrderId = "GPA." + Guid.NewGuid().ToString("N").Substring(0, 16),
				ProductId = productId,
				PurchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
				PurchaseToken = Guid.NewGuid().ToString("N"),
			};
			Own(purchase);
			return purchase;
		}

		/// <summary>The account owns the purchase again, as when the app's consume never reached the store.</summary>
		public static void Own(Purchase purchase)
		{
			lock (owned)
				owned.Add(purchase);
		}

		internal static bool Consume(string purchaseToken)
		{
			lock (owned)
				return owned.RemoveAll(p => p.PurchaseToken == purchaseToken) > 0;
		}

		/// <summary>The purchase screen: it answers the purchase's data once paid, or nothing when the player leaves it.</summary>
		internal static Intent AnswerPurchase(Intent request)
		{
			lock (owned)
			{
				if (!paid)
					return null;
				paid = false;
			}
			var data = JsonSerializer.Serialize(Buy(request.GetStringExtra("sku")), InAppBillingHandler.Json);
			return new Intent().PutExtra("INAPP_PURCHASE_DATA", data).PutExtra("INAPP_DATA_SIGNATURE", "");
		}
	}
}
