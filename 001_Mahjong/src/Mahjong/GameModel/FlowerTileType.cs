/*
 * The four flower tiles, plum through bamboo, each marked for data-contract serialization by
 * member name.
 */
using System.Runtime.Serialization;

namespace Mahjong.GameModel {
    [DataContract]
    public enum FlowerTileType {
        [EnumMember]
        Plum,
        [EnumMember]
        Orchid,
        [EnumMember]
        Chrysanthemum,
        [EnumMember]
        Bamboo,
    }
}
