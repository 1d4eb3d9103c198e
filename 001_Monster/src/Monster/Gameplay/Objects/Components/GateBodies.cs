	/*
	 * Builds a grid of static single-point physics bodies that fills a width × height rectangle
	 * and collides with players, enemies, bombs, barriers and pickups. The constructor turns each
	 * half-size into a count of bodies spaced 2 × unitRadius apart, using the configured rounding.
	 * It centres the grid with GlobalOffset and stores each body's local offset. SetPosition
	 * teleports every body, and UpdatePosition moves it, to the construction position plus its
	 * stored offset plus the caller's offset. Collisions from all bodies are forwarded through
	 * OnCollisionEvent. Activate, Deactivate, SetAIObscurer and SetDestroyed apply to every body
	 * in the grid.
	 */
	using System;
	using System.Collections.Generic;
	using Microsoft.Xna.Framework;
	using Monster.Engine;
	using Monster.Graphics;
	using Monster.Physics;
	using Monster.Physics.Bodies;

	namespace Monster.Gameplay.Objects.Components
	{
		public struct GateBodiesConfig
		{
			/// <summary>
			/// Half the spacing between body centres. With the defaults, centres are 16 apart and
			/// each physical radius is 11, so neighbouring bodies overlap.
			/// </summary>
			public int unitRadius;
			public float unitRealRadius;
			public float unitRaycastRadius;
			public GateBodiesRoundMode horizontalRounding;
			public GateBodiesRoundMode verticalRounding;
			public bool initiallyActive;

			public static readonly GateBodiesConfig Default = new GateBodiesConfig()
			{
				unitRadius = 8,
				unitRealRadius = 11,
				unitRaycastRadius = 1,
				horizontalRounding = GateBodiesRoundMode.FLOOR,
				verticalRounding = GateBodiesRoundMode.FLOOR,
				initiallyActive = true,
			};
		}

		public class GateBodies : GameObject
		{
			public const CollisionMask collideWith = CollisionMask.PLAYER
			                                         | CollisionMask.ENEMIES
			                                         | CollisionMask.BOMB
			                                         | CollisionMask.BARRIERS
			                                         | CollisionMask.PICKUP;

			public const CollisionMask collisionFlags = CollisionMask.GATE;

			public Vector2 GlobalOffset { get; private set; }

			public int BodiesX { get; private set; }
			public int BodiesY { get; private set; }

			public int Count => bodies.Count;
			public SinglePointBody this[int index] => bodies[index];

			private readonly List<Vector2> offsets = new List<Vector2>();
			private readonly List<SinglePointBody> bodies = new List<SinglePointBody>();

			public readonly Body leftTopBody;
			private Vector2 position;

			public GateBodies(
				GameSystem game,
				Vector2 position,
				int width,
				int height,
				Vector2 initialOffset,
				GateBodiesConfig config,
				GameObject userData = default)
			{
				var tempWidth = width / 2;
				var tempHeight = height / 2;

				// Example with width 40, height 20 and the default radius 8 using FLOOR: 20/8 =
				// 2.5 gives 2 columns, and 10/8 = 1.25 gives 1 row.
				var unitOffsetX = DoRounding(config.horizontalRounding, (float)tempWidth / config.unitRadius);
				var unitOffsetY = DoRounding(config.verticalRounding, (float)tempHeight / config.unitRadius);

				this.position = position;
				this.BodiesX = unitOffsetX;
				this.BodiesY = unitOffsetY;
				// Centres the grid. In the example, X is 20 − 16 = 4 and Y is 10 − 8 = 2, so the
				// centres land at x 12 and 28 and y 10, symmetric within the rectangle.
				this.GlobalOffset = new Vector2(
					tempWidth - unitOffsetX * config.unitRadius + initialOffset.X,
					tempHeight - unitOffsetY * config.unitRadius + initialOffset.Y);

				// When either count rounds to zero, no bodies are made and leftTopBody ends up
				// null.
				for (var ly = 0; ly < unitOffsetY; ly++)
				{
					for (var lx = 0; lx < unitOffsetX; lx++)
					{
						Vector2 localOffset = new Vector2(
							lx * (config.unitRadius * 2) + config.unitRadius,
							ly * (config.unitRadius * 2) + config.unitRadius) + GlobalOffset;

						var body = new SinglePointBody(game.Physics, new PhysicalPoint(
							position + localOffset,
							1, 1, 1), config.unitRealRadius, config.unitRaycastRadius)
						{
							collideWith = collideWith,
							collisionFlags = collisionFlags,
							grabImportance = GrabPriority.CANT_GRAB,
							wallCollisionVelocityDecay = 0.5f,
							restitution = 0,
							sponge = 1,
							userData = userData ?? this,
							IsDynamic = false,
						};
						// Every body shares this one handler, so subscribers cannot tell from the
						// event which grid cell was hit.
						body.OnCollision += Body_OnCollision;

						if (config.initiallyActive)
						{
							body.Activate();
						}

						bodies.Add(body);
						offsets.Add(localOffset);
					}
				}

				leftTopBody = bodies.Count > 0 ? bodies[0] : null;
			}

			/// <summary>
			/// doRounding rounds based on roundMode.
			/// @param roundMode The modalities to the rounding process.
			/// @param value The float value to be rounded.
			/// @returns I return an integer value of the rounded value.
			/// </summary>
			private int DoRounding(GateBodiesRoundMode roundMode, float value)
			{
				switch (roundMode)
				{
					case GateBodiesRoundMode.ROUND:
						return (int) Math.Round(value);
					case GateBodiesRoundMode.FLOOR:
						return (int) Math.Floor(value);
					// Any mode not matched above falls through to ceiling.
					case GateBodiesRoundMode.CEILING:
					default:
						return (int) Math.Ceiling(value);
				}
			}

			public event CollisionEvent OnCollisionEvent;

			private void Body_OnCollision(BodyCollision collision)
			{
				OnCollisionEvent?.Invoke(collision);
			}

			public void SetDestroyed()
			{
				for (int i = 0, count = bodies.Count; i < count; i++)
				{
					bodies[i].RemoveReferences();
				}
			}

			public void SetAIObscurer(bool isAIObscurer)
			{
				for (int i = 0, count = bodies.Count; i < count; i++)
				{
					var body = bodies[i];

					if (isAIObscurer)
					{
						body.collisionFlags |= CollisionMask.AI_OBSCURER;
					}
					else
					{
						body.collisionFlags &= ~CollisionMask.AI_OBSCURER;
					}
				}
			}

			public void Deactivate()
			{
				for (int i = 0, count = bodies.Count; i < count; i++)
				{
					bodies[i].Deactivate();
				}
			}

			public void Activate()
			{
				for (int i = 0, count = bodies.Count; i < count; i++)
				{
					bodies[i].Activate();
				}
			}


			/// <summary>
			/// The offset is applied to the construction position, not to the bodies' current
			/// place, so Vector2.Zero returns the grid to where it was built. UpdatePosition below
			/// does the same with MoveTo instead of TeleportTo.
			/// </summary>
			public void SetPosition(Vector2 offset)
			{
				for (int i = 0, count = bodies.Count; i < count; i++)
				{
					var body = bodies[i];
					
					body.TeleportTo(this.position + offsets[i] + offset);
				}
			}

			public void UpdatePosition(Vector2 offset)
			{
				for (int i = 0, count = bodies.Count; i < count; i++)
				{
					var body = bodies[i];

					body.MoveTo(this.position + offsets[i] + offset);
				}
			}

			public void DrawDebug(BatchManager batches)
			{
				for (int i = 0, count = bodies.Count; i < count; i++)
				{
					bodies[i].DrawDebug(batches.lerp, batches.pixelBatch);
				}
			}
		}
	}
