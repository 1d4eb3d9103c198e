/*
 * Simulates a growing cocoon as two single-point physics bodies held apart by a distance joint,
 * drawn as a wobbling quad whose four corners spring toward a rotated rectangle that scales with
 * growth. Update recomputes the center from both bodies, applies player input while the cocoon is
 * impersonated through its HiddenBrain, animates the corners only while the camera sees it, and
 * sets the bodies' gravity from how deep they are submerged. Eat upgrades the eating monster's
 * class and starts a shrinking death; when that ends, Update hands the cocoon back to its manager
 * and returns false. Instances are pooled, and their bodies are only activated in OnRevive or
 * InitializeForLoad.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.SaveState;
using System;

namespace Monster.Gameplay.Objects
{
    public class Cocoon : GameObject, ISaveable
    {
        /// <summary>
        /// Half the gap between the bodies: bodyA is offset by -12 in Y from the center and bodyB
        /// by +12, so a fresh cocoon spans 24 units along Y.
        /// </summary>
        private static readonly Vector2 bodySeparation = new Vector2(0, 12);

        Vector2 position;
        /// <summary>
        /// Setting this teleports both bodies around the new center and rebuilds the corner quad at
        /// full sprite size with no leftover motion. It must run after InitializeCore has created
        /// the bodies. The backing field is not written here; Update derives it from the bodies on
        /// its next call.
        /// </summary>
        public Vector2 Position
        {
            get => position;
            set
            {
                bodyA.TeleportTo(value - bodySeparation);
                bodyB.TeleportTo(value + bodySeparation);

                var a = bodyA.center.Position;
                var b = bodyB.center.Position;
                var distance = (b - a).SafeNormalize();

                EngineMath.ComputeQuadRotation((a + b) * 0.5f, defaultCocoon.FractionPivot, distance,
                    defaultCocoon.Rect.size, out pA, out pB, out pC, out pD);
                // Copying the corners into the previous set makes Draw's interpolation start at
                // the new spot instead of sweeping over from the old one.
                oPA = pA; oPB = pB; oPC = pC; oPD = pD;

                vA = vB = vC = vD = Vector2.Zero;
            }
        }

        /// <summary>
        /// Drives the growing half of GetProgress; OnRevive restarts it, and player-driven movement
        /// waits until it has finished.
        /// </summary>
        TimeTracker growth;

        Sprite defaultCocoon;
        SpriteCollection[] cocoonStage;

        GameSystem game;
        
        PhysicalPoint pointA, pointB;
        SinglePointBody bodyA, bodyB;
        DistanceJoint joint;

        /// <summary>
        /// The point bodyA is pulled toward while dying: the eater's node position from Eat, or the
        /// cocoon's own center when impersonation ends.
        /// </summary>
        Vector2 eatingPosition;

        /// <summary>
        /// Corner state of the soft quad: v* are corner velocities, oP* the corners from the
        /// previous update used for render interpolation, and p* the current corners, in the order
        /// ComputeQuadRotation outputs them.
        /// </summary>
        Vector2 vA, vB, vC, vD;
        Vector2 oPA, oPB, oPC, oPD;
        Vector2 pA, pB, pC, pD;

        CocoonManager manager;
        AABB aabb;

        HiddenBrain brain;

        /// <summary>
        /// Set while off camera or right after revive or load; the next visible Update snaps the
        /// corners to their target quad instead of springing from stale positions.
        /// </summary>
        bool isInvisible;

        bool isDying;
        TimeTracker dyingProgress;

        /// <summary>
        /// Slot in the manager's pool; passed to the cocoon that takes this slot on return, and -1
        /// while this one is unused.
        /// </summary>
        public int poolIndex;

        /// <summary>
        /// Followable data and the brain are supplied by HiddenBrain; there is no AI controller.
        /// </summary>
        public Cocoon() : base(Interface.FOLLOWABLE | Interface.HAS_BRAIN) { }

        /// <summary>
        /// InitializeCore resets isDying to false and builds new bodies and trackers, so the loaded
        /// dying flag is kept around it; the bodies are then activated as in OnRevive.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            var wasDying = isDying;
            InitializeCore(game);
            isDying = wasDying;

            joint.Activate();
            bodyA.Activate(); bodyA.IsDynamic = true;
            bodyB.Activate(); bodyB.IsDynamic = true;

            vA = vB = vC = vD = Vector2.Zero;
            // A loaded cocoon never had its corners placed, so marking it invisible makes the
            // first visible Update build them from the bodies.
            isInvisible = true;
        }
        public Cocoon Initialize(GameSystem game, Vector2 position, CocoonManager manager)
        {
            this.manager = manager;
            this.position = position;

            InitializeCore(game);

            // The setter teleports the bodies that InitializeCore just created, so this order
            // matters; the bodies still stay inactive until OnRevive.
            Position = position;

            return this;
        }

        /// <summary>
        /// Hands the player's controls to this cocoon's brain; Update turns that input into
        /// movement only after growth has finished.
        /// </summary>
        public void Impersonate()
        {
            game.Level.Players.Impersonation.Impersonate(game.Engine.PlayerControls, null, brain, false, false, true);
        }

        /// <summary>
        /// Builds every per-instance resource: the four stage sprite collections Draw picks from,
        /// the default sprite whose rect and pivot size the quad, both trackers, the bodies with
        /// their joint, and the brain.
        /// </summary>
        void InitializeCore(GameSystem game)
        {
            this.game = game;
            cocoonStage = new SpriteCollection[]
            {
                game.Engine.Sprites["Monsters/cocoon_stage_0"],
                game.Engine.Sprites["Monsters/cocoon_stage_1"],
                game.Engine.Sprites["Monsters/cocoon_stage_2"],
                game.Engine.Sprites["Monsters/cocoon_stage_3"]
            };
            defaultCocoon = game.Engine.Sprites["Monsters/cocoon_default"].Sprite;
            growth = new TimeTracker(game.Engine, 1f);
            dyingProgress = new TimeTracker(game.Engine, 0.5f);
            isDying = false;

            // These offsets are relative to the origin; the Position setter later moves the bodies
            // to their real place.
            bodyA = CreateBody(-bodySeparation, out pointA);
            bodyB = CreateBody(bodySeparation, out pointB);
            joint = new DistanceJoint(game.Physics, bodyA.center, bodyB.center);

            brain = new HiddenBrain(this);
        }

        /// <summary>
        /// Bodies collide as creatures and items, can be grabbed, bounce with restitution 0.5,
        /// ignore buoyancy and carry this cocoon as userData. They start non-dynamic, so pooled
        /// instances do not simulate until revived.
        /// </summary>
        private SinglePointBody CreateBody(Vector2 position, out PhysicalPoint point)
        {
            point = new PhysicalPoint(position, 10f, 0.97f, 0);
            return new SinglePointBody(game.Physics, point, 12f, 1f, false)
            {
                collisionFlags = CollisionMask.CREATURE | CollisionMask.ITEM,
                collideWith = CollisionMask.CREATURE | CollisionMask.ITEM | CollisionMask.PLATFORM_FALLTHROUGH | CollisionMask.PLATFORM | CollisionMask.TERRAIN,
                grabImportance = GrabPriority.USEFUL_PLUS,

                restitution = 0.5f,
                sponge = 0.5f,
                repel = 0,

                userData = this,

                IsDynamic = false,

                BuoyancyCoef = 0
            };
        }

        /// <summary>
        /// Re-activates the joint and bodies whose references OnReturnToPool removed, makes the
        /// bodies dynamic, clears any death and restarts growth from the smallest size.
        /// </summary>
        public void OnRevive()
        {
            joint.Activate();
            bodyA.Activate(); bodyA.IsDynamic = true;
            bodyB.Activate(); bodyB.IsDynamic = true;

            isDying = false;

            vA = vB = vC = vD = Vector2.Zero;
            isInvisible = true;

            growth.Set();
        }
        /// <summary>
        /// Called by the manager after the pool moved takingPlace into this cocoon's slot: it
        /// inherits this pool index, this one becomes -1, and the physics references are removed
        /// until OnRevive.
        /// </summary>
        public void OnReturnToPool(Cocoon takingPlace)
        {
            takingPlace.poolIndex = poolIndex;
            this.poolIndex = -1;
            bodyA.RemoveReferences(); 
            bodyB.RemoveReferences(); 
            joint.RemoveReferences();
        }

        /// <summary>
        /// Advances one step and returns false only once the death has finished and the cocoon was
        /// returned to the manager.
        /// </summary>
        public bool Update()
        {
            // position
            {
                var a = bodyA.center.Position;
                var b = bodyB.center.Position;
                // Cached center used by the brain, the camera test and the corner quad; it is
                // recomputed first so everything below sees this step's body positions.
                position = (a + b) * 0.5f;
                aabb.Update(position, 12f);
            }

            if (isDying)
            {
                // A weak pull of 0.1 times the offset drags bodyA toward the eating point while
                // the cocoon shrinks; bodyB follows only through the joint.
                bodyA.center.AddForce((eatingPosition - bodyA.center.Position) * 0.1f);
            }

            // movement
            brain.Update();
            {
                // Input is ignored until the cocoon is fully grown. A unit move direction becomes
                // a force of 2 on each body, and any attack or interaction ends the impersonation.
                if (brain.IsBeingImpersonated && growth.IsFinished)
                {
                    var c = brain.Controller;
                    if (c != null)
                    {
                        var move = new Vector2(c.x, c.y).SafeNormalize() * 2f;
                        if (c.isMoving)
                        {
                            bodyA.center.AddForce(move);
                            bodyB.center.AddForce(move);
                        }
                        if (c.offensiveAction || c.interaction || c.interactionSpecial)
                        {
                            game.Level.Players.Impersonation.EndImpersonation();
                        }
                    }
                }
            }

            // progress
            if (game.Camera.IsVisible(aabb))
            {
                var progress = GetProgress();

                var rect = defaultCocoon.Rect.size;

                var dir = joint.Normal.SafeNormalize();
                var side = new Vector2(-dir.Y, dir.X);

                var wasInvisible = isInvisible;
                // After an off-camera stretch the corners are snapped to a target quad; the spring
                // step below still runs, but its motion is discarded at the end of this block.
                if (isInvisible)
                {
                    isInvisible = false;
                    EngineMath.ComputeQuadRotation(position,
                        defaultCocoon.FractionPivot, dir, rect * progress,
                    out pA, out pB, out pC, out pD);
                }

                Vector2 cA, cB, cC, cD;
                // Target corners: the default sprite rect scaled by progress, placed at the center
                // and rotated along the joint axis.
                EngineMath.ComputeQuadRotation(position,
                    defaultCocoon.FractionPivot, dir, defaultCocoon.Rect.size * progress,
                    out cA, out cB, out cC, out cD);

                var time = game.Engine.time;

                // Each corner gets its own time-based drift scaled by 0.3, which keeps the shape
                // wobbling; vB and vD use identical terms.
                vA += new Vector2(EngineMath.QuickCos(time), EngineMath.QuickSin(time * 1.3f)) * 0.3f;
                vB += new Vector2(EngineMath.QuickCos(4.1f + time), EngineMath.QuickSin(3.8f + 1.1f * time)) * 0.3f;
                vC += new Vector2(EngineMath.QuickCos(1.5f * time), EngineMath.QuickSin(time * 1.1f)) * 0.3f;
                vD += new Vector2(EngineMath.QuickCos(4.1f + time), EngineMath.QuickSin(3.8f + 1.1f * time)) * 0.3f;

                // Each corner is pulled toward its target by 7% of the gap per step: a corner 10
                // units away gains 0.7 of velocity.
                ComputeVelocity(pA, cA, ref vA);
                ComputeVelocity(pB, cB, ref vB);
                ComputeVelocity(pC, cC, ref vC);
                ComputeVelocity(pD, cD, ref vD);
                // Pushes each corner's distance from the center toward 39.48 times progress. B and
                // C are swapped in the call, so pC is corrected with stiffness 0.20 and pB with
                // 0.15.
                ComputeSqueeze(position, pA, pC, pB, pD, 39.48f * progress,
                    ref vA, ref vC, ref vB, ref vD);
                
                // Previous corners are saved before integrating so Draw can blend between them;
                // velocities lose 4% each step before moving the corners.
                oPA = pA; oPB = pB; oPC = pC; oPD = pD;
                vA *= 0.96f; vB *= 0.96f; vC *= 0.96f; vD *= 0.96f;
                pA += vA; pB += vB; pC += vC; pD += vD;

                // On the first visible step, velocities are cleared and the previous corners match
                // the current ones, so Draw shows no jump.
                if (wasInvisible)
                {
                    vA = vB = vC = vD = Vector2.Zero;
                    oPA = pA; oPB = pB; oPC = pC; oPD = pD;
                }

                // Gravity follows the average submersion depth of both bodies. Below 30 it eases
                // from 10 at depth -1 toward 0.1 at 30; at depth 15, lerp is 16/31 ≈ 0.52 and
                // gravity ≈ 4.9. Deeper, or while an impersonated cocoon is still growing, it
                // stays at 0.1.
                var height = (bodyA.FluidSubmergence.depth + bodyB.FluidSubmergence.depth) * 0.5f;
                if (height < 30 && (!brain.IsBeingImpersonated || growth.IsFinished))
                {
                    var lerp = (height + 1) / (30 + 1);
                    var grav = MathHelper.Lerp(10f, 0.1f, lerp);
                    bodyA.center.gravityMultiplier = grav;
                    bodyB.center.gravityMultiplier = grav;
                }
                else
                {
                    bodyA.center.gravityMultiplier = 0.1f;
                    bodyB.center.gravityMultiplier = 0.1f;
                }
            }
            else
            {
                // Off camera the corners are left alone and their velocities dropped, and
                // isInvisible makes the next visible step rebuild them; gravity is set as in the
                // visible branch.
                vA = vB = vC = vD = Vector2.Zero;
                isInvisible = true;

                var height = (bodyA.FluidSubmergence.depth + bodyB.FluidSubmergence.depth) * 0.5f;
                if (height < 30 && (!brain.IsBeingImpersonated || growth.IsFinished))
                {
                    var lerp = (height + 1) / (30 + 1);
                    var grav = MathHelper.Lerp(10f, 0.1f, lerp);
                    bodyA.center.gravityMultiplier = grav;
                    bodyB.center.gravityMultiplier = grav;
                }
                else
                {
                    bodyA.center.gravityMultiplier = 0.1f;
                    bodyB.center.gravityMultiplier = 0.1f;
                }
            }

            // Once the shrink ends, the cocoon is returned to the pool and bursts into gibs at its
            // center; returning false tells the manager's loop to stay on this index.
            if(isDying && dyingProgress.IsFinished)
            {
                manager.KillCocoon(this);
                game.AllParticles.Gibs.Explode(position, 80, 5f, Vector2.Zero, 1f, 1f);
                return false;
            }

            return true;
        }

        static void ComputeVelocity(Vector2 position, Vector2 target, ref Vector2 velocity)
        {
            velocity += (target - position) * 0.07f;
        }
        /// <summary>
        /// Radial spring around p: each corner's distance is compared with average and the corner
        /// is pushed along its own radius by the difference times a stiffness. For average 39.48, a
        /// corner at 45 with stiffness 0.25 loses 5.52 × 0.25 = 1.38 of outward velocity.
        /// </summary>
        static void ComputeSqueeze(Vector2 p, Vector2 a, Vector2 b, Vector2 c, Vector2 d, float average,
            ref Vector2 vA, ref Vector2 vB, ref Vector2 vC, ref Vector2 vD)
        {
            var pA = a - p;
            var pB = b - p;
            var pC = c - p;
            var pD = d - p;
            // The 0.1 floor keeps a corner sitting on the center from dividing by zero.
            var length1 = Math.Max(0.1f, pA.Length());
            var length2 = Math.Max(0.1f, pB.Length());
            var length3 = Math.Max(0.1f, pC.Length());
            var length4 = Math.Max(0.1f, pD.Length());

            vA -= (length1 - average) * (pA / length1) * 0.25f;
            vB -= (length2 - average) * (pB / length2) * 0.20f;
            vC -= (length3 - average) * (pC / length3) * 0.15f;
            vD -= (length4 - average) * (pD / length4) * 0.20f;
        }

        /// <summary>
        /// Skipped off camera. It blends the previous and current corners by batches.lerp and
        /// splits the quad into four cells that meet at the interpolated body midpoint.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (!game.Camera.IsVisible(aabb)) return;

            var a = bodyA.center.Interpolate(batches.lerp);
            var b = bodyB.center.Interpolate(batches.lerp);
            var center = (a + b) * 0.5f;
            var dir = joint.Normal;

            var length = cocoonStage.Length;

            var progress = GetProgress();
            // With 4 stages, a progress of 0.1 picks stage 0, 0.55 picks stage 2, and 1.0 gives 4,
            // which is clamped to stage 3.
            var frame = cocoonStage[Math.Min(length - 1, (int)(length * progress))];

            var p = Vector2.Lerp(oPA, pA, batches.lerp);
            var pp = Vector2.Lerp(oPB, pB, batches.lerp);
            var pX = Vector2.Lerp(oPC, pC, batches.lerp);
            var pXX = Vector2.Lerp(oPD, pD, batches.lerp);

            // Edge midpoints: mid1 lies between A and B, mid2 between C and D, startM between A
            // and D, and endM between B and C.
            var mid1 = (p + pp) * 0.5f;
            var mid2 = (pX + pXX) * 0.5f;
            var startM = (p + pXX) * 0.5f;
            var endM = (pp + pX) * 0.5f;

            // Each cell uses one sprite of the stage: 0 at corner A, 1 at B, 3 at C and 2 at D, so
            // every stage collection needs at least four sprites.
            frame.GetUnchecked(0).DrawQuad(p, mid1, center, startM, Color.White);
            frame.GetUnchecked(1).DrawQuad(mid1, pp, endM, center, Color.White);
            frame.GetUnchecked(3).DrawQuad(center, endM, pX, mid2, Color.White);
            frame.GetUnchecked(2).DrawQuad(startM, center, mid2, pXX, Color.White);
        }

        /// <summary>
        /// Follows the growth tracker, and while dying runs backward with the death tracker; the
        /// result maps 0 to 0.1 and 1 to 1, so 0.5 gives 0.55.
        /// </summary>
        private float GetProgress()
        {
            float progress = growth.Progress;
            if (isDying)
                progress = 1f - dyingProgress.Progress;
            return 0.1f + progress * 0.9f;
        }

        /// <summary>
        /// The eater's monster moves up one class, or if it is already at its maximum it is resized
        /// to that class with MAX_OUT; the cocoon then shrinks over a 0.5 tracker while being
        /// pulled toward the node.
        /// </summary>
        public void Eat(MonsterNode node)
        {
            // Because of the isDying check, calls made during the death do nothing, so one cocoon
            // upgrades its eater only once.
            if (!isDying && node != null && node.parent != null && node.parent.manager != null)
            {
                Monster parent = node.parent;
                MonsterClass nxt = (MonsterClass)(((int)parent.ClassSkills.CurrentClass) + 1);
                MonsterClass max = parent.SkillLevels.maxClass;
                var pos = (bodyA.center.Position + bodyB.center.Position) * 0.5f;

                if (nxt > max)
                {
                    nxt = max;
                    parent.ChangeSizeToClass(nxt, PlayerManager.NodeResource.NONE, 0, Monster.MonsterSizeChange.MAX_OUT);
                }
                else
                {
                    parent.ChangeClass(nxt, PlayerManager.NodeResource.NONE, 0, Monster.MonsterSizeChange.MAINTAIN_HEALTH);
                }

                this.eatingPosition = node.Position;
                this.isDying = true;
                this.dyingProgress.Set(0.5f);
            }
        }

        public override Controller _HasBrain_AI => null;
        public override Brain _HasBrain_Brain => brain;

        /// <summary>
        /// The brain the player takes over. Tadpoles cannot take it, it shows no cursor and has no
        /// monster; camera-follow data comes from the cocoon's cached AABB, its center and bodyA's
        /// velocity.
        /// </summary>
        public class HiddenBrain : Brain
        {
            public HiddenBrain(Cocoon parent) : base(parent, 0, ControlsVariant.MONSTER)
            {
                cocoon = parent;
            }

            public override bool IsImpersonableByTadpole => false;
            public override bool CanTransformInto => true;
            public override bool Monsterless => true;
            public override bool ShowCursor => false;

            private readonly Cocoon cocoon;
            public override AABB _Followable_AABB => cocoon.aabb;
            public override Vector2 _Followable_ChamberPosition => cocoon.position;
            public override Vector2 _Followable_Velocity => cocoon.bodyA.center.Velocity;

            public override Vector2 BowelPosition(float lerp)
            {
                return cocoon.position;
            }
            public override Vector2 _Followable_Position(float lerp)
            {
                return (cocoon.bodyA.center.Interpolate(lerp) + cocoon.bodyB.center.Interpolate(lerp)) * 0.5f;
            }

            /// <summary>
            /// Leaving the cocoon kills it: it dies over a 1.5 tracker and is pulled toward where
            /// it currently is.
            /// </summary>
            public override void EndImpersonation()
            {
                base.EndImpersonation();

                this.cocoon.isDying = true;
                this.cocoon.dyingProgress.Set(1.5f);
                this.cocoon.eatingPosition = this.cocoon.position;
            }
        }

        /// <summary>
        /// Saved state: the manager reference, position and dying flag are bound before
        /// initialization, and the trackers and both physical points after it.
        /// </summary>
        public class Data : DataModel<Cocoon>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Ref manager;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 position;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isDying;
            [BindData(DataBindMode.POST_INIT)]
            public SaveState.CopiedData.TimeTracker growth;
            [BindData(DataBindMode.POST_INIT)]
            public SaveState.CopiedData.TimeTracker dyingProgress;
            [BindData(DataBindMode.POST_INIT)]
            public SaveState.CopiedData.PhysicalPointSmall pointA;
            [BindData(DataBindMode.POST_INIT)]
            public SaveState.CopiedData.PhysicalPointSmall pointB;

            public override void OnSave(DataInstances instances, Cocoon entity)
            {
                SaveData(instances, entity);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, Cocoon entity)
            {
                LoadData(instances, game, entity);
            }
        }
    }
}
