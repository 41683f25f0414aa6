namespace Salad.Billing
{
	/// <summary>
	/// The game's purchases, over the platform's billing subsystem.
	/// </summary>
	public class PurchaseManager
	{
		public static PurchaseManager Instance { get; } = new PurchaseManager();

		AndroidBillingSubsystem billing;

		public void RegisterBillingSubsystem(AndroidBillingSubsystem subsystem)
		{
			billing = subsystem;
		}
	}
}
