namespace Salad
{
	/// <summary>
	/// The virtual canvas a screen draws on, scaled and letterboxed into the window.
	/// </summary>
	public class DrawMode
	{
	}
}
