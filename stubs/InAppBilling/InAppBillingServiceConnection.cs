// Stand-in of Xamarin.InAppBilling's connection to the store's billing service.
using System;
using Android.App;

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

		public event Action OnConnected;
		public event Action OnDisconnected;

		public void Connect()
		{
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
