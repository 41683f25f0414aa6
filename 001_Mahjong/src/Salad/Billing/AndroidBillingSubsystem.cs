using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Xamarin.InAppBilling;

namespace Salad.Billing
{
	/// <summary>
	/// Billing on Android over the store's billing connection, which it connects itself and
	/// disconnects with the activity. Each step is a BillingPhase; it is Ready when none is under way.
	/// </summary>
	public class AndroidBillingSubsystem : IFullLifecycleListener
	{
		readonly InAppBillingServiceConnection connection;

		/// <summary>The game's products by their store id.</summary>
		readonly Dictionary<string, Product> products = new Dictionary<string, Product>();

		/// <summary>The store's listing of each product it sells.</summary>
		readonly Dictionary<Product, Xamarin.InAppBilling.Product> listed = new Dictionary<Product, Xamarin.InAppBilling.Product>();

		BillingPhase? phase;

		public AndroidBillingSubsystem(InAppBillingServiceConnection connection)
		{
			this.connection = connection;
			connection.OnConnected += () =>
			{
				var handler = connection.BillingHandler;
				handler.OnProductPurchased += (response, purchase, data, signature) =>
				{
					Fulfil(purchase);
					phase = null;
				};
				handler.OnUserCanceled += () => phase = null;
				handler.OnProductPurchasedError += (code, sku) => phase = null;
				Initialize();
			};
		}

		public void RegisterProduct(Product product, string storeId)
		{
			products[storeId] = product;
		}

		public bool Initialized { get; private set; }

		public bool Ready => connection.Connected && phase == null;

		/// <summary>Connects first when not connected; the connection then comes back here.</summary>
		public async void Initialize()
		{
			if (!connection.Connected)
			{
				connection.Connect();
				return;
			}
			if (phase != null)
				return;

			phase = BillingPhase.Initialize;
			var found = await connection.BillingHandler.QueryInventoryAsync(products.Keys.ToList(), ItemType.Product);
			foreach (var storeProduct in found)
			{
				var product = products[storeProduct.ProductId];
				listed[product] = storeProduct;
				product.Available = true;
			}

			// Purchases paid but not granted or not consumed, as when the game stopped in between.
			phase = BillingPhase.CheckUnfulfiled;
			foreach (var purchase in connection.BillingHandler.GetPurchases(ItemType.Product))
				Fulfil(purchase);

			phase = null;
			Initialized = true;
		}

		/// <summary>The store's purchase screen answers through the activity's result.</summary>
		public void Purchase(Product product)
		{
			if (!Ready || !listed.TryGetValue(product, out var storeProduct))
				return;
			phase = BillingPhase.Purchase;
			connection.BillingHandler.BuyProduct(storeProduct);
		}

		/// <summary>
		/// Grants a consumable purchase unless its token is among AppSettings.ConsumedTransactions or
		/// it is no later than the last purchase of that product granted (AppSettings.PurchaseTime),
		/// then consumes it at the store; a purchase granted but not consumed is only consumed.
		/// </summary>
		void Fulfil(Purchase purchase)
		{
			if (!products.TryGetValue(purchase.ProductId, out var product))
				return;
			if (!product.Consumable)
			{
				product.OnPurchased();
				return;
			}

			var settings = AppSettingsManager.AppSettings;
			var time = DateTimeOffset.FromUnixTimeMilliseconds(purchase.PurchaseTime).UtcDateTime;
			lock (settings.ConsumedTransactions)
			{
				bool granted = settings.ConsumedTransactions.Contains(purchase.PurchaseToken)
					|| settings.PurchaseTime.TryGetValue(purchase.ProductId, out var last) && time <= last;
				if (!granted)
				{
					product.OnPurchased();
					settings.ConsumedTransactions.Add(purchase.PurchaseToken);
					settings.PurchaseTime[purchase.ProductId] = time;
					GameServicesHelper.Instance.SaveSettings();
				}
			}

			phase = BillingPhase.Consume;
			connection.BillingHandler.ConsumePurchase(purchase);
		}

		public void OnStart() { }
		public void OnStop() { }

		public void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			if (connection.Connected)
				connection.BillingHandler.HandleActivityResult(requestCode, resultCode, data);
		}

		public void OnResume() { }
		public void OnPause() { }

		public void OnDestroy()
		{
			if (connection.Connected)
				connection.Disconnect();
		}
	}
}
