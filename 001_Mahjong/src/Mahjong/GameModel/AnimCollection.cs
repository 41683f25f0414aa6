using Microsoft.Xna.Framework;

namespace Mahjong.GameModel
{
	/// <summary>
	/// Runs its steps one after another and completes when the last one ends.
	/// </summary>
	public class AnimCollection : Animation
	{
		readonly Animation[] items;
		int current;

		public AnimCollection(Animation[] items)
		{
			this.items = items;
		}

		public override void Update(float elapsedTime)
		{
			if (IsEnd)
				return;
			var item = items[current];
			// A move made without From (left at zero) starts where its tile is when the step begins,
			// so its Delta is a move relative to there.
			if (item.ElapsedTime == 0 && item.AnimationType == AnimationType.MoveTo && item.From == Vector2.Zero && item.Parent != null)
				item.From = item.Parent.Position;
			item.Update(elapsedTime);
			if (item.IsEnd && ++current == items.Length)
			{
				IsEnd = true;
				OnComplete?.Invoke();
			}
		}
	}
}
