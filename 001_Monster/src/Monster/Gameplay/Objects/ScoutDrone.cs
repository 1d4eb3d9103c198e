/*
 * Simulates a hovering drone built from three physics points (left, center and right) held in
 * shape by three distance joints. A brain or AI controller steers it, and it can be grabbed,
 * stunned, hurt and blown up. Initialize stores the spawn position and deploy flag, creates the AI
 * controller, then calls InitializeForLoad. InitializeForLoad builds the bodies, joints, sprites,
 * sounds, lights and timers, and redeploys the drone if the flag is set. Each Update turns
 * controller input into left and right thrust through two PID controllers and tracks water stun,
 * hold countdown and bomb fuse. The center body's collision callbacks and _Hurtable_Hurt share
 * stunTimer and hurtCooldown to choose between stunning and Explode, which ends in Destroy
 * removing every body and joint.
 */
using System;
using Monster;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Sounds;
using Monster.Common;
using Monster.Physics.Constraints;
using Monster.Physics.Bodies;
using Monster.Physics;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.SaveState;
using Monster.Gameplay.Objects.Components;
using Monster.Gameplay.AI;

namespace Monster.Gameplay.Objects
{
    public class ScoutDrone : GameObject, ISaveable
    {
        /// <summary>
        /// Half the left-to-right spacing: the side points sit 8 units either side of the center
        /// along X whenever the drone is deployed, teleported or released from a hold.
        /// </summary>
        private static readonly Vector2 extent = new Vector2(8, 0);

        /// <summary>
        /// Sound parameter names for the looping drone sound; PlayDroneSound writes "id" directly
        /// and resolves the other two to indices that Update then writes every frame.
        /// </summary>
        private static readonly SoundPath speedParameter = new SoundPath("scout_drone_speed");
        private static readonly SoundPath alarmParameter = "is_alarmed";
        private static readonly SoundPath idParameter = "id";

        /// <summary>
        /// Brain for the drone that cannot be impersonated or transformed into; every position,
        /// velocity and bounds query, BowelPosition included, is forwarded to the parent drone.
        /// </summary>
        public class ScoutDroneBrain : Brain
        {
            public ScoutDroneBrain(ScoutDrone parent, float cameraOffset, Engine.Input.ControlsVariant controlsVariant) : base(parent, cameraOffset, controlsVariant)
            {
            }

            public override bool IsImpersonableByTadpole => false;

            public override bool CanTransformInto => false;

            public override AABB _Followable_AABB => parent._Followable_AABB;

            public override Vector2 _Followable_ChamberPosition => parent._Followable_ChamberPosition;

            public override Vector2 _Followable_Velocity => parent._Followable_Velocity;

            public override Vector2 BowelPosition(float lerp) => parent._Followable_Position(lerp);

            public override Vector2 _Followable_Position(float lerp) => parent._Followable_Position(lerp);

        }

        /// <summary>
        /// Extra categories OR-ed into the center body's collideWith while the offensive action is
        /// held; in this file they are cleared again only by Deploy.
        /// </summary>
        private const CollisionMask aggressiveMask =
              CollisionMask.FLUIDS
            | CollisionMask.JELLYFISH
            | CollisionMask.SENSOR
            | CollisionMask.TYPE_IMPALEABLE_HARD;

        /// <summary>
        /// Affiliation reported while held: the holder's own affiliation for a zero hold type,
        /// otherwise 2, the same value used when not held.
        /// </summary>
        private uint holdAffiliation;

        private AABB aabb;
        private ScoutDroneBrain brain;

        private PhysicalPoint leftPoint;
        private PhysicalPoint centerPoint;
        private PhysicalPoint rightPoint;
        
        private SinglePointBody left;
        private SinglePointBody center;
        private SinglePointBody right;

        private DistanceJoint joint;
        private DistanceJoint leftCenterJoint;
        private DistanceJoint rightCenterJoint;

        private PIDController stabilityController;
        private PIDController hoveringController;

        private TimeTracker cameraFlash;
        private TimeTracker bombAlarm;

        private SpriteCollection droneUp;
        private SpriteCollection droneMid;
        private SpriteCollection droneDown;

        private SpriteCollection propUp;
        private SpriteCollection propMid;
        private SpriteCollection propDown;

        private SoundDescription sawSound;
        private SoundDescription explosionSound;
        private SoundDescription droneSound;
        private SoundDescription shutterSound;

        private SoundSource droneSoundSource;

        private int speedIndex;
        private int alarmIndex;

        /// <summary>
        /// Updates left in the current hold; set to 60 by _Holdable_Hold, counted down in Update
        /// and capped to 1 by collisions so the hold ends on the next Update.
        /// </summary>
        private int holdCounter;
        /// <summary>
        /// Updates during which submergence is ignored; Deploy and SetImmuneToWater both set it to
        /// 5.
        /// </summary>
        private int waterImmunityCounter;

