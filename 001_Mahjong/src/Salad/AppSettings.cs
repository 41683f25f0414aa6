/*
 * Holds the game's saved player state as one object whose DataMember fields are written and read
 * by serialization. That state covers purchases, sessions, unlocked tile themes, per-level badges,
 * statistics, video-ad timers, delayed prizes and the rotating daily puzzle. After loading,
 * OnDeserialized must run to fill missing collections; the helper methods then update the fields
 * in place. ProcessDailyPuzzle drives the daily puzzle: it uses getDailyPuzzleType and the
 * CurrentPuzzleCounter property to rotate packs, and DeleteDailyPuzzleProgress to drop the
 * finished puzzle's badges and stats. Video timers and delayed prizes are guarded by static locks
 * that every instance shares.
 */
using Android.Animation;
using Mahjong.Common;
using Mahjong.GameModel;
using static Mahjong.GameModel.Tutorial;
using Mahjong.Utils;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using static Salad.AppConstants.Video;

namespace Salad
{
    [DataContract]
    public class AppSettings
    {
        public const int CUR_UPDATE = 1;

        /// <summary>
        /// Number of puzzles in each seasonal daily pack before rotation; read through
        /// DAILY_PUZZLE_LIMIT.
        /// </summary>
        public const int DAILY_PUZZLE_SEASON_COUNT = 30;

        /// <summary>
        /// Number of puzzles in the non-seasonal DailyOther pack before rotation.
        /// </summary>
        public const int DAILY_PUZZLE_OTHER_COUNT = 60;

        /// <summary>
        /// Defaults to the moment the object is constructed, so a fresh player is not held back by
        /// a purchase delay.
        /// </summary>
        [DataMember]
        public DateTime AmazonUndergroundTimeAtWhichUserCanPurchaseCoinsAgain = DateTime.Now;

        [DataMember]
        public List<string> ConsumedTransactions = new List<String>();

        /// <summary>
        /// Default names for four players; on restore with ObjectCreationHandling.Replace, a stored
        /// list replaces this one rather than being appended to it.
        /// </summary>
        [DataMember]
        public List<string> PlayerNames = new List<string>() { "Player", "Robert", "Jeff", "Katie"};

        [DataMember]
        public int MetricsMahjongGameLevelSessionId;

        [DataMember]
        public Dictionary<String, DateTime> PurchaseTime;

        [DataMember]
        public int SessionCounterNumSessions;

        [DataMember]
        public DateTime? SessionCounterLastSessionStart;

        [DataMember]
        public bool HasUserReviewGameYet;

        [DataMember]
        public bool StartOnGameScreen;

        [DataMember]
        public bool WasGameOverRewardGiven;

        [DataMember]
        public int FeedbackHelperLaunchCount;

        [DataMember]
        public Dictionary<string, object> CurrentGameData = new Dictionary<string, object>();

        /// <summary>
        /// Default theme set. UnlockedTiles may point at this very array, but UnlockTheme always
        /// builds a new array, so the default itself is never written to.
        /// </summary>
        private static int[] DEFAULT_UNLOCKED_TILES = new int[] { (int)ThemeManager.Theme.Modern, (int)ThemeManager.Theme.Traditional };

        /// <summary>
        /// Theme enum values stored as ints; InitUnlockedTiles puts the defaults back when this is
        /// null or empty.
        /// </summary>
        [DataMember]
        private int[] UnlockedTiles = DEFAULT_UNLOCKED_TILES;

        [DataMember]
        public DateTime LastDailyRewardGivenTime = DateTime.Now;
        /// <summary>
        /// Pending awards, read only from the front; every access goes through DelayedPrizesLock.
        /// </summary>
        [DataMember]
        private List<DelayedPrize> DelayedPrizes = new List<DelayedPrize>();

        [DataMember]
        public bool AlreadySubscribed;

        [DataMember]
        public bool FacebookOpened;

        /// <summary>
        /// Last playback time per ad placement. The constructor does not create it, so
        /// OnDeserialized must run before the video-timer methods use it.
        /// </summary>
        [DataMember]
        public Dictionary<VideoAdPlacements, DateTime> LastVideoTime;

        [DataMember]
        public PlayerInfo PlayerInfo;
        [DataMember]
        public int PlayerCount = 2;

        [DataMember]
        public int GamesPlayed;

