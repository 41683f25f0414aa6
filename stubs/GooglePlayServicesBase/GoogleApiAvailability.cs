// Stand-in of Google Play services availability (Android.Gms.Common): the emulated device has
// up-to-date Google Play services, so every check answers Success.
using Android.App;
using Android.Content;

namespace Android.Gms.Common
{
	public class ConnectionResult : Java.Lang.Object
	{
		public const int Success = 0;
		public const int ServiceMissing = 1;
		public const int ServiceVersionUpdateRequired = 2;
		public const int ServiceDisabled = 3;
	}

	public class GoogleApiAvailability : Java.Lang.Object
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

		public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

		/// <summary>Missing, outdated and disabled services are what the user can resolve through the store or settings.</summary>
		public bool IsUserResolvableError(int errorCode) => errorCode >= ConnectionResult.ServiceMissing && errorCode <= ConnectionResult.ServiceDisabled;

		public bool ShowErrorDialogFragment(Activity activity, int errorCode, int requestCode) => IsUserResolvableError(errorCode);

		public string GetErrorString(int errorCode) => errorCode switch
		{
			ConnectionResult.Success => "SUCCESS",
			ConnectionResult.ServiceMissing => "SERVICE_MISSING",
			ConnectionResult.ServiceVersionUpdateRequired => "SERVICE_VERSION_UPDATE_REQUIRED",
			ConnectionResult.ServiceDisabled => "SERVICE_DISABLED",
			_ => "UNKNOWN_ERROR_CODE(" + errorCode + ")",
		};
	}
}
