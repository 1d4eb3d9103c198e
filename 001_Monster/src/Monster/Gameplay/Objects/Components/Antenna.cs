	/*
	 * Simulates a springy chain of points that trails from a moving base point, and draws each
	 * link as a stretched sprite. Update first copies the current positions into oldPositions. It
	 * then pins the first point to the target and moves each later point with a damped spring
	 * toward a target placed one segment beyond the previous point. Draw blends old and current
	 * positions by batches.lerp, so the chain moves smoothly between physics steps. SetSprite must
	 * be called before Draw, and Tip is refreshed by SetPosition, Update and Draw.
	 */
	using Microsoft.Xna.Framework;
	using Monster.Engine;
	using Monster.Graphics;

	namespace Monster.Gameplay.Objects.Components
	{
		public class Antenna
		{
			public Vector2 Tip { get; private set; }

			private readonly Vector2[] oldPositions;
			private readonly Vector2[] positions;
			private readonly Vector2[] velocities;

			private Sprite antennaSprite;

			public Vector2 segment = new Vector2(8, 0);

			public Antenna(Vector2 basePosition, int length = 4)
			{
				positions = new Vector2[length];
				oldPositions = new Vector2[positions.Length];
				velocities = new Vector2[positions.Length];

				SetPosition(basePosition);
			}

			public void SetSprite(Sprite antennaSprite)
			{
				this.antennaSprite = antennaSprite;
			}

			public void SetPosition(Vector2 basePosition)
			{
				for (var i = 0; i < positions.Length; i++)
				{
					// Lays the points out in a straight line. With the default segment (8,0) and
					// length 4, they sit at base, base+(8,0), base+(16,0) and base+(24,0). Old
					// positions match the new ones, so the first Draw does not interpolate from
					// stale points.
					positions[i] = oldPositions[i] = basePosition + segment * i;
					velocities[i] = Vector2.Zero;
				}

				Tip = positions[positions.Length - 1];
			}

			public void Update(Vector2 targetPosition, Vector2 destDirection)
			{
				for (var i = 0; i < positions.Length; i++)
				{
					oldPositions[i] = positions[i];
				}

				velocities[0] = targetPosition - positions[0];
				positions[0] = targetPosition;

				// The first free point aims one segment from the base, with segment combined with
				// destDirection through ComplexMul.
				var target = targetPosition + segment.ComplexMul(destDirection);

				for (var i = 1; i < positions.Length; i++)
				{
					// The spring pulls at 0.1 of the gap toward the target and adds a small
					// constant 0.004 in +Y. The next line then keeps 0.81 of the velocity each
					// step, so the chain settles instead of oscillating forever.
					velocities[i] += (target - positions[i]) * 0.1f + new Vector2(0, 0.004f);
					velocities[i] *= 0.81f;

					positions[i] += velocities[i];
					// The next target follows the direction this link actually took, so each link
					// bends after the one before it.
					target += segment.ComplexMul((positions[i] - positions[i - 1]).SafeNormalize());
				}

				Tip = positions[positions.Length - 1];
			}

			public void Draw(BatchManager batches, bool isMultichannel)
			{
				var pos = Vector2.Lerp(oldPositions[0], positions[0], batches.lerp);

				for (var i = 1; i < positions.Length; i++)
				{
					var nextPos = Vector2.Lerp(oldPositions[i], positions[i], batches.lerp);
					var dirx = nextPos - pos;

					var distance = dirx.Length();
					// Two coincident points give an infinite invLen, and that link is then skipped
					// rather than drawn with a zero-length direction.
					var invLen = 1 / distance;

					if (EngineMath.IsFinite(invLen))
					{
						var col = Color.White;
						if (isMultichannel)
						{
							antennaSprite.GetMultichannelColor(ref col);
						}

						// The X scale divides the link length by the sprite width, so the sprite
						// spans exactly from pos to nextPos.
						antennaSprite.DrawRotated(pos, dirx * invLen, col, distance * antennaSprite.InvWidth, 1);
					}

					pos = nextPos;
				}

				Tip = pos;
			}
		}
	}
