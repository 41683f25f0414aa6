namespace Salad
{
	/// <summary>
	/// A bitmap font.
	/// </summary>
	public class BMFont
	{
	}
}
