/*
 * Data-contract record of one move: two board points, the tiles at them, and a Score and Moves
 * value, so the move can be serialized.
 */
using System.Runtime.Serialization;
using Microsoft.Xna.Framework;

namespace Mahjong.GameModel
{
	[DataContract]
	public class Move
	{
		[DataMember]
		public Point3d Point1 {get; set;}
		
		[DataMember]
		public Point3d Point2 {get; set;}
		
		[DataMember]
		public Tile Tile1 {get; set;}
		
		[DataMember]
        public Tile Tile2 { get; set; }
        
        [DataMember]
        public int Score { get; set; }

        [DataMember]
        public int Moves { get; set; }
	}
}
