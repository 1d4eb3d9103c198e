/*
 * Implements a small creature launched from a monster that crawls on its own tentacles, latches
 * onto a nearby corpse or brain-driven object and, after a fixed number of attached frames, hands
 * that object's brain to the player's impersonation system. Instances are pooled. Initialize or
 * InitializeForLoad builds the body, tentacles and sounds once, Setup launches the tadpole from a
 * parent monster, Update drives movement, probing and possession each physics frame, and
 * OnReturnToPool clears it for reuse. ProbeInteractive picks a target and sets the flags and
 * fields that Possess then reads, so the two run in that order. Movement input comes from the
 * nested TadpoleBrain, which also ends the tadpole when impersonation ends.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.Scene;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Sounds;
using Monster.SaveState;
using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    public class Tadpole : GameObject, ISaveable
    {
        public override bool _Hurtable_IsDead => isDead;

        /// <summary>
        /// Number of Update frames the tadpole must stay attached before Possess completes the
        /// takeover. A third of it (36, by integer division) is also the window for the slow
        /// tentacle aim.
        /// </summary>
        private const int maxPossessionFrames = 110;
        /// <summary>
        /// Frames after Setup during which the tadpole is pushed along the launch aim instead of
        /// following input.
        /// </summary>
        private const int maxGrowingFrames = 6;

        private Monster.ControllerAim movementAim;
        private GameSystem game;
        private PlayerManager manager;
        private Handle<Monster> parent;
        private TadpoleBrain brain;
        private Vector2 growingAim;
        private int growingFrames;

        private bool isDead;
        /// <summary>
        /// Sixteen tentacles; Update fires or retracts only one of them at a time, in rotation.
        /// </summary>
        private readonly MonsterNode.MovementTentacle[] movementTentacles = new MonsterNode.MovementTentacle[16];

        private PhysicalPoint center;
        private SinglePointBody tadpoleBody;
        /// <summary>
        /// Slot in the manager's pool, or -1 while unused; OnReturnToPool hands this slot to the
        /// tadpole taking its place.
        /// </summary>
        public int poolIndex = -1;

        /// <summary>
        /// Center of the body being possessed. It anchors the tadpole when the target has no
        /// chamber position, and while non-null it tells TadpoleBrain that a possession is under
        /// way.
        /// </summary>
        private PhysicalPoint possessedCenter;
        private Handle objectToPossess;
        /// <summary>
        /// Set only when the target is a corpse that can be impersonated; Possess takes the corpse
        /// branches while it is non-null.
        /// </summary>
        private Corpse corpseToPossess;
        /// <summary>
        /// isBrainer, isHurtable and isCharacter describe the current target's interfaces;
        /// EvaluateFlags sets them together and ResetFlags clears them together.
        /// </summary>
        private bool isBrainer;
        private bool isHurtable;
        private bool isCharacter;
        private SoundDescription loopSound;
        private SoundDescription penetrationSound;
        private SoundSource sound;
        private int possessionFrames;

        public bool IsPlayable => true;
        public override Controller _HasBrain_AI => null;
        public override Brain _HasBrain_Brain => brain;
        public override AABB _Followable_AABB => tadpoleBody.AABB;
        public override Vector2 _Followable_Position(float lerp) => tadpoleBody.center.Interpolate(lerp);
        public Monster ParentMonster => parent.Value;
        public override Vector2 _Followable_ChamberPosition => center.Position;
        public override Vector2 _Followable_Velocity => Vector2.Zero;
        public override bool _Hurtable_IsStunned => isDead;
        /// <summary>
        /// Tadpoles side with their parent monster; without a valid parent they report affiliation
        /// 0.
        /// </summary>
        public override uint Affiliation => parent.IsValid ? parent.Value.Affiliation : 0u;

        public Tadpole() : base(Interface.BOMB_TARGET | Interface.CAMOUFLAGE | Interface.FOLLOWABLE | Interface.HAS_BRAIN | Interface.HURTABLE)
        {
        }

        /// <summary>
        /// Builds every per-instance object. The body starts static and is made dynamic and
        /// activated only in Setup.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            brain = new TadpoleBrain(this);
            movementAim = new Monster.ControllerAim(game);

            center = new PhysicalPoint(Vector2.Zero, 1, 0.8f);
            tadpoleBody = new SinglePointBody(game.Physics, center, 6, 2, false, 1)
            {

                userData = this,
                IsDynamic = false,
                sponge = 1,
                restitution = 0.1f,
                repel = 0,
                wallCollisionVelocityDecay = 0.9f,

                collideWith = CollisionMask.TOP_WALLS | CollisionMask.GROUND_MONSTER_LIGHT,
                collisionFlags = CollisionMask.LIGHT_BIOMASS | CollisionMask.PLAYER_RECEIVER | CollisionMask.ENEMY_RECEIVER,
                pipeVelocityChange = 1.6f,
            };

            for (int i = 0; i < movementTentacles.Length; i++)
            {
                movementTentacles[i] = new MonsterNode.MovementTentacle(game, center, CollisionMask.CHARACTER);
            }

            sound = new SoundSource(game.SoundSystem, game.AISoundSystem);
            penetrationSound = game.SoundSystem.FindSoundDescription("sounds/monster/impersonation_catch");
            loopSound = game.SoundSystem.FindSoundDescription("sounds/monster/impersonation_tentacle");
        }

        /// <summary>
        /// Stores the manager used by KillMe and Impersonate, then runs the same setup as loading.
        /// </summary>
        public Tadpole Initialize(GameSystem game, PlayerManager manager)
        {
            this.manager = manager;
            InitializeForLoad(game);
            return this;
        }

        /// <summary>
        /// Removal is handed to the manager rather than done here.
        /// </summary>
        public void KillMe()
        {
            manager.KillTadpole(this);
        }

        public void OnRevive() {
            isDead = false;
            growingFrames = 0;
        }

        /// <summary>
        /// Hands this pool index to the tadpole filling the slot, stops and releases sound, and
        /// detaches body, brain and tentacles. It also clears any target, so a reused tadpole
        /// starts with no pending possession.
        /// </summary>
        public void OnReturnToPool(Tadpole takingPlace) {
            generation++;
            takingPlace.poolIndex = poolIndex;
            poolIndex = -1;
            sound.Stop();
            sound.ReleaseNow();
            parent = Handle<Monster>.NULL;
            tadpoleBody.RemoveReferences();
            brain.SetAI();

            for (int i = 0; i < movementTentacles.Length; i++) {
                movementTentacles[i].Reset();
                movementTentacles[i].SetParent(null);
            }

            objectToPossess = Handle.NULL;
            ResetFlags();
            possessedCenter = null;
            possessionFrames = 0;
            isDead = true;
        }

        /// <summary>
        /// The parent needs at least one node, because a random node anchors every tentacle.
        /// </summary>
        public void Setup(Monster parent, Vector2 aim)
        {
            this.parent = new Handle<Monster>(parent);
            // Normalized, so the launch push in Update has the same strength whatever the length
            // of the aim.
            growingAim = aim.SafeNormalize();

            Vector2 position = parent.CurrentPosition;
            // Starts at the monster's current position, which TryGetAimingPosition may replace
            // with its aiming position.
            parent.TryGetAimingPosition(ref position);

            tadpoleBody.TeleportTo(position);
            tadpoleBody.IsDynamic = true;
            tadpoleBody.Activate();

            // Masking the class with FLAVOR picks dark or light biomass collision; any flavor
            // other than DARK gives light.
            tadpoleBody.collisionFlags = (parent.ClassSkills.CurrentClass & MonsterClass.FLAVOR) == MonsterClass.DARK ?
                CollisionMask.DARK_BIOMASS : CollisionMask.LIGHT_BIOMASS;

            MonsterNode target = parent.allNodes.GetRandom(game.Random);

            for (int i = 0; i < movementTentacles.Length; i++)
            {
                movementTentacles[i].SetParent(target);
            }
            sound.PlaySound(loopSound);
        }

        public void Update()
        {
            // A lost parent ends the tadpole before anything else runs this frame.
            if (parent.Value == null)
            {
                KillMe();
                return;
            }

            Controller controller = brain.Controller;
            brain.Update();
            sound.Update(center.Position);

            // Without a controller the tadpole neither moves, probes nor possesses this frame;
            // brain and sound have already been updated.
            if (controller == null)
            {
                return;
            }

            movementAim.UpdateAim(center.Position, controller.x, controller.y,
                controller.IsAimMode(ControllerAimMode.ATTACHED_MOVEMENT));

            Vector2 movementAimPosition = Vector2.Zero;

            // For the first 6 frames the tadpole is pushed along the launch direction. After that
            // it moves only while the controller reports movement, and then toward the aim
            // position.
            if (growingFrames < maxGrowingFrames)
            {
                tadpoleBody.AddForce(growingAim * 2);
                growingFrames++;
            }
            else if (controller.isMoving)
            {
                movementAimPosition = movementAim.position;
                tadpoleBody.AddForce(movementAimPosition * 2);
            }

            if (!parent.Value.IsDead())
            {
                // Slightly shorter aim time while idle. While a brain-driven target is being
                // grabbed, the first 36 frames of possession use the much longer 0.9.
                float aimTime = controller.isMoving ? 0.12f : 0.1f;

                if (isBrainer && possessionFrames < maxPossessionFrames/3)
                {
                    aimTime = 0.9f;
                }

                for (int i = 0; i < movementTentacles.Length; i++)
                {
                    Vector2 originNoise = game.Random.InsideUnitCircle() * 0.2f;
                    MonsterNode.MovementTentacle tentacle = movementTentacles[i];
                    // The index advances every 4 physics frames, so each of the 16 tentacles gets
                    // a turn once per 64 frames. For example, frame 20 gives 20>>2 = 5, which
                    // selects tentacle 5; it retracts if it is out and shoots otherwise.
                    if ((int)((game.Engine.CurrentPhysicsFrame >> 2) % (ulong)movementTentacles.Length) == i)
                    {
                        if (tentacle.IsActive)
                        {
                            movementTentacles[i].PullBack(false);
                        }
                        else
                        {
                            tentacle.Shoot(originNoise + movementAimPosition, aimTime, 1, false);
                        }
                    }
                    // Every tentacle updates each frame, not just the one selected above.
                    tentacle.Update(movementAimPosition, false, Vector2.Zero, false);
                }
            }

            // Probing runs before Possess, so a target found this frame starts its possession
            // count in the same frame.
            ProbeInteractive();
            Possess();
        }

        public void Draw(BatchManager batches)
        {
            // Uses the same condition under which Update skips the tentacles.
            if (parent.Value == null || parent.Value.IsDead())
            {
                return;
            }

            for (int i = 0; i < movementTentacles.Length; i++)
            {
                movementTentacles[i].Draw(batches, Color.White);
            }
        }

        private void ProbeInteractive()
        {
            // Searches only while no target is held.
            if (objectToPossess.Value != null)
            {
                return;
            }

            AABB area = new AABB();
            // Looks in a 24-unit box around the center for melee-receiving bodies, gathered into a
            // shared main-thread buffer.
            area.Update(center.Position, 24);
            List<Body> found = game.mainThreadBuffers.bodies;

            Layer layer = game.Level.ForegroundLayer;
            game.Physics.QueryBucketUnique(AABBUtils.GetBucketSpan(ref area, layer.bucketsW, layer.bucketsH),
                CollisionMask.MELEE_RECEIVER, found);

            for (int i = 0, n = found.Count; i < n; i++)
            {
                Body body = found[i];

                if (body == tadpoleBody)
                {
                    continue;
                }

                AABB aabb = body.AABB;
                // A body counts only if its box overlaps the area and no ground wall blocks the
                // straight line between the two centers.
                if (aabb.Overlaps(area) &&
                    !game.Physics.Raycast(new Segment(tadpoleBody.center.Position, body.center.Position),
                    CollisionMask.GROUND_MONSTER_LIGHT_DARK, out _))
                {
                    GameObject cast = body.userData;
                    // Becomes null for any body that is not a corpse part, so a corpse from an
                    // earlier candidate does not carry over.
                    corpseToPossess = (body.userData as Corpse.Part)?.parentCorpse;

                    // An impersonable corpse wins at once; flags are cleared because the corpse
                    // path recomputes them at takeover.
                    if (corpseToPossess != null && corpseToPossess.CanBeImpersonated)
                    {
                        objectToPossess = new Handle(cast);
                        ResetFlags();
                        possessedCenter = body.center;
                        possessionFrames = 0;
                        return;
                    }

                    // A non-corpse object qualifies only if it has a brain that allows tadpole
                    // impersonation; otherwise the flags are cleared and the scan moves on.
                    EvaluateFlags(cast);

                    if (isBrainer && cast._HasBrain_Brain != null && cast._HasBrain_Brain.IsImpersonableByTadpole)
                    {
                        objectToPossess = new Handle(cast);
                        possessedCenter = body.center;
                        possessionFrames = 0;
                        return;
                    }

                    ResetFlags();
                }
            }
        }

        private void Possess()
        {
            if (objectToPossess.Value != null)
            {
                // A non-corpse target that is not brain-driven, or whose brain is gone, is
                // dropped: flags and anchors are cleared and nothing else happens this frame.
                if (corpseToPossess == null && (!isBrainer || objectToPossess.Value._HasBrain_Brain == null))
                {
                    ResetFlags();
                    corpseToPossess = null;
                    possessedCenter = null;
                    return;
                }

                // Blood, gibs and a camera shake fire on every even physics frame while attached.
                if ((game.Engine.CurrentPhysicsFrame & 1) == 0)
                {
                    game.AllParticles.Blood.Explode(center.Position, 2, 2.1f, Vector2.Zero);
                    game.AllParticles.Gibs.Explode(center.Position, 1, 1.2f, Vector2.Zero);
                    game.Camera.Shake(20, 0.2f);
                }

                // The takeover happens on the Update where the counter, counted from 0, reaches
                // 110, that is after 110 attached frames.
                if (possessionFrames == maxPossessionFrames)
                {
                    bool wasCorpseAlive = false;

                    GameObject finalObject = objectToPossess.Value;
                    if (corpseToPossess != null)
                    {
                        // The corpse is hurt first and then asked for the object to impersonate,
                        // which may be null; wasCorpseAlive is passed on to Impersonate.
                        corpseToPossess._Hurtable_Hurt(HurtType.IMPERSONATION, parent.Value, 0, Vector2.Zero, center.Position);
                        finalObject = corpseToPossess.PrepareImpersonation(out wasCorpseAlive);

                        if (finalObject != null)
                        {
                            // Flags are recomputed for the object the corpse produced, because
                            // they were cleared when the corpse was chosen.
                            EvaluateFlags(finalObject);
                            objectToPossess = new Handle(finalObject);
                        }
                    }

                    if (finalObject != null)
                    {
                        // The player's controller takes over the target's brain; character targets
                        // are also hurt with IMPERSONATION.
                        if (isBrainer && finalObject._HasBrain_Brain.IsImpersonableByTadpole)
                        {
                            manager.Impersonation.Impersonate(brain.Controller, null, finalObject._HasBrain_Brain, wasCorpseAlive, false, true);
                        }

                        if (isCharacter)
                        {
                            finalObject._Hurtable_Hurt(HurtType.IMPERSONATION, parent.Value, 0, Vector2.Zero, center.Position);
                        }
                    }

                    // With the flags and corpse cleared, later frames fall into the drop branch at
                    // the top of this method.
                    ResetFlags();
                    corpseToPossess = null;
                    possessedCenter = null;
                }
                else
                {
                    GameObject cast = objectToPossess.Value;
                    // Followable targets supply their chamber position; others are tracked through
                    // the stored body center.
                    bool hasChamberPosition = (cast.interfaces & Interface.FOLLOWABLE) == Interface.FOLLOWABLE;

                    // On each attached frame the tadpole teleports onto the target and hurts it
                    // with zero damage and a small random push: 0.5 for corpses and 0.2 for live
                    // characters.
                    if (isCharacter)
                    {
                        if (cast._Character_IsCorpseSpawned)
                        {
                            center.TeleportTo(cast._Character_Corpse.BodyMiddle.center.Position);
                            if (center.Position.X == 0)
                            {
                                Debugger.Break();
                            }
                            cast._Character_Corpse._Hurtable_Hurt(HurtType.IMPERSONATION, parent.Value, 0, game.Random.OnUnitCircle() * 0.5f, center.Position);
                        }
                        else
                        {
                            center.TeleportTo(hasChamberPosition ? cast._Followable_ChamberPosition : possessedCenter.Position);
                            if (center.Position.X == 0)
                            {
                                Debugger.Break();
                            }
                            cast._Hurtable_Hurt(HurtType.IMPERSONATION, parent.Value, 0, game.Random.OnUnitCircle() * 0.2f, center.Position);
                        }
                    }
                    else if (corpseToPossess != null)
                    {
                        center.TeleportTo(corpseToPossess.BodyMiddle.center.Position);
                        if (center.Position.X == 0)
                        {
                            Debugger.Break();
                        }
                        corpseToPossess._Hurtable_Hurt(HurtType.IMPERSONATION, parent.Value, 0, game.Random.OnUnitCircle() * 0.5f, center.Position);
                    }
                    else
                    {
                        center.TeleportTo(hasChamberPosition ? cast._Followable_ChamberPosition : possessedCenter.Position);
                        if (center.Position.X == 0)
                        {
                            Debugger.Break();
                        }
                    }

                    // The catch sound plays only once, on the first attached frame.
                    if (possessionFrames == 0)
                    {
                        game.SoundSystem.PlayOneShot(center.Position, 1, penetrationSound);
                    }

                    possessionFrames++;
                }
            }
        }

        public override void _Hurtable_ForceVulnerability()
        {
        }

        /// <summary>
        /// The tadpole absorbs every hit itself.
        /// </summary>
        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
        {
            return true;
        }

        /// <summary>
        /// Any hit kills the tadpole when the parent is gone or vulnerable; otherwise the tadpole
        /// survives.
        /// </summary>
        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
        {
            Monster parent = this.parent.Value;
            if (parent == null || parent.IsVulnerable)
            {
                isDead = true;
            }
        }

        /// <summary>
        /// Each flag is set only when every bit of that interface is present on obj.
        /// </summary>
        private void EvaluateFlags(GameObject obj)
        {
            isBrainer = (obj.interfaces & Interface.HAS_BRAIN) == Interface.HAS_BRAIN;
            isHurtable = (obj.interfaces & Interface.HURTABLE) == Interface.HURTABLE;
            isCharacter = (obj.interfaces & Interface.CHARACTER) == Interface.CHARACTER;
        }

        private void ResetFlags()
        {
            isHurtable = false;
            isBrainer = false;
            isCharacter = false;
        }

        public override BlastShieldConfig _BombTarget_BlastShield => new BlastShieldConfig();
        public override GameObject _BombTarget_GetNewPart(GameObject current, Vector2 position) => this;
        public override bool _BombTarget_IsTeleporting => false;
        public override void _BombTarget_ReceiveFullBlast() { }
        /// <summary>
        /// Sticking to a bomb kills the tadpole; other blast effects do nothing, and the parent is
        /// reported as the bomb's target.
        /// </summary>
        public override void _BombTarget_StickToBomb()
        {
            isDead = true;
        }
        public override GameObject _BombTarget_TargetObject => parent.Value;

        public override void _Camouflage_BypassInvisibility(bool hard = false) { }
        public override bool _Camouflage_IsInvisible => false;

        /// <summary>
        /// Brain that receives the player's controller for the tadpole and passes followable
        /// queries on to its owner.
        /// </summary>
        public sealed class TadpoleBrain : Brain
        {
            private readonly Tadpole owner;

            public TadpoleBrain(Tadpole owner) : base(owner, 70, Engine.Input.ControlsVariant.MONSTER)
            {
                this.owner = owner;
            }

            public override bool IsImpersonableByTadpole => true;
            public override bool CanTransformInto => false;
            public override bool ShowCursor => false;
            /// <summary>
            /// While a brain-driven target is being grabbed, the player cannot break out of the
            /// impersonation.
            /// </summary>
            public override bool CanBreakImpersonation => !owner.isBrainer;
            /// <summary>
            /// Lifts the distance limit while a possession is in progress.
            /// </summary>
            public override bool OverrideDistanceConstraint => owner.possessedCenter != null;
            public override float RangeMultiplier => 0.5f;

            public override AABB _Followable_AABB => owner._Followable_AABB;
            public override Vector2 _Followable_ChamberPosition => owner._Followable_ChamberPosition;
            public override Vector2 _Followable_Velocity => owner._Followable_Velocity;
            public override Vector2 BowelPosition(float lerp) => owner._Followable_Position(lerp);
            public override Vector2 _Followable_Position(float lerp) => owner._Followable_Position(lerp);

            /// <summary>
            /// Ending the impersonation of the tadpole also kills it through the manager.
            /// </summary>
            public override void EndImpersonation()
            {
                base.EndImpersonation();
                owner.KillMe();
            }
        }

        /// <summary>
        /// Saving and loading are handed to SaveData and LoadData.
        /// </summary>
        public class Data : DataModel<Tadpole>
        {
            public override void OnSave(DataInstances instances, Tadpole tadpole) => SaveData(instances, tadpole);

            public override void OnLoad(DataInstances instances, GameSystem game, Tadpole tadpole) => LoadData(instances, game, tadpole);
        }
    }
}
