/*
 * Draws a flock of bird sprites for a credits clip of duration 120. Each bird starts at its own
 * point with a staggered animation phase and jitters by sum-of-sines noise. Every bird drifts
 * toward a shared convergence point, and all of them fade out near the end.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using System;

namespace Monster.Gameplay.Sequences.Credits
{
	class CreditsBirds : CreditsClip
	{
		private readonly SpriteCollection bird;
		private readonly Vector2 convergence;
		private readonly Vector2[] birds;
		private readonly float[] animations;
		private readonly Color color;

		public CreditsBirds(
			GameSystem game,
			Vector2[] birds,
			Vector2 convergence,
			Color color)
			: base(game, 120f)
		{
			bird = game.Engine.Sprites["Sequences/bird"];
			this.color = color;
			this.convergence = convergence;
			this.birds = birds;
			animations = new float[birds.Length];
			for (int i = 0; i < animations.Length; i++)
			{
				// Phases are spread evenly over [0,1). With 4 birds they are 0, 0.25, 0.5 and
				// 0.75, which offsets each bird's starting frame and noise input.
				animations[i] = i / (float)animations.Length;
			}
		}

		protected override void Draw(BatchManager batches, float t)
		{
			float transition = 10f * t;
			// posT falls from 1 at t=0 to 0.5 at t=0.1 and keeps shrinking. colT = 1 - posT is the
			// lerp weight toward convergence, and posT is also passed to the sprite draw.
			float posT = 1f / (1f + transition);
			float colT = 1f - posT;

			// Fading starts once t*120 passes 80 and reaches transparent at 120. For example,
			// t=0.75 gives (90-80)/40 = 0.25.
			var endColor = Color.Lerp(color, Color.Transparent, Math.Max(0f, (t * 120f) - 80f) / 40f);
			for (int i = 0; i < birds.Length; i++)
			{
				int frame = (int)(bird.Count * animations[i] + t * 1800f);
				var noise = new Vector2(Noise(t * 50f + animations[i] * 11.3f), Noise(t * 35f + animations[i] * 37.12f)) * 24f;
				var origin = Vector2.Lerp(birds[i] + noise, convergence, colT);
				bird[frame].Draw(origin, endColor, posT);
			}
		}

		/// <summary>
		/// Three sine terms with amplitudes 0.5, 0.3 and 0.6. If each term stays within ±1, the
		/// jitter after scaling by 24 is at most about 33.6 per axis.
		/// </summary>
		private static float Noise(float x)
		{
			return
				EngineMath.QuickSin(x) * 0.5f +
				EngineMath.QuickSin(x * 0.8f + 0.5f) * 0.3f +
				EngineMath.QuickSin(x * 0.67f + 0.36f) * 0.6f;
		}

		protected override void Update(float t)
		{
		}
	}
}
