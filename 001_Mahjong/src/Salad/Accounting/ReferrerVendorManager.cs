using Android.Content;

namespace Salad.Accounting
{
	/// <summary>
	/// Detects a device vendor's preinstall of the game.
	/// </summary>
	public static class ReferrerVendorManager
	{
		public static void CheckForAlririoPreinstall()
		{
		}

		public static void OnAndroidActivityResult(int requestCode, Intent data)
		{
		}
	}
}
