using System;
using System.Collections.Generic;
using System.Linq;

namespace Mahjong.GameModel
{
	/// <summary>
	/// The rules of the board: which tiles are free, which pair is left to take, and dealing faces so
	/// that the board can be cleared.
	/// </summary>
	public static class BoardRules
	{
		/// <summary>
		/// Free: no tile lies on it (a tile of the layer above within one half step), and its left or
		/// its right side is open.
		/// </summary>
		public static bool IsFree<T>(Dictionary<Point3d, T> board, Point3d p)
		{
			for (int dx = -1; dx <= 1; dx++)
				for (int dy = -1; dy <= 1; dy++)
					if (board.ContainsKey(new Point3d(p.X + dx, p.Y + dy, p.Z + 1)))
						return false;
			return !HasNeighbour(board, p, -2) || !HasNeighbour(board, p, 2);
		}

		static bool HasNeighbour<T>(Dictionary<Point3d, T> board, Point3d p, int dx)
		{
			for (int dy = -1; dy <= 1; dy++)
				if (board.ContainsKey(new Point3d(p.X + dx, p.Y + dy, p.Z)))
					return true;
			return false;
		}

		/// <summary>A free matching pair, or null when none is left and the game is over.</summary>
		public static Pair<Point3d, Point3d> FindFreePair(Dictionary<Point3d, Tile> board)
		{
			var free = board.Keys.Where(p => IsFree(board, p)).ToList();
			for (int i = 0; i < free.Count; i++)
				for (int j = i + 1; j < free.Count; j++)
					if (board[free[i]].Matches(board[free[j]]))
						return new Pair<Point3d, Point3d>(free[i], free[j]);
			return null;
		}

		/// <summary>The faces of a full set, two by two (each two match), in random order.</summary>
		public static List<Tile> ShuffledPairs(Random random)
		{
			var pairs = new List<Tile[]>();
			void Add(TileType type, int kinds)
			{
				for (int kind = 0; kind < kinds; kind++)
					for (int i = 0; i < 2; i++)
						pairs.Add(new[] { new Tile(type, kind), new Tile(type, kind) });
			}
			Add(TileType.Bamboos, 9);
			Add(TileType.Coins, 9);
			Add(TileType.Characters, 9);
			Add(TileType.Wind, 4);
			Add(TileType.Dragons, 3);
			// One of each season and of each flower: they match within their type.
			foreach (var type in new[] { TileType.Seasons, TileType.Flowers })
				for (int kind = 0; kind < 4; kind += 2)
					pairs.Add(new[] { new Tile(type, kind), new Tile(type, kind + 1) });
			return pairs.OrderBy(p => random.Next()).SelectMany(p => p).ToList();
		}

		/// <summary>The tiles ordered so that each two match (a board's tiles always pair up).</summary>
		public static List<Tile> InPairs(IEnumerable<Tile> tiles)
		{
			return tiles.OrderBy(t => t.Type).ThenBy(t => t.Type == TileType.Seasons || t.Type == TileType.Flowers ? 0 : t.Kind).ToList();
		}

		/// <summary>
		/// Puts the faces (each two matching) on the positions: pair by pair on two tiles that are free
		/// once the pairs before them are taken, so that order clears the board. A layout that allows no
		/// such order gets its faces in any order.
		/// </summary>
		public static Dictionary<Point3d, Tile> Deal(IEnumerable<Point3d> positions, IList<Tile> faces, Random random)
		{
			for (int attempt = 1; ; attempt++)
			{
				var left = positions.ToDictionary(p => p, p => true);
				var dealt = new Dictionary<Point3d, Tile>();
				int next = 0;
				while (left.Count > 0)
				{
					var free = left.Keys.Where(p => IsFree(left, p)).ToList();
					if (free.Count < 2)
					{
						if (attempt < 100)
							break;
						free = left.Keys.ToList();
					}
					for (int i = 0; i < 2; i++)
					{
						var p = free[random.Next(free.Count)];
						free.Remove(p);
						left.Remove(p);
						dealt[p] = faces[next++];
					}
				}
				if (left.Count == 0)
					return dealt;
			}
		}
	}
}
