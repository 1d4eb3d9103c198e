/*
 * Draws an additive halo whose brightness is the given intensity times a visibility factor. The
 * factor's target is set only in Update, to 1 if nothing light-opaque hides the point and 0
 * otherwise. That check runs only when its duty slot is on duty, so the last result is reused
 * between checks.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Gameplay.Logic;
using Monster.Common;
using Monster.Physics.Bodies;

namespace Monster.Gameplay.Objects
{
	public class LightHalo
	{
		private readonly GameSystem game;
		private readonly Sprite lightHalo;
		private readonly SweepFloat haloIntensitySweep;
		private float haloIntensity;
	
		public LightHalo(GameSystem game) {
			this.game = game;
			this.lightHalo = game.Engine.Sprites["Objects/light_halo"].Sprite;
			this.haloIntensitySweep = new SweepFloat(game.Engine, 0f, 5f);
		}

		public void Update(Vector2 position, float haloIntensity, GameObject passUserData = null) {
			this.haloIntensity = haloIntensity;
			if (haloIntensity > 0f && game.Engine.dutySlots.lightHaloCollisionDetection.IsOnDuty()) {
				haloIntensitySweep.target = game.Physics.IsPointObscured(position, CollisionMask.LIGHT_OPAQUE, passUserData) == null ? 1 : 0;
				// Going darker takes effect at once, while going brighter rises through the sweep,
				// so a halo that gets blocked disappears right away but fades back in.
				if (haloIntensitySweep.target < haloIntensitySweep.current)
					haloIntensitySweep.current = haloIntensitySweep.target;
			}
		}
		public void DrawAdditive(BatchManager batches, Vector2 position, Color color) {
			// The sweep moves one step per draw call, not per update.
			haloIntensitySweep.ProcessLinear();
			if (haloIntensity > 0f && haloIntensitySweep.current > 0f) {
				float intensity = haloIntensity * haloIntensitySweep.current;
				lightHalo.Draw(position, Color.Multiply(color, intensity));
			}
		}
	}
}
