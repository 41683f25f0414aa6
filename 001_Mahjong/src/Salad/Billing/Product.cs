namespace Salad.Billing
{
	/// <summary>
	/// A product the store sells for real money.
	/// </summary>
	public abstract class Product
	{
		/// <summary>The store lists it, so it can be bought.</summary>
		public bool Available { get; internal set; }

		/// <summary>A consumable product is used up once granted and can be bought again; any other stays owned.</summary>
		public virtual bool Consumable => true;

		/// <summary>Gives the player what was bought: once for each purchase of a consumable product, each time an owned one is found otherwise.</summary>
		public abstract void OnPurchased();
	}
}
