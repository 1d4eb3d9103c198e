/*
 * Runs a wind turbine seen side-on, driven by a circuit state. While the state is on, the rotor
 * spins up to full speed, a looping sound follows its speed, and two long killer segments along
 * the blade faces hurt or push whatever they touch. While the state is off, the rotor spins down,
 * and up to bladeCount/2 short segments stand where the blades are drawn, acting as solid
 * obstacles. Rotation is kept as a fractional progress value. Draw advances it and turns it into
 * blade positions by projecting rotating unit vectors onto the turbine axis. The physics placement
 * in Update reads the same value.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;
using Savable = System.Collections.Generic.Dictionary<string, object>;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// Registered for update, level-background drawing and the first foreground layer. Turbines
    /// draw their rotor in the background pass; their foreground pass draws nothing.
    /// </summary>
    public class TurbineSystem : ObjectSystem<Turbine>, ISaveable
    {
        private GameSystem game;
        protected readonly List<Turbine> entities = new List<Turbine>();
        protected override int EntitiesCount => entities.Count;

        public TurbineSystem()
            : base(ObjectTypeOrder.TURBINE, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.TURBINE);
            SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.TURBINE);
            SetLayer(ObjectLayers.FG1, ObjectTypeOrder.TURBINE);
        }

        public override void InitializeForLoad(GameSystem game)
        {
            this.game = game;
        }

        public override void Update()
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].Update();
            }
        }

        /// <summary>
        /// Forwards chamber changes so each turbine can stop or allow its sound.
        /// </summary>
        public override void OnChamberDeactivate()
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].OnChamberDeactivate();
            }
        }

        public override void OnChamberActivate()
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].OnChamberActivate();
            }
        }

        public override void DrawLevelBackground(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].Draw(batches);
            }
        }
        public override void DrawForeground1(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].DrawForeground(batches);
            }
        }

        public override void Add(Turbine obj)
        {
            entities.Add(obj);
        }

        /// <summary>
        /// Saves the turbine list as references bound before initialization.
        /// </summary>
        public class Data : DataModel<TurbineSystem>
        {
            [BindData(DataBindMode.PRE_INIT)] public RefList entities;

            public override void OnSave(DataInstances instances, TurbineSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, TurbineSystem system)
            {
                LoadData(instances, game, system);
            }
        }
    }

    public class Turbine : GameObject, ISaveable
    {
        private const int minBladeCount = 6;
        private const int maxBladeCount = 8;
        /// <summary>
        /// Fraction of the turbine width taken by the hub; the remaining width is split into two
        /// blade lengths.
        /// </summary>
        private const float hubSizeRatio = 0.25f;
        /// <summary>
        /// Full rotor speed. It is also the divisor that maps speed to a 0..1 sound parameter and
        /// the magnitude of the killer-blade push.
        /// </summary>
        private const float maxSpeed = 12;

        private static readonly SoundPath speedParam = "speed";

        /// <summary>
        /// False until OnChamberActivate, so a turbine never starts its sound before its chamber is
        /// activated.
        /// </summary>
        private bool isChamberActivated;

        private int bladeCount = 0;
        private Sprite rotorHub;
        private Sprite rotorBlade;
        private Sprite rotorBladeTip;
        private Sprite rotorBladeTipBlur;
        private GameSystem game;
        private Vector2 position;
        private Vector2 size;
        private Vector2 orientation;

        private Vector2 rotorHubSize;
        /// <summary>
        /// Unit vector at angle PI/bladeCount. It is used as a complex rotation step between
        /// neighbouring blades.
        /// </summary>
        private Vector2 bladeSeparationAngle;
        private Vector2 physicalAngleOfAttack;
        private int speedParamIndex;
        private float bladeSize;
        /// <summary>
        /// Rotation phase in [0, 1]. One whole unit moves the blades by one separation step, after
        /// which the pattern repeats, so only the fraction is kept.
        /// </summary>
        private double progress;
        /// <summary>
        /// Short static segments that stand in for the blades while the turbine is off; there are
        /// bladeCount/2 of them.
        /// </summary>
        private SegmentBody[] activeBlades;
        /// <summary>
        /// Two segments half the turbine width long, active only while the turbine is on, that hurt
        /// or push what they touch.
        /// </summary>
        private SegmentBody killerBladeA;
        private SegmentBody killerBladeB;
        private SoundDescription turbineSound;
        private SoundSource sound;
        private SweepFloat speed;
        private State state;

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new TurbineSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public override CircuitNode CircuitNode => state;

        public Turbine()
            : base(Interface.CIRCUIT_OBJECT) { }

        public Turbine Initialize(GameSystem game, Vector2 position, Vector2 size, Vector2 orientation, bool initState)
        {
            this.position = position;
            this.size = size;
            // The height is forced to 32 whatever size is passed in, and this forced value is what
            // gets saved.
            this.size.Y = 32;
            this.orientation = orientation;
            this.state = game.Circuit.State(initState);

            InitializeForLoad(game);

            return this;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            // Width picks the blade count. Example: width 128 exceeds 112, so 8 blades, a hub
            // width of round(128×0.25)=32 and a blade length of round((128−32)×0.5)=48. Width 96
            // gives 6 blades.
            bladeCount = (size.X > 7 * 16) ? 8 : 6;
            rotorHubSize.X = (float)Math.Round(size.X * hubSizeRatio);
            rotorHubSize.Y = size.Y;
            bladeSize = (float)Math.Round((size.X - rotorHubSize.X) * .5f);

            rotorHub = game.Engine.Sprites["Objects/turbine_rotor_hub"].Sprite;
            rotorBlade = game.Engine.Sprites["Objects/turbine_rotor_blade"].Sprite;
            rotorBladeTip = game.Engine.Sprites["Objects/turbine_rotor_blade_tip"].Sprite;
            rotorBladeTipBlur = game.Engine.Sprites["Objects/turbine_rotor_blur"].Sprite;

            sound = new SoundSource(game.SoundSystem, game.AISoundSystem);
            turbineSound = game.Engine.SoundSystem.FindSoundDescription("sounds/turbine/rotor");

            // With 8 blades this is the unit vector at 22.5°; with 6 blades it is at 30°.
            bladeSeparationAngle = new Vector2(
                MathF.Cos(MathF.PI / bladeCount),
                MathF.Sin(MathF.PI / bladeCount)
            );

            // The sweep starts already at its target, so a turbine that loads as on does not spin
            // up from zero.
            speed = new SweepFloat(game.Engine, state.IsOn ? maxSpeed : 0, 10);

            activeBlades = new SegmentBody[bladeCount / 2];

            for (int i = 0; i < activeBlades.Length; i++)
            {
                var point = new PhysicalPoint(Vector2.Zero, 1, 1, 1);
                // Each standing blade is 16 long and double-sided, cannot be grabbed, and blocks
                // payloads, junk, characters and projectiles without being solid to anything
                // itself.
                activeBlades[i] = new SegmentBody(game.Physics, point, 16)
                {
                    IsDynamic = false,
                    isDoubleSided = true,
                    grabImportance = GrabPriority.CANT_GRAB,
                    collisionFlags = CollisionMask.NONE,
                    collideWith = CollisionMask.PAYLOAD | CollisionMask.JUNK | CollisionMask.HUMAN_SHELL |
                        CollisionMask.PLAYER_FEET | CollisionMask.SMALL_CHARACTER_HITBOX | CollisionMask.SKREE |
                        CollisionMask.PLAYER_SHELL | CollisionMask.PROJECTILE,
                    userData = this
                };
            }


            // Killer blades carry the MANTIS flag, and their collision handler hurts or pushes.
            killerBladeA = new SegmentBody(game.Physics, new PhysicalPoint(Vector2.Zero, 1, 1, 1), size.X * .5f)
            {
                IsDynamic = false,
                isDoubleSided = true,
                grabImportance = GrabPriority.CANT_GRAB,
                collisionFlags = CollisionMask.MANTIS,
                collideWith = CollisionMask.PLAYER_SHELL | CollisionMask.HUMAN_SHELL | CollisionMask.PROJECTILE | CollisionMask.SKREE,
                userData = this
            };
            killerBladeB = new SegmentBody(game.Physics, new PhysicalPoint(Vector2.Zero, 1, 1, 1), size.X * .5f)
            {
                IsDynamic = false,
                isDoubleSided = true,
                grabImportance = GrabPriority.CANT_GRAB,
                collisionFlags = CollisionMask.MANTIS,
                collideWith = CollisionMask.PLAYER_SHELL | CollisionMask.HUMAN_SHELL | CollisionMask.PROJECTILE | CollisionMask.SKREE,
                userData = this
            };

            killerBladeA.OnCollision += OnKillerBladeCollision;
            killerBladeB.OnCollision += OnKillerBladeCollision;

            // Fixed tilt for the standing blades, rotated into turbine space when they are placed.
            physicalAngleOfAttack = new Vector2(1, -.3f).SafeNormalize();
        }

        private void OnKillerBladeCollision(BodyCollision collision)
        {
            // Pushes away from the blade along the contact offset, with magnitude 12.
            var forceDirection = collision.positionDifference.SafeNormalize() * maxSpeed;

            var b = collision.b.userData;

            // Anything hurtable takes 100 collision damage. The cut-in-half checks below run only
            // in this branch, and each corpse is cut at most once.
            if (b != null && (b.interfaces & Interface.HURTABLE) == Interface.HURTABLE)
            {
                b._Hurtable_Hurt(HurtType.COLLISION, this, 100, forceDirection, collision.b.center.Position, collision.b);

                // A character that already has a spawned corpse gets that corpse cut; a loose
                // corpse part cuts its parent corpse instead.
                if ((b.interfaces & Interface.CHARACTER) == Interface.CHARACTER && b._Character_IsCorpseSpawned)
                {
                    if (!b._Character_Corpse.IsCutInHalf)
                    {
                        b._Character_Corpse.CutInHalf();
                    }
                } else if (b is Corpse.Part part)
                {
                    var c = part.parentCorpse;
                    if (!c.IsCutInHalf)
                    {
                        c.CutInHalf();
                    }
                }
            } else {
                // Bodies without a hurtable owner, including those with null userData, are only
                // pushed.
                collision.b.AddForce(forceDirection);
            }
        }

        protected override void DisposeManaged()
        {
        }

        public void OnChamberDeactivate()
        {
            isChamberActivated = false;
            // The sound stops on deactivation; if the turbine is still on, Update restarts it
            // after the chamber is activated again.
            sound.Stop();
        }

        public void OnChamberActivate()
        {
            isChamberActivated = true;
        }

        public void Update()
        {
            // SoundSource.Update runs every frame, even while the turbine is off, so playback
            // state stays current for the checks below.
            sound.Update();

            if (state.IsOn)
            {
                // The sweep moves toward this target in ProcessLinearInUpdate at the end of
                // Update.
                speed.target = maxSpeed;

                // play the sound if this chamber is active
                if (turbineSound != null && !sound.IsPlaying() && isChamberActivated)
                {
                    // The speed parameter is looked up and set between PlaySoundDelayed and
                    // StartSound, so the first value is in place before the sound starts.
                    sound.PlaySoundDelayed(turbineSound, position, Vector2.Zero);

                    speedParamIndex = sound.GetParameterIndex(speedParam);
                    sound.SetParameter(speedParamIndex, speed.current / maxSpeed);
                    sound.StartSound();
                }

                // turn the killer blade on if the turbine is on
                if (!killerBladeA.IsActive)
                {
                    // nrm is orientation turned 90°. With height 32 the two killer blades sit 16
                    // either side of the centre line, facing opposite ways.
                    var nrm = new Vector2(-orientation.Y, orientation.X);
                    killerBladeA.TeleportTo(position - nrm * size.Y * .5f, nrm);
                    killerBladeB.TeleportTo(position + nrm * size.Y * .5f, -nrm);

                    killerBladeA.Activate();
                    killerBladeB.Activate();

                    //Deactivate blades
                    for (int i = 0; i < activeBlades.Length; i++)
                    {
                        // Switching on swaps the standing blades out, so the two body sets are
                        // never active together through these branches.
                        activeBlades[i].RemoveReferences();
                    }
                }
            } else {
                // Speed only sweeps down to zero, so the drawn rotor keeps turning for a while
                // after the state goes off.
                speed.target = 0;

                // turn the standing blades on if the turbine is off
                if (!activeBlades[0].IsActive)
                {
                    // Placement runs once per switch-off, when the first standing blade is found
                    // inactive. runAngle uses the same formula as Draw, so the bodies start from
                    // the drawn phase.
                    float runAngle =  MathF.PI / bladeCount * (float)(progress - 1);
                    var rotationAngle = bladeSeparationAngle;
                    var bladeOffset = new Vector2(rotorHubSize.X * .5f + bladeSize, 0).ComplexMul(orientation);

                    var runAngleDirection = new Vector2(EngineMath.QuickCos(runAngle), EngineMath.QuickSin(runAngle));
                    // Extra separation steps before the first standing blade. Example with 8
                    // blades and progress 0.5: 8/4+1 = 3 steps, so the first blade is at runAngle
                    // plus 3×22.5°.
                    int rotations = bladeCount / 4 + (progress > 0.25 ? 1 : 2);

                    for (int i = 0; i < rotations; i++)
                    {
                        runAngleDirection = runAngleDirection.ComplexMul(rotationAngle);
                    }

                    var aoa = physicalAngleOfAttack.ComplexMul(orientation);

                    for (int i = 0, count = activeBlades.Length; i < count; i++)
                    {
                        // Only the cosine is used, so each blade lands at a point along the
                        // turbine axis. Example: width 128 gives offset length 16+48=64 and a
                        // limit of 64−24=40, so a blade is placed only when the cosine is under
                        // 0.625 in size.
                        var pos = bladeOffset * runAngleDirection.X;

                        if (pos.Length() < (size.X * .5f - 24))
                        {
                            var point = position + pos;
                            activeBlades[i].TeleportTo(point, aoa);
                            // The angle advances only after a blade is placed; a blade beyond the
                            // limit is removed and the next one is tested at the same angle.
                            runAngleDirection = runAngleDirection.ComplexMul(rotationAngle);
                            activeBlades[i].Activate();

                        } else {
                            activeBlades[i].RemoveReferences();
                        }
                    }

                    killerBladeA.RemoveReferences();
                    killerBladeB.RemoveReferences();
                }
            }

            if (sound.IsPlaying())
            {
                // The speed parameter tracks the ratio 0..1 while playing, lagging one frame
                // because the sweep is processed after it.
                sound.SetParameter(speedParamIndex, speed.current / maxSpeed);
                // if rotor speed zero - stop sound
                if (speed.target == 0 && speed.current == 0)
                {
                    // Stops only when the sweep has reached zero and is aimed at zero, so the
                    // spin-down stays audible.
                    sound.Stop();
                }
            }

            // Moves speed.current toward the target. It runs last, so this frame's physics and
            // sound used the earlier value.
            speed.ProcessLinearInUpdate();
        }

        public void Draw(BatchManager batches)
        {
            rotorHub.DrawRotated(position, orientation, Color.White, rotorHubSize);

            float angle = MathF.PI / bladeCount;
            // progress lies in [0, 1], so runAngle runs from −angle up to 0 across one cycle.
            float runAngle = angle * (float)(progress - 1);
            var rotationAngle = bladeSeparationAngle;
            // Blades are centred half a blade length outside the hub edge here, unlike the tip
            // distance the physics placement uses.
            var bladeOffset = new Vector2(rotorHubSize.X * .5f + bladeSize * .5f, 0).ComplexMul(orientation);

            var runAngleDirection = new Vector2(EngineMath.QuickCos(runAngle), EngineMath.QuickSin(runAngle));

            // draw each blade
            int count = bladeCount / 2;
            // The first pass draws bladeCount/2+1 blades, stepping forward by one separation angle
            // each time; with 8 blades that is 5.
            for (int i = 0; i <= count; i++)
            {
                runAngleDirection = DrawBlade(batches, bladeOffset, runAngleDirection, rotationAngle);
            }

            // The second pass starts half a turn plus one step later and walks the other way using
            // the conjugate rotation. It draws bladeCount−bladeCount/2+1 blades, 5 for 8 blades.
            runAngleDirection = new Vector2(
                EngineMath.QuickCos(runAngle + MathF.PI + angle),
                EngineMath.QuickSin(runAngle + MathF.PI + angle)
            );
            rotationAngle = new Vector2(rotationAngle.X, -rotationAngle.Y);
            for (int i = bladeCount, limit = bladeCount / 2; i >= limit; i--)
            {
                runAngleDirection = DrawBlade(batches, bladeOffset, runAngleDirection, rotationAngle);
            }

            // progress the rotation of the blades
            progress += batches.deltaTime.TotalSeconds * game.Engine.timeScale * speed.current;
            // Keeps only the fractional part once past 1. Example: 1.3 becomes 0.3. Because the
            // advance happens in Draw, the rotor phase only moves on frames that draw.
            if (progress > 1)
                progress -= Math.Floor(progress);
        }

        private Vector2 DrawBlade(BatchManager batches, Vector2 bladeOffset, Vector2 normal, Vector2 angle)
        {
            // The blade centre is its rotating direction projected on the turbine axis, rounded to
            // whole pixels.
            var center = (position + bladeOffset * normal.X).ReturnRound();
            // Blades near the ends of the axis, where the cosine is near ±1, are shaded toward
            // dark grey; blades near the hub stay white.
            var color = Color.Lerp(Color.White, new Color(.2f, .2f, .2f), Math.Abs(normal.X));

            var pivotOrigin = new Vector2(.5f, .5f);
            // Width scales with the signed cosine, so a negative value flips the quad. Height is 4
            // less than the turbine, 28 for the forced 32.
            var size = new Vector2(bladeSize * normal.X, this.size.Y - 4);

            EngineMath.ComputeQuadRotation(center, pivotOrigin, orientation, size, out var tl, out var tr, out var bl, out var br);

            // A shear of up to 5 pixels, driven by the sine, moves the top edge one way and the
            // bottom the other, so the blade looks tilted.
            var shift = new Vector2(-normal.Y * 5, 0).ComplexMul(orientation).ReturnRound();
            tl += shift;
            tr += shift;
            bl -= shift;
            br -= shift;

            rotorBlade.DrawQuad(tl, tr, bl, br, color);

            // The tip quad starts as the blade's outer edge collapsed to a line, and tipShift then
            // widens it.
            tl = tr;
            br = bl;

            // Tip half-width: 0 when the blade lies along the axis, capped at 2 once the cosine
            // drops to 0.5 or less in size.
            var tipShift = new Vector2(Math.Min(2, 4 * (1 - Math.Abs(normal.X))), 0).ComplexMul(orientation).ReturnRound();
            tr += tipShift;
            bl += tipShift;
            tl -= tipShift;
            br -= tipShift;

            rotorBladeTip.DrawQuad(tl, tr, bl, br, color);

            if (speed.current > 0)
            {
                // The blur stretches the tip's outer edge by (rounded speed − 1) tip shifts.
                // Example: speed 12 with a 2-pixel tip shift adds 22 pixels.
                var shiftBlur = tipShift * MathF.Round(this.speed.current) - tipShift;
                tr += shiftBlur;
                bl += shiftBlur;

                rotorBladeTipBlur.DrawQuad(tl, tr, bl, br, color);
            }

            // Returns the direction turned by one step, for the caller's next blade.
            normal = normal.ComplexMul(angle);
            return normal;
        }

        public void DrawForeground(BatchManager batches)
        {
        }

        public class Data : DataModel<Turbine>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 position;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 size;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 orientation;
            [BindData(DataBindMode.PRE_INIT)]
            public double progress;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref state;
            /// <summary>
            /// Unlike the other fields, speed is bound in POST_INIT mode, after InitializeForLoad
            /// has created the sweep from the state.
            /// </summary>
            [BindData(DataBindMode.POST_INIT)]
            public SaveState.CopiedData.SweepFloat speed;

            public override void OnSave(DataInstances instances, Turbine entity)
            {
                SaveData(instances, entity);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, Turbine entity)
            {
                LoadData(instances, game, entity);
            }
        }
    }
}
