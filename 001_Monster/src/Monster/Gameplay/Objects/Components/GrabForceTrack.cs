	using System;
	using Microsoft.Xna.Framework;
	using Monster.Engine;

	namespace Monster.Gameplay.Objects.Components
	{
		/// <summary>
		/// Accumulates external pull on a grabbed object. It is either free or limited to one axis,
		/// where it keeps a value between 0 and the maximum.
		/// </summary>
		public class GrabForceTrack
		{
			private readonly float tearoffForce;
			private readonly float maxInteractionForce;
			private readonly float interactionScale;
			private Vector2 axisLimit;
			private Vector2 interactionForce = Vector2.Zero;

			private int interactionCooldown;
			private readonly bool isAxisLimited;

			public GrabForceTrack()
			{
				isAxisLimited = false;
				maxInteractionForce = 5;
				// Scale 1/(20*max), so with max 5 each unit of tracked force adds 0.01.
				interactionScale = 1 / (20 * maxInteractionForce);//0.01f
				tearoffForce = 0.05f;
			}

			public GrabForceTrack(Vector2 axisLimit, float maxInteractionForce = 5, float tearoffForce = 0.05f)
			{
				isAxisLimited = true;
				this.axisLimit = axisLimit;
				this.maxInteractionForce = maxInteractionForce;
				interactionScale = 1 / (20 * maxInteractionForce);
				this.tearoffForce = tearoffForce;
			}

			/// <summary>
			/// Can it tear off?
			/// </summary>
			public bool CanTearOff
			{
				get
				{
					var force = Math.Abs(ScaledForce);
					return force > tearoffForce;
				}
			}

			public float Force
			{
				get
				{
					if (!isAxisLimited) return interactionForce.Length();

					// if axis limited, there is a positive direction and a negative direction
					return Vector2.Dot(axisLimit, interactionForce);
				}
			}

			/// <summary>
			/// Gets the force scaled by the maximum interaction force.
			/// </summary>
			public float ScaledForce => Force / maxInteractionForce;

			/// <summary>
			/// The interaction Vector2 when using mouse scroller.
			/// Vector2.Zero if not tracking now.
			/// </summary>
			public Vector2 Force2f => interactionForce;

			/// <summary>
			/// The interaction Vector2 when using mouse scroller.
			/// Vector2.Zero if it's not interacting.
			/// </summary>
			/// <param name="startPoint"></param>
			/// <returns></returns>
			public Vector2 GetRelativeForce2f(float startPoint)
			{
				if (!isAxisLimited) return interactionForce;

				// 先取得絕對方向向量，再減去在線段上的向量，結果會是在線段垂直上的向量
				// Get the absolute direction vector first, and then subtract the vector 
				// on the line segment, the result will be the vectors perpendicular to the line segment.
				var interactionVelocity = interactionForce - axisLimit * startPoint * maxInteractionForce;

				return interactionVelocity;
			}

			/// <summary>
			/// Track the interaction if needed, it must starts when Down, and must end before Up. 
			/// the EXTERNAL force force value.
			/// </summary>
			public void TrackForce(Vector2 force)
			{
				// The cooldown of 1 means the force survives just one Update without new tracking
				// and then snaps back.
				interactionForce += force * interactionScale;
				interactionCooldown = 1;
			}

			/// <summary>
			/// The EXTERNAL force will be normalized before sent to GrabbedForce.TrackForce
			/// </summary>
			/// <param name="force"></param>
			/// <returns></returns>
			public Vector2 NormalizeExternalForce(Vector2 force)
			{
				return force / maxInteractionForce;
			}


			/// <summary>
			/// interaction vectors decaying
			/// </summary>
			public void Update(float startPoint = 0f)
			{
				if (interactionCooldown > 0)
				{
					interactionCooldown--;
					if (isAxisLimited)
					{
						// Clamps the along-axis component to between 0 and the maximum while
						// leaving the perpendicular part untouched.
						var forceValue = Vector2.Dot(axisLimit, interactionForce);

						// restricts <0
						if (forceValue < 0)
						{
							// Reject -
							interactionForce -= forceValue * axisLimit;
						}

						// restricts > maxInteractionForce
						if (forceValue > maxInteractionForce)
						{
							interactionForce += axisLimit * (maxInteractionForce - forceValue);
						}
					}
					else
					{
						if (Force > maxInteractionForce)
						{
							// Eases 10% per update back toward the maximum length instead of
							// clamping hard.
							interactionForce += (interactionForce.SafeNormalize() * maxInteractionForce - interactionForce) * 0.1f;
						}
					}
				}
				else
				{
					// With no tracking this update, the force resets to the rest point along the
					// axis, or to zero.
					if (isAxisLimited) interactionForce = axisLimit * startPoint * maxInteractionForce;
					else interactionForce = Vector2.Zero;
				}
			}

			internal void ResetToScaledForce(Vector2 target)
			{
				interactionForce = target * maxInteractionForce;
				interactionCooldown = 0;
			}
		}
	}
