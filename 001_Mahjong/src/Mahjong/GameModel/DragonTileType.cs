/*
 * The three dragon tiles, red, white and green, marked for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace Mahjong.GameModel {
    [DataContract]
    public enum DragonTileType {
        [EnumMember]
        Red,
        [EnumMember]
        White,
        [EnumMember]
        Green,
    }
}
