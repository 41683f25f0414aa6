// Stand-in of Xamarin.InAppBilling's connection to the store's billing service.
using System;
using Android.App;
using Android.Emulation;
using Xamarin.InAppBilling.Emulation;

namespace Xamarin.InAppBilling
{
	public class InAppBillingServiceConnection
	{
		readonly Activity activity;
		readonly string publicKey;

		public InAppBillingServiceConnection(Activity activity, string publicKey)
		{
			this.activity = activity;
			this.publicKey = publicKey;
		}

		public bool Connected { get; private set; }

		/// <summary>Made on each connect, as the component does.</summary>
		public InAppBillingHandler BillingHandler { get; private set; }

		public event Action OnConnected;
		public event Action OnDisconnected;

		public void Connect()
		{
			// The store app's purchase screen is on the device whenever its billing service is.
			InstalledApps.Install(Store.PurchaseAction, Store.AnswerPurchase);
			BillingHandler = new InAppBillingHandler(activity);
			Connected = true;
			OnConnected?.Invoke();
		}

		public void Disconnect()
		{
			Connected = false;
			OnDisconnected?.Invoke();
		}
	}
}
