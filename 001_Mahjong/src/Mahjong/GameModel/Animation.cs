using System;
using Microsoft.Xna.Framework;

namespace Mahjong.GameModel
{
	/// <summary>
	/// One step of a tile's animation. OnComplete is a plain delegate so a derived step can invoke it.
	/// </summary>
	public abstract class Animation
	{
		public float ElapsedTime { get; set; }
		public float Time { get; set; }
		public AnimationType AnimationType { get; set; }
		public EaseType EaseType { get; set; }
		public TileUI Parent { get; set; }
		public Vector2 From { get; set; }
		public Vector2 Delta { get; set; }
		public bool IsEnd { get; set; }
		public Action OnComplete;

		public abstract void Update(float elapsedTime);
	}
}
