/*
 * Simulates one rectangular pool of water, or of goo when it is a hot spring, and draws it as a
 * wavy, textured triangle strip. Initialize or InitializeForLoad builds the wave body, the vertex
 * array, the shader parameters and the sounds from the init fields. Each Update reads the target
 * level from the circuit state, sweeps the level toward it, and adds wind swells, goo tentacles
 * and spray. Draw then bends the top vertices to the interpolated wave heights. Collisions from
 * the body play splash sounds scaled by impact energy. Data saves and restores the fields that
 * rebuild this setup.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Physics;
using Monster.Common;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.Sounds;
using Monster.HotReload;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Logic;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
	public class Water : GameObject, ISaveable
	{
		/// <summary>
		/// Saves and restores a Water's level sweep, its physical point and its construction
		/// parameters.
		/// </summary>
		public class Data : DataModel<Water>
		{
			public Data() { }

			[BindData( DataBindMode.POST_INIT )]
			public SaveState.CopiedData.PhysicalPointSmall point = new SaveState.CopiedData.PhysicalPointSmall();

			[BindData( DataBindMode.POST_INIT )]
			public SaveState.CopiedData.SweepFloat level = new SaveState.CopiedData.SweepFloat();

			[BindData( DataBindMode.PRE_INIT )]
			public float oldLevel;

			[BindData( DataBindMode.PRE_INIT )]
			public float initWidth;

			[BindData( DataBindMode.PRE_INIT )]
			public float initHeight;

			[BindData( DataBindMode.PRE_INIT )]
			public Vector2 initPosition;

			[BindData( DataBindMode.PRE_INIT )]
			public float levelChange;

			[BindData( DataBindMode.PRE_INIT )]
			public float levelChangeSpeed;

			[BindData( DataBindMode.PRE_INIT )]
			public float windMultiplier;

			[BindData( DataBindMode.PRE_INIT )]
			public bool isHotSpring;

			[BindData( DataBindMode.PRE_INIT )]
			public Ref state; //Value of circuit

			public override void OnSave( DataInstances instances, Water water )
			{
				SaveData( instances, water );
			}

			/// <summary>
			/// Once the saved level is restored, UpdateWaterSize rebuilds the rectangle, the body
			/// and the texture coordinates, so the reloaded water takes its saved height and not
			/// its construction height.
			/// </summary>
			public override void OnLoad( DataInstances instances, GameSystem game, Water water )
			{
				LoadData( instances, game, water );
				water.UpdateWaterSize();
			}
		}

		/// <summary>
		/// 0.9 seconds in ticks; a body that splashed within this span makes no new splash sound.
		/// </summary>
		private const long splashCooldown = TimeSpan.TicksPerSecond * 9 / 10;

		public Color Color
		{
			get => new Color( colorV4 );
			set => colorV4 = value.ToVector4();
		}

		public bool IsHotSpring => isHotSpring;

		private GameSystem game;

		private PhysicalPoint point;
		private WaterBody body;
		public override Body _HasBody_OwnBody => body;

		private FloatRect rect;

		private State state;

		private VertexPositionNormalTexture[] waterPoints;

		static readonly RasterizerState rasterizerState = BatchManager.cullNoneScissorTestRasterizerState;

		private SoundDescription waterSplash;
		private SoundDescription waterIn;
		private SoundDescription waterOut;
		private SoundDescription strongSplashStrong;
		private SoundDescription waterLevelChangeSound;
		private int waterLevelSoundActionParameter;
		private static readonly SoundPath waterLevelSoundActionPath = "action";

		private HotReloadMonoAsset<Effect> waterEffect;

		private EffectParameter matrixParameter;
		private EffectParameter textureParameter;
		private EffectParameter colorParameter;
		private EffectParameter colorHighlightParameter;
		private EffectParameter timeParameter;

		private HotReloadMonoAsset<Texture2D> lightEffects;

		private SweepFloat level;
		private float levelChange;
		private float startingPositionY;
		private float startingSizeY;
		float oldLevel;
		float levelChangeSpeed;
		float initWidth;
		float initHeight;
		Vector2 initPosition;

		private bool isHotSpring;
		private double swellTime = 0;
		private float windMultiplier;

		/// <summary>
		/// Tint passed to the shader's Color parameter; Color converts to and from it.
		/// </summary>
		private Vector4 colorV4;
		private int pointCount;
		/// <summary>
		/// Random state for the hot-spring tentacles: nextTentacle is the physics frame of the next
		/// one and tentaclePosition the wave index it pulls, with -1 meaning no index has been
		/// picked yet.
		/// </summary>
		private uint tentacleSeed;
		private ulong nextTentacle;
		private int tentaclePosition;
		private TimeTracker tentacleTracker;
		private readonly CollisionEvent onCollisionEventHandler;
		private SoundSource waterLevelSource;

		/// <summary>
		/// The handler is stored once, so the same delegate instance is the one attached to the
		/// body.
		/// </summary>
		public Water() : base( 1088u )
		{
			onCollisionEventHandler = Body_OnCollision;
		}

		/// <summary>
		/// Reads initPosition, initWidth, initHeight, levelChange and the other init fields without
		/// setting them, so they must already hold the loaded values.
		/// </summary>
		public void InitializeForLoad( GameSystem system )
		{
			InitializeCore( system );
		}

		public Water Initialize( GameSystem system, Vector2 position, float width, float height, float levelChange, float levelChangeSpeed, bool isHotSpring, float windMultiplier )
		{
			this.levelChangeSpeed = levelChangeSpeed;
			this.isHotSpring = isHotSpring;
			this.windMultiplier = windMultiplier;
			initPosition = position;
			initWidth = width;
			initHeight = height;

			this.levelChange = levelChange;
			InitializeCore( system );
			this.oldLevel = this.level.current;

			// Other circuit logic drives this boolean node; Update reads its Value as the level
			// target.
			state = system.Circuit.State( false );

			return this;
		}

		void InitializeCore( GameSystem system )
		{
			game = system;

			// The physical point sits at the center of the initial rectangle.
			point = new PhysicalPoint( initPosition + new Vector2( initWidth * 0.5f, initHeight * 0.5f ), 1, 1, 1 );

			body = new WaterBody( system.Physics, point, initWidth, initHeight )
			{
				collisionFlags = CollisionMask.ENVIRONMENT,
				collideWith = CollisionMask.ALL,
				IsDynamic = false,
				userData = this
			};
			aabb = body.AABB;
			// The culling box reaches 32 pixels past the body's minY, so waves or spray near that
			// edge still count as visible.
			aabb.minY -= 32f;

			body.OnCollision += onCollisionEventHandler;
			body.Activate();

			// Each wave point after the first adds one top and one bottom vertex. With 65 wave
			// points, pointCount is 128 and the array holds 130 vertices: vertex 0, then 128
			// alternating ones, then the closing one.
			pointCount = ( body.wavePoints.Length - 1 ) * 2;
			waterPoints = new VertexPositionNormalTexture[pointCount + 2];
			waterLevelSource = new SoundSource( game.SoundSystem, game.AISoundSystem );

			lightEffects = isHotSpring
				? system.Engine.HotReloadManager.LoadWatched<Texture2D>( "Textures/Goo" )
				: system.Engine.HotReloadManager.LoadWatched<Texture2D>( "Textures/Water" );

			// The horizontal texture span in texture widths, taking wave points as 4 pixels apart.
			// For example, 65 points over a 128-pixel texture gives 260/128, about 2.03, and the
			// LinearWrap sampler set in Draw repeats the texture.
			float texCoordY = ( body.wavePoints.Length * 4 ) / (float)lightEffects.Asset.Width;
			float normalY = initHeight / lightEffects.Asset.Height;
			//Top
			waterPoints[0].Position = new Vector3( initPosition.X, initPosition.Y + initHeight, 0 );
			waterPoints[0].Normal = new Vector3( 0, normalY, 0 );
			waterPoints[0].TextureCoordinate = new Vector2( 0, normalY );

			//First point is top left, next body is top middle, then second it bottom left, next is bottom middle
			for( int i = 1; i <= pointCount; )
			{
				// Odd vertices are tops at x = 4 per wave point; even vertices are bottoms 2
				// pixels further right. Draw later moves the odd ones to follow the waves.
				waterPoints[i].Position = new Vector3( initPosition.X + 4 * (i - 1) * 0.5f, initPosition.Y, 0 );
				waterPoints[i].Normal = new Vector3( (texCoordY * ( i - 1 ) / pointCount), 0, 0 );
				// In C# the array index is evaluated before the right side, so i++ picks the
				// current slot and the right-hand (i - 1) equals that slot's old i. Texture X
				// therefore matches the Normal X.
				waterPoints[i++].TextureCoordinate = new Vector2( (texCoordY * ( i - 1 ) / pointCount), 0 );
				waterPoints[i].Position = new Vector3( initPosition.X + 4 * (i - 1) * 0.5f, initPosition.Y + initHeight, 0 );
				waterPoints[i].Normal = new Vector3( (texCoordY * ( i - 1 ) / pointCount), normalY, 0 );
				waterPoints[i++].TextureCoordinate = new Vector2( (texCoordY * ( i - 1 ) / pointCount), normalY );
			}
			//Last point is a copy of the first body point
			waterPoints[pointCount + 1].Position = new Vector3( initPosition.X + 4 * pointCount * 0.5f, initPosition.Y, 0 );
			waterPoints[pointCount + 1].Normal = new Vector3( texCoordY, 0, 0 );
			waterPoints[pointCount + 1].TextureCoordinate = new Vector2( texCoordY, 0 );

			rect = new FloatRect( initPosition, new Vector2( initWidth, initHeight ) );

			waterEffect = system.Engine.HotReloadManager.LoadWatched<Effect>( "Effects/Objects/Water" );
			waterEffect.OnHotReload += WaterEffect_OnHotReload;
			// Called once directly so the parameters are fetched before any hot reload happens.
			WaterEffect_OnHotReload( waterEffect );

			// The level sweeps as a fraction of levelChange, so the speed is divided by
			// levelChange to become fractions per second. For example, speed 32 with levelChange
			// 64 takes 2 seconds to go from 0 to 1.
			level = new SweepFloat( system.Engine, 0, Math.Abs( levelChangeSpeed / levelChange ) );
			tentacleTracker = new TimeTracker( system.Engine, 1.0f );

			startingPositionY = rect.position.Y;
			startingSizeY = rect.size.Y;

			waterSplash = system.SoundSystem.FindSoundDescription( "sounds/water/water_splash" );
			waterIn = system.SoundSystem.FindSoundDescription( "sounds/water/water_in" );
			waterOut = system.SoundSystem.FindSoundDescription( "sounds/water/water_out" );
			strongSplashStrong = system.SoundSystem.FindSoundDescription( "sounds/water/water_splash_strong" );
			waterLevelChangeSound = system.SoundSystem.FindSoundDescription( "sounds/water/water_fill_in" );

			if( isHotSpring )
			{
				body.waveDissipation = 0.95f;
				body.waveSpeed = 0.05f;
				body.viscosity = 3;
				body.fluidType = FluidType.GOO;

				//Tentacle thingies
				tentacleSeed = EngineMath.ValidateSeed( (uint)system.Random.Next() );
				EngineMath.SimpleRand( ref tentacleSeed );
				// 2.3283064365386962890625E-10 is 2^-32, which maps the uint seed into [0, 1). The
				// first tentacle comes 120 to 360 physics frames from now.
				nextTentacle = system.Engine.CurrentPhysicsFrame + 120 + (ulong)( 240 * ( tentacleSeed * 2.3283064365386962890625E-10 ) );
			}

			colorV4 = isHotSpring ? new Vector4( 0.2f, 0.08f, 0.1f, 0.3f ) : new Vector4( 0.0f, 0.05f, 0.1f, 0.3f );
		}

		/// <summary>
		/// Runs 180 swell and wave steps at once when wind is blowing and the water is on screen,
		/// so the surface starts already rolling and not flat.
		/// </summary>
		public void PrecomputeSwells()
		{
			if( windMultiplier != 0 && game.Weather.wind != 0 && game.Camera.IsVisible( body.AABB ) )
			{
				body.ClearWaves();
				double time = game.Engine.time - 3;
				for( int i = 0; i < 3 * 60; i++ )
				{
					time += 0;
					ProcessSwells( time );
					body.UpdateWaves();
				}

			}
		}

		public AABB AABB => aabb;
		AABB aabb;

		/// <summary>
		/// Picks a splash sound from the impact's kinetic energy and marks the colliding body with
		/// LastTimeSubmerged, which starts the splashCooldown.
		/// </summary>
		void Body_OnCollision( BodyCollision bc )
		{
			long timeTicks = game.Engine.timeTicks;

			//Sometimes this triggers during pauses because the bodies keep velocity during pause or something
			//So this is a workaround
			if( timeTicks - game.Engine.modeTimeTicks < TimeSpan.TicksPerSecond )
				return;

			//Don't trigger if this body is in water or just was
			if( timeTicks < bc.b.LastTimeSubmerged + splashCooldown || body.AABB.Height < 5 ) //Something has gone wrong with the body
				return;

			//Don't trigger if we received a lot of fluid submergence
			if( bc.b.FluidSubmergence.depth < 20 )
			{
				Vector2 soundPoint = new Vector2( bc.b.center.Position.X, body.AABB.minY );
				Vector2 velocityDifference = bc.velocityDifference;
				// While the level is sweeping, its speed adds to the vertical relative velocity.
				velocityDifference.Y += ( level.current != level.target ? level.sweepSpeed : 0f );

				float normalVelocity = Math.Abs( velocityDifference.Y );
				// Half of mass times squared vertical speed. For example, mass 1 and speed 4 give
				// energy 8, which is volume 0.4 and the waterIn sound because 8 is below 20.
				float energy = normalVelocity * normalVelocity * bc.b.center.mass * 0.5f;

				//Require some velocity
				if( energy > 0.1f )
				{
					// If water is found 24 pixels above the splash point, no sound is played.
					if( game.Physics.IsPointObscured( soundPoint - new Vector2( 0, 24 ), CollisionMask.WATER ) != null )
						return;

					// A positive vertical difference picks the entry sounds; anything else picks
					// the exit sound.
					if( velocityDifference.Y > 0f )
					{
						//Require significant force
						if( energy > 4f )
						{
							float vol = Math.Min( 1f, ( energy - 4f ) * 0.1f );

							if( energy < 20f )
							{
								game.AISoundSystem.PlayOneShot( soundPoint, vol, vol, waterIn, AISoundType.ENVIRONMENT );
							}
							else if( energy < 40f )
							{
								game.AISoundSystem.PlayOneShot( soundPoint, vol, vol, waterSplash, AISoundType.ENVIRONMENT );
							}
							else
							{
								game.AISoundSystem.PlayOneShot( soundPoint, vol, vol, strongSplashStrong, AISoundType.ENVIRONMENT );
							}

							bc.b.LastTimeSubmerged = timeTicks;
						}
					}
					else
					{
						float vol = Math.Min( 1f, ( energy - 0.1f ) * 0.25f );
						game.AISoundSystem.PlayOneShot( soundPoint, vol, vol, waterOut, AISoundType.ENVIRONMENT );
						bc.b.LastTimeSubmerged = timeTicks;
					}
				}
			}
		}

		/// <summary>
		/// A hot reload gives a new Effect object, so every parameter handle must be fetched again
		/// from it.
		/// </summary>
		void WaterEffect_OnHotReload( HotReloadMonoAsset<Effect> obj )
		{
			matrixParameter = obj.Asset.Parameters["WorldViewProjection"];
			colorParameter = obj.Asset.Parameters["Color"];
			colorHighlightParameter = obj.Asset.Parameters["ColorHighlight"];
			textureParameter = obj.Asset.GetTextureParameter( "Texture" );
			timeParameter = obj.Asset.Parameters["Time"];
		}

		protected override void DisposeManaged()
		{
			waterEffect.Dispose();
			lightEffects.Dispose();
		}

		public override CircuitNode CircuitNode => state;

		public void Update()
		{
			// The circuit decides where the level is headed; the sweep below moves the level
			// toward it.
			level.target = state.Value;

			aabb = body.AABB;
			aabb.minY -= 32f;

			// Snapshot of the level before this update's sweep.
			oldLevel = level.current;

			if( game.Camera.IsVisible( aabb ) )
			{
				ProcessSwells( game.Engine.time );

				if( isHotSpring && game.Engine.CurrentPhysicsFrame > nextTentacle )
				{
					// tentaclePosition starts at zero, so on the first due frame the range check
					// below fails and the else branch only reschedules and sets -1.
					if( tentaclePosition == -1 )
					{
						tentacleTracker.Set();

						EngineMath.SimpleRand( ref tentacleSeed );
						// Picks an index from 4 up to Length - 7, so index + 1 still passes the
						// range check below.
						tentaclePosition = 4 + (int)( ( tentacleSeed * 2.3283064365386962890625E-10 ) * ( body.wavePoints.Length - 10 ) );
					}

					//It is counted that wavepoints are all over the place when capping this number
					if( !tentacleTracker.IsFinished && tentaclePosition >= 4 && tentaclePosition <= body.wavePoints.Length - 6 )
					{
						// An inverted parabola over the tracker's progress: 0 at the start and
						// end, 1 at the midpoint. Each update pulls the two wave points down by up
						// to 2, clamped at -24.
						float sine = 2 * ( tentacleTracker.Progress - 0.5f );
						sine = 1 - sine * sine;
						body.wavePoints[tentaclePosition] = Math.Max( -24, body.wavePoints[tentaclePosition] - sine * 2 );
						body.wavePoints[tentaclePosition + 1] = Math.Max( -24, body.wavePoints[tentaclePosition + 1] - sine * 2 );
					}
					else
					{
						EngineMath.SimpleRand( ref tentacleSeed );
						nextTentacle = game.Engine.CurrentPhysicsFrame + 120 + (ulong)( 240 * ( tentacleSeed * 2.3283064365386962890625E-10 ) );
						tentaclePosition = -1;
					}
				}
			}

			if( level.current != level.target )
			{
				level.ProcessLinearInUpdate();

				// The camera shakes for as long as the level keeps moving.
				game.Camera.Shake( 20, 0.3f );

				UpdateWaterSize();

				waterLevelSource.Update();

				// The fill sound is started once per sweep with its action parameter at 1. When
				// the sweep ends, the else branch sets the parameter to 0 and releases the sound.
				if( !waterLevelSource.IsPlaying( waterLevelChangeSound ) )
				{
					waterLevelSource.PlaySoundDelayed( waterLevelChangeSound, initPosition, Vector2.Zero );
					waterLevelSoundActionParameter = waterLevelSource.GetParameterIndex( waterLevelSoundActionPath );
					waterLevelSource.SetParameter( waterLevelSoundActionParameter, 1 );
					waterLevelSource.StartSound();
				}
			}
			else if( waterLevelSource.IsPlaying( waterLevelChangeSound ) )
			{
				waterLevelSource.SetParameter( waterLevelSoundActionParameter, 0 );
				waterLevelSource.ReleaseNow();
			}

			if( game.Camera.IsVisible( aabb ) )
			{
				if( windMultiplier != 0 && game.Weather.wind != 0 )
				{
					uint seed = EngineMath.ValidateSeed( (uint)game.Random.Next() );
					for( int i = 1; i < body.wavePoints.Length - 1; i++ )
					{
						float left = body.wavePoints[i - 1];
						float middle = body.wavePoints[i];
						float right = body.wavePoints[i + 1];
						// Spray rises only from a local trough that is more than 0.2 below the
						// mean of its two neighbours. Its X is i * 4 to match the wave spacing.
						if( middle < left && middle < right && Math.Abs( middle - ( left + right ) * 0.5f ) > 0.2f )
						{
							EngineMath.SimpleRand( ref seed );
							Vector2 splashPosition = initPosition + new Vector2( i * 4f, middle * ( 0.5f + 0.5f * (float)( seed * 2.3283064365386962890625E-10 ) ) );
							EngineMath.SimpleRand( ref seed );
							// Horizontal speed is wind times a random value from 1500 to 5000. The
							// particle is rotated by pi when it moves left.
							Vector2 splashVelocity = new Vector2( game.Weather.wind * ( 1500 + 3500 * (float)( seed * 2.3283064365386962890625E-10 ) ), -1 );
							game.AllParticles.WaterSplash.AddParticle( splashPosition, splashVelocity, new Color( 1, 1, 1, 0.7f ), splashVelocity.X < 0 ? MathHelper.Pi : 0 );
						}
					}
				}

				// The wave simulation only advances while the water is on screen.
				body.UpdateWaves();
			}
		}

		/// <summary>
		/// Drives wind waves by adding a pulsing impulse to wave index 15 on the side the wind
		/// blows from, then damping the 16 points at each end. Hence the 32-point minimum.
		/// </summary>
		private void ProcessSwells( double time )
		{
			Weather weather = game.Weather;
			if( windMultiplier != 0 && weather != null && weather.wind != 0 && body.wavePoints.Length >= 32 )
			{
				float w = Math.Abs( weather.wind ) * windMultiplier * 100;

				// mult swings between 3 and 7 and sets how fast swellTime advances per call.
				float mult = EngineMath.QuickSin( time * 1.2 ) * 2 + 5;
				//Mult is radians per second
				swellTime += mult / 60.0;
				//Pulse length is pi/2 seconds
				float diff = ( EngineMath.QuickSin( swellTime ) ) * w * mult + EngineMath.QuickSin( time * 20 ) * 0.2f;

				if( weather.wind > 0 )
				{
					body.waveVelocities[15] += diff;
				}
				else
				{
					body.waveVelocities[body.wavePoints.Length - 16] += diff;
				}

				//Don't let the wind move these
				for( int i = 0, len = Math.Min(body.wavePoints.Length, 16); i < len; i++ )
				{
					// The damping factor runs from 0.5 at the outermost point to 1.0 at index 15,
					// so the ends fade into the still edges.
					float middle = i * 1 / 30f + 0.5f;

					body.waveVelocities[i] *= middle;
					body.waveVelocities[body.wavePoints.Length - i - 1] *= middle;

					body.wavePoints[i] *= middle;
					body.wavePoints[body.wavePoints.Length - i - 1] *= middle;
				}
			}
		}

		private void UpdateWaterSize()
		{
			// The top moves by levelChange * level while the bottom stays fixed. For example,
			// levelChange 64 at level 0.5 moves the top by 32 and shrinks the height by 32.
			rect.position.Y = startingPositionY + levelChange * level.current;
			rect.size.Y = startingSizeY - levelChange * level.current;

			body.Height = rect.size.Y;
			// The body is recentred on the new rectangle, keeping its X.
			body.TeleportTo( new Vector2( body.center.Position.X, rect.position.Y + rect.size.Y / 2f ) );
			body.UpdateAABB();

			// Only the Normals and texture coordinates change here. Top Y positions are set in
			// Draw, and the bottom vertices keep their positions from InitializeCore.
			float texCoordY = ( body.wavePoints.Length * 4 ) / (float)lightEffects.Asset.Width;
			float normalY = rect.size.Y / lightEffects.Asset.Height;
			//Top
			waterPoints[0].Normal = new Vector3( 0, normalY, 0 );
			waterPoints[0].TextureCoordinate = new Vector2( 0, normalY );

			//First point is top left, next body is top middle, then second it bottom left, next is bottom middle
			for( int i = 1; i <= pointCount; )
			{
				waterPoints[i].Normal = new Vector3( ( texCoordY * ( i - 1 ) / pointCount ), 0, 0 );
				waterPoints[i++].TextureCoordinate = new Vector2( ( texCoordY * ( i - 1 ) / pointCount ), 0 );
				waterPoints[i].Normal = new Vector3( ( texCoordY * ( i - 1 ) / pointCount ), normalY, 0 );
				waterPoints[i++].TextureCoordinate = new Vector2( ( texCoordY * ( i - 1 ) / pointCount ), normalY );
			}
			//Last point is a copy of the first body point
			waterPoints[pointCount + 1].Normal = new Vector3( texCoordY, 0, 0 );
			waterPoints[pointCount + 1].TextureCoordinate = new Vector2( texCoordY, 0 );
		}

		/// <summary>
		/// Call Update first, since this reads the rectangle and the wave arrays it leaves behind.
		/// </summary>
		public void Draw( BatchManager batches )
		{
			float ySize = 1f / lightEffects.Asset.Height;
			float lerp = batches.lerp;
			for( int i = 0; i < body.wavePoints.Length; i++ )
			{
				//First one is the top, and later ones are bottom. Multiply i by 2 add 1 to get the bottom
				int slot = (i << 1) + 1;
				//Wave surface level difference from normal
				float y = MathHelper.Lerp( body.oldWavePoints[i], body.wavePoints[i], lerp );
				waterPoints[slot].Position.Y = rect.position.Y + y;
				// Normal.Y carries the wave height in texture-height units for the shader.
				waterPoints[slot].Normal.Y = y * ySize;
			}

			GraphicsDevice graphicsDevice = game.Engine.GraphicsDevice;
			Point batchCameraPosition = batches.BatchCameraPosition;

			LowResScreen screen = game.Engine.Screen;
			int width = screen.PixelWidth;
			int height = screen.PixelHeight;

			// Bottom and top are swapped, so Y grows downward in screen pixels from the camera's
			// top-left corner.
			Matrix worldMatrix = Matrix.CreateOrthographicOffCenter( batchCameraPosition.X, batchCameraPosition.X + width, batchCameraPosition.Y + height, batchCameraPosition.Y, -2050, 2050 ); 

			float depth = batches.layers.GetDepth( batches.layers.waterID );
			// Pushes the strip to the depth of the water layer.
			worldMatrix.Translation += new Vector3( 0, 0, worldMatrix.Backward.Z * depth );
			EngineMath.GLHalfTexelOffset( ref worldMatrix );
			matrixParameter.SetValue( worldMatrix );
			colorParameter.SetValue( colorV4 );
			colorHighlightParameter.SetValue( new Vector4( 0.5f, 0.55f, 0.60f, 0.4f ) );
			timeParameter.SetValue( (float)( batches.time * 0.02 ) );

			textureParameter.SetValue( lightEffects.Asset );

			graphicsDevice.RasterizerState = rasterizerState;
			graphicsDevice.BlendState = BlendState.AlphaBlend;
			graphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
			graphicsDevice.DepthStencilState = DepthStencilState.Default;

			EffectTechnique effectTechnique = waterEffect.Asset.CurrentTechnique;
			int passCount = effectTechnique.Passes.Count;
			// A triangle strip of pointCount + 2 vertices forms exactly pointCount triangles.
			int primitiveCount = ( ( body.wavePoints.Length - 1 ) * 2 );
			for( int i = 0; i < passCount; i++ )
			{
				effectTechnique.Passes[i].Apply();
				graphicsDevice.DrawUserPrimitives( PrimitiveType.TriangleStrip, waterPoints, 0, primitiveCount );
			}
		}
	}
}
