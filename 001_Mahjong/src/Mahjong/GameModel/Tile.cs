using System.Runtime.Serialization;

namespace Mahjong.GameModel
{
	/// <summary>
	/// A tile's face: its type and, within it, its rank (suits) or kind (honours and bonus tiles).
	/// Seasons match any season and flowers any flower; other tiles match only their twin.
	/// </summary>
	[DataContract]
	public class Tile
	{
		[DataMember]
		public TileType Type { get; set; }

		/// <summary>The rank of a suit tile, or the kind (WindTileType, DragonTileType, SeasonTileType, FlowerTileType) of the others.</summary>
		[DataMember]
		public int Kind { get; set; }

		public Tile() { }

		public Tile(TileType type, int kind) { Type = type; Kind = kind; }

		public bool Matches(Tile other)
		{
			if (other == null || other.Type != Type || Type == TileType.Empty)
				return false;
			return Type == TileType.Seasons || Type == TileType.Flowers || other.Kind == Kind;
		}
	}
}
