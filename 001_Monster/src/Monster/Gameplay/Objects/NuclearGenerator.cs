/*
 * Runs a nuclear generator that waits for a nuclear core, animates the core being locked in, then
 * spins up and feeds power into a circuit. A static physics detector at the rotor catches a close
 * core, or a holder choosing to use one, and consumes it. A fuel sweep then rises from 0 to 1, and
 * when it lands on 1, Update calls GeneratorState.Switch, whose rising power value drives rotor
 * speed, sparks, block shakes, discharges and rubble. Update does the per-frame logic, while Draw
 * advances the sweeps and renders. GeneratorState is the circuit node that publishes the power
 * value, and the two nested Data classes copy state for saving.
 */
using System;
using System.Collections.Generic;

using Monster.Engine;
using Monster.SaveState;
using Monster.Sounds;
using Microsoft.Xna.Framework;
using Monster.Gameplay.Logic;
using Monster.Scene;
using Monster.Physics.Bodies;

namespace Monster.Gameplay.Objects
{
    public class NuclearGenerator : GameObject, ISaveable
    {
        /// <summary>
        /// Moves toward 1 once a core is consumed, and starts at 1 if the generator is already
        /// loaded. Draw advances it, it drives the lock and block animation, and reaching exactly 1
        /// starts the spin-up.
        /// </summary>
        private Common.SweepFloat fuelInitialization;
        private SoundDescription generatorRunSound;
        private SoundDescription electricShockSound;
        private SoundSource generatorSoundSource;

        private Graphics.Sprite loadedCore;

        private Graphics.Sprite tower = null!;
        private Graphics.Sprite tower2 = null!;
        private Graphics.Sprite coils = null!;
        private Graphics.Sprite rotor = null!;

        private Graphics.Sprite leftBlock = null!;
        private Graphics.Sprite rightBlock = null!;

        private Graphics.Sprite[] lockDoor = null!;
        private Graphics.Sprite[] lockPins = null!;
        private GameSystem game = null!;

        private AABB aabb;

        private Vector2 position;

        private Chamber chamber = null!;

        private bool isLoaded = false;

        /// <summary>
        /// Previous and current rotor angle; Draw interpolates between them with batches.lerp so
        /// the rotation looks smooth between physics frames.
        /// </summary>
        private float oldRotorAngle;
        private float rotorAngle;
        private Vector2 rotorPosition;
        private Vector2 leftBlockPosition;
        private Vector2 rightBlockPosition;
        private Vector2 leftSparksPosition;
        private Vector2 rightSparksPosition;

        private Vector2[] pinPositions = null!;
        private Vector2[] towerPositions = null!;
        private Vector2[] tower2Positions = null!;

        private Common.SweepVector2 leftBlockShake;
        private Common.SweepVector2 rightBlockShake;

        private GeneratorState generatorState = null!;

        /// <summary>
        /// Kept as a field so the same delegate instance added to OnCollision can be removed again
        /// in ConsumeCore.
        /// </summary>
        private CollisionEvent onDetectCore = null!;
        private SinglePointBody coreDetector = null!;

        /// <summary>
        /// Generators are grouped under a NuclearGeneratorSystem, which is prepared with
        /// InitializeForLoad before it is returned.
        /// </summary>
        public override global::Monster.Scene.ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            NuclearGeneratorSystem gs = new NuclearGeneratorSystem();
            gs.InitializeForLoad(game);
            return gs;
        }

        /// <summary>
        /// Exposes the nested GeneratorState as this object's circuit node, so circuit signals
        /// reach it and its power value is passed on.
        /// </summary>
        public override CircuitNode? CircuitNode => generatorState;

        public NuclearGenerator() : base(1024) {
            
        }

        /// <summary>
        /// One outward direction per lock quadrant, indexed in the same order as lockDoor, lockPins
        /// and pinPositions; Draw pairs them by index, so all four arrays must keep that order and
        /// length.
        /// </summary>
        private static readonly Vector2[] lockOpenDirections =
        {
            new Vector2(0f, -1f),
            new Vector2(1f, 0f),
            new Vector2(0f, 1f),
            new Vector2(-1f, 0f),
        };

        /// <summary>
        /// initState seeds the circuit node's power output directly; fuelState sets whether the
        /// generator starts already loaded with a core.
        /// </summary>
        public NuclearGenerator Initialize(GameSystem game, Chamber chamber, Vector2 position, float initState, bool fuelState)
        {
            this.position = position;
            this.chamber = chamber;
            this.isLoaded = fuelState;
            this.generatorState = new GeneratorState().Initialize(game, initState);

            // Visual
            this.rotorAngle = 0;
            this.oldRotorAngle = 0;

            // Must run after the fields above are set, because it derives every position from
            // position and uses isLoaded to decide whether to arm the detector and where the fuel
            // sweep starts.
            this.InitializeForLoad(game);
            

            return this;
        }

