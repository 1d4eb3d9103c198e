/*
 * Runs laser tripwires, each firing from an emitter along one axis to a receiver. Every Update
 * casts two parallel rays along the beam. A visible camouflaged body in the beam cuts it short,
 * turns the beam red, drives the circuit filter output to 0 and starts a cooldown, after which the
 * beam hides. Circuit input can also re-arm a crossed beam or trip an armed one. LaserBeamSystem
 * holds the beams and forwards update, drawing and chamber deactivation to each in list order.
 */
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.SaveState;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
	public partial class LaserBeamSystem : ObjectSystem<LaserBeam>, ISaveable
	{
		protected readonly List<LaserBeam> entities = new List<LaserBeam>();
		protected override int EntitiesCount => entities.Count;

		public override void Add(LaserBeam obj) => entities.Add(obj);

		/// <summary>
		/// Registers on the update, first-foreground and additive layers, which match the Update,
		/// DrawForeground1 and DrawAdditive overrides below.
		/// </summary>
		public LaserBeamSystem() : base(ObjectTypeOrder.LASER_BEAM)
		{
			SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.LASER_BEAM);
			SetLayer(ObjectLayers.FG1, ObjectTypeOrder.LASER_BEAM);
			SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.LASER_BEAM);
		}

		public LaserBeamSystem Initialize(GameSystem game)
		{
			return this;
		}

		public override void InitializeForLoad(GameSystem game)
		{
		}

		public override void Update()
		{
			for (int i = 0, iCount = entities.Count; i < iCount; ++i)
				entities[i].Update();
		}

		public override void DrawForeground1(BatchManager batches)
		{
			for (int i = 0, iCount = entities.Count; i < iCount; ++i)
				entities[i].Draw(batches);
		}

		public override void DrawAdditive(BatchManager batches)
		{
			for (int i = 0, iCount = entities.Count; i < iCount; ++i)
				entities[i].DrawAdditive(batches);
		}

		public override void OnChamberDeactivate()
		{
			for (int i = 0, iCount = entities.Count; i < iCount; ++i)
				entities[i].OnChamberDeactivate();
		}
	}

	public partial class LaserBeam : GameObject
	{
		/// <summary>
		/// Colour of the beam and lights while armed; detectedColor replaces it once the beam is
		/// crossed.
		/// </summary>
		private static Color idleColor = new Color(120, 200, 20);
		private static Color detectedColor = new Color(255, 0, 0);

		/// <summary>
		/// Indexed by direction: 0 left, 1 up, 2 right, 3 down. The three sprite tables below use
		/// the same order.
		/// </summary>
		private static readonly Vector2[] directions = new Vector2[] {
			new Vector2(-1f, 0f),
			new Vector2(0f, -1f),
			new Vector2(1f, 0f),
			new Vector2(0f, 1f)
		};

		private static readonly string[] emitterSprites = new string[] {
			"Objects/laser_left",
			"Objects/laser_up",
			"Objects/laser_right",
			"Objects/laser_down"
        };

		private static readonly string[] receiverSprites = new string[] {
			"Objects/laser_receiver_left",
			"Objects/laser_receiver_up",
			"Objects/laser_receiver_right",
			"Objects/laser_receiver_down"
        };

		private static readonly string[] progressSprites = new string[] {
			"Objects/laser_beam_progress_left",
			"Objects/laser_beam_progress_up",
			"Objects/laser_beam_progress_right",
			"Objects/laser_beam_progress_down"
        };

		private GameSystem game;

		private Vector2 emitterPosition;
		private Vector2 receiverPosition;
		private Vector2 normal;
		/// <summary>
		/// Where the drawn beam ends. It starts at the emitter, so no beam is drawn until a raycast
		/// moves it further along the normal.
		/// </summary>
		private Vector2 beamStopPosition;

		private Sprite emitterSprite;
		private Sprite receiverSprite;
		private Sprite laserBeam;
		private Sprite laserBeamProgress;

		private Light emitterLight;
		private Light receiverLight;

		private AABB aabb;

		private TimeTracker stateSwitchCooldown;
		private int direction;
		/// <summary>
		/// Counts Updates since a camouflaged hit last set beamStopPosition, capped at 6. Below 6,
		/// hits with no body leave that stop point in place.
		/// </summary>
		private int collisionCounter;
		private bool wasCrossed;

		private Filter deviceNode;
		private List<RaycastResult> tmpRaycast;

		public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
		{
			var system = new LaserBeamSystem();
			system.InitializeForLoad(game);
			return system;
		}

		public override CircuitNode CircuitNode => deviceNode;

		public CircuitNode BeamCrossed => deviceNode;

		/// <summary>
		/// True while armed, or while the cooldown started at the moment of crossing is still
		/// running, so a crossed beam lingers before it vanishes.
		/// </summary>
		public bool IsVisible => !wasCrossed || !stateSwitchCooldown.IsFinished;

		public LaserBeam() : base(1024) { }

		/// <summary>
		/// Rebuilds everything that is not saved. This means sprites chosen by direction, lights
		/// pulled 8 units inward from each end, a new 0.25 cooldown, and camera bounds spanning 140
		/// around both ends. Direction, positions and normal must already be set, either by
		/// Initialize or by loading.
		/// </summary>
		public void InitializeForLoad(GameSystem game)
		{
			this.game = game;
			this.tmpRaycast = game.mainThreadBuffers.raycastResults;

			emitterSprite = game.Engine.Sprites[emitterSprites[direction]].Sprite;
			receiverSprite = game.Engine.Sprites[receiverSprites[direction]].Sprite;
			laserBeamProgress = game.Engine.Sprites[progressSprites[direction]].Sprite;

			var offset = normal * 8;
			emitterLight = new Light(game, game.Lighting, emitterPosition + offset, 128, 16, idleColor, true, 0.5f);
			receiverLight = new Light(game, game.Lighting, receiverPosition - offset, 128, 16, idleColor, true, 0.5f);

			laserBeam = game.Engine.Sprites["Objects/laser_beam"].Sprite;
			stateSwitchCooldown = new TimeTracker(game.Engine, 0.25f);

			aabb = new AABB();
			var aabbTmp = new AABB();

			aabb.Clear();
			aabbTmp.Update(emitterPosition, 140);
			aabb.UpdateAdd(aabbTmp);
			aabbTmp.Update(receiverPosition, 140);
			aabb.UpdateAdd(aabbTmp);

			beamStopPosition = emitterPosition;
		}

		/// <summary>
		/// Direction wraps modulo 4, so 6 becomes 2 (right). The receiver sits 1000 units along the
		/// normal, or at the first physics hit before that. With initOn false the beam starts
		/// already crossed and its filter starts at 0.
		/// </summary>
		public LaserBeam Initialize(GameSystem game, Chamber chamber, Vector2 emitterPosition, int direction, bool initOn)
		{
			this.direction = direction % directions.Length;
			this.emitterPosition = emitterPosition;
			this.normal = directions[this.direction];
			this.receiverPosition = emitterPosition + normal * 1000F;

			if (game.Physics.Raycast(new Segment(emitterPosition, receiverPosition), out RaycastResult result))
			{
				this.receiverPosition = result.point;
			}

			wasCrossed = !initOn;
			deviceNode = game.Circuit.Filter(initOn ? 1 : 0, initOn ? 1 : 0);

			InitializeForLoad(game);

			return this;
		}

		public void OnChamberDeactivate()
		{
			// Finishing the cooldown here hides a crossed beam at once instead of leaving it
			// partway through the cooldown.
			if (!stateSwitchCooldown.IsFinished)
				stateSwitchCooldown.Finish();
        }

		public void Update()
		{
			if (IsVisible)
			{
				tmpRaycast.Clear();

				// Two rays run 4 units either side of the centre line, and each is stretched 16
				// units past both ends. This lets bodies near the edge or the endpoints of the
				// beam still register.
				var normalTangent = new Vector2(-normal.Y, normal.X) * 4;
				var mask = CollisionMask.CIRCUIT_OBJECTS | CollisionMask.SOLIDS | CollisionMask.HUGE_BURNER | CollisionMask.ENEMY_HITBOXES;
				var normalBias = normal * 16;

				var start = emitterPosition - normalBias;
				var finish = receiverPosition + normalBias;

				// Only when neither ray hits anything does an armed beam set its output back to 1
				// here; hits are handled inside Raycast.
				if (!Raycast(-normalTangent, mask, start, finish) && !Raycast(normalTangent, mask, start, finish))
				{
					if (!wasCrossed)
					{
						deviceNode.Output = 1F;
					}
				}

				if (collisionCounter < 6)
					++collisionCounter;
			}

			// Circuit input overrides the beam. Input on re-arms a crossed beam and ends its
			// cooldown; input off trips an armed beam as if it were crossed.
			if (wasCrossed && deviceNode.IsInputOn)
			{
				wasCrossed = false;
				stateSwitchCooldown.Finish();
			}

			if (!wasCrossed && !deviceNode.IsInputOn)
			{
				wasCrossed = true;
				stateSwitchCooldown.Set();
				deviceNode.Output = 0;
            }
		}

		/// <summary>
		/// Casts one offset ray and returns whether it hit anything. A hit with no body sets the
		/// stop point 6 units short of the hit, but only once collisionCounter has reached 6. A
		/// visible camouflaged body stops the beam, sprays sparks and zeroes the output; on the
		/// first crossing it also pushes the update and starts the cooldown. Other bodies are
		/// passed over.
		/// </summary>
		private bool Raycast(Vector2 offset, CollisionMask mask, Vector2 start, Vector2 finish)
		{
			if (game.Physics.Raycast(new Segment(start + offset, finish + offset), mask, tmpRaycast))
			{
				for (int i = 0, iCount = tmpRaycast.Count; i < iCount; ++i)
				{
					var result = tmpRaycast[i];

					if (result.body == null)
					{
						if (collisionCounter < 6)
							break;

						// Subtracting the perpendicular offset puts the stop point back on the
						// centre line.
						beamStopPosition = result.point - offset - normal * 6;
						if (wasCrossed)
							break;

						deviceNode.Output = 1F;
						break;
					}

					var gameObject = result.body.userData;
					if (gameObject != null && (gameObject.interfaces & Interface.CAMOUFLAGE) == Interface.CAMOUFLAGE && !gameObject._Camouflage_IsInvisible)
					{
						var beamStopPositionSeenFromControl = result.point - offset;

						// Takes the new hit when the held stop point is stale, or when the hit is
						// nearer the emitter. Example: emitter at x 0 facing right with the stop
						// at 200; a hit at 150 gives 200 > 150, so the stop moves to 150. A hit at
						// 250 within 6 Updates is ignored.
						if (collisionCounter >= 6 || Vector2.Dot(beamStopPosition - emitterPosition, normal) > Vector2.Dot(beamStopPositionSeenFromControl - emitterPosition, normal))
						{
							collisionCounter = 0;
							beamStopPosition = result.point - offset;
                        }

						game.AllParticles.Sparks.Explode(beamStopPosition, 2, 8, Vector2.Zero, new Color(255, 220, 100), 1, 1);

						deviceNode.Output = 0F;
						if (wasCrossed)
							break;

						deviceNode.ForceSendUpdate();
						wasCrossed = true;
						stateSwitchCooldown.Set();
						break;
					}
				}
				return true;
			}

			return false;
		}

		public void Draw(BatchManager batches)
		{
			if (!game.Camera.IsVisible(aabb))
				return;

			emitterSprite.Draw(emitterPosition, Color.White);
			receiverSprite.Draw(receiverPosition, Color.White);

			if (IsVisible)
			{
				var lightColor = wasCrossed ? detectedColor : idleColor;
				// C# % keeps the sign of the dividend, so -time % 0.1 lies in (-0.1, 0] and
				// intensity flickers between 0.4 and 0.6. For example, time 1.23 gives about -0.03
				// and an intensity of 0.54.
				var intensity = 0.6F + (float)(-batches.time % 0.1) * 2.0F;

				emitterLight.intensity = receiverLight.intensity = intensity;
				receiverLight.color = emitterLight.color = lightColor;

				game.Lighting.DrawLight(emitterLight);
				// The receiver lights up only while the filter reports on.
				if (deviceNode.IsOn)
				{
					game.Lighting.DrawLight(receiverLight);
				}
			}
		}

		public void DrawAdditive(BatchManager batches)
		{
			if (!game.Camera.IsVisible(aabb))
				return;

			if (IsVisible)
			{
				var lightColor = wasCrossed ? detectedColor : idleColor;

				var normalBias = normal * 6;
				// Vector from the drawn start, 6 units past the emitter, to the stop point. A dot
				// product that is not positive means the stop is at or behind that start, which
				// also avoids dividing by a zero length.
				var beamStart = beamStopPosition - emitterPosition - normalBias;

				if (Vector2.Dot(normal, beamStart) > 0)
				{
					float distance = beamStart.Length();
					laserBeam.DrawRotated(emitterPosition + normalBias, beamStart / distance, Color.Multiply(lightColor, 1 + (float)(-batches.time % 0.1) * 4), new Vector2(distance, laserBeam.Height));
				}

				var progressRect = laserBeamProgress.Rect;
				var progressPivot = laserBeamProgress.FractionPivot;

				// Places the clip rect at the receiver by its pivot, then shrinks the side that
				// lies across the beam by the cooldown progress. For a horizontal beam with
				// progress 0.25, the height drops to 75%.
				progressRect.position = receiverPosition - new Vector2(progressRect.size.X * progressPivot.X, progressRect.size.Y * progressPivot.Y);
				progressRect.size.X -= Math.Abs(normal.Y) * progressRect.size.X * stateSwitchCooldown.Progress;
				progressRect.size.Y -= Math.Abs(normal.X) * progressRect.size.Y * stateSwitchCooldown.Progress;

				laserBeamProgress.DrawClipped(receiverPosition, lightColor, progressRect);
			}
		}
	}
}
