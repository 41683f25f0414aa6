using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Salad;

namespace Mahjong.Utils
{
	/// <summary>
	/// Sprites that drift, spin and fade over their lifetime; they move only while drawn.
	/// </summary>
	public class SimpleParticles
	{
		public class Particle
		{
			public Vector2 position;
			/// <summary>Degrees.</summary>
			public float rotation;
			/// <summary>Units a second.</summary>
			public Vector2 velocity;
			public float scale = 1;
			/// <summary>The alpha goes from alphaMax at birth to alphaMin at the end of life.</summary>
			public float alphaMin;
			public float alphaMax = 1;
			/// <summary>Radians a second.</summary>
			public float angularVelocity;
			/// <summary>Seconds.</summary>
			public float maxTimeAlive;
			public string texture;

			internal float timeAlive;
			float spawnScale, scaleUpByTime, scaleDownByTime;

			/// <summary>
			/// The scale grows to spawnScale in the first scaleUpByTime seconds and shrinks to nothing
			/// in the last scaleDownByTime seconds of the particle's life.
			/// </summary>
			public void SetScaleUpDownModeParams(float spawnScale, float scaleUpByTime, float scaleDownByTime)
			{
				this.spawnScale = spawnScale;
				this.scaleUpByTime = scaleUpByTime;
				this.scaleDownByTime = scaleDownByTime;
			}

			internal float CurrentScale => spawnScale == 0 ? scale
				: spawnScale * Math.Max(0, Math.Min(1, Math.Min(timeAlive / scaleUpByTime, (maxTimeAlive - timeAlive) / scaleDownByTime)));
		}

		readonly List<Particle> particles = new List<Particle>();

		public void AddParticle(Particle p)
		{
			particles.Add(p);
		}

		public void DrawAndUpdate(SaladSpriteBatch batch, GameTime gameTime)
		{
			float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
			particles.RemoveAll(p => p.timeAlive >= p.maxTimeAlive);
			foreach (var p in particles)
			{
				p.timeAlive += seconds;
				p.position += p.velocity * seconds;
				p.rotation += MathHelper.ToDegrees(p.angularVelocity * seconds);
				var texture = AssetHelper.GetTexture(p.texture);
				float alpha = MathHelper.Lerp(p.alphaMax, p.alphaMin, Math.Min(1, p.timeAlive / p.maxTimeAlive));
				batch.Draw(texture, p.position, null, Color.White * alpha, MathHelper.ToRadians(p.rotation), texture.GetOrigin(), p.CurrentScale, SpriteEffects.None, 0);
			}
		}

		public static float GenerateRandomFloat(Random r, float min, float max)
		{
			return min + (float)r.NextDouble() * (max - min);
		}

		public static Vector2 GenerateRandomVec2(Random r, float min, float max)
		{
			return new Vector2(GenerateRandomFloat(r, min, max), GenerateRandomFloat(r, min, max));
		}
	}
}