        private Vector2 position;

        /// <summary>
        /// True once submergence has started a stun; Update explodes the drone after more than one
        /// second of that stun.
        /// </summary>
        private bool waterStun;

        private bool isDeployed;
        private bool isBombFuseActive;
        /// <summary>
        /// Limits the saw-blade recoil push to one per Update; cleared at the start of each Update.
        /// </summary>
        private bool hasAlreadyCollided;

        private TimeTracker stunTimer;
        private TimeTracker hurtCooldown;

        private GameSystem game;

        private Light light1;
        private Light light2;
        private Light alarmLight;

        private ImpactSound impactSound;

        /// <summary>
        /// Smoothed per-side thrust, eased toward the clamped PID output by 10% per Update and
        /// applied along the drone's current tilt.
        /// </summary>
        private float thrustL;
        private float thrustR;

        private float inputX;
        private float inputY;

        /// <summary>
        /// Flash direction, reset to (0, 1) every Update and overwritten from the controller when
        /// one exists.
        /// </summary>
        private float aimX;
        private float aimY;

        private ScoutDroneController aiController;

        /// <summary>
        /// Builds the system that owns drones and prepares it for loading with the given game
        /// before returning it.
        /// </summary>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0) {
            var ret = new ScoutDroneSystem();
            ret.InitializeForLoad(game);
            return ret;
        }

        /// <summary>
        /// A held drone takes the affiliation captured at grab time; otherwise it reports 2, which
        /// also decides what its saw blades may damage.
        /// </summary>
        public override uint Affiliation => holdCounter > 0 ? holdAffiliation : 2u;
        public override Controller _HasBrain_AI => aiController;
        public override Brain _HasBrain_Brain => brain;

        public override AABB _Followable_AABB => aabb;
        public override Vector2 _Followable_ChamberPosition => centerPoint.Position;
        public override Vector2 _Followable_Position(float lerp) => centerPoint.Interpolate(lerp);
        public override Vector2 _Followable_Velocity => centerPoint.Velocity;

        public override bool _Holdable_DisablesCloak => false;

        /// <summary>
        /// Only the center body can be held; any other body gets null. A negative smoothness
        /// becomes 0.1, and the body is held with half of it, so 0.05 by default.
        /// </summary>
        public override Body _Holdable_Hold(Body body, GameObject holder, Vector2 position, Vector2 angle, HoldType holdType = HoldType.GRAB, float smoothness = -1) {
            if (body != center) return null;
            if (smoothness < 0) smoothness = 0.1f;

            // A non-null holder with the zero hold type passes on its affiliation; any other type,
            // or a null holder, falls back to 2.
            if (holder != null && holdType == default(HoldType)) {
                holdAffiliation = holder.Affiliation;
            } else {
                holdAffiliation = 2u;
            }

            // While held only the center body follows the holder: both side bodies and all three
            // joints leave the simulation until Update's countdown brings them back.
            if (left.IsActive || right.IsActive) {
                left.RemoveReferences();
                right.RemoveReferences();
                joint.RemoveReferences();
                leftCenterJoint.RemoveReferences();
                rightCenterJoint.RemoveReferences();
            }

            // Only a fresh cobweb hold starts the 0.5 s hurt cooldown, so the stunned drone does
            // not explode on the impacts that follow straight away.
            if (holdCounter == 0 && holdType == HoldType.COBWEB) {
                hurtCooldown.Set();
            }

            // Each call refreshes the hold to 60 Updates and restarts the 4 s stun, so repeated
            // grabs keep the drone stunned.
            holdCounter = 60;
            body.Hold(position, smoothness * 0.5f);
            stunTimer.Set();
            return body;
        }

        public bool IsDeployed => isDeployed;

        public ScoutDrone() : base(167)
        {
        }

