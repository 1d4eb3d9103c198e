using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Gameplay.Sequences.Credits
{
	class CreditsShootingStar : CreditsClip
	{
		private readonly GameSystem game;
		private readonly Vector2 start;
		private readonly Vector2 end;
		private Vector2 oldPosition;

		/// <summary>
		/// Lasts 0.35 seconds and draws nothing itself; the trail is made of particles emitted in
		/// Update.
		/// </summary>
		public CreditsShootingStar(GameSystem game, Vector2 start, Vector2 end) : base(game, 0.35f)
		{
			this.game = game;
			this.start = start;
			this.end = end;
			oldPosition = start;
		}

		protected override void Draw(BatchManager batches, float t)
		{
		}

		protected override void Update(float t)
		{
			// Particles drift back toward the start, opposite to the star's motion.
			var direction = (start - end).SafeNormalize();
			var position = Vector2.Lerp(start, end, t);
			var dir = position - oldPosition;
			float length = dir.Length();
			// One particle per 2 units covered since the last update, so the trail stays even
			// whatever the frame time.
			for (int i = 0, len = (int)(length / 2f); i < len; i++)
			{
				var p = Vector2.Lerp(oldPosition, position, i / (float)len);
				game.AllParticles.Discharge.AddParticle(p, direction * 0.5f, 0f, null, 0.5f);
			}
			oldPosition = position;
		}
	}
}
