/*
 * Holds one tile's on-screen state and four independent animation slots: shake, match, scale and
 * move. Each Start method builds a TileAnimation or AnimCollection, often led by a Delay step. The
 * method stores it in a slot and hooks OnComplete to clear that slot. Update advances every
 * non-null slot each frame. A match runs in stages: a path through the moveTo points, then a
 * delayed final move, a scale change, a shake and a sound. IsMatchMoving keeps a second match from
 * restarting it.
 */
using Microsoft.Xna.Framework;
using System.Linq;

namespace Mahjong.GameModel
{
	public class TileUI
	{
		public Tile Tile;
		public Point3d Point;
		/// <summary>
		/// Radius, the two angles (radians), StartFromRight and Center are read by
		/// TileAnimation.MoveAlongCircle during an elliptical move.
		/// </summary>
		public float Radius;
		public float StartAngle;
		public float StopAngle;
		public bool StartFromRight;
		/// <summary>
		/// Set when the first match stage completes. Nothing here resets it.
		/// </summary>
		public bool CanSpawnMatchEffect;
		
		public Vector2 Position;
		public Vector2 Center;
		public Vector2 Scale;
		public bool IsShaking = false;
		public bool IsMatchMoving = false;
				
		public Animation ShakeAnimation;
		public Animation MatchAnimation;
		public Animation ScaleAnimation;
		public Animation MoveAnimation;
		