        /// <summary>
        /// Rebuilds everything not kept in save data; it must run after aiController exists,
        /// because it assigns the controller's controllee.
        /// </summary>
        public void InitializeForLoad(GameSystem game) {
            leftPoint = new PhysicalPoint(-extent, 1f, 0.95f, 1f);
            // Side bodies collide with nothing and raise no callbacks; they only carry thrust and
            // hold the shape through the joints.
            left = new SinglePointBody(game.Physics, leftPoint, 6f, 1f, false, 1f) {
                collisionFlags = CollisionMask.NONE,
                collideWith = CollisionMask.NONE,
                grabImportance = GrabPriority.CANT_GRAB_HURT,
                restitution = 0f,
                repel = 0f,
                sponge = 0f,
                wallCollisionVelocityDecay = 1f,
                noCollisionIfSameUserData = true,
                userData = this,
            };

            rightPoint = new PhysicalPoint(extent, 1f, 0.95f, 1f);
            right = new SinglePointBody(game.Physics, rightPoint, 6f, 1f, false, 1f) {
                collisionFlags = CollisionMask.NONE,
                collideWith = CollisionMask.NONE,
                grabImportance = GrabPriority.CANT_GRAB_HURT,
                restitution = 0f,
                repel = 0f,
                sponge = 0f,
                wallCollisionVelocityDecay = 1f,
                noCollisionIfSameUserData = true,
                userData = this,
            };

            centerPoint = new PhysicalPoint(new Vector2(0, 0), 1f, 0.95f, 1f);
            // Only the center body collides, bounces with restitution 0.7 and raises the callbacks
            // that drive damage and explosions.
            center = new SinglePointBody(game.Physics, centerPoint, 10f, 1f, false, 1f) {
                collisionFlags = CollisionMask.POINT_ENEMY,
                collideWith = CollisionMask.MASK_AABB_ENEMY_PROJECTILE | CollisionMask.DOMAIN_ENEMY | CollisionMask.DOMAIN_INDESTRUCTIBLE,
                grabImportance = GrabPriority.CANT_GRAB_HURT,
                restitution = 0.7f,
                repel = 0.01f,
                raycastRadiusMultiplier = 2f,
                wallCollisionVelocityDecay = 1f,
                noCollisionIfSameUserData = true,
                userData = this,
            };
            center.OnCollision += Center_OnCollision;
            center.OnWallCollision += Center_OnWallCollision;

            droneUp = game.Engine.Sprites["Objects/scout_drone_0"];
            droneMid = game.Engine.Sprites["Objects/scout_drone_1"];
            droneDown = game.Engine.Sprites["Objects/scout_drone_2"];

            propUp = game.Engine.Sprites["Objects/scout_drone_propeller_0"];
            propMid = game.Engine.Sprites["Objects/scout_drone_propeller_1"];
            propDown = game.Engine.Sprites["Objects/scout_drone_propeller_2"];

            sawSound = game.SoundSystem.FindSoundDescription("sounds/scout_drone/scout_drone_saw_damage");
            explosionSound = game.SoundSystem.FindSoundDescription("sounds/scout_drone/scout_drone_explosion");
            droneSound = game.SoundSystem.FindSoundDescription("sounds/scout_drone/scout_drone");
            shutterSound = game.SoundSystem.FindSoundDescription("sounds/scout_drone/scout_photoshot");

            impactSound = new ImpactSound(game, "sounds/scout_drone/scout_drone_bounce", "sounds/scout_drone/scout_drone_bounce");

            droneSoundSource = new SoundSource(game.SoundSystem, game.AISoundSystem);

            // Three joints form a triangle, keeping both the left-right spacing and each side's
            // distance to the center; joint's normal is the drone's tilt everywhere below.
            joint = new DistanceJoint(game.Physics, leftPoint, rightPoint) { hardness = 0.6f };
            leftCenterJoint = new DistanceJoint(game.Physics, leftPoint, centerPoint) { hardness = 0.6f };
            rightCenterJoint = new DistanceJoint(game.Physics, rightPoint, centerPoint) { hardness = 0.6f };

            aiController.controllee = this;

            brain = new ScoutDroneBrain(this, 0f, Engine.Input.ControlsVariant.MONSTER);

            // light1 and light2 are the camera flash, shown while cameraFlash runs; alarmLight is
            // the red bomb alarm, shown while bombAlarm runs.
            light1 = game.Lighting.CreateLight(Vector2.Zero, 900, 32f, Color.White, true, 1f, 63);
            light2 = game.Lighting.CreateLight(Vector2.Zero, 350, 32f, Color.White, false, 1f, 63);
            alarmLight = game.Lighting.CreateLight(Vector2.Zero, 64, 32f, Color.Red, false, 1f, 63);

            // Durations: flash 0.2, alarm blink 0.1, stun 4 and post-cobweb hurt cooldown 0.5;
            // Update treats stun progress in seconds.
            cameraFlash = new TimeTracker(game.Engine, 0.2f);
            bombAlarm = new TimeTracker(game.Engine, 0.1f);
            stunTimer = new TimeTracker(game.Engine, 4);
            hurtCooldown = new TimeTracker(game.Engine, 0.5f);

            stabilityController = new PIDController(0.12f, 0, 0.8f);
            hoveringController = new PIDController(0.06f, 0.002f, 0.2f);

            this.game = game;

            // A drone loaded as deployed is placed at the stored position with zero thrust,
            // without resetting its AI controller.
            if (isDeployed) Deploy(position, 0f, false);
        }