        /// <summary>
        /// Builds everything that is not stored directly: sounds, sprites, fixed offsets, the core
        /// detector and the sweeps. It depends only on game, position and isLoaded.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            SpritesheetContainer container = game.Engine.Sprites;

            this.generatorRunSound = game.SoundSystem.FindSoundDescription("sounds/nuclear/nuclear_generator");
            this.electricShockSound = game.SoundSystem.FindSoundDescription("sounds/nuclear/electric_shock");
            this.generatorSoundSource = new SoundSource(game.SoundSystem, game.AISoundSystem);

            // Load textures
            this.loadedCore = game.Engine.Sprites["Objects/nuclear_core"].Sprite;

            this.tower = container["Objects/generator_tower"].Sprite;
            this.tower2 = container["Objects/generator_tower2"].Sprite;
            this.coils = container["Objects/generator_coils"].Sprite;
            this.rotor = container["Objects/generator_rotor"].Sprite;

            this.leftBlock = container["Objects/generator_block_l"].Sprite;
            this.rightBlock = container["Objects/generator_block_r"].Sprite;

            this.lockDoor = new Graphics.Sprite[]
            {
                container["Objects/generator_lock_lt"].Sprite,
                container["Objects/generator_lock_rt"].Sprite,
                container["Objects/generator_lock_rb"].Sprite,
                container["Objects/generator_lock_lb"].Sprite,
            };

            this.lockPins = new Graphics.Sprite[]
            {
                container["Objects/generator_pin_lt"].Sprite,
                container["Objects/generator_pin_rt"].Sprite,
                container["Objects/generator_pin_rb"].Sprite,
                container["Objects/generator_pin_lb"].Sprite,
            };

            // Statics
            this.aabb = new AABB();
            // Box built from position and 120f; Draw uses it to skip rendering when the camera
            // cannot see the generator.
            this.aabb.Update(this.position, 120f);

            // Offsets are relative to position: the rotor sits at -50 on Y, the blocks 34 to
            // either side of it, and the spark emitters 26 off each block in opposite vertical
            // directions.
            this.rotorPosition = this.position + new Vector2(0, -50);
            this.leftBlockPosition = this.position + new Vector2(-34, -50);
            this.rightBlockPosition = this.position + new Vector2(34, -50);
            this.leftSparksPosition = this.leftBlockPosition + new Vector2(0f, -26f);
            this.rightSparksPosition = this.rightBlockPosition + new Vector2(0f, 26f);
            
            this.pinPositions = new Vector2[]
            {
                this.rotorPosition + new Vector2(-10, -4),
                this.rotorPosition + new Vector2(4, -10),
                this.rotorPosition + new Vector2(10, 4),
                this.rotorPosition + new Vector2(-4, 10),
            };

            // Two towers at ±94; discharges in Update pick one of these and start near its top.
            this.towerPositions = new Vector2[2]
            {
                this.position + new Vector2(-94f, 0f),
                this.position + new Vector2(94f, 0f),
            };

            this.tower2Positions = new Vector2[7]
            {
                this.position + new Vector2(-64f, 0f),
                this.position + new Vector2(-34f + 0f, 0f + 0f),
                this.position + new Vector2(-34f + 0f, 0f + -40f),
                this.position + new Vector2(-0f + 0f, 0f + -40f),
                this.position + new Vector2(34f + 0f, 0f + -40f),
                this.position + new Vector2(34f + 0f, 0f + 0f),
                this.position + new Vector2(64f + 0f, 0f + 0f),
            };
            
            // Event detector

            this.coreDetector = new SinglePointBody(
                game.Physics,
                    new global::Monster.Physics.PhysicalPoint(
                        rotorPosition,
                        1, 1, 1
                    ),
                4,
                1, false, 1f
                ) 
            {
                radius = 4*16f,
                sponge = 0f,
                restitution = 0f,
                collisionFlags = CollisionMask.NONE,
                collideWith = CollisionMask.NUCLEAR_CORE | CollisionMask.PUNCH_LIGHT | CollisionMask.PUNCH_HEAVY,
                IsDynamic = false,
            };

            // The detector is a static point body at the rotor with radius 64 that reports
            // contacts with cores and punches. OnDetectCore then applies a much closer 16-unit
            // check before it takes a core.
            this.onDetectCore = OnDetectCore;