        [DataMember]
        public int GamesWins;

        [DataMember]
        public CurrentLevelStartingState CurrentLevelStartingState = new CurrentLevelStartingState(LevelDifficulty.Easy, 0, ThemeManager.Theme.Traditional);

        /// <summary>
        /// Keyed by LevelKey.ToString() of difficulty and level id. A key's presence alone means
        /// the level is unlocked, and its value records which themes the level was won with.
        /// </summary>
        [DataMember]
        private Dictionary<string, LevelUnlockAndBadgesState> UnlockedLevelsAndBadges = new Dictionary<string, LevelUnlockAndBadgesState>();

        /// <summary>
        /// Count of distinct level-and-theme wins; MarkUserWonLevelWithTheme raises it only for a
        /// theme not yet recorded for that level.
        /// </summary>
        [DataMember]
        private int TotalNumUnlockedBadges;

        [DataMember]
        public Dictionary<string, Statistic> StatisticsDict = new Dictionary<string, Statistic>();

        [DataMember]
        public bool PlayTutorial = true;

        [DataMember]
        public bool UpdateDialogInfoShowed = false;

        [DataMember]
        public bool DontShowDailyDialog = false;

        [DataMember]
        public int DailyPuzzlesPlayed = 0;

        [DataMember]
        public int SpringDailyPuzzleCounter;

        [DataMember]
        public int SummerDailyPuzzleCounter;

        [DataMember]
        public int AutumnDailyPuzzleCounter;

        [DataMember]
        public int WinterDailyPuzzleCounter;

        [DataMember]
        public int OtherDailyPuzzleCounter;

        /// <summary>
        /// Day the current daily puzzle began; MinValue means no daily puzzle has started yet,
        /// which ProcessDailyPuzzle treats as the first run.
        /// </summary>
        [DataMember]
        public DateTime DailyPuzzleTimer = DateTime.MinValue;

        [DataMember]
        public LevelDifficulty CurrentDailyPuzzleLevel = LevelDifficulty.DailyOther;

        [DataMember]
        public Statistic CurrentDailyPuzzleStatistic;

        /// <summary>
        /// While true, ProcessDailyPuzzle does not roll over to the next day's puzzle.
        /// </summary>
        [DataMember]
        public bool DailyPuzzleInProgress = false;

        [DataMember]
        public bool AskedForSignIn;

        [DataMember]
        public int LastSettingsId;

        /// <summary>
        /// Not a DataMember, so it is not saved. Each ProcessDailyPuzzle call sets it to report
        /// whether that call started a new puzzle.
        /// </summary>
        public bool NewDailyPuzzle;

        /// <summary>
        /// True for a player who has played games but no daily puzzle and has not seen the update
        /// dialog; it reads the global AppSettingsManager.AppSettings instance, not this object.
        /// </summary>
        public bool GameComingFromUpdate => AppSettingsManager.AppSettings.DailyPuzzlesPlayed == 0 && !AppSettingsManager.AppSettings.UpdateDialogInfoShowed && AppSettingsManager.AppSettings.GamesPlayed > 0;

