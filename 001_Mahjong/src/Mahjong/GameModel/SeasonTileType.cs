/*
 * The four season tiles in calendar order, marked for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace Mahjong.GameModel {
    [DataContract]
    public enum SeasonTileType {
        [EnumMember]
        Spring,
        [EnumMember]
        Summer,
        [EnumMember]
        Autumn,
        [EnumMember]
        Winter,
    }
}
