// Stand-in of Xamarin.InAppBilling's billing handler: it asks the store (Store.cs) for products and
// owned purchases, consumes them, and starts the store's purchase screen, whose answer comes back
// through the activity's result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Xamarin.InAppBilling.Emulation;

namespace Xamarin.InAppBilling
{
	public static class ItemType
	{
		public const string Product = "inapp";
	}

	public class Product
	{
		public string ProductId { get; set; }
		public string Type { get; set; }
	}

	public class Purchase
	{
		public string OrderId { get; set; }
		public string ProductId { get; set; }
		/// <summary>Milliseconds since 1970, as the store gives it.</summary>
		public long PurchaseTime { get; set; }
		public string PurchaseToken { get; set; }
	}

	public delegate void OnProductPurchasedDelegate(int response, Purchase purchase, string purchaseData, string purchaseSignature);
	public delegate void OnProductPurchaseErrorDelegate(int responseCode, string sku);
	public delegate void OnUserCanceledDelegate();

	public class InAppBillingHandler
	{
		const int PurchaseRequestCode = 1001;
		internal const int ResponseItemAlreadyOwned = 7;
		internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

		readonly Activity activity;

		internal InAppBillingHandler(Activity activity)
		{
			this.activity = activity;
		}

		public event OnProductPurchasedDelegate OnProductPurchased;
		public event OnProductPurchaseErrorDelegate OnProductPurchasedError;
		public event OnUserCanceledDelegate OnUserCanceled;

		/// <summary>The products of the list that the store sells.</summary>
		public Task<IList<Product>> QueryInventoryAsync(IList<string> skuList, string itemType)
		{
			IList<Product> found = skuList.Where(Store.Lists).Select(sku => new Product { ProductId = sku, Type = itemType }).ToList();
			return Task.FromResult(found);
		}

		/// <summary>The purchases the account owns and has not consumed.</summary>
		public IList<Purchase> GetPurchases(string itemType) => Store.Owned;

		public bool ConsumePurchase(Purchase purchase) => Store.Consume(purchase.PurchaseToken);

		/// <summary>Opens the store's purchase screen; an owned product cannot be bought again.</summary>
		public void BuyProduct(Product product)
		{
			if (Store.Owned.Any(p => p.ProductId == product.ProductId))
			{
				OnProductPurchasedError?.Invoke(ResponseItemAlreadyOwned, product.ProductId);
				return;
			}
			activity.StartActivityForResult(new Intent(Store.PurchaseAction).PutExtra("sku", product.ProductId), PurchaseRequestCode);
		}

		public void HandleActivityResult(int requestCode, Result resultCode, Intent data)
		{
			if (requestCode != PurchaseRequestCode)
				return;
			if (resultCode != Result.Ok)
			{
				OnUserCanceled?.Invoke();
				return;
			}
			string purchaseData = data.GetStringExtra("INAPP_PURCHASE_DATA");
			OnProductPurchased?.Invoke(0, JsonSerializer.Deserialize<Purchase>(purchaseData, Json), purchaseData, data.GetStringExtra("INAPP_DATA_SIGNATURE"));
		}
	}
}
