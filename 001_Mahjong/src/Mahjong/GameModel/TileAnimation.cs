/*
 * Drives one tile's position or scale over Time seconds. Each Update adds the frame's time and
 * interpolates from From by Delta while within the duration. Once past it, Update snaps the value
 * to From + Delta, sets IsEnd and fires OnComplete. MoveTo is linear or uses an exponential curve
 * on X. EllipticalMoveTo sweeps an angle around the parent's Center. The static factories fill in
 * Parent, type, Time and Delta.
 */
using System;
using Microsoft.Xna.Framework;
using Mahjong.Utils;

namespace Mahjong.GameModel
{
	public class TileAnimation : Animation
	{
		public override void Update(float elapsedTime)
		{
			ElapsedTime += elapsedTime;
			// Using <= means the frame where ElapsedTime equals Time still interpolates.
			// Completion fires only on the first frame past it.
			if(ElapsedTime<=Time)
			{
				switch(AnimationType)
				{
					case AnimationType.MoveTo:
						// Only X follows the exponential curve here. Y stays linear in both
						// branches.
						if(EaseType == EaseType.EaseIn)
							Parent.Position = new Vector2(EaseIn(ElapsedTime, From.X, Delta.X, Time), Ease(ElapsedTime, From.Y, Delta.Y, Time));
						else
							Parent.Position = new Vector2(Ease(ElapsedTime, From.X, Delta.X, Time), Ease(ElapsedTime, From.Y, Delta.Y, Time));
						break;
					case AnimationType.EllipticalMoveTo:
						Parent.Position = MoveAlongCircle(ElapsedTime, Time);
						break;
					case AnimationType.Scale:
						Parent.Scale = new Vector2(Ease(ElapsedTime, From.X, Delta.X, Time), Ease(ElapsedTime, From.Y, Delta.Y, Time));
						break;
					case AnimationType.None:
						break;
				}
			}
			else
			{
				switch(AnimationType)
				{
					case AnimationType.MoveTo:
					case AnimationType.EllipticalMoveTo:
						// An elliptical move also ends by jumping to the straight-line target From
						// + Delta, not to a point on the arc.
						Parent.Position = From + Delta;
						break;
					case AnimationType.Scale:
						Parent.Scale = From + Delta;
						break;
					case AnimationType.None:
						break;
				}
				IsEnd = true;
				if(OnComplete!=null)
					OnComplete();
			}
		}
		
		/// <summary>
		/// Linear interpolation: t is elapsed time, b the start, c the change, d the duration. For
		/// example, t=0.3, b=10, c=20, d=0.6 gives 20.
		/// </summary>
		public static float Ease(float t, float b, float c, float d)
		{
			return c*t/d+b;
		}
		
		public static float EaseIn(float t, float b, float c, float d)
		{
			// Exponential approach: at t=d/2 the factor is 1-2^-5, about 0.969 of c. The t==d case
			// returns b+c exactly, because the formula alone would stop at 1-2^-10.
			return (t==d) ? b+c : c * (-(float)System.Math.Pow(2, -10 * t/d) + 1) + b;
		}
		
		public Vector2 MoveAlongCircle(float time, float duration)
		{
			float progress = time / duration;
			// The sweep is scaled by linear progress and then eased again, so the angle is
			// StartAngle + sweep·(1-2^(-10t/d)).
			float sweep = (Parent.StopAngle-Parent.StartAngle)*progress;
			float currentAngle = EaseIn(time, Parent.StartAngle, sweep, duration);
			
			// Horizontal offset of half a tile width, multiplied componentwise by the parent's
			// Scale. It shrinks linearly to zero as progress reaches 1.
			Vector2 scaleTranslate = (1-progress)*new Vector2(GameModelUI.TILE_WIDTH, 0)/2 * Parent.Scale;

			// Angles are kept in radians and converted to degrees for GetPositionAtCircle.
			Vector2 pos = Parent.Center + Extensions.GetPositionAtCircle(MathHelper.ToDegrees(currentAngle), Parent.Radius);
			if(Parent.StartFromRight)
				pos -= scaleTranslate;
			else
				pos += scaleTranslate;
			return pos;
		}
		
		public static TileAnimation CreateMoveToAnimation(TileUI parent, AnimationType animType, Vector2 delta, float time)
		{
			// From is left at its default here; AnimCollection sets it to the tile's position when
			// the step starts, so the end snap lands on that position plus Delta.
			return new TileAnimation(){ Parent = parent, AnimationType = animType, Time = time, Delta = delta };
		}
		
		public static TileAnimation CreateMoveToAnimation(TileUI parent, AnimationType animType, Vector2 from, Vector2 to, float time)
		{
			return new TileAnimation(){ Parent = parent, AnimationType = animType, From = from, Time = time,  Delta = to - from };
		}
		
		public static TileAnimation CreateScaleToAnimation(TileUI parent, AnimationType animType, Vector2 from, Vector2 to, float time)
		{
			return new TileAnimation(){ Parent = parent, AnimationType = animType, From = from, Time = time,  Delta = to - from };
		}
	}
}
