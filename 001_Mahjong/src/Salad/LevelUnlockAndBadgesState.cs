/*
 * Records for one level which themes the player has won with, and counts those distinct themes as
 * the level's badges.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Mahjong.GameModel;

namespace Salad
{
    [DataContract()]
    public class LevelUnlockAndBadgesState
    {
        [DataMember]
        private HashSet<ThemeManager.Theme> wonWithThemes;

        public bool HasWonWithTheme(ThemeManager.Theme theme)
        {
            return wonWithThemes.Contains(theme);
        }

        public int GetNumWonBadgesForThisLevel()
        {
            return wonWithThemes.Count;
        }

        public void AddNewWinTheme(ThemeManager.Theme theme)
        {
            // Winning again with a theme already in the set leaves both the set and the badge
            // count unchanged.
            wonWithThemes.Add(theme);
        }

        public LevelUnlockAndBadgesState()
        {
            wonWithThemes = new HashSet<ThemeManager.Theme>();
        }



    }
}
