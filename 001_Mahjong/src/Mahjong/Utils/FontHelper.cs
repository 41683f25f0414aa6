namespace Mahjong.Utils
{
    public static class FontHelper
    {
        /// <summary>
        /// Cached after the first call; null means not yet measured.
        /// </summary>
        private static bool? _lowResMode;

        public static bool IsLowRes()
        {
            if (_lowResMode.HasValue)
            {
                return _lowResMode.Value;
            }

            // this check assumes that game was not rescaled after game start which i think is true
            _lowResMode = MahjongGame.Current.Window.ClientBounds.Width <= 800;
            return _lowResMode.Value;
        }

        /// <summary>
        /// In low resolution, "name" becomes "namesmall", so a font with that suffix must exist for
        /// every key passed in.
        /// </summary>
        public static string SelectFont(string key)
        {
            if (IsLowRes())
            {
                return key + "small";
            }

            return key;
        }
    }
}
