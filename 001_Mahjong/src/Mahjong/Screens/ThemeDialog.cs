using Mahjong.GameModel;

namespace Mahjong.Screens
{
	/// <summary>
	/// The theme select screen. Here only what ThemePurchaseConfirmScreen shows of it: the theme
	/// picked last and its price in coins.
	/// </summary>
	public class ThemeDialog
	{
		public static ThemeManager.Theme SelectedThemeButton;
		public static int SelectedThemePrice;
	}
}
