/*
 * Rank values one through nine, marked for data-contract serialization; as integers One is 0, so
 * the value is the rank minus one, and Nine is 8.
 */
using System.Runtime.Serialization;

namespace Mahjong.GameModel {
    [DataContract]
    public enum SecondaryTileType {
        [EnumMember]
        One,
        [EnumMember]
        Two,
        [EnumMember]
        Three,
        [EnumMember]
        Four,
        [EnumMember]
        Five,
        [EnumMember]
        Six,
        [EnumMember]
        Seven,
        [EnumMember]
        Eight,
        [EnumMember]
        Nine
    }
}
