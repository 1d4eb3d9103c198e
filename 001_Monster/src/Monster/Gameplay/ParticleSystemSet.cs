/*
 * Creates, owns and runs the gameplay particle systems: blood, gibs, flames, smoke, sparks,
 * bullets, casings, lightning discharge, bubbles and debris. The constructor sets up each
 * CPUParticleSystem with its curves and hooks its OnBirth, OnRaycast and OnDie events to handlers
 * here. These handlers bounce particles off surfaces, stamp sprites into level layers, deal damage
 * or spawn particles in other systems. Update advances the groups in a fixed order, and after some
 * Update calls a per-particle pass rewrites velocities or spawns children through the systems'
 * parallel arrays. The three draw entry points wrap their groups in batch begin/end pairs and
 * reset any sampler or blend state they change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using SpriteCurveMode = Monster.Animation.Curves.SpriteCurveMode;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Materials;
using Monster.Graphics;
using Monster.Gameplay.Objects;
using Monster.Particles;
using Monster.Particles.Curves;
using LerpColor = Monster.Particles.Curves.LerpColor;
using LerpVector2 = Monster.Particles.Curves.LerpVector2;
using SpriteAnimation = Monster.Particles.Curves.SpriteAnimation;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay
{
	/// <summary>
	/// Systems feed one another at run time. Pilots spawn flames, flames spawn sparks and smoke,
	/// water contact spawns bubbles, and shards spawn generic particles. So every system field must
	/// be assigned by the constructor before the first Update.
	/// </summary>
	public class ParticleSystemSet
	{
		/// <summary>
		/// Colour curve that fades from begin to end using the square of normalized lifetime, so
		/// the change is slow early and fast late. For example, t = 0.5 gives a lerp factor of
		/// 0.25.
		/// </summary>
		public class SmokeColor : ParticleCurve<Color>
		{
			private Color begin;
			private Color end;

			public SmokeColor( Color begin, Color end )
			{
				this.begin = begin;
				this.end = end;
			}

			/// <summary>
			/// Only the first count entries are written; slots beyond the live particles keep their
			/// old values.
			/// </summary>
			public override void ComputeForAll( CPUParticleSystem system, Color[] property, float[] random, float[] normalizedTime, int count )
			{
				for ( var i = 0; i < count; i++ ) {
					var t = normalizedTime[i];
					property[i] = Color.Lerp( begin, end, t * t );
				}
			}
		}

		/// <summary>
		/// Colour curve with a side effect: for each live particle it moves and submits the light
		/// at the same index, while the particle sprite itself is always tinted white. The particle
		/// count must stay within lights.Length, which holds because flamePilots is created with
		/// exactly that capacity.
		/// </summary>
		public class FlamePilotLight : ParticleCurve<Color>
		{
			readonly Lighting lighting;
			readonly Light[] lights;

			Color top;
			Color mid;
			Color bottom;

			public FlamePilotLight( Lighting lighting, Light[] lights )
			{
				this.lighting = lighting;
				this.lights = lights;

				top = new Color( 0.8f, 0.2f, 0.0f, 1.0f );
				mid = new Color( 0.5f, 0.1f, 0.0f, 1.0f );
				bottom = new Color( 0.0f, 0.0f, 0.0f, 0.0f );
			}

			public override void ComputeForAll( CPUParticleSystem system, Color[] property, float[] random, float[] normalizedTimes, int count )
			{
				var positions = system.positions;

				for ( var i = 0; i < count; i++ ) {
					var normalizedTime = normalizedTimes[i];
					Color color;

					// Piecewise ramp over normalized time. From 0 to 0.1 it goes bottom to top
					// with factor t*10 (t = 0.05 gives 0.5). From 0.1 to 0.5 it goes top to mid
					// with factor (t-0.1)*2.5 (t = 0.3 gives 0.5). From 0.5 to 0.9 it holds mid.
					// Past 0.9 it fades to the transparent bottom (t = 0.95 gives 0.5).
					if ( normalizedTime < 0.1f )
						color = Color.Lerp( bottom, top, normalizedTime * 10.0f );
					else if ( normalizedTime < 0.5f )
						color = Color.Lerp( top, mid, (normalizedTime - 0.1f) * 2.5f );
					else if ( normalizedTime > 0.9f )
						color = Color.Lerp( mid, bottom, (normalizedTime - 0.9f) * 10.0f );
					else
						color = mid;

					// Light i follows particle i, and it is reconfigured and submitted again on
					// every pass of the curve.
					var light = lights[i];
					light.color = color;
					light.Position = positions[i];
					lighting.DrawLight( light );

					property[i] = Color.White;
				}
			}
		}

		/// <summary>
		/// Bubble scale curve that reads the per-slot inverse depth that ProcessBubbles writes, so
		/// bubbles near the surface are drawn larger.
		/// </summary>
		public class BubbleDepthScaleCurve : ParticleCurve<Vector2>
		{
			readonly float[] invDepths;

			public BubbleDepthScaleCurve( float[] invDepths )
			{
				this.invDepths = invDepths;
			}

			public override void ComputeForAll( CPUParticleSystem system, Vector2[] property, float[] random, float[] normalizedTime, int count )
			{
				for ( var i = 0; i < property.Length; i++ ) {
					// Scale is lerp(0.3, 0.6, random) times inverse depth times min(1, 5t), so it
					// grows over the first fifth of life. For example, random 0.5, inverse depth
					// 0.5 and t = 0.1 give 0.45 * 0.5 * 0.5 = 0.1125.
					var scl = MathHelper.Lerp( 0.3f, 0.6f, random[i] ) * invDepths[i] * Math.Min( 1.0f, 5.0f * normalizedTime[i] );
					property[i] = new Vector2( scl, scl );
				}
			}
		}

		/// <summary>
		/// Sprite curve for ejected casings. It keeps one chosen frame per slot so that a casing at
		/// rest holds its last frame, while a moving one cycles through frames.
		/// </summary>
		public class CasingAnimation : ParticleCurve<Sprite>
		{
			readonly int[] animations;
			readonly SpriteCollection sprites;

			public CasingAnimation( SpriteCollection sprites, int count )
			{
				this.sprites = sprites;
				// The frame array is indexed by particle slot, so the count passed in must be at
				// least the capacity of the system using the curve.
				animations = new int[count];
			}

			public override void ComputeForAll( CPUParticleSystem system, Sprite[] property, float[] random, float[] normalizedTime, int count )
			{
				var length = sprites.Count;
				var velocities = system.velocities;

				for ( var i = 0; i < count; i++ ) {
					// A new frame is chosen only while squared speed exceeds 0.1. With 8 frames,
					// random 0.25 and t = 0.1: (int)(10*8*0.35) = 28, and 28 % 8 = 4.
					if ( velocities[i].LengthSquared() > 0.1f )
						animations[i] = (int)(10.0f * length * (random[i] + normalizedTime[i])) % length;

					property[i] = sprites.GetUnchecked(animations[i]);
				}
			}
		}

		CPUParticleSystem blood;
		CPUParticleSystem bloodChildren;
		CPUParticleSystem gibs;
		Sprite[] tmpSprites;

		/// <summary>
		/// The game gives access to the engine, physics, level, sound, lighting and random source
		/// that every handler here uses.
		/// </summary>
		readonly GameSystem game;

		/// <summary>
		/// materials and tmpBodies are assigned before the setup calls. The setup methods only
		/// store references between systems, so their order matters only for objects created inside
		/// one method.
		/// </summary>
		public ParticleSystemSet( GameSystem game )
		{
			this.game = game;
			this.materials = game.Engine.Materials;
			tmpBodies = game.mainThreadBuffers.bodies;

			SetupBloodParticles();
			SetupWeaponParticles();
			SetupFlameParticles();
			SetupMiscParticles();
			SetupDischargeParticles();
		}

		public CPUParticleSystem Blood
		{
			get { return blood; }
		}
		public CPUParticleSystem Gibs
		{
			get { return gibs; }
		}

		#region Blood stuff

		/// <summary>
		/// Builds the two blood systems and gibs. bloodChildren is created first because blood
		/// reuses the same animation, direction and scale curve instances. Blood has no
		/// AccelerationCurve of its own; ProcessBloodParticles supplies its acceleration.
		/// </summary>
		void SetupBloodParticles()
		{
			var airSprites = game.Engine.Sprites["Particles/blood_airborne"];
			var groundSprites = game.Engine.Sprites["Particles/blood"];
			var airborneAnimationCurve = new SpriteAnimation(airSprites, SpriteCurveMode.FORWARD);
			var groundAnimationCurve = new SpriteAnimation(groundSprites, SpriteCurveMode.FORWARD);

			// Short-lived droplets that airborne blood drops along its path; they fall at half
			// gravity.
			bloodChildren = new CPUParticleSystem( game, 1000 ) {
				LifeCurve		= new RandomFloat( 0.1f, 0.3f ),
				AccelerationCurve = new Constant<Vector2>( PhysicsSystem.gravity * 0.5f ),
				AnimationCurve	= airborneAnimationCurve,
				DirectionCurve	= new VelocityDirection(),
				ScaleCurve		= new VelocityScale(
					groundSprites.Sprite.Width,
					3.0f, 0.0f, 1.0f, 1.0f ),
			};

			blood = new CPUParticleSystem( game, 1000 ) {
				LifeCurve		= new RandomFloat( 0.5f, 3.0f ),
				AnimationCurve	= bloodChildren.AnimationCurve,
				DirectionCurve	= bloodChildren.DirectionCurve,
				ScaleCurve		= bloodChildren.ScaleCurve,
			};

			tmpSprites = new Sprite[blood.MaxParticles];

			var sprites = game.Engine.Sprites["Particles/gibs"];				
			// Gibs fall under full gravity, collide with level geometry through Gibs_OnRaycast,
			// and leave a stamp on death through Gibs_OnDie.
			gibs = new CPUParticleSystem( game, 5000 ) {
				LifeCurve		= new RandomFloat( 2.0f, 4.0f ),
				AccelerationCurve = new Constant<Vector2>( PhysicsSystem.gravity ),
				AnimationCurve	= new RandomSprites( sprites ),
				raycastMask		= CollisionMask.LEVEL_ALL
			};

			gibs.OnRaycast += Gibs_OnRaycast;
			gibs.OnDie += Gibs_OnDie;
		}

		/// <summary>
		/// Casts a segment from the death point 4 units along +Y. If it hits something, the gib's
		/// current sprite is drawn for good into the foreground layer, centred on the point, with
		/// blood filth added; otherwise the gib just vanishes.
		/// </summary>
		void Gibs_OnDie( int index )
		{
			RaycastResult result;
			var ray = gibs.positions[index];

			if ( game.Physics.Raycast( new Segment( ray, ray + new Vector2( 0.0f, 4.0f ) ), out result ) ) {
				var sprite = gibs.animations[index];

				if ( sprite != null ) {
					var layer = game.Level.ForegroundLayer;
					layer.DrawSprite( sprite, ray - sprite.Rect.size * 0.5f, Color.White, SpriteLayerDrawMode.NORMAL );
					layer.AddFilth( ray, MaterialType.BLOOD, 16 );
				}
			}
		}

		/// <summary>
		/// Snaps the gib to the nearest hit, keeps 80% of its speed, then subtracts 1.3 times the
		/// normal component, which leaves -0.3 of it as a bounce. For example, v = (0,10) and n =
		/// (0,-1): damping gives (0,8), and the reflection gives (0,8) - (0,10.4) = (0,-2.4).
		/// </summary>
		void Gibs_OnRaycast( int index, List<RaycastResult> results )
		{
			var result = results.Min();
			gibs.positions[index] = result.point;
			gibs.velocities[index] *= 0.8f;
			gibs.velocities[index] -= Vector2.Dot( result.normal, gibs.velocities[index] ) * result.normal * 1.3f;
		}

		/// <summary>
		/// Blood is post-processed right after its own Update, so the velocities it writes take
		/// effect on the next step. bloodChildren updates afterwards, so droplets added during
		/// processing are advanced in the same frame.
		/// </summary>
		void UpdateBlood()
		{
			blood.Update();
			ProcessBloodParticles( blood, blood.UsedParticles );
			bloodChildren.Update();
			gibs.Update();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void ProcessBloodParticles( CPUParticleSystem particles, int usedParticles )
		{
			var time = game.Engine.time;
			var currentFrame = game.Engine.CurrentPhysicsFrame;
			var background = game.Level.BackgroundLayer;
			var foreground = game.Level.ForegroundLayer;
			var semaphore = game.Engine.dutySlots.bloodStain;
			var curve = blood.AnimationCurve;

			var inherentColors = particles.inherentColors;
			var normalizedTimes = particles.normalizedTimes;
			var velocityRandoms = particles.velocityRandoms;
			var colorRandoms = particles.colorRandoms;
			var directionRandoms = particles.directionRandoms;
			var animationRandoms = particles.animationRandoms;
			var positions = particles.positions;
			var velocities = particles.velocities;
			var animations = particles.animations;

			for ( var i = 0; i < usedParticles; i++ ) {
				var nt = normalizedTimes[i];
				var position = positions[i];
				var velocity = velocities[i];
				var animationRandom = animationRandoms[i];

				var color = inherentColors[i];
				Vector2 acceleration;
				Layer layer;
				float scale;

				// Particles above 0.7 go to the background layer with a dark tint and a fifth of
				// the drag scale; the rest go to the foreground.
				if ( velocityRandoms[i] > 0.7f ) {
					// Color channels are bytes, so multiplying by 1/255 brings them to 0..1 before
					// scaling. For example, R = 200 gives 0.15 * 200 / 255, about 0.118.
					color = new Color( 0.15f * color.R * (1.0f / 255.0f), 0.15f * color.G * (1.0f / 255.0f), 0.15f * color.B * (1.0f / 255.0f), 1.0f );
					layer = background;
					scale = 0.2f;
				} else {
					color = new Color( 0.827451f * color.R * (1.0f / 255.0f), 0.827451f * color.R * (1.0f / 255.0f), 0.827451f * color.B * (1.0f / 255.0f) );
					layer = foreground;
					scale = 1.0f;
				}

				// Landing is decided per layer, so background blood tests against the background
				// layer's collision.
				if ( layer.IsInsideCollision( position ) ) {
					// Gravity is scaled by 0.4 to 0.7 through the direction random, and drag is
					// 0.05 + 0.3 * colorRandom * scale of the velocity. For example, a foreground
					// particle with colorRandom 1 loses 35% of its velocity per step, and a
					// background one loses 11%.
					acceleration = PhysicsSystem.gravity * (0.4f + directionRandoms[i] * 0.3f) - velocities[i] * (0.05f + 0.3f * colorRandoms[i] * (scale));

					// Stamping into the layer happens only on frames when this duty slot is on
					// duty, which limits how often layer drawing runs.
					if ( semaphore.IsOnDuty() ) {
						var sprite = animations[i];

						if ( sprite != null ) {
							layer.DrawSprite( sprite, position - sprite.Rect.size * 0.5f, color, SpriteLayerDrawMode.MASK_BY_ALPHA );
							layer.AddFilth( position, MaterialType.BLOOD, 1 );
						}
					}
				} else {
					acceleration = PhysicsSystem.gravity * 0.5f - velocity * 0.002f;

					// True once every 8 physics frames (frames 0, 8, 16, and so on). The child
					// gets 30% of the parent's velocity and the current tint.
					if ( (currentFrame & 0x7) == 0 )
						bloodChildren.AddParticle( position, velocity * 0.3f, color, 0.0f, null, 1.0f );
				}

				// This is the only acceleration applied to blood, because the system was created
				// without an AccelerationCurve.
				velocities[i] = velocity + acceleration;
			}
		}

		/// <summary>
		/// Draw order is blood, then droplets, then gibs, so gibs appear on top.
		/// </summary>
		void DrawBlood( BatchManager batches )
		{
			blood.Draw( batches );
			bloodChildren.Draw( batches );
			gibs.Draw( batches );
		}

		#endregion

		#region Discharge

		CPUParticleSystem discharge;
		Light dischargeLight;
		/// <summary>
		/// Flash level that fades from 1 to 0 after each bolt and drives the discharge light's
		/// intensity.
		/// </summary>
		SweepFloat lightningFlash;
		/// <summary>
		/// Stays set from the root bolt until the flash reaches zero, and controls whether the
		/// light is drawn at all.
		/// </summary>
		bool isLightningVisible;

		public CPUParticleSystem Discharge
		{
			get { return discharge; }
		}

		/// <summary>
		/// Each bolt segment is one particle that lives for the clearance time, shifts from white
		/// to cyan and shrinks to nothing.
		/// </summary>
		void SetupDischargeParticles()
		{
			var sprites = game.Engine.Sprites["Particles/lightning"];
			const float CLEARANCE_TIME = 0.3f;

			discharge = new CPUParticleSystem( game, 500 ) {
				LifeCurve		= new Constant<float>( CLEARANCE_TIME ),
				ColorCurve		= new LerpColor( Color.White, Color.Cyan ),
				ScaleCurve		= new LerpVector2( Vector2.One, Vector2.Zero ),
				AnimationCurve	= new SpriteAnimation( sprites, SpriteCurveMode.FORWARD ),
				DirectionCurve	= new VelocityDirection(),
			};

			// One light is shared by all bolts; each new root bolt moves it and resets its radius.
			dischargeLight = new Light( game, game.Lighting, Vector2.Zero, 500, 16, Color.Cyan, true, 2, 63, LightCreateMode.UPDATE_MESH_ON_INIT );
			lightningFlash = new SweepFloat( game.Engine, 0.0f, 20 );
		}

		/// <summary>
		/// Builds a lightning bolt as a chain of length particles that walks from position. At each
		/// step the running direction is combined with a random near-(1,0) unit vector. The root
		/// bolt blends its heading toward the target more strongly as the step index grows. With a
		/// 5% chance per step, a branch recurses with half the length and life 0.5, down to depth
		/// maxBranch.
		/// </summary>
		public void SpawnDischarge( Vector2 position, Vector2 targetPosition, Vector2 direction, Vector2 wind, int length, float life = 1.0f, float shake = 1.0f, int branch = 0 )
		{
			// Only the root bolt shakes the camera, relights the flash and puffs smoke at the
			// target, so branches add segments but no extra effects.
			if ( branch == 0 ) {
				if ( shake > 0.0f )
					game.Camera.Shake( 50 * shake, 0.30f );

				isLightningVisible = true;
				dischargeLight.Position = position;
				// The radius is three units per segment, capped at 500. For example, length 100
				// gives 300 and length 200 gives 500.
				dischargeLight.radius = Math.Min( 500, 3 * length );
				lightningFlash.current = 1.0f;
				lightningFlash.target = 0.0f;

				smoke.Explode( targetPosition, 10, 0.4f, wind, new Color( 0.3f, 0.3f, 0.3f ), 1, 1 );
			}

			const int maxBranch = 2;

			var basisDirection = new Vector2( 1.0f, 0.0f );

			for ( var i = 0; i < length; i++ ) {
				const float ANGLE_DEV = 0.3f;

				basisDirection.X = 1.0f;
				// The Y offset is at most 0.3, so after normalizing, the per-step deviation vector
				// stays within about 16.7 degrees of (1,0). Because direction is carried between
				// steps, the deviations add up into a jagged walk.
				basisDirection.Y = game.Random.NextFloatRange( -ANGLE_DEV, ANGLE_DEV );

				direction = direction.ComplexMul( basisDirection.SafeNormalize() );

				Vector2 trajectory;

				if ( branch == 0 ) {
					var targetDir = (targetPosition - position).SafeNormalize();
					// The blend weight runs from 0 at the first step to 1 at the last, so the root
					// bolt ends aimed at the target. With length 11, step 5 weighs the heading and
					// the target direction equally.
					trajectory = Vector2.Lerp( direction, targetDir, ((float)i / (length - 1)) );
				} else
					trajectory = direction;

				// Segments drift with the wind plus a tiny random jitter.
				discharge.AddParticle( position, wind + game.Random.InsideUnitCircle() * 0.01f, 0, null, life );
				position = position + trajectory;

				// Branch depth is limited to maxBranch, and lengths halve by integer division each
				// level (21, then 10, then 5).
				if ( branch < maxBranch && game.Random.NextFloat() > 0.95f ) {
					// A branch leaves at a fixed offset of normalize(1, ±0.5), about 26.6 degrees
					// to either side, relative to the current trajectory.
					var dir = (new Vector2( 1.0f, game.Random.NextFloat() > 0.5f ? 0.5f : -0.5f )).SafeNormalize();
					SpawnDischarge( position, targetPosition, trajectory.ComplexMul( dir ), wind, length / 2, 0.5f, shake, branch+1 );
				}
			}
		}

		void UpdateDischarge()
		{
			discharge.Update();
		}

		/// <summary>
		/// The light is drawn at twice the current flash level before the flash is advanced, so the
		/// first frame after a bolt uses full intensity 2. Once the linear sweep lands exactly on
		/// zero, the light stops being drawn until the next root bolt.
		/// </summary>
		void DrawDischarge( BatchManager batches )
		{
			discharge.Draw( batches );

			if ( isLightningVisible ) {
				dischargeLight.intensity = 2 * lightningFlash.current;
				game.Lighting.DrawLight( dischargeLight );

				lightningFlash.ProcessLinear();

				if ( lightningFlash.current == 0.0f )
					isLightningVisible = false;
			}
		}

		#endregion

		#region Flame stuff

		CPUParticleSystem sparks;
		CPUParticleSystem flamePilots;
		CPUParticleSystem flames;
		CPUParticleSystem flameSparks;
		CPUParticleSystem smoke;
		CPUParticleSystem pressurizedSmoke;
		CPUParticleSystem nuclear;

		/// <summary>
		/// Body categories that flames damage in ProcessFlameParticles; the same set is added to
		/// the pilot raycast mask.
		/// </summary>
		const CollisionMask flameMask = CollisionMask.WATER | CollisionMask.PIT | CollisionMask.MEDIUM | CollisionMask.CORPSE;
		/// <summary>
		/// Per-flame flag indexed by flame slot and sized to the flames capacity of 5000.
		/// Flames_OnBirth resets it, so each flame rolls for smoke at most once in its life.
		/// </summary>
		readonly bool[] flamesSmoke = new bool[5000];
		/// <summary>
		/// Frame-time limit in seconds, about 18.2 ms. Flames spawn sparks only while render plus
		/// update time stays below it.
		/// </summary>
		public const float flameSparksFramerateThreshold = 1.0f / 55.0f;
		/// <summary>
		/// One light per pilot slot; flamePilots is created with exactly this many particles.
		/// </summary>
		readonly Light[] lights = new Light[100];

		FlamePilotLight pilotLight;
		SoundDescription flameBirthSound;
		SoundDescription boilingWater;
		/// <summary>
		/// Running counters that SpawnChildParticles advances to spread birth sounds across
		/// particles and frames.
		/// </summary>
		int childFlameCounter = 0;
		int childFlameSparkCounter = 0;
		/// <summary>
		/// State for EngineMath.SimpleRand; gives the smoke rolls a random stream separate from
		/// game.Random.
		/// </summary>
		uint flameSeed;

		public CPUParticleSystem Flames
		{
			get { return flames; }
		}
		public CPUParticleSystem FlamePilots
		{
			get { return flamePilots; }
		}
		public CPUParticleSystem Smoke
		{
			get { return smoke; }
		}
		public CPUParticleSystem PressurizedSmoke
		{
			get { return pressurizedSmoke; }
		}
		public CPUParticleSystem Sparks
		{
			get { return sparks; }
		}
		public CPUParticleSystem FlameSparks
		{
			get { return flameSparks; }
		}
		public CPUParticleSystem Nuclear
		{
			get { return nuclear; }
		}

		/// <summary>
		/// Near-(1,0) unit vectors used as convection directions. A larger Y component gives a
		/// stronger swirl, so flame sparks swirl much more than flames.
		/// </summary>
		static Vector2 flameVortexDirectionA = new Vector2( 1.0f, 0.03f ).SafeNormalize();
		static Vector2 flameVortexDirectionB = new Vector2( 1.0f, 0.06f ).SafeNormalize();
		static Vector2 flameSparkVortexDirection = new Vector2( 1.0f, 0.4f ).SafeNormalize();
		static Vector2 pressurizedSmokeVortexDirection = new Vector2( 1.0f, 0.1f ).SafeNormalize();
		/// <summary>
		/// Pilot droplets sink at 0.2 gravity, while flames, flame sparks and pressurized smoke are
		/// pushed against gravity.
		/// </summary>
		static Vector2 flamePilotAcceleration = PhysicsSystem.gravity * 0.2f;
		static Vector2 flameAcceleration = -PhysicsSystem.gravity * 0.8f;
		static Vector2 flameSparkAcceleration = -PhysicsSystem.gravity * 0.4f;
		static Vector2 pressurizedSmokeAcceleration = -PhysicsSystem.gravity * 0.3f;

		/// <summary>
		/// Builds the fire-related systems and their handlers, the pilot light array and the flame
		/// sound descriptions. The lights must exist before FlamePilotLight captures the array.
		/// </summary>
		void SetupFlameParticles()
		{
			sparks = new CPUParticleSystem( game, 1000 ) {
				LifeCurve		= new RandomFloat( 0.01f, 1.0f ),
				AccelerationCurve = new Constant<Vector2>( PhysicsSystem.gravity ),
				ColorCurve		= new LerpColor( new Color( 1.0f, 0.9f, 0.9f ), new Color( 1.0f, 0.8f, 0.2f ) ),
				ScaleCurve		= new VelocityScale( 1.0f, 1.0f, 0.0f, 1.0f, 1.0f ),
				DirectionCurve	= new VelocityDirection(),
				raycastMask		=
								CollisionMask.CORPSE |
				CollisionMask.LEVEL_ALL
			};

			// Sparks bounce off corpses and level geometry through Sparks_OnRaycast.
			sparks.OnRaycast += Sparks_OnRaycast;

			for ( int i = 0; i < lights.Length; i++ )
				lights[i] = new Light( game, game.Lighting, Vector2.Zero, 130, 64, Color.White, false, 1, 6 );

			const int MAX_PARTICLES = 5000;

			flameSparks = new CPUParticleSystem( game, MAX_PARTICLES ) {
				LifeCurve		= new RandomFloat( 0.2f, 0.4f ),
				ColorCurve		= new LerpColor( new Color( 1.0f, 1.0f, 0.2f ), Color.Red ),
				ScaleCurve		= new FlameScale( 2.3f, 1.0f ),
				DirectionCurve	= new VelocityDirection()
			};

			flames = new CPUParticleSystem( game, MAX_PARTICLES ) {
				LifeCurve		= new RandomFloat( 0.5f, 0.7f ),
				ColorCurve		= new Constant<Color>( Color.White ),
				AnimationCurve	= new RandomSpriteCollections( new SpriteCollection[]{
					game.Engine.Sprites["Particles/flame_burst_0"],
					game.Engine.Sprites["Particles/flame_burst_1"],
					game.Engine.Sprites["Particles/flame_burst_2"]
				}),
				raycastMode		= RaycastMode.BLOCKED_CHECK_IT_FIRST,
				raycastMask		= CollisionMask.CORPSE |
								CollisionMask.ANIMAL |
				CollisionMask.LEVEL_ALL,
				DirectionCurve	= new VelocityDirection(),
				ScaleCurve = new FlameScale( -0.8f, 1.1f ),
			};

			// Birth resets the per-slot smoke flag, and raycasts bounce flames off what they hit.
			flames.OnBirth += Flames_OnBirth;
			flames.OnRaycast += Flames_OnRaycast;
			var sprites = game.Engine.Sprites["Particles/flame_pilot"];

			flameBirthSound = game.SoundSystem.FindSoundDescription( "sounds/weapons/single_flame" );
		
			boilingWater = game.SoundSystem.FindSoundDescription( "sounds/water/fire_water_contact" );

			pilotLight = new FlamePilotLight( game.Lighting, lights );
			// Pilots are the stream a flame weapon throws. Each one spawns flames over its life
			// and lights its surroundings through pilotLight.
			flamePilots = new CPUParticleSystem( game, lights.Length ) {
				LifeCurve		= new RandomFloat( 0.7f, 1.1f ),
				ColorCurve		= pilotLight,
				raycastMode		= RaycastMode.BLOCKED_CHECK_IT_FIRST,
				raycastMask		= CollisionMask.CORPSE |
								CollisionMask.ANIMAL |
				CollisionMask.DESTRUCTIBLE_BG |
				CollisionMask.LEVEL_ALL |
				flameMask,
				AnimationCurve	= new SpriteAnimation( sprites, SpriteCurveMode.FORWARD ),
				DirectionCurve	= new VelocityDirection(),
				ScaleCurve		= new VelocityScale(
					sprites.Sprite.Width,
					16, 32, 0.3f, 1.5f ),
			};

			flamePilots.OnRaycast += FlamePilots_OnRaycast;

			smoke = new CPUParticleSystem( game, 5000 ) {
				LifeCurve		= new RandomFloat( 3.0f, 8 ),
				AccelerationCurve = new Constant<Vector2>( Vector2.Zero ),
				ColorCurve		= new SmokeColor( new Color( Color.White, 0.8f ), new Color( Color.White, 0.0f ) ),
				ScaleCurve		= new LerpVector2( Vector2.One * 0.8f, new Vector2( 4, 4 ) ),
				AnimationCurve	= new SpriteAnimationScaled( game.Engine.Sprites["Particles/large_smoke"], SpriteCurveMode.FORWARD, 3 ),
				RotationCurve	= new RandomIntCurves( new Rotation( -0.5f ), new Rotation( 0.5f ) )
			};

			// The local sprites variable is reused here for the pressurized smoke frames;
			// flamePilots already holds its own animation curve.
			sprites = game.Engine.Sprites["Particles/pressurized_smoke"];

			pressurizedSmoke = new CPUParticleSystem( game, 1000 ) {
				LifeCurve		= new RandomFloat( 1, 1.5f ),
				AccelerationCurve = new AirResistance( 0.04f, Vector2.Zero ),
				ColorCurve		= new SmokeColor( new Color( Color.White, 0.8f ), new Color( Color.White, 0.0f ) ),
				ScaleCurve		= new LerpVector2( new Vector2( 1, 0.05f ), new Vector2( 0.3f, 16 ) ),
				AnimationCurve	= new SpriteAnimationScaled( sprites, SpriteCurveMode.FORWARD, 4 ),
			};

			var nuclearSprites = game.Engine.Sprites["Particles/nuclear_vapor"];

			nuclear = new CPUParticleSystem( game, 500 ) {
				LifeCurve		= new Constant<float>( 1.0f ),
				ColorCurve		= new LerpColor( Color.White, Color.Transparent ),
				AccelerationCurve = new Constant<Vector2>( new Vector2( 0, -0.005f ) ),
				AnimationCurve	= new RandomSprites( nuclearSprites ),
				ScaleCurve		= null,
			};

			// The seed comes from game.Random and is passed through ValidateSeed before SimpleRand
			// uses it.
			flameSeed = EngineMath.ValidateSeed( (uint)game.Random.Next() );
		}

		/// <summary>
		/// Slots are reused, so the smoke flag must be cleared for each new flame.
		/// </summary>
		void Flames_OnBirth( int index )
		{
			flamesSmoke[index] = false;
		}

		/// <summary>
		/// Snaps both the current and start positions to the nearest hit, reflects the velocity
		/// with factor 1.3, then halves it. For example, v = (0,10) and n = (0,-1) give (0,-3)
		/// after the reflection and (0,-1.5) after halving.
		/// </summary>
		void Flames_OnRaycast( int index, List<RaycastResult> results )
		{
			var min = results.Min();
			flames.startPositions[index] = flames.positions[index] = min.point;
			flames.velocities[index] -= Vector2.Dot( min.normal, flames.velocities[index] ) * min.normal * 1.3f;
			flames.velocities[index] *= 0.5f;
		}

		/// <summary>
		/// Walks every hit in list order while tracking the nearest eligible one. Water stops the
		/// pilot and turns it into a flame. Hurtable bodies that do not absorb damage are hurt and
		/// skipped, so the pilot passes through them. The pilot slides along a surface only if an
		/// eligible hit was found and at least one hit was world geometry.
		/// </summary>
		void FlamePilots_OnRaycast( int index, List<RaycastResult> results )
		{
			var intersectLengthSquared = float.PositiveInfinity;
			RaycastResult intersect = default(RaycastResult);
			bool foundIntersect = false;
			bool hitWorld = false;
			// The emitter stored in the particle's user data decides, through Affiliations, which
			// bodies this pilot may damage.
			var parent = flamePilots.userData[index].Value;
			uint parentType = parent != null ? parent.Affiliation : 0;
			var positions = flamePilots.positions;
			var velocities = flamePilots.velocities;
			var prevPositions = flamePilots.startPositions;
			var normalizedTime = flamePilots.normalizedTimes;
			var bounceTimeOffsets = flamePilots.bounceTimeOffsets;
			var colors = flamePilots.inherentColors;

			for ( int i = 0, count = results.Count; i < count; i++ ) {
				var result = results[i];
				// hitWorld gathers over all hits, including ones skipped later. A null body, or
				// any body without the DESTRUCTIBLE_BG flag, counts as world.
				hitWorld = hitWorld || result.body == null || (result.body.collisionFlags & CollisionMask.DESTRUCTIBLE_BG) == 0;

				if ( ProcessWaterBoiling( flamePilots, smoke, bubbles, game.Random, index, ref result.body ) ) {
					// The sound position, velocity and user data come from the hitting pilot
					// particle, at the particle index.
					game.SoundSystem.PlayOneShot( positions[index], 1.0f, boilingWater );
					// The new flame starts 4 units off the surface along the normal, with 30% of
					// the pilot's horizontal speed and an upward Y of -0.5.
					flames.AddParticle( result.point + result.normal * 4, new Vector2( velocities[index].X * 0.3f, -0.5f ), 0, flamePilots.userData[index].Value );
					break;
				}

				// Only a hit nearer than the current best can replace it, so the loop ends with
				// the closest eligible hit.
				if ( result.sqrDistance < intersectLengthSquared ) {
					// A hit with no body is always eligible; a body is eligible only when the
					// pilot's emitter may damage its owner.
					if ( result.body == null || Affiliations.CanInflictDamage( parent, result.body.userData ) ) {
						if ( result.body != null && result.body.userData != null && (result.body.userData.interfaces & Interface.HURTABLE) == Interface.HURTABLE ) {
							// Each raycast contact deals 0.1 flame damage, with a tiny push along
							// the normal.
							result.body.userData._Hurtable_Hurt( HurtType.FLAME, parent, 0.1f, result.normal * 0.001f, result.body.center.Position, result.body );

							// A target that does not absorb flame damage is not recorded, so it
							// cannot stop the pilot.
							if ( !result.body.userData._Hurtable_AbsorbsDamage( HurtType.FLAME, result.body ) )
								continue;
						}

						intersect = result;
						intersectLengthSquared = intersect.sqrDistance;
						foundIntersect = true;
					}
				}
			}

			// The pilot is placed one unit off the surface, and the normal part of its velocity is
			// removed with no bounce. Its start position is moved 32 units back along the new
			// velocity. The normalized time of the bounce is recorded in bounceTimeOffsets.
			if ( foundIntersect && hitWorld ) {
				positions[index] = intersect.point + intersect.normal;
				velocities[index] -= Vector2.Dot( intersect.normal, velocities[index] ) * intersect.normal;
				prevPositions[index] = positions[index] - velocities[index].SafeNormalize() * 32;
				bounceTimeOffsets[index] = normalizedTime[index];
			}
		}

		/// <summary>
		/// Snaps sparks to the nearest hit and reflects with factor 1.7, so 70% of the normal speed
		/// comes back. For example, v = (0,10) and n = (0,-1) give (0,-7).
		/// </summary>
		void Sparks_OnRaycast( int index, List<RaycastResult> results )
		{
			var result = results.Min();
			sparks.startPositions[index] = sparks.positions[index] = result.point;
			sparks.velocities[index] -= Vector2.Dot( result.normal, sparks.velocities[index] ) * result.normal * 1.7f;
		}

		/// <summary>
		/// Each post-pass runs right after its system's Update and uses UsedParticles as read after
		/// that update. Flames are processed before flameSparks updates, so sparks spawned this
		/// frame advance at once. Flames spawned by pilots wait for the next frame's Update.
		/// </summary>
		void UpdateFlameParticles()
		{
			sparks.Update();
			flames.Update();
			ProcessFlameParticles( flames.UsedParticles );

			flameSparks.Update();
			ProcessConvection( flameSparks, flameSparkVortexDirection, flameSparkAcceleration );

			flamePilots.Update();
			ProcessFlamePilotParticles( flamePilots.UsedParticles );

			smoke.Update();
			pressurizedSmoke.Update();
			ProcessConvection( pressurizedSmoke, pressurizedSmokeVortexDirection, pressurizedSmokeAcceleration );
			nuclear.Update();
		}

		/// <summary>
		/// Drawn in the linear-sampled batch that DrawSmoke opens.
		/// </summary>
		void DrawFlameParticlesSmoke( BatchManager batches )
		{
			smoke.Draw( batches );
			pressurizedSmoke.Draw( batches );
			nuclear.Draw( batches );
		}

		/// <summary>
		/// Drawn in the additive batch that DrawAdditive opens.
		/// </summary>
		void DrawFlameParticlesAdditive( BatchManager batches )
		{
			flameSparks.Draw( batches );
			sparks.Draw( batches );
			flames.Draw( batches );
			flamePilots.Draw( batches );
		}

		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		private void ProcessFlamePilotParticles( int count )
		{
			var time = game.Engine.time;
			var normalizedTime = flamePilots.normalizedTimes;
			var velocities = flamePilots.velocities;

			for ( int i = 0; i < count; i++ ) {
				var nt = normalizedTime[i];

				if ( SpawnChildParticles( flamePilots, i, ref childFlameCounter, nt, 3, 7, flames, flameBirthSound ) ) {
					EngineMath.SimpleRand( ref flameSeed );

					// Multiplying the uint seed by 2^-32 maps it into [0,1), so the test passes
					// about one time in ten.
					if ( flameSeed * (1.0f / 4294967296.0f) > 0.9f )
						smoke.AddParticle( flamePilots.positions[i], flamePilots.velocities[i] * 0.1f, game.Random.NextFloatRange( 0.0f, 2.0f * (float)Math.PI ), flamePilots.userData[i].Value );
				}

				// For example, v = (10,0) becomes (9.6,0) plus flamePilotAcceleration.
				velocities[i] += -velocities[i] * 0.04f + flamePilotAcceleration;
			}
		}

		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		private void ProcessFlameParticles( int count )
		{
			var time = game.Engine.time;
			var aabb = new AABB();
			var meter = game.Engine.Meter;
			var semaphore = game.Engine.dutySlots.flameDamageDetector;
			var updateTime = meter.RenderTime + meter.UpdateTime;
			var layer = game.Level.ForegroundLayer;
			var bucketsW = layer.bucketsW;
			var bucketsH = layer.bucketsH;
			var normalizedTimes = flames.normalizedTimes;
			var userData = flames.userData;
			var positions = flames.positions;
			var directionRandoms = flames.directionRandoms;
			var velocities = flames.velocities;

			for ( int i = 0; i < count; i++ ) {
				// Despite its name, dt holds the particle's normalized lifetime, not a time step.
				float dt = normalizedTimes[i];

				if ( semaphore.IsOnDuty() ) {
					// The box around the flame has extent 2, and its bucket span selects which
					// bodies the query returns into the shared list.
					aabb.Update( positions[i], 2 );
					var parent = userData[i].Value;
					uint parentType = parent != null ? parent.Affiliation : 0;
					game.Physics.QueryBucketUnique( AABBUtils.GetBucketSpan( ref aabb, bucketsW, bucketsH ), tmpBodies );

					for ( int j = 0, numBodies = tmpBodies.Count; j < numBodies; j++ ) {
						var body = tmpBodies[j];

						// A boiling flame is killed inside ProcessWaterBoiling, and the break
						// stops further body checks for it.
						if ( ProcessWaterBoiling( flames, smoke, bubbles, game.Random, i, ref body ) ) {
							game.SoundSystem.PlayOneShot( positions[i], 1.0f, boilingWater );
							break;
						}

						// Damage needs three things: an owner object on the body, an affiliation
						// the emitter may damage, and a body flag in flameMask.
						if ( body.userData != null && Affiliations.CanInflictDamage( parentType, body.userData.Affiliation ) && ((body.collisionFlags & flameMask) != 0) ) {
							var o = body.userData;
							if ( o != null && (o.interfaces & Interface.HURTABLE) == Interface.HURTABLE )
								o._Hurtable_Hurt( HurtType.FLAME, parent, 0.02f, Vector2.Zero, body.center.Position, body );
						}
					}
				}

				// Above 0.6 normalized time the flame no longer gets convection; it only emits
				// smoke and sparks.
				if ( dt > 0.6f ) {
					if ( !flamesSmoke[i] ) {
						flamesSmoke[i] = true;
						EngineMath.SimpleRand( ref flameSeed );

						// Roughly one flame in ten leaves a smoke puff, with 10% of its velocity
						// and a random angle.
						if ( flameSeed * (1.0f / 4294967296.0f) > 0.9 ) {
							var angle = game.Random.NextFloatRange( 0.0f, 2.0f * (float)Math.PI );
							smoke.AddParticle( flames.positions[i], flames.velocities[i] * 0.1f, angle, flames.userData[i].Value, 1.0f );
						}
					}

					// Sparks are dropped when render plus update time exceeds the threshold, which
					// trims work on slow frames.
					if ( updateTime < flameSparksFramerateThreshold )
						SpawnChildParticles( flames, i, ref childFlameSparkCounter, dt, 1, 3, flameSparks, null, 1.5f );
				} else {
					// The convection direction moves from A toward B as the flame ages, and 2%
					// drag is folded into the acceleration.
					ProcessSingleParticleConvection( Vector2.Lerp( flameVortexDirectionA, flameVortexDirectionB, dt ), flameAcceleration - velocities[i] * 0.02f, normalizedTimes, velocities, directionRandoms, i );
				}
			}

			// Leaves the shared main-thread body buffer empty after the loop.
			tmpBodies.Clear();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		static bool ProcessWaterBoiling( CPUParticleSystem flames, CPUParticleSystem smoke, CPUParticleSystem bubbles, EngineRandom random, int index, ref Body b )
		{
			if ( b != null && (b.collisionFlags & CollisionMask.WATER) != 0 ) {
				var water = b as WaterBody;
				var position = flames.positions[index];
				var velocity = flames.velocities[index];

				if ( water != null )
					water.Splash( position, random.NextFloatRange( -10.0f, 10.0f ), 4.0f );

				flames.KillParticle( index );
				smoke.AddParticle( position, new Vector2( 0.0f, -1.0f ), Color.White, random.NextFloatRange( 0.0f, 2.0f * (float)Math.PI ), null, 1.0f );
				const int BUBBLE_AMOUNT = 5;

				for ( int j = 0; j < BUBBLE_AMOUNT; j++ ) {
					var bubbleScale = random.NextFloatRange( 1.0f, 48f );
					// Each bubble is offset by the normalized velocity plus a point in the unit
					// disc, scaled by 1 to 48. For example, scale 10, velocity (1,0) and disc
					// point (0,0.5) give an offset of (10,5).
					bubbles.AddParticle( position + (velocity.SafeNormalize() + random.InsideUnitCircle()) * bubbleScale, Vector2.Zero, 0, null, 1.0f );
				}

				return true;
			}

			return false;
		}

		#endregion

		#region Smoke and misc

		CPUParticleSystem bubbles;
		CPUParticleSystem rubble;
		CPUParticleSystem waterSplash;
		CPUParticleSystem generic;
		CPUParticleSystem glassShards;
		/// <summary>
		/// Per-bubble inverse depth, indexed by bubble slot and sized to the bubble capacity of
		/// 1000. ProcessBubbles writes it and BubbleDepthScaleCurve reads it.
		/// </summary>
		float[] bubbleInvDepth;

		public CPUParticleSystem Bubbles
		{
			get { return bubbles; }
		}
		public CPUParticleSystem Rubble
		{
			get { return rubble; }
		}
		public CPUParticleSystem WaterSplash
		{
			get { return waterSplash; }
		}
		public CPUParticleSystem Generic
		{
			get { return generic; }
		}
		public CPUParticleSystem GlassShards
		{
			get { return glassShards; }
		}

		/// <summary>
		/// Builds rubble, splashes, generic particles, glass shards and bubbles. The local named
		/// gibs holds rubble sprites; the gibs field is not touched. The inverse-depth array is
		/// created before bubbles so the scale curve can capture it.
		/// </summary>
		void SetupMiscParticles()
		{
			var gibs = game.Engine.Sprites["Particles/rubble"];				
			rubble = new CPUParticleSystem( game, 5000 ) {
				LifeCurve		= new RandomFloat( 2.0f, 4.0f ),
				AccelerationCurve = new Constant<Vector2>( PhysicsSystem.gravity ),
				AnimationCurve	= new RandomSprites( gibs ),
				raycastMask		= CollisionMask.LEVEL_ALL
			};

			var splashSprites = game.Engine.Sprites["Particles/water_splash"];

			waterSplash = new CPUParticleSystem( game, 500 ) {
				LifeCurve		= new RandomFloat( 0.25f, 0.4f ),
				ColorCurve		= new LerpColor( new Color( 0.2f, 0.2f, 0.2f ), Color.Black ),
				AccelerationCurve = new Constant<Vector2>( PhysicsSystem.gravity * 0.1f ),
				AnimationCurve	= new RandomSprites( splashSprites ),
				ScaleCurve		= new VelocityScale(
					splashSprites.Sprite.Width,
					40.0f, 0.0f, 1.0f, 1.0f ),
				DirectionCurve	= new VelocityDirection()
			};

			// Rubble bounces like gibs and is stamped into the level when it dies.
			rubble.OnRaycast += Rubble_OnRaycast;
			rubble.OnDie += Rubble_OnDie;

			generic = new CPUParticleSystem( game, 1000 ) {
				LifeCurve		= new RandomFloat( 0.8f, 1.2f ),
				ColorCurve		= new LerpColor( Color.White, new Color( 1.0f, 1.0f, 1.0f, 0.0f ) ),
				AccelerationCurve = new Constant<Vector2>( PhysicsSystem.gravity ),
			};

			var glassSprites = game.Engine.Sprites["Particles/glass_shards"];

			glassShards = new CPUParticleSystem( game, 500 ) {
				AnimationCurve	= new RandomSprites( glassSprites ),
				LifeCurve		= new RandomFloat( 3.2f, 4.2f ),
				ColorCurve		= new LerpColor( new Color( 1.0f, 1.0f, 1.0f, 0.5f ), new Color( 1.0f, 1.0f, 1.0f, 0.0f ) ),
				AccelerationCurve = new Constant<Vector2>( PhysicsSystem.gravity ),
				ScaleCurve		= new RandomVector2( new Vector2( 0.25f, 0.25f ), new Vector2( 1.0f, 1.0f ) ),
				RotationCurve = new RandomIntCurves( new Rotation( -90.0f ), new Rotation( 90.0f ) ),
				raycastMask		= CollisionMask.LEVEL_ALL
			};

			// Shards shatter on their first contact.
			glassShards.OnRaycast += GlassShards_OnRaycast;

			var sprites = game.Engine.Sprites["Particles/bubble"];

			bubbleInvDepth = new float[1000];

			bubbles = new CPUParticleSystem( game, 1000 ) {
				LifeCurve		= new RandomFloat( 2.0f, 4 ),
				ColorCurve		= new RandomColor( Color.LightGray, Color.White ),
				AccelerationCurve = new AirResistance( 0.0f, Vector2.Zero ),
				AnimationCurve	= new RandomSprites( sprites ),
				raycastMask		= CollisionMask.LEVEL_ALL,
				ScaleCurve		= new BubbleDepthScaleCurve( bubbleInvDepth )
			};

			// Some bubbles pop into a ring of generic particles when they die.
			bubbles.OnDie += Bubbles_OnDie;
		}

		/// <summary>
		/// Only bubbles whose life random is below 0.2 pop. Each pop spawns 8 faint grey particles
		/// on a ring of radius 8 times the bubble's X scale, moving outward.
		/// </summary>
		void Bubbles_OnDie( int index )
		{
			if ( bubbles.lifeRandoms[index] < 0.2f ) {
				var seed = game.Random.Next();
				var position = bubbles.positions[index];
				var scale = bubbles.scale[index];

				// Since lifeRandoms is below 0.2 here, 8 * lifeRandoms is below 1.6, so the offset
				// is 0 or 1.
				var initial = (int)(8.0f * bubbles.lifeRandoms[index]);

				for ( int i = 0; i < 8; i++ ) {
					// Byte angles are 32 apart, giving 0, 32, ..., 224 plus the offset.
					var angle = (byte)((i << 5) + initial);
					var dir = new Vector2( EngineMath.QuickCos( angle ), EngineMath.QuickSin( angle ) );
					var p = position + dir * 8 * scale.X;
					generic.AddParticle( p, dir * 1.5f, new Color( 0.5f, 0.5f, 0.5f, 0.5f ), 0, null, 0.15f );
				}
			}
		}

		/// <summary>
		/// Uses the same 4-unit +Y probe as gibs, but stamps the rubble with its own inherent
		/// colour and adds no filth.
		/// </summary>
		void Rubble_OnDie( int index )
		{
			RaycastResult result;
			var ray = rubble.positions[index];

			if ( game.Physics.Raycast( new Segment( ray, ray + new Vector2( 0.0f, 4.0f ) ), out result ) ) {
				var sprite = rubble.animations[index];

				if ( sprite != null )
					game.Level.ForegroundLayer.DrawSprite( sprite, ray - sprite.Rect.size * 0.5f, rubble.inherentColors[index], SpriteLayerDrawMode.NORMAL );
			}
		}

		/// <summary>
		/// The same bounce as gibs: 80% damping, then a 1.3 reflection factor.
		/// </summary>
		void Rubble_OnRaycast( int index, List<RaycastResult> results )
		{
			var result = results.Min();
			rubble.positions[index] = result.point;
			rubble.velocities[index] *= 0.8f;
			rubble.velocities[index] -= Vector2.Dot( result.normal, rubble.velocities[index] ) * result.normal * 1.3f;
		}

		/// <summary>
		/// Kills the shard and bursts 16 generic particles at its position, pushed along the
		/// surface normal in half the shard's colour.
		/// </summary>
		void GlassShards_OnRaycast( int index, List<RaycastResult> results )
		{
			var result = results.Min();
			glassShards.KillParticle( index );
			generic.Explode( glassShards.positions[index], 16, 1.5f, result.normal * 1.5f, glassShards.inherentColors[index] * 0.5f, 0.5f, 1 );
		}

		/// <summary>
		/// ProcessBubbles runs bubbles.Update itself, so bubbles are not updated directly here.
		/// </summary>
		void UpdateMisc()
		{
			rubble.Update();
			waterSplash.Update();
			generic.Update();
			glassShards.Update();
			ProcessBubbles();
		}


		/// <summary>
		/// Updates bubbles, then handles each one. Outside water, most bubbles are killed, and the
		/// rest slow down vertically and creep toward the surface size. In water, the bubble
		/// wobbles and its inverse depth is recomputed. When the inverse depth first rises above
		/// 0.5, it splashes the surface.
		/// </summary>
		void ProcessBubbles()
		{
			if ( bubbles.UsedParticles == 0 )
				return;

			var time = game.Engine.time;
			// count is read before Update, so the loop covers the slots that were live before this
			// step.
			var count = bubbles.UsedParticles;
			var normalizedTimes = bubbles.normalizedTimes;
			var positions = bubbles.positions;
			var directionRandoms = bubbles.directionRandoms;
			var velocities = bubbles.velocities;
			var bubbleScales = bubbles.scale;
			var lifeRandoms = bubbles.lifeRandoms;
			var bubbleTrajectoryA = new Vector2( 1.0f, 0.02f ).SafeNormalize();
			var bubbleTrajectoryB = new Vector2( 1.0f, -0.02f ).SafeNormalize();
			// Constant push of (0, -0.02) passed as the acceleration to convection.
			var bubbleAccel = -Vector2.UnitY * 0.02f;
			var physics = game.Physics;

			bubbles.Update();

			for ( int i = 0; i < count; i++ ) {
				var nt = normalizedTimes[i];
				var liferand = lifeRandoms[i];
				// Null when the point is not in water or the water body is not a WaterBody.
				var medium = physics.IsPointObscured( positions[i], CollisionMask.WATER ) as WaterBody;

				if ( medium == null ) {
					// Bubbles with a life random above 0.1 die at once out of water; the rest stay
					// on with damped vertical speed and a slowly rising inverse depth.
					if ( liferand > 0.1f )
						bubbles.KillParticle( i );
					else {
						velocities[i].Y *= 0.98f;
						bubbleInvDepth[i] += 0.001f;
					}

					continue;
				}

				// The sine of 30 times normalized time swings the blend between the two
				// trajectories. Negative sine values push the Lerp past A, away from B.
				var trajectory = Vector2.Lerp( bubbleTrajectoryA, bubbleTrajectoryB, EngineMath.QuickSin( (double)(nt * 30) ) );
				var position = positions[i];
				var wave = medium.GetWave( position );

				// Inverse depth is 50 / (depth below the wavy surface + 95). At depth 0 that is
				// about 0.526, and at depth 5 it is exactly 0.5, so values above 0.5 mean the
				// bubble is within about 5 units of the surface.
				var newInverseBubbleDepth = 50.0f / (Math.Max( 0.0f, position.Y - medium.AABB.minY - wave.Y ) + 95.0f);
				var previousInverseBubbleDepth = bubbleInvDepth[i];

				if ( newInverseBubbleDepth > 0.5f ) {
					var pos = positions[i];

					// The previous value is compared so the splash fires only on the frame the
					// bubble crosses into the surface band.
					if ( previousInverseBubbleDepth <= 0.5f )
						medium.Splash( pos, 0.25f, 8 );
				}

				ProcessSingleParticleConvection(
					trajectory,
					bubbleAccel,
					normalizedTimes, velocities, directionRandoms, i );

				bubbleInvDepth[i] = newInverseBubbleDepth;
			}
		}

		void DrawMisc( BatchManager batches )
		{
			rubble.Draw( batches );
			generic.Draw( batches );
			glassShards.Draw( batches );
		}

		/// <summary>
		/// Splashes and bubbles are drawn with additive blending.
		/// </summary>
		void DrawMiscAdditive( BatchManager batches )
		{
			waterSplash.Draw( batches );
			bubbles.Draw( batches );
		}

		#endregion

		#region Weapon particles

		CPUParticleSystem bullets;
		CPUParticleSystem buckshot;
		CPUParticleSystem bulletImpactSmoke;

		CPUParticleSystem casings;
		CPUParticleSystem shotgunShells;

		CPUParticleSystem minigunFlameCone;
		CPUParticleSystem machineGunFlameCone;
		CPUParticleSystem pistolFlameCone;

		SoundDescription casingSound;
		SoundDescription shellSound;

		public CPUParticleSystem BulletImpactSmoke
		{
			get { return bulletImpactSmoke; }
		}
		public CPUParticleSystem Bullets
		{
			get { return bullets; }
		}
		public CPUParticleSystem Buckshot
		{
			get { return buckshot; }
		}
		public CPUParticleSystem Casings
		{
			get { return casings; }
		}
		public CPUParticleSystem ShotgunShells
		{
			get { return shotgunShells; }
		}
		public CPUParticleSystem MachineGunFlameCone
		{
			get { return machineGunFlameCone; }
		}
		public CPUParticleSystem MinigunFlameCone
		{
			get { return minigunFlameCone; }
		}
		public CPUParticleSystem PistolFlameCone
		{
			get { return pistolFlameCone; }
		}

		/// <summary>
		/// Builds the projectile, shell, muzzle-flash and impact-smoke systems. Bullets and
		/// buckshot hit corpses, animals, destructible background and level geometry, while casings
		/// and shells collide only with animals, corpses and solid debris.
		/// </summary>
		void SetupWeaponParticles()
		{
			var bulletSprites = game.Engine.Sprites["Particles/bullet"];

			bullets = new CPUParticleSystem( game, 500 ) {
				LifeCurve		= new Constant<float>( 1.0f ),
				ColorCurve		= new RandomColor( Color.DarkGray, Color.White ),
				AnimationCurve	= new SpriteAnimation(
					bulletSprites,
					SpriteCurveMode.FORWARD ),
				ScaleCurve		= new VelocityScale(
					bulletSprites.Sprite.Width,
					1.2f, 90.0f, 1.0f, 1.0f ),
				DirectionCurve	= new VelocityDirection(),
				raycastMode		= RaycastMode.BLOCKED_CHECK_IT_FIRST,
				raycastMask		=
					CollisionMask.CORPSE |
					CollisionMask.ANIMAL |
					CollisionMask.DESTRUCTIBLE_BG |
					CollisionMask.LEVEL_ALL
			};

			bullets.OnRaycast += Bullets_OnRaycast;

			var buckshotSprites = game.Engine.Sprites["Particles/buckshot"];

			buckshot = new CPUParticleSystem( game, 500 ) {
				LifeCurve		= new Constant<float>( 1.0f ),
				ColorCurve		= new RandomColor( Color.DarkGray, Color.White ),
				AnimationCurve	= new SpriteAnimation(
					buckshotSprites,
					SpriteCurveMode.FORWARD ),
				ScaleCurve		= new Constant<Vector2>( Vector2.One ),
				DirectionCurve	= new VelocityDirection(),
				raycastMode		= RaycastMode.BLOCKED_CHECK_IT_FIRST,
				raycastMask		=
					CollisionMask.CORPSE |
					CollisionMask.ANIMAL |
					CollisionMask.DESTRUCTIBLE_BG |
					CollisionMask.LEVEL_ALL
			};

			buckshot.OnRaycast += Buckshot_OnRaycast;

			casingSound = game.SoundSystem.FindSoundDescription( "sounds/particles/brass_case" );
			var casingSprites = game.Engine.Sprites["Particles/casings"];

			// The CasingAnimation size of 500 matches this system's capacity, so every slot has a
			// frame entry.
			casings = new CPUParticleSystem( game, 500 ) {
				LifeCurve		= new Constant<float>( 4 ),
				AnimationCurve	= new CasingAnimation( casingSprites, 500 ),
				AccelerationCurve = new Constant<Vector2>( PhysicsSystem.gravity ),
				raycastMode		= RaycastMode.BLOCKED_CHECK_IT_FIRST,
				raycastMask		=
					CollisionMask.ANIMAL |
					CollisionMask.CORPSE |
					CollisionMask.LEVEL_SOLID_DEBRIS
			};

			casings.OnRaycast += Casings_OnRaycast;
			casings.OnDie += Casings_OnDie;

			shellSound = game.SoundSystem.FindSoundDescription( "sounds/particles/12gauge" );

			var shotgunShellSprites = game.Engine.Sprites["Particles/shotgun_shell"];

			shotgunShells = new CPUParticleSystem( game, 500 ) {
				LifeCurve		= new Constant<float>( 4 ),
				AnimationCurve	= new CasingAnimation( shotgunShellSprites, 500 ),
				AccelerationCurve = new Constant<Vector2>( PhysicsSystem.gravity ),
				raycastMode		= RaycastMode.BLOCKED_CHECK_IT_FIRST,
				raycastMask		=
					CollisionMask.ANIMAL |
					CollisionMask.CORPSE |
					CollisionMask.LEVEL_SOLID_DEBRIS
			};

			shotgunShells.OnRaycast += Shells_OnRaycast;
			shotgunShells.OnDie += Shells_OnDie;

			// Muzzle flashes live for only 0.03 and pick a random sprite, so each shot shows one
			// brief frame.
			minigunFlameCone = new CPUParticleSystem( game, 50 ) {
				LifeCurve		= new Constant<float>( 0.03f ),
				AnimationCurve	= new RandomSprites( game.Engine.Sprites["Particles/minigun_flame_cone"] ),
				ColorCurve		= new Constant<Color>( Color.White ),
			};

			bulletImpactSmoke = new CPUParticleSystem( game, 200 ) {
				LifeCurve		= new Constant<float>( 0.8f ),
				AnimationCurve	= new SpriteAnimation( game.Engine.Sprites["Particles/bullet_impact_smoke"], SpriteCurveMode.FORWARD ),
				ColorCurve		= new Constant<Color>( Color.White ),
				ScaleCurve		= new Constant<Vector2>( new Vector2( 2, 2 ) )
			};

			machineGunFlameCone = new CPUParticleSystem( game, 50 ) {
				LifeCurve		= new Constant<float>( 0.03f ),
				AnimationCurve	= new RandomSprites( game.Engine.Sprites["Particles/flame_cone"] ),
				ColorCurve		= new Constant<Color>( Color.White ),
			};

			pistolFlameCone = new CPUParticleSystem( game, 50 ) {
				LifeCurve		= new Constant<float>( 0.03f ),
				AnimationCurve	= new RandomSprites( game.Engine.Sprites["Particles/pistol_flame_cone"] ),
				ColorCurve		= new Constant<Color>( Color.White ),
			};
		}

		/// <summary>
		/// Casings use a shorter 2-unit probe than gibs, and they stamp in plain white when
		/// something lies below.
		/// </summary>
		void Casings_OnDie( int index )
		{
			RaycastResult result;
			var ray = casings.positions[index];

			if ( game.Physics.Raycast( new Segment( ray, ray + new Vector2( 0.0f, 2.0f ) ), out result ) ) {
				var sprite = casings.animations[index];

				if ( sprite != null )
					game.Level.ForegroundLayer.DrawSprite( sprite, ray - sprite.Rect.size * 0.5f, Color.White, SpriteLayerDrawMode.NORMAL );
			}
		}

		/// <summary>
		/// Plays a click only above speed 1.2, at volume 0.5 plus 0.1 per unit over that; for
		/// example, speed 3.2 gives 0.7. A fast casing is lifted one unit off the surface, a slow
		/// one rests on the hit point. The velocity keeps 90%, then reflects with factor 1.6.
		/// </summary>
		void Casings_OnRaycast( int index, List<RaycastResult> results )
		{
			var result = results.Min();
			var speed = casings.velocities[index].Length();

			if ( speed > 1.2f )
				game.SoundSystem.PlayOneShot( casings.positions[index], 0.5f + (speed - 1.2f) * 0.1f, casingSound );

			casings.positions[index] = result.point + (speed > 1.2f ? result.normal : Vector2.Zero);
			casings.velocities[index] *= 0.9f;
			casings.velocities[index] -= Vector2.Dot( result.normal, casings.velocities[index] ) * result.normal * 1.6f;
		}

		/// <summary>
		/// Mirrors Casings_OnDie for shotgun shells.
		/// </summary>
		void Shells_OnDie( int index )
		{
			RaycastResult result;
			var ray = shotgunShells.positions[index];

			if ( game.Physics.Raycast( new Segment( ray, ray + new Vector2( 0.0f, 2.0f ) ), out result ) ) {
				var sprite = shotgunShells.animations[index];

				if ( sprite != null )
					game.Level.ForegroundLayer.DrawSprite( sprite, ray - sprite.Rect.size * 0.5f, Color.White, SpriteLayerDrawMode.NORMAL );
			}
		}

		/// <summary>
		/// Mirrors Casings_OnRaycast with the shell sound.
		/// </summary>
		void Shells_OnRaycast( int index, List<RaycastResult> results )
		{
			var result = results.Min();
			var speed = shotgunShells.velocities[index].Length();

			if ( speed > 1.2f )
				game.SoundSystem.PlayOneShot( shotgunShells.positions[index], 0.5f + (speed - 1.2f) * 0.1f, shellSound );

			shotgunShells.positions[index] = result.point + (speed > 1.2f ? result.normal : Vector2.Zero);
			shotgunShells.velocities[index] *= 0.9f;
			shotgunShells.velocities[index] -= Vector2.Dot( result.normal, shotgunShells.velocities[index] ) * result.normal * 1.6f;
		}

		/// <summary>
		/// Bullets deal 3 damage with base force and never split corpses.
		/// </summary>
		void Bullets_OnRaycast( int index, List<RaycastResult> results )
		{
			RaycastBullets( bullets, index, results, 3, 1, false );
		}

		/// <summary>
		/// Buckshot deals 7 damage with 1.5 times the force and enables the close-range splitting
		/// effects.
		/// </summary>
		void Buckshot_OnRaycast( int index, List<RaycastResult> results )
		{
			RaycastBullets( buckshot, index, results, 7, 1.5f, true );
		}

		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		private void RaycastBullets( CPUParticleSystem bullets, int index, List<RaycastResult> results, float hurt, float forceMul, bool splitCorpses )
		{
			RaycastResult result = default(RaycastResult);
			var parent = bullets.userData[index].Value;
			uint parentType = parent != null ? parent.Affiliation : 0;
			var layer = game.Level.ForegroundLayer;
			// Sort the results before processing them, so the bullet velocity won't desync depending on underlying algorithm quirks.
			results.Sort( RaycastResult.comparison );

			for ( int i = 0, length = results.Count; i < length; i++ ) {
				var candidate = results[i];

				if ( candidate.body == null || candidate.body.userData == null || Affiliations.CanInflictDamage( parentType, candidate.body.userData.Affiliation ) ) {
					result = candidate;

					// Check if the bullet has collided with a body that is not part of the level
					if ( result.body != null && (result.body.collisionFlags & CollisionMask.LEVEL_ALL) == 0 ) {
						var o = result.body.userData;

						// See if it has collided with an object that is hurtable
						if ( o != null && (o.interfaces & Interface.HURTABLE) == Interface.HURTABLE ) {
							// Force is the velocity's normal component, normalized and scaled by
							// 0.4 times forceMul; buckshot therefore pushes with length 0.6.
							var force = (result.normal * Vector2.Dot( result.normal, bullets.velocities[index] )).SafeNormalize() * 0.4f * forceMul;
							o._Hurtable_Hurt( HurtType.MACHINE_GUN, parent, hurt, force, result.point, result.body );

							if ( splitCorpses ) {
								// The thresholds 0.04 and 0.06 on normalized time limit the strong
								// effects to hits early in the projectile's life.
								var normalizedTime = bullets.normalizedTimes[index];

								{
									var shotgunHittable = o as Obstacle;
									// Weak obstacles (Strength up to 1) take a force multiplied by
									// twice their Count. The last argument is true only for the
									// earliest hits.
									if ( shotgunHittable != null && shotgunHittable.Strength <= 1 )
										shotgunHittable.ShotgunImpact( result.point, force * shotgunHittable.Count * 2, normalizedTime < 0.04f );
								}

								if ( normalizedTime < 0.04f ) {
									var shotgunDoor = o as PlainDoor;
									if ( shotgunDoor != null && shotgunDoor.Strength <= 1 )
										shotgunDoor.Destroy( result.body, force * 16.0f );
								}

								if ( normalizedTime < 0.06f ) {
									if ( (o.interfaces & Interface.CORPSE_PART) == Interface.CORPSE_PART ) {
										// The CORPSE_PART flag is what allows this cast.
										var corpse = ((Corpse.Part)o).parentCorpse;

										// The order of checks decides the effect: the severed head
										// body first, then lower or middle body cuts the corpse in
										// half if it is not already cut, then the upper body
										// severs the head if it is still attached.
										if ( corpse.IsDevourable ) {
											if ( corpse.SeveredHead == result.body )
												corpse.SevereAndDestroyHead( force * 6.0f );
											else if ( (corpse.BodyLower == result.body || corpse.BodyMiddle == result.body) && !corpse.IsCutInHalf ) {
												corpse.CutInHalf();
												corpse.AddForce( force * 2.0f );
											} else if ( !corpse.IsHeadSevered && corpse.BodyUpper == result.body ) {
												corpse.SevereAndDestroyHead( force * 6.0f );
											}
										}
									}

									if ( (o.interfaces & Interface.CHARACTER) == Interface.CHARACTER ) {
										o._Character_FallDown( HurtType.MACHINE_GUN, force * 2 );
									}
								}
							}

							// A target that does not absorb the hit lets the projectile continue
							// to the next hit in the list.
							if ( o._Hurtable_AbsorbsDamage( HurtType.MACHINE_GUN, result.body ) ) {
								// hack to see if it has collided with an object that has a material
								if ( (o.interfaces & Interface.MATERIAL) == Interface.MATERIAL ) {
									var material = o._Material_GetMaterial;
									materials.PlayBulletImpactSound( result.point, material );
									materials.SpawnBulletImpactParticles( result.point, result.normal, material );
								}

								bullets.positions[index] = result.point;
								bullets.KillParticle( index );
								return;
							}
						} else {
							// Non-hurtable objects count as METAL unless they report their own
							// material.
							var material = MaterialType.METAL;

							if ( o != null && (o.interfaces & Interface.MATERIAL) == Interface.MATERIAL )
								material = o._Material_GetMaterial;

							materials.PlayBulletImpactSound( result.point, material );
							materials.SpawnBulletImpactParticles( result.point, result.normal, material );

							bullets.positions[index] = result.point;
							bullets.KillParticle( index );
							return;
						}
					} else {
						LayerTileData data; int tileX, tileY;
						// The tile is looked up 4 units behind the surface, against the normal, so
						// the probe lands inside the struck tile. Without a tile, no sound or
						// particles play, but the projectile is still killed.
						if ( layer.GetTileFromPosition( result.point - result.normal * 4, out data, out tileX, out tileY ) ) {
							materials.PlayBulletImpactSound( result.point, data.material );
							materials.SpawnBulletImpactParticles( result.point, result.normal, data.material );
						}

						bullets.positions[index] = result.point;
						bullets.KillParticle( index );
						return;
					}
				}
			}
		}

		/// <summary>
		/// Every weapon system is advanced by its own curves and raycast handlers only; none needs
		/// a post-pass.
		/// </summary>
		void UpdateWeaponParticles()
		{
			bullets.Update();
			buckshot.Update();
			casings.Update();
			shotgunShells.Update();
			machineGunFlameCone.Update();
			pistolFlameCone.Update();
			minigunFlameCone.Update();
			bulletImpactSmoke.Update();
		}

		/// <summary>
		/// Casings and shells are drawn in the pixel batch that Draw opens.
		/// </summary>
		void DrawWeaponParticles( BatchManager batches )
		{
			casings.Draw( batches );
			shotgunShells.Draw( batches );
		}

		/// <summary>
		/// Drawn inside the linear-sampled batch that DrawSmoke opens.
		/// </summary>
		public void DrawWeaponParticlesSmoke( BatchManager batches )
		{
			bulletImpactSmoke.Draw( batches );
		}

		/// <summary>
		/// Projectiles and muzzle flashes are drawn in the additive batch that DrawAdditive opens.
		/// </summary>
		void DrawWeaponParticlesAdditive( BatchManager batches )
		{
			bullets.Draw( batches );
			buckshot.Draw( batches );
			machineGunFlameCone.Draw( batches );
			pistolFlameCone.Draw( batches );
			minigunFlameCone.Draw( batches );
		}

		#endregion

		readonly MaterialSystem materials;
		/// <summary>
		/// Shared body list taken from the game's main-thread buffers; ProcessFlameParticles fills
		/// it and clears it again.
		/// </summary>
		readonly List<Body> tmpBodies;

		/// <summary>
		/// Flames run first, so bubbles and smoke created by boiling are advanced in the same frame
		/// when misc and smoke update afterwards.
		/// </summary>
		public void Update()
		{
			UpdateFlameParticles();
			UpdateWeaponParticles();
			UpdateBlood();
			UpdateDischarge();
			UpdateMisc();
		}

		/// <summary>
		/// Normal-blended pixel pass: misc debris, then shells, then blood and gibs on top.
		/// </summary>
		public void Draw( BatchManager batches )
		{
			batches.BeginFastSpritePixel();
			DrawMisc( batches );
			DrawWeaponParticles( batches );
			DrawBlood( batches );
			batches.EndFastSpritePixel();
		}

		/// <summary>
		/// Switches sampler 0 to linear clamping for soft smoke, then sets it to PointClamp
		/// afterwards.
		/// </summary>
		public void DrawSmoke( BatchManager batches )
		{
			game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
			batches.BeginFastSprite();
			DrawFlameParticlesSmoke( batches );
			DrawWeaponParticlesSmoke( batches );
			batches.EndFastSprite();
			game.Engine.GraphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
		}

		/// <summary>
		/// Switches to additive blending for fire, projectiles, lightning and splashes, then sets
		/// AlphaBlend afterwards.
		/// </summary>
		public void DrawAdditive( BatchManager batches )
		{
			game.Engine.GraphicsDevice.BlendState = BlendState.Additive;
			batches.BeginFastSpritePixel();
			DrawFlameParticlesAdditive( batches );
			DrawWeaponParticlesAdditive( batches );
			DrawDischarge( batches );
			DrawMiscAdditive( batches );
			batches.EndFastSpritePixel();
			game.Engine.GraphicsDevice.BlendState = BlendState.AlphaBlend;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private bool SpawnChildParticles( CPUParticleSystem parent, int index, ref int counter, float normalizedTime, ulong emitBits, int soundBits, CPUParticleSystem childParticles, SoundDescription birthSound = null, float velocityScaler = 1.0f )
		{
			if ( childParticles != null && normalizedTime > 0.15f && (game.Engine.CurrentPhysicsFrame & emitBits) == 0 ) {
				if ( birthSound != null && ((index + (counter)) & soundBits) == 0 )
					game.SoundSystem.PlayOneShot( parent.positions[index], 1.0f, birthSound );

				counter = (counter + 1) % soundBits;

				var velocity = parent.velocities[index] * velocityScaler;

				childParticles.AddParticle(
					parent.positions[index] - velocity.SafeNormalize(),
					velocity * 0.7f + game.Random.InsideUnitCircle() * 0.7f,
					game.Random.NextFloatRange( 0.0f, 2.0f * (float)Math.PI ),
					parent.userData[index].Value, 1.0f );

				return true;
			}

			return false;
		}

		/// <summary>
		/// Applies the single-particle convection step to every live particle with the same
		/// direction and acceleration.
		/// </summary>
		private static void ProcessConvection( CPUParticleSystem particles, Vector2 convectionDirection, Vector2 acceleration )
		{
			int count = particles.UsedParticles;

			var normalizedTimes = particles.normalizedTimes;
			var velocities = particles.velocities;
			var directionRandoms = particles.directionRandoms;

			for ( int i = 0; i < count; i++ )
				ProcessSingleParticleConvection( convectionDirection, acceleration, normalizedTimes, velocities, directionRandoms, i );
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static void ProcessSingleParticleConvection( Vector2 convectionDirection, Vector2 acceleration, float[] normalizedTimes, Vector2[] velocities, float[] directionRandoms, int index )
		{
			var convectionDir = Vector2.Lerp( convectionDirection, new Vector2( convectionDirection.X, -convectionDirection.Y ), directionRandoms[index] ).SafeNormalize();
			var flipAcceleration = -velocities[index];
			var newVelocity = velocities[index].ComplexMul( convectionDir ) + flipAcceleration;
			velocities[index] = velocities[index] + flipAcceleration * 0.01f + newVelocity * normalizedTimes[index] + acceleration;
		}
	}
}
