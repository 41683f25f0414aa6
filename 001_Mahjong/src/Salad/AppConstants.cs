/*
 * Gathers the game's fixed numbers into nested groups: hints and idle timing, starting currency
 * and reward sizes, purchase bundles with money or coin prices, tileset prices, badge thresholds,
 * delays and video ad placements. Most are compile-time constants; the rest are static fields and
 * two random reward pickers. BadgeThresholds pairs a LevelDifficulty with the badge count it
 * needs, and GetNumBadgesForDifficulty reads that table.
 */
using System;
using Mahjong.GameModel;

namespace Salad {
    public static class AppConstants {

        public class Game {
            public const int NumHints = 3;
            public const int UserIdleTimeBeforeWeHighlightHintSeconds = 15;
        }

        public class Currency {
            public const int InitialCoins = 750;
            public const int InitialShuffles = 3;

            public static class Rewards {
                public const int VideoRewardMainMenuGiftCoins = 50;
                public const int VideoRewardPurchaseMenuCoins = 50;
                public const int VideoRewardPurchaseMenuShuffles = 3;
                public const int VideoRewardGameoverShuffles = 3;

                public const int FacebookRewardCoins = 50;
                public const int FacebookRewardShuffles = 3;
                public const int NewsletterRewardCoins = 50;
                public const int NewsletterRewardShuffles = 3;

                public const int LevelCompleteRewardCoins = 10;

                /// <summary>
                /// Picks one of four coin amounts at close to even odds.
                /// </summary>
                public static int GetRandomDailyRewardCoins() {
                    int[] vals = new int[] { 5, 10, 15, 20 };
                    Random rnd = new Random();
                    // Next() is never negative, so the modulo always gives an index from 0 to 3.
                    // For example, 13 % 4 = 1 picks 10.
                    return vals[rnd.Next() % vals.Length];
                }

                /// <summary>
                /// Same pick as the coin version, between 1 and 2 shuffles: Next() % 2 is 0 or 1,
                /// so an even draw gives 1 shuffle.
                /// </summary>
                public static int GetRandomDailyRewardShuffles() {
                    int[] vals = new int[] { 1, 2 };
                    Random rnd = new Random();
                    return vals[rnd.Next() % vals.Length];
                }
            }

            /// <summary>
            /// Larger bundles give more coins per unit of price: 1000 for 0.99 is about 1010 per
            /// unit, while 15000 for 9.99 is about 1500.
            /// </summary>
            public static class IAPCoins {
                public const int RecieveNumCoinsPouch = 1000;
                public const double PurchasePouchCostRealMoney = 0.99;

                public const int RecieveNumCoinsBucket = 2500;
                public const double PurchaseBucketCostRealMoney = 1.99;

                public const int RecieveNumCoinsChest = 7500;
                public const double PurchaseChestCostRealMoney = 4.99;

                public const int RecieveNumCoinsWagon = 15000;
                public const double PurchaseWagonCostRealMoney = 9.99;
            }

            /// <summary>
            /// Every shuffle bundle works out to 20 coins per shuffle, for example 5 shuffles for
            /// 100 coins and 50 for 1000.
            /// </summary>
            public static class IAPShuffles {
                public const int RecieveNumShufflesPouch = 5;
                public const int PurchasePouchCostCoins = 100;

                public const int RecieveNumShufflesBucket = 10;
                public const int PurchaseBucketCoins = 200;

                public const int RecieveNumShufflesChest = 20;
                public const int PurchaseChestCostCoins = 400;

                public const int RecieveNumShufflesWagon = 50;
                public const int PurchaseWagonCostCoins = 1000;
            }

            public static class IAPTilesets {
                public const int TilesetFoodCostInCoins = 500;
                public const int TilesetWinterCostInCoins = 1000;
                public const int TilesetCandyCostInCoins = 5000;
                public const int TilesetJewelsCostInCoins = 10000;
            }
        }

        public class BadgeThresholds {
            /// <summary>
            /// Read-only from outside, since both setters are private and only the constructor sets
            /// them.
            /// </summary>
            public class BadgeThreshold {
                public LevelDifficulty difficulty { get; private set; }
                public int requiredBadges { get; private set; }

                public BadgeThreshold(LevelDifficulty diff, int requiredBadges) {
                    this.difficulty = diff;
                    this.requiredBadges = requiredBadges;
                }
            }
            /// <summary>
            /// Required badge counts rise with each entry: 6, 12, 30, 60, then 100.
            /// </summary>
            public static BadgeThreshold[] Thresholds = new BadgeThreshold[] {
                new BadgeThreshold(LevelDifficulty.Animals, 6),
                new BadgeThreshold(LevelDifficulty.Spring, 12),
                new BadgeThreshold(LevelDifficulty.Summer, 30),
                new BadgeThreshold(LevelDifficulty.Autumn, 60),
                new BadgeThreshold(LevelDifficulty.Winter, 100)
            };

            /// <summary>
            /// Linear scan returning the first matching entry's count; a difficulty not in the
            /// table, such as Easy or DailySpring, gives 0, while Summer gives 30.
            /// </summary>
            public static int GetNumBadgesForDifficulty(LevelDifficulty diff) {
                for (int i = 0; i < Thresholds.Length; ++i) {
                    if (Thresholds[i].difficulty == diff) return Thresholds[i].requiredBadges;
                }
                return 0;
            }
        }

        public class Delays {
            public static TimeSpan VideoInterval = TimeSpan.FromSeconds(30);
            /// <summary>
            /// DailyRewardIntervalInHours is a const, so its value of 18 is already known when this
            /// field initializes despite being declared below, which gives an 18-hour span.
            /// </summary>
            public static TimeSpan UndergroundCoinsPurchaseDelay = TimeSpan.FromHours(DailyRewardIntervalInHours);
            public const int DailyRewardIntervalInHours = 18;

            public const int RewardSimulatedDelayTimeInSecond = 1;
        }

        public class Video {
            public static TimeSpan VideoInterval = TimeSpan.FromSeconds(30);

            public enum VideoAdPlacements {
                MainMenuGift,
                PurchaseMenuCoins,
                PurchaseMenuShuffles,
                GameOverReshuffle
            }
        }

        public static class Interstitial {
            public const int GameOver = 0;
        }
    }
}
