/*
 * Level categories: four plain difficulty tiers, an animal set, four seasons, and daily variants
 * for other and each season, all marked for data-contract serialization. Animals and the four
 * seasons are the ones AppConstants gates behind badge counts.
 */
using System.Runtime.Serialization;

namespace Mahjong.GameModel {
    [DataContract]
    public enum LevelDifficulty {
        [EnumMember]
        Easy,
        [EnumMember]
        Medium,
        [EnumMember]
        Hard,
        [EnumMember]
        Expert,
        [EnumMember]
        Animals,
        [EnumMember]
        Spring,
        [EnumMember]
        Summer,
        [EnumMember]
        Autumn,
        [EnumMember]
        Winter,
        [EnumMember]
        DailyOther,
        [EnumMember]
        DailySpring,
        [EnumMember]
        DailySummer,
        [EnumMember]
        DailyAutumn,
        [EnumMember]
        DailyWinter,
    }
}
