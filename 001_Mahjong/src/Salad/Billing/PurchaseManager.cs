namespace Salad.Billing
{
	/// <summary>
	/// The game's purchases, over the platform's billing subsystem.
	/// </summary>
	public class PurchaseManager
	{
		public static PurchaseManager Instance { get; } = new PurchaseManager();

		AndroidBillingSubsystem billing;

		/// <summary>The billing subsystem starts at once.</summary>
		public void RegisterBillingSubsystem(AndroidBillingSubsystem subsystem)
		{
			billing = subsystem;
			Initialize();
		}

		/// <summary>Finds the products the store sells and grants the purchases not yet granted.</summary>
		public void Initialize()
		{
			billing.Initialize();
		}

		public bool Initialized => billing != null && billing.Initialized;

		/// <summary>Billing is connected and no step is under way.</summary>
		public bool Ready => billing != null && billing.Ready;

		public void Purchase(Product product)
		{
			billing.Purchase(product);
		}
	}
}