        /// <summary>
        /// Any wall hit caps the hold so it ends next Update. A stunned drone past its hurt
        /// cooldown explodes only when the impact sound plays and the speed exceeds 12: a stunned
        /// drone hitting a wall at 13 explodes, one at 10 just bounces.
        /// </summary>
        private void Center_OnWallCollision(Body body, WallCollision wallCollision) {
            holdCounter = Math.Min(holdCounter, 1);

            if (impactSound.TryPlayImpact(null, body.center.Position, wallCollision.velocity)) {
                if (hurtCooldown.IsFinished && !stunTimer.IsFinished && wallCollision.velocity.Length() > 12) {
                    Explode(wallCollision.point);
                }
            }
        }

        /// <summary>
        /// A stunned drone explodes when SpeedHurt accepts the impact, using a third of the
        /// relative velocity.
        /// </summary>
        private void Center_OnCollision(BodyCollision bc) {
            if (!stunTimer.IsFinished && hurtCooldown.IsFinished) {
                if (GameWorld.SpeedHurt(true, bc.positionDifference, bc.velocityDifference * 0.33f, this, bc.b, 0.2f)) {
                    Explode(bc.ImpactPoint);
                }
            }
            // Tentacles, other drones and anything this affiliation cannot damage end the callback
            // here, which also skips the hold cap at the bottom, so touching them does not release
            // a hold.
            if (bc.b.userData is Monster.GrabSkill.TentacleBodyUserData
                || bc.b.userData is ScoutDrone
                || (bc.b.userData != null && !Affiliations.CanInflictDamage(Affiliation, bc.b.userData.Affiliation))) {
                return;
            }
            // Saw blades hurt only when the drone is not stunned and either the controller's
            // offensive action is held or the other object is an Obstacle. The target must also be
            // hurtable and absorb saw-blade damage.
            bool isObstacle = bc.b.userData is Obstacle;

            //saw blades damage!
            if (!(bc.b.userData is VerletObject.VerletUserData || bc.b.userData is VerletObject.BurnableVerletUserData)
                && stunTimer.IsFinished
                && (brain.Controller.offensiveAction || isObstacle)
                && bc.b.userData != null
                && Affiliations.CanInflictDamage(Affiliation, bc.b.userData.Affiliation)
                && bc.b.userData != null
                && (bc.b.userData.interfaces & Interface.HURTABLE) == Interface.HURTABLE
                && bc.b.userData._Hurtable_AbsorbsDamage(HurtType.SAW_BLADES)) {
                // Strength-5 push derived from the collision offset; the victim receives it as
                // -dir and the drone's three bodies get dir at half strength, so the two are
                // pushed opposite ways.
                var dir = -bc.positionDifference.SafeNormalize() * 5f;
                game.SoundSystem.PlayOneShot(centerPoint.Position, 1f, sawSound);
                bc.b.userData._Hurtable_Hurt(HurtType.SAW_BLADES, this, 1, -dir, bc.ImpactPoint, bc.b);
                // Hitting a non-obstacle clears both PID controllers' stored state so the recoil
                // is not fought by old corrections, and applies the recoil at most once per
                // Update.
                if (!isObstacle) {
                    stabilityController.Reset();
                    hoveringController.Reset();
                    if (!hasAlreadyCollided) {
                        left.AddForce(dir * 0.5f);
                        center.AddForce(dir * 0.5f);
                        right.AddForce(dir * 0.5f);
                        hasAlreadyCollided = true;
                    }
                }
            }
            // Any collision that reaches this point lets a hold end on the next Update.
            holdCounter = Math.Min(holdCounter, 1);
        }

        /// <summary>
        /// Underwater impacts spawn a discharge and bubbles, others sparks and smoke. The sound
        /// goes through the AI sound system as TERRIFYING, the camera shakes and Destroy removes
        /// the drone.
        /// </summary>
        private void Explode(Vector2 impactPosition) {
            if (center.FluidSubmergence.depth > 0) {
                game.AllParticles.SpawnDischarge(impactPosition, impactPosition + game.Random.OnUnitCircle() * 16,
                    Vector2.Zero, Vector2.Zero, 48, 1, 1);
                game.AllParticles.Bubbles.Explode(impactPosition, 60, 1, centerPoint.Velocity, 1, 1);
            } else {
                game.AllParticles.Sparks.Explode(impactPosition, 30, 10, Vector2.Zero, 1, 1);
                game.AllParticles.Smoke.Explode(impactPosition, 3, 0f, Vector2.Zero, 1, 1);
            }

            if (explosionSound != null) {
                game.AISoundSystem.PlayOneShot(impactPosition,
                    1f, 1f, explosionSound, AISoundType.TERRIFYING, false);
            }
            game.Camera.Shake(5, 0.2f);

            Destroy();
        }