		public void StartShake()
		{
			// Replaces any running shake without a check. The new first step starts from the
			// current Position, even if that is mid-shake.
			IsShaking = true;
			// Only the first step has an explicit From; the next three start where the previous one
			// ended (AnimCollection sets their From), moving +10, -10, +5, -5 back to the start.
			var anim = new AnimCollection(new TileAnimation[]{
				TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, Position, Position + new Vector2(10, 0), 0.1f),
				TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, new Vector2(-10, 0), 0.1f),
				TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, new Vector2(5, 0), 0.1f),
				TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, new Vector2(-5, 0), 0.1f),
			});
			anim.OnComplete += ()=>{ IsShaking = false; ShakeAnimation = null; };
			ShakeAnimation = anim;
		}
		
		public void StartMatchAnimation(Vector2 finalScale, Vector2[] moveTo)
		{
			if(!IsMatchMoving)
			{
				IsMatchMoving = true;
				// The collection takes moveTo.Length-1 steps, so the last point is left for
				// SecondStepOfMatchAnimation. With three points, step 0 arcs Position→moveTo[0],
				// step 1 moves moveTo[0]→moveTo[1], and moveTo[2] is the final target. Fewer than
				// two points leaves the array empty, and anims[0] throws.
				TileAnimation[] anims = new TileAnimation[moveTo.Length-1];
				anims[0] = TileAnimation.CreateMoveToAnimation(this, AnimationType.EllipticalMoveTo, Position, moveTo[0], 0.6f);
				for(int i=1;i<moveTo.Length-1;++i)
					anims[i] = TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, moveTo[i-1], moveTo[i], 0.6f);
				var anim = new AnimCollection(anims);
				
				anim.OnComplete += ()=>
				{
					// Cleared before SecondStepOfMatchAnimation stores its new collection.
					// Clearing after would discard that collection.
					MatchAnimation = null;
					CanSpawnMatchEffect = true;
					SecondStepOfMatchAnimation(moveTo.Last());
					// Uses the default 1s delay, and is ignored if a scale is already running.
					StartScaleAnimation(finalScale);
					// The shake takes 4×0.1 = 0.4s, which is shorter than the second step's 0.75s
					// delay, so it finishes before the final move begins.
					StartShake();
					MahjongGame.Current.SoundsEngine.PlaySoundEffect("sounds/connectmatch");
				};
				MatchAnimation = anim;
			}
		}
		
		public void SecondStepOfMatchAnimation(Vector2 finalMoveTo)
		{
			// From is captured as Position now, where the first stage ended. The move of 0.4s
			// follows a 0.75s delay.
			var anim = new AnimCollection(new TileAnimation[]{
				new TileAnimation(){ Time = 0.5f+0.25f, AnimationType = AnimationType.Delay },
				TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, Position, finalMoveTo, 0.4f),
			});
			MatchAnimation = anim;
			// IsMatchMoving is also cleared by the scale's completion. This one ends first (1.15s
			// against 1.75s), so the flag drops here.
			MatchAnimation.OnComplete += ()=>{ MatchAnimation = null; IsMatchMoving = false; };
		}
		
		public void StartScaleAnimation(Vector2 toScale, float delay = 1f)
		{
			// A request while a scale is in progress is dropped. From is the Scale at call time.
			if(ScaleAnimation == null)
			{
				var anim = new AnimCollection(new TileAnimation[]{
					new TileAnimation(){ Time = delay, AnimationType = AnimationType.Delay },
					TileAnimation.CreateScaleToAnimation(this, AnimationType.Scale, Scale, toScale, 0.75f),
				});
				ScaleAnimation = anim;
				ScaleAnimation.OnComplete += ()=>{ IsMatchMoving = false; ScaleAnimation = null;};
			}
		}
		
		public void StartUndoMoveToAnimation(Vector2 moveTo)
		{
			// No delay, and it replaces any running move.
			MoveAnimation = TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, Position, moveTo, 0.75f);
			MoveAnimation.OnComplete += () => { MoveAnimation = null; };
		}
		
		public void StartMoveToAnimation(Vector2 moveTo, float timeMin = 0.5f, float timeMax = 0.75f)
		{
			// The delay grows with Point.Z and is zero for tiles at Z 0. Both steps capture
			// Position now, before the delay runs.
			var anim = new AnimCollection(new TileAnimation[]{
				new TileAnimation(){ Time = Mahjong.Utils.RandomHelper.GetRandomFloat(0.5f, 0.5f) * Point.Z, AnimationType = AnimationType.Delay },
				TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, Position, moveTo, Mahjong.Utils.RandomHelper.GetRandomFloat(timeMin, timeMax)),
			});
			MoveAnimation = anim;
			MoveAnimation.OnComplete += () => { MoveAnimation = null; };
		}
		
		public void StartEndAnimation(Vector2 moveTo, float timeMin = 0.5f, float timeMax = 0.75f)
		{
			// Unlike StartMoveToAnimation, the delay here does not depend on the tile's height.
			var anim = new AnimCollection(new TileAnimation[]{
				new TileAnimation(){ Time = Mahjong.Utils.RandomHelper.GetRandomFloat(0.5f, 0.95f), AnimationType = AnimationType.Delay },
				TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, Position, moveTo, Mahjong.Utils.RandomHelper.GetRandomFloat(timeMin, timeMax)),
			});
			MoveAnimation = anim;
			MoveAnimation.OnComplete += () => { MoveAnimation = null; };
		}
		
		public void StartReshuffleMoveToAnimation(Vector2 moveTo)
		{
			var anim = new AnimCollection(new Animation[]{
				new TileAnimation(){ Parent = this, Time = Mahjong.Utils.RandomHelper.GetRandomFloat(0.1f, 0.1f) * Point.Z, AnimationType = AnimationType.Delay },
				TileAnimation.CreateMoveToAnimation(this, AnimationType.MoveTo, Position, moveTo, Mahjong.Utils.RandomHelper.GetRandomFloat(1f, 1.25f)),
			});
			MoveAnimation = anim;
			MoveAnimation.OnComplete += () => { MoveAnimation = null; };
		}
		
		public void Update(float elapsedTime)
		{
			// Completion handlers null their slots during Update, hence the null checks. Slots run
			// in this order, so when several are active, a later slot's write to Position wins for
			// that frame.
			if(ShakeAnimation!=null)
				ShakeAnimation.Update(elapsedTime);
			if(MatchAnimation!=null)
				MatchAnimation.Update(elapsedTime);
			if(ScaleAnimation!=null)
				ScaleAnimation.Update(elapsedTime);
			if(MoveAnimation!=null)
				MoveAnimation.Update(elapsedTime);
		}
	}
}
