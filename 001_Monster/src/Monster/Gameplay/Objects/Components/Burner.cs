	/*
	 * Tracks an object's burning state. Burn starts or refreshes the fire, Update advances a frame
	 * counter that paces sound, flame particles and damage ticks, and Draw renders flame sprites
	 * and a flickering light. Initialize stores the owner and hurt period and then calls
	 * InitializeForLoad, which loads the sprites, sound and light. A restored instance only needs
	 * InitializeForLoad, because Data restores the saved fields. Being submerged in water puts the
	 * fire out, and Update returns true on the frames when damage should be applied.
	 */
	using System;
	using System.Runtime.CompilerServices;
	using Microsoft.Xna.Framework;
	using Monster.Engine;
	using Monster.Graphics;
	using Monster.SaveState;
	using static Monster.Scene.Lighting;
	using Monster.Sounds;

	namespace Monster.Gameplay.Objects.Components
	{
		public class Burner : ISaveable
		{
			private const int emissionPeriod = 4;
			private const int cooldownFrames = 20;

			public double LastBurnTime => lastBurnTime;
			public GameObject Aggressor => lastBurnedBy.Value;
			public bool IsActive => heatUpProgress > 0 || isBurning;

			private GameSystem game;

            private SpriteCollection flameBurst1;
            private SpriteCollection flameBurst2;

			private Handle lastBurnedBy;
			/// <summary>
			/// A far-past sentinel, so the time since the last burn is huge before any ignition;
			/// Reset restores the same value.
			/// </summary>
			private double lastBurnTime = -9.223372036854775e+11;
			private int hurtPeriod;
			private int burnCounter;
			private float random;

			public bool isBurning;
			private GameObject owner;
			private SoundDescription flameSound;
			private Light flameLight;
			private int heatUpProgress = 0;

			public Burner()
			{

			}

			public Burner Initialize(GameSystem game, GameObject owner, int hurtPeriod)
			{
				this.hurtPeriod = hurtPeriod;
				this.owner = owner;
				InitializeForLoad(game);
				return this;
			}

			public void InitializeForLoad(GameSystem game)
			{
				this.game = game;
				this.random = game.Random.NextFloat();
				this.flameBurst1 = game.Engine.Sprites["Particles/flame_burst_0"];
				this.flameBurst2 = game.Engine.Sprites["Particles/flame_burst_1"];
				this.flameSound = game.SoundSystem.FindSoundDescription("sounds/weapons/single_flame");
				this.flameLight = game.Lighting.CreateLight(Vector2.Zero, 48, 0, new Color(1, 0.5f, 0.1f), false, 1, 6);
			}

			public void Burn(GameObject lastBurnedBy)
			{
				// Only the first ignition resets the clock and starts burnCounter at a random
				// 0–99. Burners lit on the same frame then pulse out of step, while repeated Burn
				// calls only replace the aggressor.
				if (!isBurning)
				{
					this.lastBurnTime = game.Engine.time;
					this.random = game.Random.NextFloat();
					burnCounter = (int)(random * 100);
				}

				isBurning = true;
				this.lastBurnedBy = new Handle(lastBurnedBy);
			}

			public void Reset()
			{
				isBurning = false;
				this.lastBurnTime = -9.223372036854775e+11;
				lastBurnedBy = Handle.NULL;
			}

			public bool Update(Vector2 position, Vector2 velocity, bool submergedInWater, GameObject flameUserData = null)
			{
				var didHurt = false;

				if (submergedInWater)
				{
					lastBurnedBy = Handle.NULL;
					isBurning = false;
					heatUpProgress = 0;
				}
				else if (isBurning)
				{
					Vector2 bodyPos = position;
					flameLight.Position = bodyPos;

					// Sound plays every 32 counted frames and a flame particle every
					// emissionPeriod (4) frames.
					if (burnCounter % 32 == 0)
						game.SoundSystem.PlayOneShot(bodyPos, 1, flameSound);

                    // creating flame particles
					if (burnCounter % emissionPeriod == 0)
                    {
                        game.AllParticles.Flames.AddParticle(
                                bodyPos + velocity + game.Random.InsideUnitCircle() * 8, 
                                -velocity * 0.1f + new Vector2(0, -1),
                                0, 
                                flameUserData ?? lastBurnedBy.Value, 0.5f);
					}

					// hurtPeriod must not be zero, since the modulo would throw. For example, with
					// hurtPeriod 10 and a counter starting at 37, the first hurt comes three
					// frames later, at 40.
					if (burnCounter % hurtPeriod == 0)
						didHurt = true;

					burnCounter++;
				}
				
				return didHurt;
			}

			public void Draw(BatchManager batches, Vector2 position, Vector2 velocity)
			{
				// The random offset gives each burner its own frame phase in the sprite
				// collections. index2 is shifted by half the collection size (4 for 8 frames), so
				// the left and right bursts show different frames.
				ulong index = game.Engine.CurrentPhysicsFrame + (ulong)(random * 10000);
				// Adding two units of +Y before normalising means a motionless flame points
				// straight along +Y.
				Vector2 direction = (velocity + Vector2.UnitY * 2).SafeNormalize();

				ulong index2 = index + (ulong)(flameBurst1.Count >> 1);

                // The flame grows with speed; at speed 10 the scale is 2.
                float speedScale = velocity.Length() * 0.1f + 1;
                flameBurst1[index].DrawRotated(position + new Vector2(8, 0), direction, Color.White, speedScale, 1);
                flameBurst1[index2].DrawRotated(position + new Vector2(-8, 0), direction, Color.White, speedScale, 1);
                flameBurst2[index].DrawRotated(position + new Vector2(0, 4), direction, Color.White, speedScale, 1);
				// Intensity swings between 0.6 and 1.0, phased by the time since ignition.
				flameLight.intensity = EngineMath.QuickSin((batches.time - lastBurnTime) * 15) * 0.2f + 0.8f;
				game.Lighting.DrawLight(flameLight);
			}

			/// <summary>
			/// Saves the aggressor, owner, hurt period and burning flag; burnCounter and
			/// lastBurnTime are not among the saved fields.
			/// </summary>
			public class Data : DataModel<Burner>
			{
				[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 7)]
				public Ref lastBurnedBy;

				[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 8)]
				public Ref owner;

				[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 9)]
				public int hurtPeriod;

				[BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 10)]
				public bool isBurning;

				public override void OnSave(DataInstances instances, Burner burner)
				{
					this.SaveData(instances, burner);
				}

				public override void OnLoad(DataInstances instances, GameSystem game, Burner burner)
				{
					this.LoadData(instances, game, burner);
				}
			}
		}
	}
