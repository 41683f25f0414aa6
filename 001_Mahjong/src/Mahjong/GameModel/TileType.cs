/*
 * Top-level tile suits and honour groups, marked for data-contract serialization; Empty sits last,
 * so Bamboos through Flowers are 0 to 6.
 */
using System.Runtime.Serialization;

namespace Mahjong.GameModel {
    [DataContract]
    public enum TileType {
        [EnumMember]
        Bamboos,
        [EnumMember]
        Coins,
        [EnumMember]
        Characters,
        [EnumMember]
        Wind,
        [EnumMember]
        Dragons,
        [EnumMember]
        Seasons,
        [EnumMember]
        Flowers,
        [EnumMember]
        Empty
    }
}
