using System.Runtime.Serialization;
using Mahjong.GameModel;

namespace Salad
{
    //Used to handle game states between games - e.g. current selected level is held track of here
    [DataContract()]
    public class CurrentLevelStartingState
    {
        /// <summary>
        /// Saved between games so the next game starts on the chosen level and theme.
        /// </summary>
        [DataMember]
        public LevelDifficulty CurrentLevelDificulty;
        [DataMember]
        public int CurrentLevelId;
        [DataMember]
        public ThemeManager.Theme CurrentLevelTheme = ThemeManager.Theme.Traditional;

        //constructor
        public CurrentLevelStartingState(LevelDifficulty Difficulty, int LevelId, ThemeManager.Theme theme)
        {
            CurrentLevelDificulty = Difficulty;
            CurrentLevelId = LevelId;
            CurrentLevelTheme = theme;
        }
    }
}