        /// <summary>
        /// Order matters: aiController must exist before InitializeForLoad, which links it to this
        /// drone and, when isDeployed is true, deploys at the stored position.
        /// </summary>
        public ScoutDrone Initialize(GameSystem game, Vector2 position, bool isDeployed, float heuristicMultiplier = 1.5f) {
            this.position = position;
            this.isDeployed = isDeployed;
            this.aiController = new ScoutDroneController().Initialize(game, heuristicMultiplier);

            InitializeForLoad(game);

            return this;
        }

        /// <summary>
        /// Stops the looping sound immediately when the object is disposed.
        /// </summary>
        protected override void DisposeManaged() {
            droneSoundSource.StopNow();
        }

        /// <summary>
        /// Resets fuse, thrust and controllers, then activates all bodies and joints before
        /// teleporting them into a level formation around position. waterImmunityCounter = 5 lets a
        /// drone deployed in water survive five Updates before the submergence check starts a stun.
        /// </summary>
        public void Deploy(Vector2 position, float yThrust, bool reset = true) {
            waterImmunityCounter = 5;
            waterStun = false;

            thrustL = yThrust;
            thrustR = yThrust;

            isBombFuseActive = false;

            stabilityController.Reset();
            hoveringController.Reset();

            right.Activate();
            center.Activate();
            left.Activate();
            leftCenterJoint.Activate();
            rightCenterJoint.Activate();
            joint.Activate();

            right.IsDynamic = true;
            center.IsDynamic = true;
            left.IsDynamic = true;

            right.TeleportTo(position + extent);
            left.TeleportTo(position - extent);
            center.TeleportTo(position);

            holdCounter = 0;

            droneSoundSource.Stop();
            PlayDroneSound();

            isDeployed = true;

            if (reset) {
                aiController.Reset();
            }

            // Drops the categories added while the fuse was armed, so a fresh drone collides only
            // with its base set.
            center.collideWith &= ~aggressiveMask;
        }

        /// <summary>
        /// The id parameter takes the low three bits of the center body's ID, a value from 0 to 7;
        /// for example ID 13 gives 5. Indices are looked up again each time the sound restarts.
        /// </summary>
        void PlayDroneSound() {
            droneSoundSource.PlaySound(droneSound);
            droneSoundSource.SetParameter(idParameter, center.uniqueID & 7);
            speedIndex = droneSoundSource.GetParameterIndex(speedParameter);
            alarmIndex = droneSoundSource.GetParameterIndex(alarmParameter);
        }

        /// <summary>
        /// Delays the submergence check for five Updates.
        /// </summary>
        public void SetImmuneToWater() {
            waterImmunityCounter = 5;
        }

        public void Follow(Handle handle) {
            aiController.Follow(handle);
        }

