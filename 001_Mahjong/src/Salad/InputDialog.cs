namespace Salad
{
	/// <summary>
	/// A native dialog that asks the player for a line of text.
	/// </summary>
	public abstract class InputDialog
	{
	}
}
