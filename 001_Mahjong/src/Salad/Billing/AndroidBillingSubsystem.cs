using System.Collections.Generic;
using Android.App;
using Android.Content;
using Xamarin.InAppBilling;

namespace Salad.Billing
{
	/// <summary>
	/// Billing on Android over the store's billing connection, which it connects and disconnects
	/// with the activity.
	/// </summary>
	public class AndroidBillingSubsystem : IFullLifecycleListener
	{
		readonly InAppBillingServiceConnection connection;

		/// <summary>Store product ids of the products the game sells, by the game's own product name.</summary>
		public Dictionary<string, string> ProductIds { get; } = new Dictionary<string, string>();

		public AndroidBillingSubsystem(InAppBillingServiceConnection connection)
		{
			this.connection = connection;
		}

		public void RegisterProduct(string productName, string storeId)
		{
			ProductIds[productName] = storeId;
		}

		public void OnStart() { }
		public void OnStop() { }
		public void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		public void OnResume() { }
		public void OnPause() { }

		public void OnDestroy()
		{
			if (connection.Connected)
				connection.Disconnect();
		}
	}
}