        /// <summary>
        /// Clearing isDeployed stops Update and Draw early and makes _Hurtable_IsDead true; all six
        /// physics parts leave the simulation.
        /// </summary>
        private void Destroy() {
            droneSoundSource.Stop();

            isDeployed = false;

            right.RemoveReferences();
            center.RemoveReferences();
            left.RemoveReferences();
            leftCenterJoint.RemoveReferences();
            rightCenterJoint.RemoveReferences();
            joint.RemoveReferences();

            generation++;
        }
        /// <summary>
        /// Moves the whole drone in level formation, side points 8 units either side of the new
        /// center.
        /// </summary>
        public void TeleportTo(Vector2 position) {
            right.TeleportTo(position + extent);
            left.TeleportTo(position - extent);
            center.TeleportTo(position);
        }
        /// <summary>
        /// Per-frame step: bounds and sound follow the drone even when it is not deployed. Then
        /// come water stun, controller input, fuse and flash, hold countdown, PID thrust and, last,
        /// an upright-recovery pull.
        /// </summary>
        public void Update() {
            hasAlreadyCollided = false;
            droneSoundSource.Update(centerPoint.Position, centerPoint.Velocity);

            // Bounds cover the two side bodies only, rebuilt from scratch each Update.
            aabb.Clear();
            aabb.UpdateAdd(left.AABB);
            aabb.UpdateAdd(right.AABB);

            if (!isDeployed) return;

            // Immunity counts down before the water check; after it, the first submerged Update
            // starts a stun, and leaving the water clears the flag.
            if (waterImmunityCounter > 0) {
                waterImmunityCounter--;
            } else if (center.FluidSubmergence.depth > 0) {
                if (!waterStun) {
                    stunTimer.Set();
                    waterStun = true;
                }
            } else {
                waterStun = false;
            }

            // Water stun explodes after more than 1 s of stun progress, or when the stun has
            // already finished.
            if (waterStun) {
                if (stunTimer.ProgressSeconds > 1 || stunTimer.IsFinished) {
                    Explode(centerPoint.Position);
                    waterStun = false;
                }
            }

            brain.Update();

            var controller = brain.Controller;

            // Defaults each Update: with no controller the drone gets no steering input and aims
            // at (0, 1).
            inputX = 0;
            inputY = 0;

            aimX = 0;
            aimY = 1;

            if (controller != null) {
                if (controller.isMoving) {
                    inputX = controller.x;
                    inputY = controller.y;
                }

                // Holding the offensive action arms the fuse and widens collisions; releasing it
                // disarms the fuse but leaves the mask until the next Deploy.
                if (controller.offensiveAction) {
                    isBombFuseActive = true;
                    //to make sure he collides with everything while exploding
                    center.collideWith |= aggressiveMask;
                } else {
                    isBombFuseActive = false;
                }

                aimX = controller.aimX;
                aimY = controller.aimY;
                // A flash needs the previous one finished, so at most one shutter per 0.2 s.
                if (controller.utilityAction && cameraFlash.IsFinished) {
                    game.SoundSystem.PlayOneShot(centerPoint.Position, 1f, shutterSound);
                    cameraFlash.Set();
                }
            }

            // Stun overrides the fuse, so a stunned drone shows no alarm.
            if (!stunTimer.IsFinished) {
                isBombFuseActive = false;
            }

            // bombAlarm restarts whenever it finishes, so the red light pulses on a 0.1 s cycle
            // while the fuse is armed.
            if (isBombFuseActive) {
                droneSoundSource.SetParameter(alarmIndex, 1);

                if (bombAlarm.IsFinished) {
                    bombAlarm.Set();
                }

                alarmLight.Position = centerPoint.Position;
            } else {
                droneSoundSource.SetParameter(alarmIndex, 0);
            }

            // The normal is (1, 0) when the drone is level, as Draw assumes while it is held,
            // giving dot 1 and cross 0; tilting lowers dot, and cross's sign gives the tilt
            // direction.
            var normal = joint.Normal;
            var dot = Vector2.Dot(normal, Vector2.UnitX);
            var cross = Vector2Extensions.Cross(normal, Vector2.UnitX);

            Vector2 pos = centerPoint.Position;
            // When the countdown reaches zero, the side bodies and joints return, placed level
            // around the center's current position.
            if (holdCounter > 0) {
                holdCounter--;

                //let's get back to normal
                if (holdCounter == 0) {
                    left.IsDynamic = true;
                    right.IsDynamic = true;
                    left.Activate();
                    right.Activate();
                    joint.Activate();
                    leftCenterJoint.Activate();
                    rightCenterJoint.Activate();
                    left.TeleportTo(pos - extent);
                    right.TeleportTo(pos + extent);
                }
            }

            // While stunned the drone goes silent, its point decay becomes 0.99 instead of 0.95,
            // grab importance drops to MIN and no thrust is applied.
            if (!stunTimer.IsFinished) {
                if (droneSoundSource.IsPlaying()) droneSoundSource.Stop();

                rightPoint.decay = leftPoint.decay =  centerPoint.decay = 0.99f;

                left.grabImportance = right.grabImportance = center.grabImportance = GrabPriority.MIN;
            } else {
                if (!droneSoundSource.IsPlaying()) PlayDroneSound();

                left.grabImportance = right.grabImportance = center.grabImportance = GrabPriority.CANT_GRAB_HURT;

                rightPoint.decay = leftPoint.decay = centerPoint.decay = 0.95f;

                // A held drone gets no thrust; its controllers keep clearing so they start fresh
                // on release.
                if (holdCounter > 0) {
                    stabilityController.Reset();
                    hoveringController.Reset();
                    droneSoundSource.SetParameter(speedIndex, 0);
                } else {
                    // Stability error is 0 when level; inputX biases it, for example inputX 1 adds
                    // -0.015 so the drone banks toward its input. Hovering acts only when dot >
                    // 0.5 and opposes vertical velocity: velocity Y 1 with no input and dot 1
                    // gives error -1.
                    var stability = stabilityController.Update((dot - 1f) * cross - inputX * 0.015f);
                    var hovering = hoveringController.Update(dot > 0.5f ? (-centerPoint.Velocity.Y + inputY * 0.2f) * dot : 0);

                    // Each side's target, clamped to ±0.5, is approached by 10% per Update: from
                    // thrust 0 toward 0.5 it reaches 0.05 after one Update. The stability term
                    // adds on one side and subtracts on the other to level the drone.
                    thrustL = thrustL + (EngineMath.Clamp(hovering + stability, -0.5f, 0.5f) - thrustL) * 0.1f;
                    thrustR = thrustR + (EngineMath.Clamp(hovering - stability, -0.5f, 0.5f) - thrustR) * 0.1f;
                
                    // Extra sideways push of inputX × 0.01, capped at ±0.25, applied equally to
                    // both sides.
                    var piloting = EngineMath.Clamp(inputX * 0.01f, -0.25f, 0.25f);
                    left.AddForce(new Vector2(0, thrustL).ComplexMul(normal));
                    right.AddForce(new Vector2(0, thrustR).ComplexMul(normal));
                    droneSoundSource.SetParameter(speedIndex, centerPoint.Velocity.Length());
                    left.AddForce(new Vector2(piloting, 0));
                    right.AddForce(new Vector2(piloting, 0));

                    // Weak pull (gain 0.005) of each side point toward its level slot 8 units from
                    // the center.
                    var leftDir = (centerPoint.Position - Vector2.UnitX * 8) - leftPoint.Position;
                    var rightDir = (centerPoint.Position + Vector2.UnitX * 8) - rightPoint.Position;

                    left.AddForce(leftDir * 0.005f);
                    right.AddForce(rightDir * 0.005f);
                }
            }

            // The flash is a cone aimed along the aim direction, placed 8 units ahead; it widens
            // as the intensity set in the previous Draw rises.
            if (!cameraFlash.IsFinished) {
                light1.SetPie(new Vector2(aimX, aimY).SafeNormalize(), new Vector2(1, 0.2f + light1.intensity * 0.1f).SafeNormalize());
                light1.Position = pos + new Vector2(aimX, aimY).SafeNormalize() * 8;

                light2.Position = pos;
            }

            // When not held and the normal leaves the 90° sector between (1, -1) and (1, 1), each
            // side is pulled toward a diagonal slot. Each pull is clamped to length 8 and scaled
            // by 0.2, so at most 1.6 per side.
            if (holdCounter == 0 && !EngineMath.IsVectorBetweenVectors(joint.Normal, new Vector2(1f, -1f), new Vector2(1f, 1f))) {
                Vector2 diff;
                if (leftPoint.Position.Y < rightPoint.Position.Y) {
                    diff = new Vector2(1, 1);
                } else {
                    diff = new Vector2(1, -1);
                }
                var leftForce = (centerPoint.Position - diff * 8 - leftPoint.Position).Clamp(8);
                var rightForce = (centerPoint.Position + diff * 8 - rightPoint.Position).Clamp(8);

                left.AddForce(leftForce * 0.2f);
                right.AddForce(rightForce * 0.2f);
            }
        }

