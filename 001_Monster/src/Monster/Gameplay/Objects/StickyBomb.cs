/*
 * A bomb mounted at a fixed position. While its circuit state is on, it casts a ray along its
 * facing direction, latches onto a qualifying bomb target, counts down, explodes and then
 * regenerates at its mount. Update runs a mode machine counted in frames, with every transition
 * going through SetMode, which resets the counters and reconfigures the physics body.
 * StickToObject links the bomb's point to a stick point with a spring joint, and Update moves that
 * stick point onto the victim's part. DrawLevelBackground draws the mount and its sliding
 * shutters, Draw draws bomb, clamp and wire rope, and Data saves position, direction, mode and
 * state.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public class StickyBomb : GameObject, ISaveable
    {
		/// <summary>
		/// Blink colour in DETECT once the show animation has finished.
		/// </summary>
		readonly static Color idleColor = new Color(1,.1f,.05f);
		readonly static Color detectColor = Color.Orange;
		readonly static Color countdownColor = Color.Red;
		
		/// <summary>
		/// Index i here pairs with index i of shutterOffsetsOpen and with shutter sprite i; the
		/// drawing loop is bounded by this array's length, so both arrays must keep the same
		/// length.
		/// </summary>
		static readonly Vector2[] shutterOffsetsClosed = new Vector2[]
		{
			new Vector2(-11, -10),
			new Vector2(0, -10),
			new Vector2(11, -10),
			new Vector2(11, 11),
			new Vector2(0, 11),
			new Vector2(-11, 11),
		};
		
		static readonly Vector2[] shutterOffsetsOpen = new Vector2[]
		{
			new Vector2(-2, -24),
		    new Vector2(16, -10),
		    new Vector2(20, 4),
		    new Vector2(2, 25),
		    new Vector2(-16, 11),
		    new Vector2(-20, -3),
		};
		
		/// <summary>
		/// Durations below are counted in Update calls. STICK explodes after 180, REGENERATE waits
		/// past 60, and 60 is also the DETECT chirp and blink cycle.
		/// </summary>
		const int maxStickFrames = 180;
		const int maxRegenerateFrames = 60;
		const int maxConfusionFrames = 2*60;
		const int bombAnimationDuration = 30;
		const CollisionMask attributeMask = (CollisionMask)0x1030000;
		/// <summary>
		/// Serves as the body's collideWith in START, and in DETECT a ray hit qualifies only if its
		/// body's collisionFlags share a bit with this mask.
		/// </summary>
		const CollisionMask detectionMask = (CollisionMask)0x14800E;

		Sprite seating, seatingBackground;
		SpriteCollection shutter;
		SpriteCollection bombSprite;
		SpriteCollection bombLampSprite;
		Sprite explosionSplat;
		SpriteCollection wireRope;
		SpriteCollection clamps;
		GameSystem game;
		Vector2 initialPosition, direction;
		PhysicalPoint point;
		SinglePointBody body;
		SoundDescription explosionSound, armedSound, doorSound;
		SoundDescription pipchingLevel01, pipchingLevel02, pipchingLevel03;
		SoundDescription pipchingIdle;
		Handle targetedObject;
		Handle targetedObjectPart;
		StickyBombMode mode;
		/// <summary>
		/// modeFrames is reset by every SetMode and is not advanced on frames where Update sets
		/// stillMode.
		/// </summary>
		int oldModeFrames, modeFrames;
		int spriteFrame;
		
		const int maxAlarmPeriod = 30;
		const int minAlarmPeriod = 6;
		/// <summary>
		/// Each chirp shortens the period by 4 down to 6, so chirps come after 30, 26, 22, 18, 14,
		/// 10, 6, 6... frames.
		/// </summary>
		const int alarmPeriodChange = 4;
		int alarmCounter;
		int alarmPeriod;
		
		/// <summary>
		/// Does not receive forces; Update teleports it onto the victim's part and the joint pulls
		/// the bomb's point toward it.
		/// </summary>
		PhysicalPoint stickPoint;
		StretchableJoint stickJoint;
		
		Light alarmLight;
		Light explosionLight;

		TimeTracker explosion;
		TimeTracker attachmentTracker;
		
		FloatRect clipRect;
		/// <summary>
		/// Target 1 slides the shutters to their open offsets, and target 0 slides them to their
		/// closed offsets.
		/// </summary>
		SweepFloat shutterTime;
		
		/// <summary>
		/// Shield state from the previous STICK frame, used to detect the shield dropping.
		/// </summary>
		bool victimWasArmored;
		
		State state;
		
		public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
		{
			var system = new StickyBombSystem();
			system.InitializeForLoad(game);
			return system;
		}
		
		public override bool _Impaleable_UsesTheWholeArmor => true;
		public override bool _Interactive_DisablesCloak => true;
		public override bool _Interactive_CanInteractWithCobweb => false;
		public override bool _Interactive_CanInteract => true;
		
		public override CircuitNode CircuitNode => state;
		
		bool isVisible = true;
		float bombShowAnimation = 1;
		
		public StickyBomb() : base(1280u)
		{
			
		}
		
		/// <summary>
		/// initialPosition and mode must be set before InitializeForLoad, which builds the lights,
		/// points, body and clip rect at that position and runs the mode's setup.
		/// </summary>
		public StickyBomb Initialize(GameSystem game, Vector2 initialPosition, Vector2 direction, bool initState)
		{
			this.initialPosition = initialPosition;
			this.direction = direction;
			mode = StickyBombMode.START;
			state = game.Circuit.State(initState);
			InitializeForLoad(game);
			return this;
		}
		
		/// <summary>
		/// Ends with a forced SetMode, so the current mode's setup runs even though mode hasn't
		/// changed.
		/// </summary>
		public void InitializeForLoad(GameSystem game)
		{
			this.game = game;
			
			seating = game.Engine.Sprites["Objects/bomb_seating"].Sprite;
			seatingBackground = game.Engine.Sprites["Objects/bomb_seating_background"].Sprite;
			shutter = game.Engine.Sprites["Objects/shutter"];
			bombSprite = game.Engine.Sprites["Objects/sticky_bomb"];
			bombLampSprite = game.Engine.Sprites["Objects/sticky_bomb_lamp"];
			explosionSplat = game.Engine.Sprites["Objects/explosion_splat"].Sprite;
			
			explosionSound = game.SoundSystem.FindSoundDescription("sounds/sticky_bomb/sticky_bomb_explosion");
			pipchingLevel01 = game.SoundSystem.FindSoundDescription("sounds/sticky_bomb/sticky_bomb_pipching_01");
			pipchingLevel02 = game.SoundSystem.FindSoundDescription("sounds/sticky_bomb/sticky_bomb_pipching_02");
			pipchingLevel03 = game.SoundSystem.FindSoundDescription("sounds/sticky_bomb/sticky_bomb_pipching_03");
			pipchingIdle = game.SoundSystem.FindSoundDescription("sounds/sticky_bomb/sticky_bomb_pipching_04");
			doorSound = game.SoundSystem.FindSoundDescription("sounds/sticky_bomb/sticky_bomb_door");
			armedSound = game.SoundSystem.FindSoundDescription("sounds/sticky_bomb/sticky_bomb_armed");
			
			wireRope = game.Engine.Sprites["Objects/sticky_bomb_wire_rope"];
			clamps = game.Engine.Sprites["Objects/sticky_bomb_clamps"];
			
			alarmLight = new Light(game, game.Lighting, initialPosition, 250, 32, Color.Red, true, 1, creationMode: LightCreateMode.UPDATE_MESH_ON_INIT);
			stickPoint = new PhysicalPoint(initialPosition, 4, 0.998f, 1) { receiveForces = false };
			point = new PhysicalPoint(initialPosition, 4, 0.998f, 1);
			// userData = this lets ray hits and other code reach the bomb from its body;
			// collisions stay off until a mode sets collideWith.
			body = new SinglePointBody(game.Physics, point, 8, 1, false, 1) { collideWith = CollisionMask.NONE, collisionFlags = (CollisionMask)0x1030100, restitution=.25f, repel = 0.0f, sponge = 0.0f, IsDynamic = false, userData = this, wallCollisionVelocityDecay = 1};
			oldModeFrames = modeFrames = 0;
			explosion = new TimeTracker(game.Engine, 0.1f);
			attachmentTracker = new TimeTracker(game.Engine, 0.25f);
			// Finished up front so Draw does not show attaching frames before the bomb has ever
			// stuck.
			attachmentTracker.Finish();
			explosionLight = new Light(game, game.Lighting, initialPosition, 500, 16, new Color(1, .5f, .2f), true, 4, creationMode: LightCreateMode.UPDATE_MESH_ON_INIT);
			stickJoint = new StretchableJoint(game.Physics)
			{
				a = point,
				b = stickPoint,
				springCoef = 0.2f,
			};
			shutterTime = new SweepFloat(game.Engine, 0, 2.5f);
			Vector2 size = new Vector2(seating.Width, seating.Height);
			// Seating-sized rectangle centred on the mount; shutter sprites are clipped to it.
			clipRect = new FloatRect(initialPosition - size * 0.5f, size);
			SetMode(mode, true);
		}
		
		/// <summary>
		/// Does nothing when the mode is unchanged unless force is set. It first resets the shared
		/// body and counter settings, then applies the target mode's own setup. The STICK case
		/// keeps targetedObject, so callers must set it first.
		/// </summary>
		void SetMode(StickyBombMode mode, bool force = false)
		{
			if (this.mode != mode || force)
			{
				this.mode = mode;
				oldModeFrames = modeFrames = 0;
				
				victimWasArmored = false;
				
				spriteFrame = 0;
				
				body.radius = 8;
				point.gravityMultiplier = 1;
				
				body.collisionFlags = (CollisionMask)0x1030100;
				
				switch (mode)
				{
					case StickyBombMode.TURNED_OFF:
						targetedObject = Handle.NULL;
						targetedObjectPart = Handle.NULL;
						// Update overrides this hide, showing the bomb again until
						// bombAnimationDuration frames have passed.
						isVisible = false;
						DeactivateJoint();
						body.IsDynamic = false;
						break;
					case StickyBombMode.START:
						targetedObject = Handle.NULL;
						targetedObjectPart = Handle.NULL;
						point.Velocity = Vector2.Zero;
						point.Force = Vector2.Zero;
						shutterTime.target = 1;
						game.SoundSystem.PlayOneShot(initialPosition, 1, doorSound);
						DeactivateJoint();
						body.TeleportTo(initialPosition);
						// While in START and DETECT the body collides with detectionMask.
						body.collideWith = detectionMask;
						body.IsDynamic = false;
						body.Activate();
						isVisible = true;
						break;
					case StickyBombMode.DETECT:
						targetedObject = Handle.NULL;
						targetedObjectPart = Handle.NULL;
						point.Velocity = Vector2.Zero;
						point.Force = Vector2.Zero;
						DeactivateJoint();
						body.Activate();
						break;
					case StickyBombMode.STICK:
						body.collideWith = (CollisionMask)0x10B1041;
						body.IsDynamic = true;
						body.Activate();
						spriteFrame = 1;
						alarmPeriod = maxAlarmPeriod;
						alarmCounter = 0;
						
						break;
					case StickyBombMode.REGENERATE:
						targetedObject = Handle.NULL;
						targetedObjectPart = Handle.NULL;
						
						body.TeleportTo(initialPosition);
						point.Velocity = Vector2.Zero;
						point.Force = Vector2.Zero;
						isVisible = false;
						DeactivateJoint();
						body.IsDynamic = false;
						body.Deactivate();
						break;
				}
			}
		}
		
		void DeactivateJoint()
		{
			stickJoint.Deactivate();
		}
		
		/// <summary>
		/// When a mode changes inside this call, the counter bump at the end still runs, so the new
		/// mode's first later Update sees modeFrames 1 rather than 0.
		/// </summary>
		public void Update()
		{
			bool stillMode = false;
			
			bombShowAnimation = 1;
			
			Vector2 lightDirection = new Vector2(1, 0.15f).SafeNormalize();
			alarmLight.radius = 250;
			switch (mode)
			{
				case StickyBombMode.TURNED_OFF:
					alarmLight.intensity = 0;
					// Fade-out: bombState reaches 1 at frame 17 and 2 at frame 30, so
					// bombShowAnimation holds 1 until frame 17 and falls to 0 at frame 30.
					float bombState = 2*(modeFrames-4)/((float)bombAnimationDuration-4);
					bombShowAnimation = 1-MathHelper.Clamp(bombState-1, 0, 1);
					if (modeFrames >= bombAnimationDuration)
					{
						isVisible = false;
						shutterTime.target = 0;
						if (body.IsActive)
							body.RemoveReferences();
						// Restarts the cycle once the circuit state turns back on.
						if (state.IsOn)
							SetMode(StickyBombMode.START);
					}
					else
					{
						isVisible = true;
						shutterTime.target = 1;
					}
					break;
				
				case StickyBombMode.START:
					alarmLight.intensity = 0;
					// START lasts one frame: the next Update sees modeFrames 1 and moves to
					// DETECT.
					if (modeFrames > 0)
					{
						SetMode(StickyBombMode.DETECT);
					}
					bombShowAnimation = 0;
					break;
				
				case StickyBombMode.DETECT:
					// Fade-in: t = 2*(f-4)/26 is 0 at frame 4 and 1 at frame 17.
					float t = 2*(modeFrames-4)/((float)bombAnimationDuration-4);
					bombShowAnimation = MathHelper.Clamp(t, 0, 1);
					if (modeFrames >= bombAnimationDuration)
					{
						shutterTime.target = 0;
						if (modeFrames%maxRegenerateFrames == 0)
						{
							game.SoundSystem.PlayOneShot(body.center.Position, 1, pipchingIdle);
						}
						// Blinks at the start of each 60-frame cycle; at modeFrames%60 = 6 the
						// fraction 0.1 gives intensity 1, and from 12 on it gives 0.
						BlinkLight(idleColor, (modeFrames%maxRegenerateFrames)/(float)maxRegenerateFrames);
					}
					
					var results = game.mainThreadBuffers.raycastResults;
					// An off state is checked before the raycast, so a switched-off bomb doesn't
					// latch.
					if (!state.IsOn)
					{
						SetMode(StickyBombMode.TURNED_OFF);
					}
					else if (game.Physics.Raycast(new Segment(point.Position, point.Position + direction * 400), (CollisionMask)0x1C904F, results, true))
					{
						for (int i = 0, l = results.Count; i < l; i++)
						{
							var result = results[i];
							if (result.body == null)
							{
								// The scan stops at the first result without a body.
								break;
							}
							
							if (result.body != null && result.body.userData != null && (result.body.collisionFlags & detectionMask) != 0 && ((result.body.userData.interfaces & Interface.BOMB_TARGET) == Interface.BOMB_TARGET))
							{
								// The hit object is notified before its target object is checked.
								// The bomb latches onto the target object, which may differ from
								// the object hit, and notifies it separately.
								result.body.userData._BombTarget_StickToBomb();
								GameObject victim = result.body.userData._BombTarget_TargetObject;
								if ((victim.interfaces & Interface.BOMB_TARGET) == Interface.BOMB_TARGET)
								{
									if (victim != result.body.userData)
									{
										victim._BombTarget_StickToBomb();
									}
									targetedObject = new Handle(victim);
									targetedObjectPart = new Handle(victim._BombTarget_GetNewPart(null, result.point));
									body.TeleportTo(initialPosition);
									stickPoint.TeleportTo(result.point);
									StickToObject();
									SetMode(StickyBombMode.STICK);
									break;
								}
							}
						}
					}
					break;
					
				case StickyBombMode.STICK:
					// Example: at modeFrames 90 progress is 0.5, which selects the level 2 chirp.
					float progress = modeFrames/(float)maxStickFrames;
					if (progress >= 1)
					{
						Explode();
						SetMode(StickyBombMode.REGENERATE);
					}
					else
					{
						GameObject victim = targetedObject.BaseValue;
						GameObject part = targetedObjectPart.Value;
						// Each frame the part is resolved again at the stick point; if the part is
						// lost or cannot be followed, the bomb explodes only when the joint's
						// DynamicIndex isn't -1.
						GameObject realPart = victim?._BombTarget_GetNewPart(part, stickPoint.Position);
						if (realPart != null && (realPart.interfaces & Interface.FOLLOWABLE) == Interface.FOLLOWABLE)
						{
							stickPoint.TeleportTo(realPart._Followable_ChamberPosition);
							
							// Reels in by 4 per frame and clamps at 16; from 40 the distance
							// becomes 36, 32... and reaches 16 in six frames.
							if (stickJoint.distance > 16)
							{
								stickJoint.distance -= 4;
								if (stickJoint.distance < 16)
								{
									stickJoint.distance = 16;
								}
							}
							
							if (targetedObject.IsValid)
							{
								var victimValue = targetedObject.Value;
								// A teleporting victim freezes the countdown, and the body is
								// snapped onto the joint's line so it keeps up.
								if (victimValue._BombTarget_IsTeleporting)
								{
									stillMode = true;
									body.TeleportTo(stickPoint.Position - stickJoint.Normal * stickJoint.distance);
								}
								if (victimValue is Monster && game.Camera.sweep.IsFlagSetAndSweeping(CameraSweepFlag.CONTROLS_DISABLED))
								{
									stillMode = true;
								}
								var blastShield = victimValue._BombTarget_BlastShield;
								
								bool isArmored = blastShield.isOn;
								// The bomb goes off when the shield was on last frame, is off now
								// and has zero charge.
								if (victimWasArmored && !isArmored && blastShield.charge == 0)
								{
									Explode();
									SetMode(StickyBombMode.REGENERATE);
								}
								victimWasArmored = isArmored;
							}
							if ((realPart.interfaces & Interface.HAS_BRAIN) == Interface.HAS_BRAIN)
							{
								realPart._HasBrain_Brain?.Panic(point.Position);
							}
						}
						else if (stickJoint.DynamicIndex != -1)
						{
							Explode();
							SetMode(StickyBombMode.REGENERATE);
						}
						
						// Smoke is emitted on every STICK frame, frozen frames included.
						game.AllParticles.Smoke.AddParticle(point.Position, point.Velocity*0.1f + new Vector2(0, -0.2f), new Color(0.3f, 0.3f, 0.3f), RandomExtensions.NextFloatRange(game.Random, 0, MathHelper.TwoPi));
						
						if (!stillMode)
						{
							var pipch = pipchingLevel01;
							if (progress > 1f/3 && progress <= 2f/3)
							{
								pipch = pipchingLevel02;
							}
							else if (progress > 2f/3)
							{
								pipch = pipchingLevel03;
							}
							// The first chirp comes when alarmCounter reaches 30 after entering
							// STICK.
							if (alarmCounter >= alarmPeriod)
							{
								game.SoundSystem.PlayOneShot(body.center.Position, 1, pipch);
								alarmCounter = 0;
								alarmPeriod = Math.Max(minAlarmPeriod, alarmPeriod-alarmPeriodChange);
							}
							lightDirection = Vector2.UnitX;
							alarmLight.radius = 120;
							// With BlinkLight's formula, passing 1 gives intensity 0 and passing 0
							// gives 2. At period 30 the lamp is dark for counters 0–25 and lit for
							// 26–29, just before the chirp.
							BlinkLight(Color.Red, alarmCounter < alarmPeriod-alarmPeriodChange ? 1 : 0);
							alarmCounter++;
						}
						else
						{
							alarmLight.intensity = 0;
						}
					}
					break;
				
				case StickyBombMode.REGENERATE:
					alarmLight.intensity = 0;
					shutterTime.target = 1;
					bombShowAnimation = 0;
					// Returns to START once more than 60 frames have passed.
					if (modeFrames > maxRegenerateFrames)
						SetMode(StickyBombMode.START);
					break;
			}
			
			alarmLight.SetPie(direction, lightDirection);
			alarmLight.Position = point.Position;
			// Fades as the 0.1-duration explosion timer set by Explode runs out.
			explosionLight.intensity = 1-explosion.Progress;
			
			if (!stillMode)
			{
				oldModeFrames = modeFrames;
				modeFrames++;
			}
		}
		
		/// <summary>
		/// Spawns particles, emits a terrifying AI sound, stamps the splat into the background and
		/// foreground layers, shakes the camera, gives the victim a full blast and pushes physics
		/// bodies. Clearing the handles afterwards stops Draw from drawing the rope; every caller
		/// then switches to REGENERATE.
		/// </summary>
		void Explode()
		{
			game.AllParticles.Rubble.Explode(point.Position, 30, 3.7f);
			game.AllParticles.Smoke.Explode(point.Position, 30, 2, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f));
			game.AllParticles.Sparks.Explode(point.Position, 200, 10.2f);
			
			game.AISoundSystem.PlayOneShot(point.Position, 1, 1, explosionSound, AISoundType.TERRIFYING, isSilent: false, soundSieve: null);
			
			Vector2 splatSize = explosionSplat.Rect.size;
			Vector2 splatPosition = point.Position - splatSize * 0.5f;
			
			game.Level.BackgroundLayer.DrawSprite(explosionSplat, splatPosition, new Color(0.2f, 0.2f, 0.2f), SpriteLayerDrawMode.MASK_BY_ALPHA);
			
			game.Level.ForegroundLayer.DrawSprite(explosionSplat, splatPosition, Color.White, SpriteLayerDrawMode.MASK_BY_ALPHA);
			
			explosion.Set();
			explosionLight.Position = point.Position;
			game.Camera.Shake(100, 2);
			
			targetedObject.Value?._BombTarget_ReceiveFullBlast();
			
			game.Physics.Explode(point.Position, 10, 350);
			
			targetedObject = Handle.NULL;
			targetedObjectPart = Handle.NULL;
		}
		
		void BlinkLight(Color color, float period)
		{
			alarmLight.color = color;
			// Example: period 0 gives intensity 2, 0.1 gives 1, and 0.2 or more gives 0.
			alarmLight.intensity = 2*MathHelper.Clamp(1-period*5, 0, 1);
		}
		
		public void DrawLevelBackground(BatchManager batches)
		{
			shutterTime.ProcessLinear();
			// The drawing is skipped unless the alarm light, explosion light or body bounds are on
			// camera.
			if (game.Camera.IsVisible(alarmLight.aabb) || game.Camera.IsVisible(explosionLight.aabb) || game.Camera.IsVisible(body.AABB))
			{
				seatingBackground.Draw(initialPosition, Color.White);
				for (int i = 0; i < shutterOffsetsClosed.Length; i++)
				{
					// Each shutter moves from its closed offset to its open offset as
					// shutterTime.current goes from 0 to 1. Shutters are drawn between the
					// background and the seating.
					shutter[i].DrawClipped(initialPosition+Vector2.Lerp(shutterOffsetsClosed[i], shutterOffsetsOpen[i], shutterTime.current), Color.White, clipRect);
					
				}
				seating.Draw(initialPosition, Color.White);
			}
		}
		
		public void Draw(BatchManager batches)
		{
			shutterTime.ProcessLinear();
			if (game.Camera.IsVisible(alarmLight.aabb) || game.Camera.IsVisible(explosionLight.aabb) || game.Camera.IsVisible(body.AABB))
			{
				if (isVisible)
				{
					Vector2 stickyBombPosition = point.Interpolate(batches.lerp);
					Vector2 rotation = direction;
					Vector2 stickyBombClampPosition = stickyBombPosition + direction*3;
					Vector2 wireRopeTargetPosition = stickyBombClampPosition;
					int frame = spriteFrame;
					if (targetedObject.IsValid)
					{
						// As attachmentTracker progresses over 0.25, the rope's end slides from
						// the clamp position to the stick point.
						wireRopeTargetPosition = Vector2.Lerp(stickyBombClampPosition, stickPoint.Interpolate(batches.lerp), attachmentTracker.Progress);
						Vector2 connection = wireRopeTargetPosition - stickyBombPosition;
						
						float connectionLength = connection.Length();
						float connectionLengthInv = 1/connectionLength;
						// A zero-length connection makes the inverse infinite; the rope is then
						// skipped and the rotation keeps the mount direction.
						if (EngineMath.IsFinite(connectionLengthInv))
						{
							rotation = connection * connectionLengthInv;
							wireRope[0].DrawRotated(stickyBombPosition + rotation*3, rotation, Color.White, connectionLength * wireRope[0].InvWidth, 1);
						}
						
						if (!attachmentTracker.IsFinished)
						{
							// Frame 0 is shown until the attachment timer finishes.
							frame = 0;
						}
					}
					
					clamps[frame].DrawRotated(wireRopeTargetPosition, rotation, Color.White, 1);
					// The bomb tint goes from black to white with bombShowAnimation, and the lamp
					// tint follows the alarm light's colour and intensity.
					bombSprite[frame].DrawRotated(stickyBombPosition, rotation, Color.Lerp(Color.Black, Color.White, bombShowAnimation), 1);
					bombLampSprite[frame].DrawRotated(stickyBombPosition, rotation, Color.Lerp(Color.Transparent, alarmLight.color, alarmLight.intensity), 1);
					
					if (alarmLight.intensity != 0)
						game.Lighting.DrawLight(alarmLight);
					if (explosionLight.intensity != 0)
						game.Lighting.DrawLight(explosionLight);
				}
			}
		}
		
		public override void _Interactive_OnStartInteraction(MonsterNode node, Body own)
		{
			// Ignored while the circuit state is off or a target is already held; otherwise it
			// latches onto the interacting node's parent, with the node as the part.
			if (!state.IsOn || targetedObject.IsValid)
				return;
			targetedObject = new Handle(node.parent);
			targetedObjectPart = new Handle(node);
			body.TeleportTo(initialPosition);
			stickPoint.TeleportTo(node.Position);
			StickToObject();
		}
		
		public override Body _Interactive_OnContinueInteraction(MonsterNode node, Body own, Vector2 force, out bool forceRelease)
		{
			// Once the bomb is in STICK, which StickToObject enters, the interaction is released.
			forceRelease = mode == StickyBombMode.STICK;
			return own;
		}
		
		public override void _Interactive_OnStopInteraction(MonsterNode node, Body own)
		{
		}
		
		/// <summary>
		/// Sets the joint's starting length to the current separation, which Update then reels in
		/// toward 16. The LEVEL_SOLID setting lasts only if the mode is already STICK; otherwise
		/// SetMode's STICK case replaces collideWith and resets the alarm and sprite frame.
		/// </summary>
		void StickToObject()
		{
			stickJoint.Activate();
			stickJoint.distance = (stickPoint.Position-body.center.Position).Length();
			point.Velocity = Vector2.Zero;
			point.Force = Vector2.Zero;
			body.collideWith = CollisionMask.LEVEL_SOLID;
			body.IsDynamic = true;
			body.Activate();
			attachmentTracker.Set();
			SetMode(StickyBombMode.STICK);
		}

		/// <summary>
		/// Only position, direction, mode and state are saved; targets and timers are rebuilt by
		/// InitializeForLoad.
		/// </summary>
		public class Data : DataModel<StickyBomb>
		{
			[BindData(DataBindMode.PRE_INIT)]
			public Vector2 initialPosition;
			
			[BindData(DataBindMode.PRE_INIT)]
			public Vector2 direction;
			
			[BindData(DataBindMode.PRE_INIT)]
			public StickyBombMode mode;
			
			[BindData(DataBindMode.PRE_INIT)]
			public Ref state;
			
			public override void OnSave(DataInstances instances, StickyBomb stickyBomb)
			{
				SaveData(instances, stickyBomb);
			}
			
			public override void OnLoad(DataInstances instances, GameSystem game, StickyBomb stickyBomb)
			{
				// A saved REGENERATE, or any other unlisted mode, is loaded as DETECT before the
				// data is applied.
				switch (mode)
				{
					case StickyBombMode.START:
					case StickyBombMode.DETECT:
					case StickyBombMode.STICK:
					case StickyBombMode.TURNED_OFF:
						break;
					default:
						mode = StickyBombMode.DETECT;
						break;
				}
				LoadData(instances, game, stickyBomb);
			}
		}
    }
}