            // Only an empty generator subscribes, so a loaded one never reacts to later cores.
            if (!this.isLoaded)
            {
                // Activate detector
                this.coreDetector.OnCollision += onDetectCore;
                this.coreDetector.Activate();
            }

            // Sweeps
            this.fuelInitialization = new Common.SweepFloat(game.Engine, this.isLoaded?1:0, 0.8f);

            // Block shakes start at rest. Update sets new targets every 4 frames while spinning
            // up, and Draw moves the current value toward them.
            this.leftBlockShake = new Common.SweepVector2(game.Engine, Vector2.Zero, 20f);
            this.rightBlockShake = new Common.SweepVector2(game.Engine, Vector2.Zero, 20f);
        }

        protected override void DisposeManaged()
        {
            // Stops the running sound at once so it does not keep playing after the generator is
            // disposed.
            this.generatorSoundSource.StopNow();
        }

        /// <summary>
        /// A core counts only within 16 units of the rotor (squared distance under 256), even
        /// though the detector reaches 64. A player holding a core who chooses the use-core
        /// interaction has it thrown from the rotor position along +X instead of it being consumed
        /// directly.
        /// </summary>
        private void OnDetectCore(BodyCollision collision)
        {
            if (collision.b.userData is NuclearCore core && collision.positionDifference.LengthSquared() < 16*16f)
            {
                this.ConsumeCore(core);
                return;
            }

            if (collision.b.userData is MonsterNode mnInteract && mnInteract.parent != null)
            {
                if (mnInteract.parent.IsHoldingPuzzleItem)
                if (mnInteract.parent.PuzzleItem is NuclearCore core2)
                    if (mnInteract.parent.WantsToPerformExternalInteraction(PlayerLocalization.INTERACTION_USE_CORE, null))
                    {
                        // Eject core
                        mnInteract.parent.ThrowUpPuzzleItem(
                            this.rotorPosition,
                            Vector2.UnitX
                        );
                    }
            }
        }

        /// <summary>
        /// Unhooks and removes the detector before consuming, so no later contact can consume a
        /// second core. The fuel target of 1 lets Update start the spin-up once the sweep gets
        /// there.
        /// </summary>
        private void ConsumeCore(NuclearCore core)
        {
            // Deactivate detector
            this.coreDetector.OnCollision -= this.onDetectCore;
            this.coreDetector.RemoveReferences();

            // Deactivate core
            core.Consume();

            this.fuelInitialization.target = 1f;
            this.isLoaded = true;
        }

        /// <summary>
        /// Runs the circuit node first so its value is current. It keeps the hum going once
        /// fuelling has begun or power is on, then either plays the spin-up effects or, while idle,
        /// waits for the fuel sweep to reach 1.
        /// </summary>
        public void Update()
        {
            // Effects and camera shake play only when the camera is in this generator's chamber;
            // rotor motion and power still advance elsewhere.
            var inside = game.Camera.CurrentChamber == this.chamber;

            this.generatorState.Update();

            this.generatorSoundSource.Update();

            if (this.fuelInitialization.current > 0 || this.generatorState.IsOn)
            {
                // Restarts the hum whenever it has stopped, so it repeats for as long as the
                // condition above holds.
                if (!this.generatorSoundSource.IsPlaying(this.generatorRunSound))
                {
                    this.generatorSoundSource.PlaySound(this.generatorRunSound, this.position, Vector2.Zero);
                }

            }

            if (this.generatorState.IsSpinningUp)
            {
                float ratio = this.generatorState.ValueRatio;
                this.oldRotorAngle = rotorAngle;
                // Rotor speed scales with power: at ratio 1 it turns 0.4 per update, and at 0.25
                // it turns 0.1.
                this.rotorAngle += ratio * 0.4f;

                if (inside)
                {
                    // Effects

                    var frame = game.Engine.CurrentPhysicsFrame;
                    var particles = game.AllParticles;
                    
                    if (ratio > 0.1f)
                    {
                        // The mask sets the spark rate: above 0.5, frame&1 is zero every 2nd
                        // frame, otherwise frame&3 is zero every 4th. The count scales too, so
                        // ratio 0.6 gives (int)(5*0.6) = 3 sparks per emitter, with the two bursts
                        // drifting in opposite vertical directions.
                        if (((int)frame & (ratio > 0.5f ? 1 : 3)) == 0)
                        {
                            particles.Sparks.Explode(
                                leftSparksPosition + new Vector2(game.Random.NextFloatRange(-4f, 4f), 0),
                                (int)(5*ratio),
                                2.3f*ratio,
                                new Vector2(0,-1-2*ratio),
                                1f,
                                1f
                            );
                            particles.Sparks.Explode(
                                rightSparksPosition + new Vector2(game.Random.NextFloatRange(-4f, 4f), 0),
                                (int)(5*ratio),
                                2.3f*ratio,
                                new Vector2(0, 1+2*ratio),
                                1f,
                                1f
                            );
                        }
                    }

                    if (ratio > 0.2f)
                    {
                        if (frame % 4 == 0)
                        {
                            // New random offsets of up to 3*ratio every 4 frames; Draw eases the
                            // blocks toward them.
                            this.leftBlockShake.target = game.Random.InsideUnitCircle() * ratio * 3f;
                            this.rightBlockShake.target = game.Random.InsideUnitCircle() * ratio * 3f;
                        }
                    }

                    if (ratio > 0.3f)
                    {
                        // Fires on any frame divisible by 67, 129 or 513, so frames 129 and 134
                        // both qualify. Each discharge lifts a random tower position to 95% of the
                        // tower sprite height, plays the shock sound and sends an arc 50 to 120
                        // units in a random direction.
                        if (frame % 129 == 0 || frame % 67 == 0 || frame % 513 == 0)
                        {
                            Vector2 loc = this.towerPositions.GetRandom(game.Random);
                            loc.Y -= this.tower.Height*0.95f;
                            game.SoundSystem.PlayOneShot(loc, 1f, this.electricShockSound);
                            particles.SpawnDischarge(loc, loc + game.Random.InsideUnitCircle()*game.Random.NextFloatRange(50f, 120f), game.Random.InsideUnitCircle(), new Vector2(0.1f, 0), 90, 0.2f, 1f, 0);
                        }
                        if (frame % 37 == 0 || frame % 257 == 0)
                        {
                            // Casts from just above position toward a point 400 up and up to 400
                            // to either side. Rubble appears one normal length off the hit point
                            // so it starts outside the surface.
                            float offs = game.Random.NextFloatRange(-400f, 400f);
                            if (game.Physics.Raycast(
                                new Segment(this.position + new Vector2(0, -4), this.position + new Vector2(offs, -400f)), 
                                out var res
                                ))
                            {
                                particles.Rubble.AddParticle(res.point + res.normal, Vector2.Zero, 0f, null);
                            }
                            
                        }
                    }

                    // Applied every frame while inside, with strength 20*ratio.
                    game.Camera.Shake(20*ratio, 0.2f);
                }
            }
            else if (this.fuelInitialization.current == 1f)
            {
                // Reached only while not spinning up, and Switch sets IsSpinningUp, so this runs
                // once. It needs the fuel sweep to land exactly on 1.
                this.generatorState.Switch();
            }
        }

        /// <summary>
        /// Advances the power and fuel sweeps before the visibility test, so they progress even off
        /// screen. The block shakes advance only while the generator is visible.
        /// </summary>
        public void Draw(Graphics.BatchManager batches)
        {
            this.generatorState.UpdateProgress();
            this.fuelInitialization.ProcessLinear();

            if (!game.Camera.IsVisible(this.aabb))
                return;

            this.leftBlockShake.ProcessLinear();
            this.rightBlockShake.ProcessLinear();
            
            // Horizontal jitter of amplitude 1.2*ValueRatio; towers get half of it and the lock
            // parts twice it.
            Vector2 shake = new Vector2(Engine.EngineMath.QuickSin(batches.time * 60d) * 1.2f*this.generatorState.ValueRatio, 0f);

            for (int i = 0; i < this.towerPositions.Length; i++)
                this.tower.Draw(this.towerPositions[i] + shake*0.5f, Color.White);
            
            for (int i = 0; i < this.tower2Positions.Length; i++)
                this.tower2.Draw(this.tower2Positions[i] + shake*0.5f, Color.White);

            this.coils.Draw(this.position + shake, Color.White);
            
            this.rotor.DrawRotated(this.rotorPosition + shake, MathHelper.Lerp(oldRotorAngle, rotorAngle, batches.lerp), Color.White);

            // The core fades from white to black as fuel goes from 0 to 1.
            if (this.isLoaded)
                this.loadedCore.Draw(this.rotorPosition, Color.Lerp(Color.White, Color.Black, this.fuelInitialization.current));

            // amt is 1 while empty and 0 once fully fuelled. Doors sit up to 6 out and pins up to
            // 8 out along their directions, and slide in as fuel rises.
            float amt = 1-this.fuelInitialization.current;

            // Draw door and pins
            float disappearAmount = Engine.EngineMath.Smooth01(amt);
            
            for (int i = 0; i < this.lockDoor.Length; i++)
            {
                this.lockDoor[i].Draw(this.rotorPosition + shake*2f + disappearAmount * lockOpenDirections[i] * 6f, Color.White);
            }

            for (int i = 0; i < this.lockPins.Length; i++)
            {
                this.lockPins[i].Draw(this.pinPositions[i] + shake*2f + disappearAmount * lockOpenDirections[i] * 8f, Color.White);
            }
            
            
            // Draw power blocks
            float opening = Engine.EngineMath.Smooth01(MathHelper.Clamp(amt * 2, 0f, 1f));

            // The opening factor uses amt*2 clamped to 0..1, so the blocks stay 10 units apart
            // until fuel passes 0.5 and close over the second half; for example, fuel 0.75 gives
            // amt 0.25 and a clamp input of 0.5. The shake's Y value also tilts each block
            // slightly through the normalized direction.
            this.leftBlock.DrawRotated(this.leftBlockPosition + new Vector2(-10f*opening, 0f) + this.rightBlockShake.current,
                new Vector2(1, this.rightBlockShake.current.Y * 0.02f).SafeNormalize(), Color.White);
            this.rightBlock.DrawRotated(this.rightBlockPosition + new Vector2(10f*opening, 0f) + this.leftBlockShake.current,
                new Vector2(1, -this.leftBlockShake.current.Y * 0.02f).SafeNormalize(), Color.White);
            
        }

        /// <summary>
        /// Circuit node whose value follows a power sweep. Incoming signals set the target, Switch
        /// sets it to 1, UpdateProgress (called from Draw) moves the current value, and Update
        /// publishes it.
        /// </summary>
        public class GeneratorState : CircuitNode, ISaveable
        {
            private Common.SweepFloat powerOutput;

            public bool IsSpinningUp { get; private set; }

            public GeneratorState()
            {}

            public GeneratorState Initialize(GameSystem game, float value)
            {
                this.InitializeForLoad(game);

                // Set puts the sweep at the value at once, so the starting state is not ramped up
                // from 0.
                this.powerOutput.Set(value);
                
                return this;
            }

            public void InitializeForLoad(GameSystem game)
            {
                // Starts at 0 with rate 0.1; Initialize and the load path then overwrite it.
                this.powerOutput = new Common.SweepFloat(game.Engine, 0, 0.1f);
            }

            public override void ReceiveSignal(CircuitNode source)
            {
                // A signal only changes the target, and the published value reaches it over time
                // through UpdateProgress and Update.
                this.powerOutput.target = source.Value;
            }

            public override void Update()
            {
                // Only a change is sent on, so a sweep at rest sends nothing.
                if (this.value != this.powerOutput.current)
                {
                    this.value = this.powerOutput.current;
                    this.SendUpdatedValue();
                }
            }

            public void UpdateProgress() => this.powerOutput.ProcessLinear();

            public void Switch()
            {
                this.powerOutput.target = 1f;
                // The target of 1 overrides any signal-driven target until the next ReceiveSignal.
                this.IsSpinningUp = true;
            }

            // Save data
            public class Data : CircuitNodeData<GeneratorState>
            {
                public global::Monster.SaveState.CopiedData.SweepFloat powerOutput = new global::Monster.SaveState.CopiedData.SweepFloat();

                protected override void OnSaveNode(DataInstances instances, GeneratorState realObject)
                {
                    powerOutput.CopyFrom(realObject.powerOutput);
                }

                protected override void OnLoadNode(DataInstances instances, GameSystem game, GeneratorState realObject)
                {
                    // Must come first: it creates a fresh sweep, and CopyTo then overwrites it
                    // with the saved values.
                    realObject.InitializeForLoad(game);

                    powerOutput.CopyTo(ref realObject.powerOutput);
                }
            }
        }

        // Save data
        public class Data :  DataModel<NuclearGenerator>
        {
            /// <summary>
            /// These match Initialize's inputs apart from game; position, chamber and isLoaded
            /// determine every value InitializeForLoad rebuilds.
            /// </summary>
            [BindData(global::Monster.SaveState.DataBindMode.PRE_INIT)] public Ref chamber;
            [BindData(global::Monster.SaveState.DataBindMode.PRE_INIT)] public Vector2 position;

            [BindData(global::Monster.SaveState.DataBindMode.PRE_INIT)] public bool isLoaded;

            [BindData(global::Monster.SaveState.DataBindMode.PRE_INIT)] public Ref generatorState;

            public override void OnSave(DataInstances instances, NuclearGenerator generator)
            {
                SaveData(instances, generator);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, NuclearGenerator generator)
            {
                LoadData(instances, game, generator);
            }
        }
    }
}