        /// <summary>
        /// Pack length for the current daily level: 60 for DailyOther and 30 for any other value,
        /// including non-daily difficulties.
        /// </summary>
        public int DAILY_PUZZLE_LIMIT
        {
            get
            {
                return CurrentDailyPuzzleLevel == LevelDifficulty.DailyOther ? DAILY_PUZZLE_OTHER_COUNT : DAILY_PUZZLE_SEASON_COUNT;
            }
        }
        /// <summary>
        /// Routes reads and writes to the counter field of whichever daily pack is current. For a
        /// non-daily CurrentDailyPuzzleLevel the getter gives 0 and the setter does nothing.
        /// </summary>
        public int CurrentPuzzleCounter
        {
            get
            {
                switch (CurrentDailyPuzzleLevel)
                {
                    case LevelDifficulty.DailyAutumn:
                        return AutumnDailyPuzzleCounter;
                    case LevelDifficulty.DailyOther:
                        return OtherDailyPuzzleCounter;
                    case LevelDifficulty.DailySpring:
                        return SpringDailyPuzzleCounter;
                    case LevelDifficulty.DailySummer:
                        return SummerDailyPuzzleCounter;
                    case LevelDifficulty.DailyWinter:
                        return WinterDailyPuzzleCounter;
                }
                return 0;
            }
            set
            {
                switch (CurrentDailyPuzzleLevel)
                {
                    case LevelDifficulty.DailyAutumn:
                        AutumnDailyPuzzleCounter = value;
                        break;
                    case LevelDifficulty.DailyOther:
                        OtherDailyPuzzleCounter = value;
                        break;
                    case LevelDifficulty.DailySpring:
                        SpringDailyPuzzleCounter = value;
                        break;
                    case LevelDifficulty.DailySummer:
                        SummerDailyPuzzleCounter = value;
                        break;
                    case LevelDifficulty.DailyWinter:
                        WinterDailyPuzzleCounter = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Also used by the game-data type binders as an allow list for type names found in stored
        /// JSON.
        /// </summary>
        public static Type[] SerializationTypes = new Type[]
        {
            typeof(SaladSettings),
            typeof(AppSettings),
            typeof(List<int>),
            typeof(List<ScoreRecord>),
            typeof(List<int>),
            typeof(Vector2),
            typeof(TileType),
            typeof(SecondaryTileType),
            typeof(WindTileType),
            typeof(DragonTileType),
            typeof(SeasonTileType),
            typeof(FlowerTileType),
            typeof(Tile),
            typeof(Point3d),
            typeof(Stack<Move>),
            typeof(Dictionary<Point3d, Tile>),
            typeof(LevelDifficulty),
            typeof(Statistic),
            typeof(TutorialStep),
            typeof(Pair<Point3d, Point3d>),
            typeof(List<Pair<Point3d, Point3d>>),
            typeof(Pair<Point3d, Tile>),
            typeof(List<Pair<Point3d, Tile>>),
            typeof(LevelKey),
            typeof(LevelUnlockAndBadgesState)
        };

        /// <summary>
        /// Static, so all instances share these locks, including an instance swapped into the
        /// global settings by a restore.
        /// </summary>
        static object DelayedPrizesLock = new object();
        static object VideoLastTimeLock = new object();
        
        /// <summary>
        /// Maps a date's day of year to a seasonal pack and never returns DailyOther. For example,
        /// December 25 is day 359 and so winter, and in a leap year February 29 is day 60 and so
        /// already spring.
        /// </summary>
        private LevelDifficulty getDailyPuzzleType(DateTime date)
        {            
            LevelDifficulty type = LevelDifficulty.DailyOther;
            var day = date.DayOfYear;

            // Day-of-year season bands: 60..151 is spring, 152..243 summer, 244..334 autumn, and
            // everything else (1..59 and 335..366) falls through to winter, so early January and
            // December share the winter pack.
            if (day >= 60 && day <= 151)
            {
                type = LevelDifficulty.DailySpring;
            }
            else if (day >= 152 && day <= 243)
            {
                type = LevelDifficulty.DailySummer;
            }
            else if (day >= 244 && day <= 334)
            {
                type = LevelDifficulty.DailyAutumn;
            }
            else
            {
                type = LevelDifficulty.DailyWinter;
            }
            return type;
        }

        /// <summary>
        /// Linear scan over the int-coded themes, after InitUnlockedTiles has put back the defaults
        /// if the array was null or empty.
        /// </summary>
        public bool IsThemeUnlocked(ThemeManager.Theme theme)
        {
            InitUnlockedTiles();
            foreach (int unlk in UnlockedTiles)
            {
                if (unlk == (int)theme)
                {
                    return true;
                }
            }
            return false;
        }

        public void UnlockTheme(ThemeManager.Theme theme)
        {
            InitUnlockedTiles();

            // Keeps the array free of duplicate themes.
            if (IsThemeUnlocked(theme))
            {
                return;
            }

            // Grows by copying into a new array one longer, so the shared default array is left
            // unchanged; for example, two default themes plus one new theme give a three-element
            // array.
            int[] newUnlkTiles = new int[UnlockedTiles.Length + 1];
            UnlockedTiles.CopyTo(newUnlkTiles, 0);
            newUnlkTiles[UnlockedTiles.Length] = (int)theme;
            UnlockedTiles = newUnlkTiles;
        }


        public int GetNumUnlockedBadges()
        {
            return TotalNumUnlockedBadges;
        }

        /// <summary>
        /// The first threshold entry whose difficulty matches decides; a difficulty with no entry
        /// counts as unlocked.
        /// </summary>
        public bool IsLevelPackUnlockedWithBadges(LevelDifficulty diff)
        {
            foreach (var req in AppConstants.BadgeThresholds.Thresholds)
            {
                if (req.difficulty == diff)
                {
                    return TotalNumUnlockedBadges >= req.requiredBadges;
                }
            }

            return true;
        }

        /// <summary>
        /// Fires only when the new total equals a threshold exactly, and only for the first
        /// matching entry. For example, going from 9 to 10 badges fires a threshold of 10, while
        /// the next new badge, at 11, fires nothing.
        /// </summary>
        private void TriggerCallbackIfNewThresholdReached(bool wasNewBadgeGained, Action<AppConstants.BadgeThresholds.BadgeThreshold> onNewThresholdUnlocked)
        {
            // if user has won the level again, we have to compare, if we can say, that for the first time he
            // reached the number of badges for a given pack unlock
            if (wasNewBadgeGained)
            {
                foreach (var req in AppConstants.BadgeThresholds.Thresholds)
                {
                    if (TotalNumUnlockedBadges == req.requiredBadges)
                    {
                        onNewThresholdUnlocked(req);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A level that was never unlocked or won has no entry and so no badge for any theme.
        /// </summary>
        public bool IsLevelBadgeUnlocked(ThemeManager.Theme theme, LevelDifficulty diff, int levelId)
        {
            LevelKey levelKey = new LevelKey(diff, levelId);
            if (UnlockedLevelsAndBadges.ContainsKey(levelKey.ToString()))
            {
                return UnlockedLevelsAndBadges[levelKey.ToString()].HasWonWithTheme(theme);
            }
            return false;
        }

        /// <summary>
        /// Removes the level's whole entry, which also makes IsLevelUnlocked return false for it.
        /// </summary>
        public void DeleteBadgesForLevel(LevelDifficulty difficulty, int levelId)
        {
            LevelKey levelKey = new LevelKey(difficulty, levelId);
            if (UnlockedLevelsAndBadges.ContainsKey(levelKey.ToString()))
            {
                UnlockedLevelsAndBadges.Remove(levelKey.ToString());
            }
        }

        public bool IsLevelUnlocked(LevelDifficulty difficulty, int levelId)
        {
            LevelKey levelKey = new LevelKey(difficulty, levelId);
            return UnlockedLevelsAndBadges.ContainsKey(levelKey.ToString());
        }

        /// <summary>
        /// Returns the existing state, or adds an empty one first, so the caller gets the stored
        /// entry and can update it in place.
        /// </summary>
        public LevelUnlockAndBadgesState UnlockLevelIfNeeded(LevelDifficulty difficulty, int levelId)
        {
            LevelKey levelKey = new LevelKey(difficulty, levelId);

            if (!UnlockedLevelsAndBadges.ContainsKey(levelKey.ToString()))
            {
                LevelUnlockAndBadgesState unlockAndBadgesState = new LevelUnlockAndBadgesState();
                UnlockedLevelsAndBadges.Add(levelKey.ToString(), unlockAndBadgesState);
            }

            return UnlockedLevelsAndBadges[levelKey.ToString()];
        }

        /// <summary>
        /// Order matters: the badge check runs before AddNewWinTheme records the theme, otherwise a
        /// first win would look like a repeat and the total would not rise.
        /// </summary>
        public void MarkUserWonLevelWithTheme(LevelDifficulty difficulty, int levelId, ThemeManager.Theme themeWithWhichUserWon, System.Action<AppConstants.BadgeThresholds.BadgeThreshold> onNewThresholdUnlocked)
        {
            LevelUnlockAndBadgesState state = UnlockLevelIfNeeded(difficulty, levelId);

            bool wasNewBadgeGained = !state.HasWonWithTheme(themeWithWhichUserWon);

            if (wasNewBadgeGained)
            {
                TotalNumUnlockedBadges++;
            }

            state.AddNewWinTheme(themeWithWhichUserWon);


            TriggerCallbackIfNewThresholdReached(wasNewBadgeGained, onNewThresholdUnlocked);

        }

        /// <summary>
        /// The first call sets the timer to today and picks today's seasonal pack. Later calls,
        /// while no puzzle is in progress, move the timer forward exactly one day once today
        /// reaches timer plus one, so after several missed days each call advances only one day.
        /// </summary>
        public void ProcessDailyPuzzle()
        {
            var now = DateTime.Today;
        
            // Cleared first so it reports only this call's rollover.
            NewDailyPuzzle = false;
            if (DailyPuzzleTimer == DateTime.MinValue)
            {
                DailyPuzzleTimer = now;
                CurrentDailyPuzzleLevel = getDailyPuzzleType(DailyPuzzleTimer);
                CurrentDailyPuzzleStatistic = new Statistic();
                NewDailyPuzzle = true;
            }
            else if(!DailyPuzzleInProgress)
            {
                var endTimer = DailyPuzzleTimer.AddDays(1);
                if (now >= endTimer)
                {
                    // The deletion below uses the level and counter before they change, so it
                    // clears the puzzle just finished.
                    DailyPuzzleTimer = endTimer;
                    CurrentDailyPuzzleStatistic = new Statistic();
                    NewDailyPuzzle = true;

                    //Delete old puzzle badge and statistic
                    DeleteDailyPuzzleProgress(CurrentDailyPuzzleLevel, CurrentPuzzleCounter);

                    // End of a pack. In DailyOther, counter 59 meets 60 - 1, resets to 0 and
                    // switches to the seasonal pack for the timer's date; in a seasonal pack,
                    // counter 29 resets and switches back to DailyOther, so the two kinds
                    // alternate.
                    if(CurrentPuzzleCounter >= (DAILY_PUZZLE_LIMIT -1))
                    {
                        CurrentPuzzleCounter = 0;
                        if (CurrentDailyPuzzleLevel == LevelDifficulty.DailyOther)
                        {
                            CurrentDailyPuzzleLevel = getDailyPuzzleType(DailyPuzzleTimer);
                        }
                        else
                        {
                            CurrentDailyPuzzleLevel = LevelDifficulty.DailyOther;
                        }
                    }
                    else
                    {
                        CurrentPuzzleCounter++;
                    }
                }
            }
        }

        /// <summary>
        /// Clears both the stored statistic and the unlock-and-badge entry for one daily puzzle
        /// index.
        /// </summary>
        public void DeleteDailyPuzzleProgress(LevelDifficulty difficultyOfPuzzleToDelete,int levelIndexOfDailyPuzzleToDelete)
        {
            StatsManager.DeleteStat(difficultyOfPuzzleToDelete, levelIndexOfDailyPuzzleToDelete);
            DeleteBadgesForLevel(difficultyOfPuzzleToDelete, levelIndexOfDailyPuzzleToDelete);
        }

        /// <summary>
        /// Current time plus the configured delay, giving the earliest time coins can be bought
        /// again.
        /// </summary>
        public static DateTime ComputeNewAmazonUndergroundPurchaseTime()
        {
            return DateTime.Now.Add(AppConstants.Delays.UndergroundCoinsPurchaseDelay);
        }

        /// <summary>
        /// Creates the objects that later code reads without null checks; LastVideoTime and
        /// PurchaseTime are left for OnDeserialized to create.
        /// </summary>
        public AppSettings()
        {
            PlayerInfo = new PlayerInfo();

            CurrentLevelStartingState = new CurrentLevelStartingState(LevelDifficulty.Easy, 0, ThemeManager.Theme.Traditional);

            UnlockedLevelsAndBadges = new Dictionary<string, LevelUnlockAndBadgesState>();

            StatisticsDict = new Dictionary<string, Statistic>();

            DailyPuzzleTimer = DateTime.MinValue;

            CurrentDailyPuzzleLevel = LevelDifficulty.DailyOther;
        }

        /// <summary>
        /// Remaining wait is the interval minus the time since the last playback; with a 30-minute
        /// interval and 10 minutes elapsed it is 20 minutes. Past the interval the result turns
        /// negative, and a placement never played gives zero.
        /// </summary>
        public TimeSpan GetTimeUntilVideoCanBeWatched(VideoAdPlacements placement)
        {
            lock (VideoLastTimeLock)
            {
                if (LastVideoTime.ContainsKey(placement))
                {
                    var elapsedSinceLastPlayback = DateTime.Now - LastVideoTime[placement];
                    return AppConstants.Video.VideoInterval - elapsedSinceLastPlayback;
                }
            }
            return new TimeSpan(0);
        }

        /// <summary>
        /// A placement with no recorded playback can be watched; otherwise at least VideoInterval
        /// must have passed, and exactly the interval is enough.
        /// </summary>
        public bool CanWatchVideoDueToTimer(VideoAdPlacements placement)
        {
            lock (VideoLastTimeLock)
            {
                if (LastVideoTime.ContainsKey(placement))
                {
                    DateTime lastTimeVideoWasPlayed = LastVideoTime[placement];
                    var elapsedSinceLastPlayback = DateTime.Now - lastTimeVideoWasPlayed;
                    
                    if(!(elapsedSinceLastPlayback >= AppConstants.Video.VideoInterval))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Adds or overwrites the placement's time, restarting its interval.
        /// </summary>
        public void MarkVideoWasWatched(AppConstants.Video.VideoAdPlacements placement)
        {
            lock(VideoLastTimeLock)
            {
                LastVideoTime[placement] = DateTime.Now;
            }
        }

        public void AddDelayedPrize(DelayedPrize newPrize)
        {
            lock(DelayedPrizesLock)
            {
                DelayedPrizes.Add(newPrize);
            }
        }

        public bool CheckPrizeReady()
        {
            lock(DelayedPrizesLock)
            {
                return CheckPrizeReady_Internal();
            }
        }

        /// <summary>
        /// The prize is taken off the list inside the lock but awarded outside it, so ExecuteAward
        /// and the save do not run while the lock is held, and two concurrent calls cannot take the
        /// same prize. At most one prize runs per call.
        /// </summary>
        public void ExecuteDelayedPrizeIfAny()
        {
            DelayedPrize prizeToExecute = null;
            lock(DelayedPrizesLock)
            {
                if(CheckPrizeReady_Internal())
                {
                    prizeToExecute = DelayedPrizes[0];
                    DelayedPrizes.RemoveAt(0);
                }
            }

            if(prizeToExecute != null)
            {
                prizeToExecute.ExecuteAward();

                GameServicesHelper.Instance.SaveSettings();
            }
        }

        /// <summary>
        /// Looks only at the first prize, whose time must be strictly before now; a later entry
        /// with an earlier time waits until the first is due. Callers hold DelayedPrizesLock.
        /// </summary>
        private bool CheckPrizeReady_Internal()
        {
            return DelayedPrizes != null && DelayedPrizes.Count > 0 && DelayedPrizes[0].Time < DateTime.Now;
        }

        private void InitUnlockedTiles()
        {
            if (UnlockedTiles == null || UnlockedTiles.Length < 1)
            {
                UnlockedTiles = DEFAULT_UNLOCKED_TILES;
            }
        }

        /// <summary>
        /// A plain method, so the serializer does not call it; the restore code calls it after
        /// swapping this instance into AppSettingsManager. It fills fields the stored data left
        /// null.
        /// </summary>
        public void OnDeserialized()
        {
            ThemeManager.AssertThemeEnumIsCorrect();

            // A missing session start is filled before SessionCounter.CheckForNewSession runs at
            // the end of this method.
            if (!this.SessionCounterLastSessionStart.HasValue)
            {
                SessionCounterLastSessionStart = DateTime.Now;
            }

            if (this.LastVideoTime == null)
            {
                LastVideoTime = new Dictionary<VideoAdPlacements, DateTime>();
            }

            if (this.DelayedPrizes == null)
            {
                DelayedPrizes = new List<DelayedPrize>();
            }

            if (PlayerInfo == null)
            {
                PlayerInfo = new PlayerInfo();
            }

            if (ConsumedTransactions == null)
            {
                ConsumedTransactions = new List<String>();
            }

            if(CurrentLevelStartingState == null)
            {
                CurrentLevelStartingState = new CurrentLevelStartingState(LevelDifficulty.Easy, 0, ThemeManager.Theme.Traditional);
            }

            if(UnlockedLevelsAndBadges == null)
            {
                UnlockedLevelsAndBadges = new Dictionary<string, LevelUnlockAndBadgesState>();
            }

            if(PurchaseTime == null)
            {
                PurchaseTime = new Dictionary<string, DateTime>();
            }

            InitUnlockedTiles();

            // Runs last, after every field above has been filled and the tile defaults have been
            // restored.
            SessionCounter.CheckForNewSession();
        }
    }
}