        /// <summary>
        /// While held the joint is inactive, so a level normal is used. The sprite frame comes from
        /// horizontal display velocity: with 4 frames and vx 0.5, hor = (int)(4 × 1.2 × 0.5) = 2
        /// and ver = 1.
        /// </summary>
        public void Draw(BatchManager batches) {
            if (!isDeployed) return;

            var normal = holdCounter == 0 ? joint.Normal : new Vector2(1f, 0f);
            var disVel = centerPoint.displayVelocity;
            var position = centerPoint.Interpolate(batches.lerp);

            int hor = Math.Min(droneUp.Count - 1, Math.Abs((int)(droneUp.Count * 1.2f * disVel.X)));
            int ver = droneUp.Count - 1 - hor;

            int sign = Math.Sign(disVel.X);

            // Vertical display velocity beyond ±0.1 chooses the up or down sprite set; each set
            // uses its own propeller heights.
            if (disVel.Y < -0.1f) {
                var PropOffsetB = new Vector2(-hor * sign, -6);
                var PropOffsetF = new Vector2(hor * sign, -6);

                droneUp[ver].DrawRotated(position, normal, Color.White, sign);

                DrawPropeller(batches, propUp, normal, position, PropOffsetB, PropOffsetF);
            } else if (disVel.Y > 0.1f) {
                var PropOffsetB = new Vector2(-hor * sign, -8);
                var PropOffsetF = new Vector2(hor * sign, -4);

                droneDown[ver].DrawRotated(position, normal, Color.White, sign);

                DrawPropeller(batches, propDown, normal, position, PropOffsetB, PropOffsetF);
            } else {
                var PropOffsetB = new Vector2(-hor * sign, -7);
                var PropOffsetF = new Vector2(hor * sign, -5);

                droneMid[ver].DrawRotated(position, normal, Color.White, sign);

                DrawPropeller(batches, propMid, normal, position, PropOffsetB, PropOffsetF);
            }

            // Both lights fade as the flash runs, light2 with the square: at progress 0.5, light1
            // is 0.5 and light2 0.25.
            if (!cameraFlash.IsFinished) {
                light1.intensity = (1f - cameraFlash.Progress);
                light2.intensity = (1f - cameraFlash.Progress);
                light2.intensity *= light2.intensity;

                game.Lighting.DrawLight(light1);
                game.Lighting.DrawLight(light2);
            }
            if (!bombAlarm.IsFinished) {
                alarmLight.intensity = (1f - bombAlarm.Progress);
                game.Lighting.DrawLight(alarmLight);
            }
        }
        /// <summary>
        /// Propellers are hidden while stunned. The frame advances every second physics frame, and
        /// the two rotor positions at -8 and 9 use consecutive frames. Each is drawn twice, with
        /// the back and the front offset, all rotated by the normal.
        /// </summary>
        private void DrawPropeller(BatchManager batches, SpriteCollection sprite, Vector2 normal, Vector2 position, Vector2 offsetB, Vector2 offsetF) {
            if (!stunTimer.IsFinished) return;
            ulong frame = game.Engine.CurrentPhysicsFrame >> 1;

            var propPosB = new Vector2(-8, 0);
            var propPosF = new Vector2(9, 0);

            var first = sprite[frame];
            var second = sprite[frame + 1];

            first.DrawRotated(position + (propPosB + offsetB).ComplexMul(normal), normal, Color.White);
            second.DrawRotated(position + (propPosF + offsetB).ComplexMul(normal), normal, Color.White);

            first.DrawRotated(position + (propPosB + offsetF).ComplexMul(normal), normal, Color.White);
            second.DrawRotated(position + (propPosF + offsetF).ComplexMul(normal), normal, Color.White);
        }

        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null) => true;
        public override void _Hurtable_ForceVulnerability() {
        }
        /// <summary>
        /// GRAB is ignored and GRAB_HURT only plays the saw sound; melee hits matter only to a
        /// stunned drone. Other hits push all three bodies with 3× the force. They stun an
        /// unstunned drone, restarting the 4 s timer, and explode a stunned one, so a second hit
        /// within 4 s destroys it. SPIKE_ARMOR and HARPOON_PULL always stun and never explode.
        /// </summary>
        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
        {
            if (type == HurtType.GRAB) return;
            if (type == HurtType.MELEE || type == HurtType.MELEE_FORCED) {
                if (stunTimer.IsFinished) return;
            }
            if (type == HurtType.GRAB_HURT) {
                game.SoundSystem.PlayOneShot(centerPoint.Position, 1f, sawSound);
                return;
            }

            left.AddForce(force * 3);
            center.AddForce(force * 3);
            right.AddForce(force * 3);

            if (stunTimer.IsFinished || type == HurtType.SPIKE_ARMOR || type == HurtType.HARPOON_PULL) {
                stunTimer.Set();
                return;
            }
            Explode(centerPoint.Position);
        }

        /// <summary>
        /// Dead means not deployed; stunned lasts while the 4 s stun timer runs.
        /// </summary>
        public override bool _Hurtable_IsDead => !isDeployed;
        public override bool _Hurtable_IsStunned => !stunTimer.IsFinished;

        /// <summary>
        /// Impalement always targets the center body, uses the tilt normal and works only when not
        /// stunned; existing spikes are never removed.
        /// </summary>
        public override Body _Impaleable_GetClosestPart(Vector2 position) => center;
        public override Vector2 _Impaleable_GetImpalementNormal(Body b) => joint.Normal;
        public override Vector2 _Impaleable_GetImpalementPosition(float lerp, Body b) => b.center.Interpolate(lerp);
        public override bool _Impaleable_IsBodyPartImpalable(Body b, out bool removeExistingSpikes) {
            removeExistingSpikes = false;
            return stunTimer.IsFinished;
        }

        public override bool _Impaleable_UsesTheWholeArmor => false;
        /// <summary>
        /// Save model whose fields match the drone's own. InitializeForLoad reads isDeployed and
        /// needs aiController, so those two are bound with PRE_INIT; the three point states use
        /// POST_INIT. Saving and loading delegate to SaveData and LoadData.
        /// </summary>
        public class Data : DataModel<ScoutDrone>
        {
            [BindData(DataBindMode.PRE_INIT, "IsDeployed", false, LevelObjectSaveMode.ANY, 21)]
            public bool isDeployed;
            [BindData(DataBindMode.PRE_INIT, "IsBombFuseActive", false, LevelObjectSaveMode.ANY, 22)]
            public bool isBombFuseActive;
            [BindData(DataBindMode.PRE_INIT, "AIController", false, LevelObjectSaveMode.ANY, 23)]
            public Ref aiController;

            [BindData(DataBindMode.POST_INIT, "Left", false, LevelObjectSaveMode.ANY, 24)]
            public CopiedData.PhysicalPointSmall leftPoint;
            [BindData(DataBindMode.POST_INIT, "Center", false, LevelObjectSaveMode.ANY, 25)]
            public CopiedData.PhysicalPointSmall centerPoint;
            [BindData(DataBindMode.POST_INIT, "Right", false, LevelObjectSaveMode.ANY, 26)]
            public CopiedData.PhysicalPointSmall rightPoint;

            public override void OnSave(DataInstances instances, ScoutDrone entity) => SaveData(instances, entity);

            public override void OnLoad(DataInstances instances, GameSystem game, ScoutDrone entity) => LoadData (instances, game, entity);
        }
    }
}
