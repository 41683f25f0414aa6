/*
 * The four wind tiles, East through North, marked for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace Mahjong.GameModel {
    [DataContract]
    public enum WindTileType {
        [EnumMember]
        East,
        [EnumMember]
        South,
        [EnumMember]
        West,
        [EnumMember]
        North
    }
}
