/*
 * Simulates and draws one blob of a multi-node creature: a single-point physics body linked to
 * neighbouring blobs by pooled joints, with nine launchable grabbing tendrils, up to four wall
 * adhesives and four cosmetic wavy tentacles. A movement pass starts with Reset clearing the
 * isReached flag on each node. Either Update or ReachPropelling then walks the connection graph
 * depth first, using isReached so each node is visited once. Each visited node ends in UpdateCore,
 * which reads water depth, advances burning, growth and dash decay, switches collision masks, and
 * drives the tendrils through ProcessMovementTentacles. Tendrils latch onto points or bodies and
 * pull the node, and are retracted by limits, line-of-sight checks and a cap on how many may stay
 * grabbed. Drawing reads interpolated positions, and the nested Data model saves node fields and
 * rebuilds connections on load through Connect.
 */
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Engine.Materials;
using System;
using System.Collections.Generic;
using Monster.SaveState;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Microsoft.Xna.Framework;
using Monster.Sounds;
using Buffer = System.Buffer;
using Monster.Gameplay.Objects.Components;
using System.Runtime.CompilerServices;
using CarrionJson;

namespace Monster.Gameplay.Objects{
    /// <summary>
    /// A game object that answers follow, camouflage, body, impalement, hurt and bomb-target
    /// queries, mostly by delegating to the owning monster in parent. Equality is by reference
    /// only.
    /// </summary>
    public class MonsterNode : GameObject, ISaveable, IEquatable<MonsterNode> {
        /// <summary>
        /// A short-lived tether to the wall point recorded when the node hits a wall. While it
        /// holds, it pulls the node back toward that point. It breaks once the node passes behind
        /// the point along the wall normal or moves farther away than maxDistance.
        /// </summary>
        public struct Adhesive {
            /// <summary>
            /// The pull strength is 0.8 of gravity's magnitude. The single-node value is a third of
            /// that, and ScaleValueBySize is given both values when the force is applied.
            /// </summary>
            private static readonly float adhesiveForce = PhysicsSystem.gravity.Length() * 0.8f;
            private static readonly float singleNoderAdhesiveForce = adhesiveForce / 3;
            /// <summary>
            /// Each adhesive draws its breaking distance uniformly between these two bounds.
            /// </summary>
            private const float minBreakingDistance = 30.0f;
            private const float maxBreakingDistance = 46.0f;
            
            public float maxDistance;
            public Vector2 direction;
            public Vector2 targetPoint;
            public Vector2 offset;

            /// <summary>
            /// Gives each new adhesive its own break distance in the range 30 to 46 units, so
            /// adhesives made in the same frame do not all let go at the same distance.
            /// </summary>
            public static float ComputeMaxDistance(EngineRandom r) {
                return r.NextFloatRange(minBreakingDistance, maxBreakingDistance);
            }
            
        
            /// <summary>
            /// Returns false when the tether should be removed, and UpdateCore then deletes it.
            /// diff is the node's offset from the anchor. A negative dot product with the wall
            /// normal means the node has crossed to the wall side of the anchor. The length test
            /// compares squared values. For example, with maxDistance 40, an offset of (30, 27) has
            /// squared length 1629, which exceeds 1600, so the adhesive breaks.
            /// </summary>
            public bool Update(Monster parent, PhysicalPoint point, bool isPropelled) {
                var diff = point.Position - targetPoint;
                if(Vector2.Dot(diff, direction) < 0 || diff.LengthSquared() > maxDistance * maxDistance) {
                    return false;
                }

                // A propelled node keeps its adhesives alive but gets no pull from them, so its
                // active movement is not fought. SafeNormalize keeps the force finite when the
                // node sits on the anchor.
                if(!isPropelled)
                    point.AddForce((targetPoint - point.Position).SafeNormalize() * parent.ScaleValueBySize(adhesiveForce, singleNoderAdhesiveForce));

                return true;
            }

            /// <summary>
            /// Draws a two-colour line from the node's interpolated edge (its centre plus the
            /// stored offset) to the fixed anchor.
            /// </summary>
            public void Draw(BatchManager batches, PhysicalPoint point) {
                var pos = point.Interpolate(batches.lerp);

                batches.pixelBatch.PutLine(pos + offset, targetPoint, new Color(0.3f, 0, 0), new Color(0.3f, 0.3f, 0.4f));
            }
        }

        /// <summary>
        /// A purely visual chain of points that sways behind the node. Each Draw rebuilds the
        /// points from the node position by repeatedly rotating a direction vector, so the stored
        /// points are only a scratch buffer between frames.
        /// </summary>
        public class DecorationTentacle
        {
            private Vector2 offset;
            private Vector2 direction;
            private readonly float[] colors;
            private readonly Vector2[] points;
            private float oldVelocity;
            private double time;

            public const float segmentLength = 4.0f;

            /// <summary>
            /// Normalizes the given direction, then lays the points in a straight line starting two
            /// segment lengths out. With num 3 the points sit 8, 12 and 16 units from position.
            /// </summary>
            public DecorationTentacle(int num, Vector2 position, Vector2 direction)
            {
                direction.Normalize();
                this.direction = direction;

                points = new Vector2[num];
                colors = new float[num];

                offset = segmentLength * direction;

                for (int i = 0; i < num; i++)
                {
                    points[i] = position + offset + segmentLength * (i + 1) * direction;
                    // Alternates segment brightness: even indices get 0.7 and odd indices get 1.0.
                    colors[i] = ((i % 2) * 0.3f + 0.7f);
                }

                time = 0;
                oldVelocity = 0;
            }

            /// <summary>
            /// Clears the animation clock and the smoothed speed, so the sway restarts from rest.
            /// </summary>
            public void Reset()
            {
                time = 0;
                oldVelocity = 0.0f;
            }

            /// <summary>
            /// Each call smooths the node's speed, advances a per-tentacle clock by an amount based
            /// on that speed, and then chains the segments outward. Each segment's colour is the
            /// given colour times its brightness factor, with the alpha kept unchanged.
            /// </summary>
            public void Draw(Vector2 position, Vector2 velocity, BatchManager batches, Color color, float scale = 1.0f, float offsetScale = 1.0f)
            {
                var dt = batches.deltaTime.TotalSeconds;
                var p = position + offset * offsetScale;
                var col = Color.Multiply(color, colors[0]);
                col.A = color.A;
                Vector2 minus;
                Color minusCol;
                var dir = this.direction;
                var oldVel = velocity.Length();
                // Low-pass filter on speed. The blend factor is 40 times dt, clamped to at most 1.
                // At dt = 1/60 it is about 0.67, so about two thirds of the gap to the current
                // speed is closed each frame. Long frames snap straight to the current speed.
                oldVelocity += (oldVel - oldVelocity)*Math.Max(-1, Math.Min(1, 40*(float)dt));

                // The clock runs at 0.5 plus 14 times the smoothed speed per second. A node moving
                // at 1 unit per frame therefore wiggles 29 times faster than one at rest.
                time += dt * (0.5 + oldVelocity * 14);

                // The first point is placed from the offset root p. dir is passed by ref and keeps
                // its rotation from segment to segment, so the bends add up along the chain and
                // give the curl.
                Compute(time, scale, 0, ref points[0], ref p, ref dir);
                
                for (int i = 1; i < points.Length; i++) {
                    minusCol = Color.Multiply(color, colors[i]);
                    minusCol.A = color.A;
                    // Each later segment runs its phase 0.5 behind the previous one, which sends
                    // the wave down the chain. The 0.371 times length term shifts tentacles of
                    // different lengths out of phase.
                    Compute(time - i * 0.5f + 0.371f * points.Length, scale, i, ref points[i], ref points[i - 1], ref dir);
                    minus = points[i];
                    batches.pixelBatch.PutLine(p, minus, col, minusCol);
                    p = minus;
                    col = minusCol;
                }
            }

            /// <summary>
            /// m = (1, 0.25(i+1)·sin(time·(i+1))) normalized is a unit complex number, so
            /// ComplexMul rotates dir by atan of that y value. For example, with i = 0 and sin = 1,
            /// m = (1, 0.25) and the turn is about 14 degrees. Outer segments swing both farther
            /// and faster. The new point is placed one segment length (times scale) past the
            /// previous one.
            /// </summary>
            private void Compute(double time, float scale, int i, ref Vector2 pa, ref Vector2 pb, ref Vector2 dir) {
                var m = new Vector2(1.0f, (EngineMath.QuickSin(time * (i + 1))) * 0.25f * (i+1));
                m.Normalize();

                dir = dir.ComplexMul(m);
                
                pa = pb + dir * segmentLength * scale;
            }
        }

        /// <summary>
        /// One grabbing tendril. Shoot sets a target and an extension interval. Update checks the
        /// break conditions, and once the interval ends it marks the tendril grabbed and pulls the
        /// node, and the target body if it is dynamic. PullBack switches to a retraction phase,
        /// during which a small rope of up to 25 points is simulated and coiled in. Draw shows
        /// either the growing straight tendril or the simulated rope.
        /// </summary>
        public class MovementTentacle
        {
            #region Static stuff
            /// <summary>
            /// Orders tendrils by shootTime, oldest first.
            /// </summary>
            public static readonly Comparison<MovementTentacle> comparer = new Comparison<MovementTentacle>(CompareTentacles);

            public static int CompareTentacles(MovementTentacle a, MovementTentacle b)
            {
                return a.shootTime.CompareTo(b.shootTime);
            }
            #endregion

            private readonly PhysicalPoint point;
            private Body bodyTarget;
            private Vector2 target;
            private readonly GameSystem system;
            /// <summary>
            /// The owner is held through a handle. Shoot and Update do nothing when its Value is
            /// null.
            /// </summary>
            private Handle<MonsterNode> parent;
            private Vector2 normal;
            private Vector2 direction;
            /// <summary>
            /// A random sideways bias, up to 12 units, for the underwater worm chain. It is halved
            /// at each link going outward.
            /// </summary>
            private Vector2 wormOffset;
            private SpriteCollection tentacleSprites;
            private SpriteCollection tentacleLargeSprite;
            private SoundDescription tendrilThrowSound;
            private SoundDescription tendrilGrabSound;
            private float randomColor;
            /// <summary>
            /// shootTime and shootEndTime bracket the current extension or retraction. Draw maps
            /// engine time between them to 0..1, and Update treats reaching shootEndTime as arrival
            /// or as the end of retraction.
            /// </summary>
            private double shootTime;
            private double shootEndTime;
            private bool isActive;
            private bool isPullingBack;
            private bool playSoundOnContact;
            private bool isGrabbed;
            private bool isChamberGrab;
            /// <summary>
            /// length is the base shot range. maxLength and rearMaxLength are the distances at
            /// which a grabbed target is let go, depending on whether the target lies ahead of or
            /// behind the wanted direction.
            /// </summary>
            private const float length = 270.0f;
            private const float maxLength = 340.0f;
            private const float rearMaxLength = 80.0f;
            private float forceMultiplier;
            private bool wormMode;
            private bool mustPullBackOnContact;
            private bool mustShootOnPullBack;
            /// <summary>
            /// The extension and rope arrays hold maxPointIndex + 1 = 25 points. The underwater
            /// worm chain uses only the first 9.
            /// </summary>
            private const int maxPointIndex = 24;
            private const int maxWormPointIndex = 8;

            /// <summary>
            /// Shared unit vectors that spiral through one and a half turns along the tendril.
            /// Multiplied by random and the point's fraction of the length, they give the tendril
            /// its sideways curl.
            /// </summary>
            private static readonly Vector2[] angles;
            private readonly Vector2[] oldPositions;
            private readonly Vector2[] positions;
            private readonly Vector2[] velocities;
            private bool isFat;
            private bool slowHide;
            private float random;

            public bool IsGrabbed => isGrabbed;
            public bool IsActive => isActive;
            public bool IsChamberGrab => isChamberGrab;
            public bool IsPullingBack => isPullingBack;
            public bool FailedToGrab => mustPullBackOnContact;
            public double ShootTime => shootTime;
            private readonly CollisionMask mask;

            /// <summary>
            /// The range multiplier from the last Shoot. Update scales the release distances by it.
            /// </summary>
            private float maxLengthMultiplier = 1.0f;
            /// <summary>
            /// The final 0.3 s before shootEndTime of a retraction, during which the rope coils
            /// from full length down to nothing.
            /// </summary>
            const float pullBackInterpolationTime = 0.3f;

            /// <summary>
            /// Fills angles so point i sits at 1.5·Tau·i/24 radians. For example, i = 12 is 0.75 of
            /// a turn and i = 24 is 1.5 turns. The first term is multiplied by 0 and adds nothing.
            /// </summary>
            static MovementTentacle() {
                angles = new Vector2[maxPointIndex+1];
                for(var i = 0; i <= maxPointIndex; i++) {
                    var lerp = i / 24.0f;
                    var angle = MathHelper.Tau * 0 * (1.0f - lerp) + MathHelper.Tau * 1.5f * lerp;
                    angles[i] = new Vector2(MathF.Cos(angle), MathF.Sin(angle));
                }
            }
            /// <summary>
            /// The point is the owning node's physical centre, so forces added here move the node
            /// itself. The appearance starts as infiltrator until the node sets its class.
            /// </summary>
            public MovementTentacle(GameSystem system, PhysicalPoint point, CollisionMask mask) {
                this.system = system;
                this.point = point;
                this.mask = mask;
                


                UpdateClassAppearance(MonsterClass.INFILTRATOR);



                oldPositions = new Vector2[maxPointIndex+1];
                positions = new Vector2[maxPointIndex+1];
                velocities = new Vector2[maxPointIndex+1];
                shootTime = -9.223372036854766e+11;
            }

            /// <summary>
            /// Must be called before Shoot or Update can do anything. The node calls it again on
            /// revive.
            /// </summary>
            public void SetParent(MonsterNode parent) {
                this.parent = new Handle<MonsterNode>(parent);
            }

            /// <summary>
            /// The DARK flavour bit overrides the class choice. Otherwise the class bits select
            /// sprites and throw sounds, with a generic set for any other class. The grab sound is
            /// the same in every case.
            /// </summary>
            public void UpdateClassAppearance(MonsterClass monsterClass)
            {
                switch (monsterClass & MonsterClass.FLAVOR) {
                    case MonsterClass.DARK:
                        tentacleSprites = system.Engine.Sprites["Monsters/monster_tendril_dark"];
                        tentacleLargeSprite = system.Engine.Sprites["Monsters/monster_tendril_large_dark"];
                        tendrilGrabSound = system.SoundSystem.FindSoundDescription("sounds/monster/tendril_grab");
                        tendrilThrowSound = system.SoundSystem.FindSoundDescription("sounds/monster/tendril_throw");
                        break;
                    default:
                        switch (monsterClass & MonsterClass.NO_FLAVOR) {
                            case MonsterClass.INFILTRATOR:
                                tentacleSprites = system.Engine.Sprites["Monsters/monster_tendril_infiltrator"];
                                tentacleLargeSprite = system.Engine.Sprites["Monsters/monster_tendril_large_infiltrator"];
                                tendrilGrabSound = system.SoundSystem.FindSoundDescription("sounds/monster/tendril_grab");
                                tendrilThrowSound = system.SoundSystem.FindSoundDescription("sounds/monster/tendril_throw_small");
                                break;
                            case MonsterClass.EXTERMINATOR:
                                tentacleSprites = system.Engine.Sprites["Monsters/monster_tendril_exterminator"];
                                tentacleLargeSprite = system.Engine.Sprites["Monsters/monster_tendril_large_exterminator"];
                                tendrilGrabSound = system.SoundSystem.FindSoundDescription("sounds/monster/tendril_grab");
                                tendrilThrowSound = system.SoundSystem.FindSoundDescription("sounds/monster/tendril_throw_big");
                                break;
                            default:
                                tentacleSprites = system.Engine.Sprites["Monsters/monster_tendril"];
                                tentacleLargeSprite = system.Engine.Sprites["Monsters/monster_tendril_large"];
                                tendrilGrabSound = system.SoundSystem.FindSoundDescription("sounds/monster/tendril_grab");
                                tendrilThrowSound = system.SoundSystem.FindSoundDescription("sounds/monster/tendril_throw");
                                break;
                        }

                        break;
                } 
            }

            /// <summary>
            /// Drops the tendril immediately, with no retraction animation. Both interval ends are
            /// set to the same large negative value.
            /// </summary>
            public void Reset() {
                isActive = false;
                isPullingBack = false;
                isChamberGrab = false;
                mustPullBackOnContact = false;
                isGrabbed = false;
                shootTime = -9.223372036854775e+11;
                shootEndTime = -9.223372036854775e+11;
            }

            /// <summary>
            /// Retracts only a tendril latched onto a body whose userData is the given object.
            /// Point grabs, whose bodyTarget is null, are left alone.
            /// </summary>
            public void UngrabWithUserData(GameObject userData)
            {
                if(bodyTarget != null && bodyTarget.userData == userData)
                {
                    PullBack();
                }
            }

            /// <summary>
            /// Returns true only when a new shot starts. It refuses when the owner is gone,
            /// morphing in water, already extended and not retracting, or given a zero direction.
            /// If called during retraction, it stores the direction and sets mustShootOnPullBack,
            /// and Update fires that queued shot when retraction ends. Otherwise it raycasts along
            /// the shot and ends in one of three states: latched on a hit, latched on an empty
            /// point far outside the chamber (isChamberGrab), or a failed shot that retracts on
            /// arrival (mustPullBackOnContact).
            /// </summary>
            public bool Shoot(Vector2 direction, float rangeMultiplier = 1, float forceMultiplier = 1, bool isSneaking = false) {
                var monster = parent.Value;
                if(monster == null) return false;
                if(monster.IsMorphingInWater)
                    return false;
                if(isActive && !isPullingBack)
                    return false;

                var mag = direction.Length();

                maxLengthMultiplier = rangeMultiplier;
                this.forceMultiplier = forceMultiplier;
                if(mag == 0)
                    return false;
                // The unit direction is kept in the field so a queued shot can reuse it later.
                direction /= mag;
                this.direction = direction;
                if(isPullingBack) {
                    mustShootOnPullBack = true;
                    return false;
                }
                wormMode = false;

                slowHide = true;
                

                bodyTarget = null;
                // The reach grows with input magnitude until it saturates at a quarter. For
                // example, mag 0.1 gives 0.4·270 = 108 units, and mag 0.25 or more gives the full
                // 270 times rangeMultiplier.
                target = point.Position + direction * Math.Min(1, mag * 4) * length * rangeMultiplier;
                // A zero rangeMultiplier puts the target on the node, and no shot is made.
                if(target == point.Position)
                    return false;

                if (float.IsNaN(direction.X) || float.IsNaN(direction.Y)) {
                    return false;
                }

                // A random angle of ±0.125 rad (about ±7 degrees) turns only the local direction.
                // The target and ray segment were already fixed above. The turned direction is
                // used only for the hearing-alert position and as the normal of an out-of-chamber
                // grab.
                float angle = ((float)system.Random.NextDouble() * 0.25f - 0.125f);

                direction = direction.ComplexMul(new Vector2(MathF.Cos(angle), MathF.Sin(angle)));

                var segment = new Segment(point.Position, target);
                var b = system.Camera.ChamberBounds;
                // Per-shot brightness between 0.7 and 1.0, applied in Draw.
                randomColor = (float)(0.7 + 0.3 * system.Random.NextDouble());

                RaycastResult r = new RaycastResult();
                // While the monster is squeezing, no raycast is made and the shot is handled as if
                // nothing was hit.
                var hasHit = monster.parent.IsSqueezing == false;
                if (hasHit) {
                    // A loud shot casts against a mask that includes triggers, and walks the
                    // results in the order they are returned. Any listening object met before the
                    // first solid-mask entry is alerted at a point 20 units back along the shot.
                    // The walk stops at the first solid entry, and that entry becomes the hit.
                    if (isSneaking == false) {
                        var result = system.mainThreadBuffers.raycastResults;
                        system.Physics.Raycast(segment, MonsterNode.movementTentaclesCollisionMask, result, true);
                        hasHit = false;
                        for (int i = 0, j = result.Count; i < j; i++) {
                            var res = result[i];
                            if (res.body != null && res.body.userData != null &&
                                (res.body.userData.interfaces & Interface.CAN_HEAR_SOUNDS) == Interface.CAN_HEAR_SOUNDS) {
                                res.body.userData._Hearing_HearSound(res.point - direction * 20.0f, 1.0f, AISoundType.TERRIFYING_TENTACLE);
                            }
                            else if (res.body == null || (res.body.collisionFlags & MonsterNode.movementTentaclesSolidCollisionMask) != 0) {
                                r = res;
                                hasHit = true;
                                break;
                            }    
                        }
                    }
                    else {
                        // A sneaking shot makes one solid-only raycast and alerts no one.
                        hasHit = system.Physics.Raycast(segment, MonsterNode.movementTentaclesSolidCollisionMask, out r);
                    }
                }
                // Hitting biomass of the monster's own type cancels the shot outright, with no
                // sound and no state change beyond the fields already written.
                if(hasHit && r.body != null && (r.body.collisionFlags & monster.biomassMask) != 0) {
                    return false;
                }
                if(hasHit) {
                    // A hit on a body that a skill is currently manipulating is handled like a
                    // miss, in the branch below.
                    if(r.body == null || monster.parent.IsBodyManipulatedBySkill(r.body) == false)
					{
                        // A hit inside the chamber latches, unless the body carries
                        // DAMAGING_BLADE. A blade hit instead stops the tendril at the hit point,
                        // marked to retract on arrival.
                        if(b.Contains(r.point)) {
                            if((r.body != null) && ((r.body.collisionFlags & CollisionMask.DAMAGING_BLADE) != 0))
							{
                                normal = (-segment.Direction).SafeNormalize();
                                target = r.point;
                                mustPullBackOnContact = true;
                            }
                            else
							{
                                Catch(r.point, r.normal, r.body);
                            }

                            isChamberGrab = false;
                        }
                        else {
							// The endpoint is tested against the chamber bounds grown by 240 on
							// every side. Beyond that margin the tendril latches onto empty space
							// as a chamber grab, which Update releases once the point is inside
							// the chamber. A shot ending inside the margin fails silently and
							// retracts.
							if(target.X < b.minX - 240 || target.X > b.maxX + 240 || target.Y < b.minY - 240 || target.Y > b.maxY + 240)
							{
								Catch(target, direction, null);
								isChamberGrab = true;
							}
							else
							{
								normal = (-segment.Direction).SafeNormalize();
								target = segment.end;
								mustPullBackOnContact = true;
								playSoundOnContact = false;
							}
                        }
                    }
					else
					{
						if(target.X < b.minX - 240 || target.X > b.maxX + 240 || target.Y < b.minY - 240 || target.Y > b.maxY + 240)
						{
							Catch(target, direction, null);
							isChamberGrab = true;
						}
						else
						{
							normal = (-segment.Direction).SafeNormalize();
							target = segment.end;
							mustPullBackOnContact = true;
							playSoundOnContact = false;
						}
					}
                }
                else {
                    if (target.X < b.minX-240 || target.X > b.maxX+240  || target.Y < b.minY-240 || target.Y > b.maxY+240 ) {
                        Catch(target, direction, null);
                        isChamberGrab = true;
                    }
                    else {
                        normal = (-segment.Direction).SafeNormalize();
                        target = segment.end;
                        mustPullBackOnContact = true;
                        playSoundOnContact = false;
                    }
                }
                // The throw sound plays at the resolved target. It is 0.2 when sneaking, and
                // otherwise min(1, 2·mag), so any input of 0.5 or more is full volume.
                if (isSneaking == true) {
                    system.SoundSystem.PlayOneShot(GetTarget(), 0.2f, tendrilThrowSound);
                }
                else {
                    system.SoundSystem.PlayOneShot(GetTarget(), Math.Min(1, mag * 2), tendrilThrowSound);
                }

                // Curl amount and side for this shot: a magnitude from 0.5 to 1.5, negated half
                // the time.
                random = 0.5f + (float)system.Random.NextDouble();
                if (system.Random.NextDouble() > 0.5) random *= -1;

                isActive = true;

                // The extension lasts 0.25·clamp(f·2.5/(8·mag), 0, 1) seconds, where f is 4 when
                // sneaking and 1 otherwise. For example, mag 1 not sneaking gives 0.3125 of 0.25
                // s, about 0.08 s. The same shot while sneaking gives 1.25, which clamps to 1 and
                // lasts 0.25 s. Stronger input gives faster shots.
                var frequency = isSneaking ? 4 : 1;
                ResetTime(Math.Max(0, Math.Min(1, frequency * 2.5f/(8 * mag))));

                return true;
            }
            
            /// <summary>
            /// The grab point sits 4 units off the surface along the normal. When a body is given,
            /// the point is stored relative to the body's centre, so GetTarget follows the body as
            /// it moves. A successful catch clears the fail flag and arms the grab sound.
            /// </summary>
            private void Catch(Vector2 point, Vector2 normal, Body body) {
                target = point + normal * 4;
                this.normal = normal;
                bodyTarget = body;

                if(bodyTarget != null) {
                    target -= bodyTarget.center.Position;
                }
                mustPullBackOnContact = false;
                playSoundOnContact = true;
            }

            /// <summary>
            /// Resolves the stored target, which is either absolute or relative to bodyTarget.
            /// </summary>
            private Vector2 GetTarget()
			{
                if(bodyTarget == null) {
                    return target;
                }
                else {
                    return bodyTarget.center.Position + target;
                }
            }

            /// <summary>
            /// The interpolated form used for drawing, so a moving grabbed body and the drawn
            /// tendril stay in step.
            /// </summary>
            private Vector2 GetTarget(float lerp) {
                if(bodyTarget == null) {
                    return target;
                }
                else {
                    return bodyTarget.center.Interpolate(lerp) + target;
                }
            }

            /// <summary>
            /// Negative infinity when inactive and 0 while retracting. Otherwise it is the
            /// projection of the node-to-target vector onto direction, which is larger for tendrils
            /// reaching farther along it.
            /// </summary>
            public float GetGrabFactor(Vector2 direction) {
                if(!isActive) return float.NegativeInfinity;

                if(isPullingBack)
                {
                    return 0;
                }

                var distance = (GetTarget() - point.Position);
                return Vector2.Dot(direction, distance);
            }

            /// <summary>
            /// Starts retraction, or schedules it. A second call during retraction only matters
            /// when prepareForShoot is set, in which case SetTimeToPullBack moves the end time
            /// forward. During extension the call only sets mustPullBackOnContact, and Update
            /// retracts on arrival. Otherwise the rope is seeded from the extended shape and given
            /// 0.5 s (slow hide) or 0.3 s.
            /// </summary>
            public void PullBack(bool prepareForShoot = false) {
                slowHide = !prepareForShoot;
                mustShootOnPullBack = false;
                mustPullBackOnContact = false;
                isChamberGrab = false;
                isGrabbed = false;

                if(isPullingBack) {
                    if(prepareForShoot) {
                        SetTimeToPullBack();
                    }
                    
                    return;
                }

                // Retraction cannot start mid-flight: the rope is seeded from the extended shape,
                // which only exists once the extension has finished.
                if(isActive && system.Engine.time < shootEndTime) {
                    mustPullBackOnContact = true;
                    return;
                }

                isPullingBack = true;
                isActive = true;
                InitPullBackPoints();
                ResetTime(slowHide ? 2.0f : 1.2f);
            }

            /// <summary>
            /// Called on a chamber switch. Chamber grabs, retracting tendrils and tendrils whose
            /// target lies outside the new bounds are dropped at once.
            /// </summary>
            public void OnChamberActivate() {
                AABB b = system.Camera.ChamberBounds;
                if(isChamberGrab || isPullingBack || !b.Contains(GetTarget())) {
                    Reset();
                }
            }

            /// <summary>
            /// Can only shorten the interval. shootEndTime becomes the smaller of its current value
            /// and now plus 0.30 to 0.33 s, which jumps retraction straight into its coiling
            /// window.
            /// </summary>
            private void SetTimeToPullBack() {
                var time = system.Engine.time;
                shootEndTime = Math.Min(shootEndTime, time + system.Random.NextFloatRange(pullBackInterpolationTime, 0.33f));
            }

            /// <summary>
            /// Starts a new interval now, lasting 0.25·mul seconds.
            /// </summary>
            private void ResetTime(float mul) {
                shootTime = system.Engine.time;
                shootEndTime = system.Engine.time + 0.25f * mul;
            }

            /// <summary>
            /// Runs every physics step for each tendril, even inactive ones, which return at once.
            /// The order matters: first the break checks, which may call PullBack; then the rope
            /// simulation during retraction; then the arrival handling at shootEndTime; and last
            /// the pull force, which needs the grabbed state from the step before.
            /// </summary>
            public void Update(Vector2 direction, bool canUseNormalMovement, Vector2 wallDirection, bool isSneaking) {
                var monster = parent.Value;
                if(monster == null) return;
                if(!isActive) return;

                var target = GetTarget();
                var distance = target - point.Position;

                var dot = Vector2.Dot(direction, distance);
                var dist = distance.Length();
                // Targets behind the wanted direction are let go sooner. For example, with range
                // multiplier 0.5 the limit is 170 ahead and 40 behind.
                var maxLimit = dot < 0 ? rearMaxLength : maxLength;
                maxLimit *= maxLengthMultiplier;
                var isFreeTarget = !monster.parent.IsBodyManipulatedBySkill(bodyTarget);
                // A chamber grab holds only while its point is outside the chamber bounds.
                if(isChamberGrab)
                {
                    if(system.Camera.ChamberBounds.Contains(target))
                    {
                        PullBack();
                    }
                }
                else {
                    if (dist > 0 && !isPullingBack) {
                        // Line of sight from the node to the target is rechecked against level
                        // solids. The mask drops water blocks while the node is morphed, so water
                        // does not block a morphed node. A target a skill has taken over also ends
                        // the grab.
                        if (system.Physics.Raycast(new Segment(point.Position, target), CollisionMask.LEVEL_SOLID & monster.invSubmergedMask, out var result) || !isFreeTarget) {
                            PullBack();
                        }
                    }

                    if(bodyTarget != null) {
                        // The grab ends when the target body is deactivated or the monster is
                        // holding that object.
                        if(!bodyTarget.IsActive || monster.parent.IsHeld(bodyTarget.userData)) {
                            PullBack();
                        }
                    }
                }

                var speed = this.point.Velocity.Length();
                // The distance limit applies even to chamber grabs and retracting tendrils.
                // PullBack returns early when already retracting, so repeated calls are harmless.
                if(dist > maxLimit || (monster.IsMorphingInWater) || (speed > 2 && Vector2.Dot(monster.wannaGoForce, direction) < -speed*0.5f)) {
                    PullBack();
                }

                isFat = false;
                
                var time = system.Engine.time;
                // Rope simulation. lerpFromPullback falls from 1 to 0 over the final 0.3 s.
                // amountCoil is how many points are still simulated, and baseDistance is the rest
                // length of each link, shrinking as the rope coils. For example, at lerp 0.5 the
                // first 13 points (indices 0 to 12) are moved, sa is 12/25 = 0.48, and each link
                // rests at 0.02 of the distance.
                if(isPullingBack)
				{
                    var lerpFromPullback = 1 - GetPullbackLerp(0);
					
					var baseDistance = dist * (1.0f / positions.Length) * (lerpFromPullback);
					var baseDistanceBreak = baseDistance * 6;

					var pointA = this.point.Position;
					var vel = this.point.Velocity;
                    var prev = pointA;
                    const int maxIdx = 24;

                    var amountCoil = (int)MathF.Round(maxIdx * lerpFromPullback);
                    var sa = amountCoil / (maxIdx + 1.0f);

                    for (int i = 0; i <= amountCoil; i++) {
                        var oldPos = positions[i];
                        oldPositions[i] = oldPos;

                        var prim = oldPos - prev;
                        prev = positions[i];
                        var vLen = prim.Length();
                        var prim2 = Math.Abs(vLen) > 1e-20f ? prim / vLen : Vector2.UnitX;

                        // A link stretched past its rest length has the excess removed at once.
                        // One tenth of that correction is also taken from the point's velocity,
                        // which damps the spring.
                        if (vLen > baseDistance)
						{
							var moveBack = prim2 * (vLen - baseDistance);
							velocities[i] -= moveBack * 0.1f;
							positions[i] -= moveBack;
						}
                        // Adds gravity plus a sideways wiggle, both scaled by sa, so the wiggle
                        // fades as the rope coils. The wiggle frequency and phase depend on the
                        // node's animation offset, which desynchronizes nodes. The sign term flips
                        // the sideways push depending on whether the link points toward or away
                        // from the target.
                        velocities[i] += (PhysicsSystem.gravity + new Vector2(-prim2.Y, prim2.X) * EngineMath.QuickSin(time * (10.4d - 3.1*monster.animationOffset*invMaxAnimationOffset + (1 - sa) * 10.0f) + monster.animationOffset*invMaxAnimationOffset + EngineMath.QuickCos(i * (0.7d - 0.3*monster.animationOffset*invMaxAnimationOffset))) * 0.5f * Math.Sign(Vector2.Dot(distance.SafeNormalize(), prim2))) * sa;
                        velocities[i] *= 0.99f;
                        // Velocity damping by 1%, plus a 1% pull toward the node's velocity, so
                        // the rope drifts along with the node.
                        velocities[i] += (vel - velocities[i]) * MonsterNode.growthRate;
                        positions[i] += velocities[i];
						
						
						// Even-index points that moved and whose link is under six times the rest
						// length are raycast along their motion. A hit pins the point one unit off
						// the surface and removes the velocity into the surface.
						if(((i&1) == 0) && vLen > 0 && vLen < baseDistanceBreak && system.Physics.Raycast(new Segment(oldPos, positions[i]), MonsterNode.collisionMask, out var r))
						{
							positions[i] = r.point + r.normal;
							velocities[i] -= r.normal * Vector2.Dot(velocities[i], r.normal);
						}
					}

                    // If the node has moved more than 1.2 times farther from the target than the
                    // rope's outermost point is, retraction is sped up.
                    var maxPoint = positions[MonsterNode.MovementTentacle.maxPointIndex];
                    var limit = (pointA - maxPoint).Length() * 1.2f;
                    if(distance.Length() > limit) {
                        SetTimeToPullBack();
                    }
                }

                // At the end of the interval: a finished retraction deactivates the tendril and
                // fires any queued shot; a failed shot starts retracting; any other shot becomes
                // grabbed, with blood and the grab sound played once.
                if(time >= shootEndTime) {
                    if(isPullingBack) {
                        isActive = false;
                        isPullingBack = false;
                        mustPullBackOnContact = false;
                        bodyTarget = null;
                        if (mustShootOnPullBack == true) {
                            mustShootOnPullBack = false;
                            Shoot(this.direction, 1, 1, isSneaking);
                        }
                    }
                    else if(mustPullBackOnContact) {
                        PullBack();
                    }
                    else {
                        isGrabbed = true;
                        if(playSoundOnContact) {
                            playSoundOnContact = false;
                            if (!system.Level.ForegroundLayer.IsInsideCollision(point.Position) && !monster.parent.IsInvisible) {
                                system.AllParticles.Blood.Explode(point.Position, 2, 1.2f, Vector2.Zero, 1, 1);
                            }
                            if (isSneaking) {
                                system.SoundSystem.PlayOneShot(target - distance * 0.1f, 0.2f, tendrilGrabSound);
                            }
                            else {
                                // The grab is played through the AI sound system at a point
                                // slightly back toward the node. Its volume is clamp(2·dist/340,
                                // 0.2, 1), so a target 85 units away plays at 0.5.
                                system.AISoundSystem.PlayOneShot(target - distance * 0.1f, Math.Max(0.2f, Math.Min(1, 2 * dist / maxLength)), 0.07f, tendrilGrabSound);
                            }
                            
                        }
                    }

                    // Pulls only a grabbed, non-failing, non-retracting tendril with positive
                    // force. A propelled node ignores targets behind it. The pull is distance·0.1
                    // clamped to length 1, so it is at full strength once the target is 10 or more
                    // units away.
                    if(isGrabbed && canUseNormalMovement && dist > 0 && forceMultiplier > 0 && !isPullingBack && !mustPullBackOnContact) {
                        if(!monster.isPropelled || dot > 0) {
                            distance = Vector2Extensions.Clamp(distance * 0.1f, 1.0f);

                            // Static points and non-dynamic bodies pull at 0.07. A dynamic body
                            // the monster does not control gets 0.05 on the node and the opposite
                            // force on the body. A dynamic body under skill control is not pulled
                            // at all.
                            if(bodyTarget == null || !bodyTarget.IsDynamic) {
                                AddForce(forceMultiplier * distance * 0.07f, isSneaking);
                            }
                            else {
                                if(isFreeTarget) {
                                    var force = AddForce(forceMultiplier * distance * 0.05f, isSneaking);

                                    bodyTarget.AddForce(-force);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Drives a 9-point chain trailing the node while it is morphed in water, reusing this
            /// tendril's point arrays. The first call after a shot or reset stacks every point on
            /// the node and picks a new wormOffset. Shoot clears wormMode so the next call reseeds.
            /// </summary>
            public void UpdateWorm(Vector2 position) {
                var gPos = (float)(random * 2 * Math.PI);

                // A small drift vector of length about 0.1 per step. Its phase comes from the
                // node's position, the engine time and the tendril's random value, so different
                // worms drift differently.
                Vector2 pos = new Vector2(
                    0.1f * EngineMath.QuickCos(gPos + position.X + system.Engine.time*2 % (2 * Math.PI)),
                    0.1f * EngineMath.QuickSin(gPos + position.Y + system.Engine.time*1.17 % (2 * Math.PI))
                );

                if(!wormMode) {
                    wormOffset = RandomExtensions.InsideUnitCircle(system.Random) * 12;

                    for(int i = 0; i <= maxWormPointIndex; i++) {
                        positions[i] = position;
                        velocities[i] = Vector2.Zero;
                    }

                    wormMode = true;
                }

                velocities[0] = Vector2.Zero;

                oldPositions[0] = positions[0];
                positions[0] = position;
                var offset = wormOffset;
                const float len = DecorationTentacle.segmentLength;
                // Each point is pulled toward the previous point plus an offset that halves at
                // each link: 12, then 6, then 3 units. The pull is 5% of the stretch beyond one
                // segment length (4 units), and slack links feel no pull.
                for(int i = 1; i <= maxWormPointIndex; i++) {
                    var v = (positions[i-1] + offset - positions[i]);
                    var dist = v.Length();

                    offset *= 0.5f;
                    
                    if(dist > len) {
                        Vector2 minus = v.SafeNormalize() * (dist - len) * 0.05f;
                        velocities[i] += minus;
                        velocities[i - i] -= minus;
                    }

                    velocities[i] += pos;
                }

                // Applies the 0.8 damping, keeps the old positions for interpolation, and
                // integrates.
                for(int i = 1; i <= maxWormPointIndex; i++) {
                    velocities[i] *= maxSponge;
                    oldPositions[i] = positions[i];
                    positions[i] += velocities[i];
                }
            }

            /// <summary>
            /// lerp is the water-fade amount. It decides how many links are drawn, for example
            /// round(8·0.5) = 4 at half fade.
            /// </summary>
            public void DrawWorm(BatchManager batches, Color color, float lerp) {
                var max = (int)MathF.Round(maxWormPointIndex * Math.Min(1, lerp));
                var start = Vector2.Lerp(oldPositions[0], positions[0], batches.lerp);
                var spriteBatch = batches.fastSpriteBatch;

                const float invIndex = 1.0f / (maxPointIndex);

                for(int i = 1; i <= max; i++) {
                    float pi = i * invIndex;
                    var next = Vector2.Lerp(oldPositions[i], positions[i], batches.lerp);

                    DrawTentaclePart(start, next, color, spriteBatch, i, pi);

                    start = next;
                }
            }
            /// <summary>
            /// When sneaking, the force is multiplied by max(0, 3 − speed). It is tripled at rest
            /// and gone at speed 3 or more, which holds sneaking near that speed. The scaled force
            /// is returned so the caller can apply the reaction to a grabbed body.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private Vector2 AddForce(Vector2 force, bool isSneaking) {
                if (isSneaking == true) {
                    var avgVelocityLength = Math.Max(0, 3 - point.Velocity.Length());
                    force *= avgVelocityLength;
                }
                point.AddForce(force);
                return force;
            }

            /// <summary>
            /// Seeds the rope with the fully extended drawn shape: each point is placed a fraction
            /// i/24 of the way to the target, with the full curl. Velocities go from the node's
            /// velocity at the root down to 20% of it at the tip (1 − 0.8·i/24).
            /// </summary>
            private void InitPullBackPoints() {
                const float invIndex = 1.0f / maxPointIndex;

                var target = GetTarget(0) - normal * 4;

                for(int i = 0; i <= maxPointIndex; i++) {
                    float pi = i * invIndex;

                    var rnd =random * angles[i] * 16 * pi;
                    // Removes 70% of the curl along the surface normal, so the tendril bends
                    // mostly sideways rather than into or away from the surface.
                    rnd -= Vector2.Dot(this.normal, rnd) * this.normal * 0.7f;
                    positions[i] = oldPositions[i] = this.point.Position * (1 - pi) + (target + rnd) * pi;
                    velocities[i] = this.point.Velocity * (1 - pi * maxSponge);
                }
            }

            /// <summary>
            /// t is the interval progress and is reversed during retraction. A retracting tendril
            /// draws its simulated rope up to the current coil count. An extending or latched
            /// tendril draws 25 straight-line points, where point i sits at lt = time·(0.01 +
            /// 0.99·i/24) of the way to the target. At time 0.5 the tip is halfway, and at time 1
            /// the points are evenly spaced.
            /// </summary>
            public void Draw(BatchManager batches, Color color) {
                if(!isActive) return;

                var position = point.Interpolate(batches.lerp);
                var last = position;
                var time = (float)((batches.time - shootTime)/(shootEndTime - shootTime));
                if(isPullingBack) time = 1 - time;

                

                var clampedTime = Math.Max(0, Math.Min(1, time));
                var spriteBatch = batches.fastSpriteBatch;
                const float invIndex = 1.0f / maxPointIndex;
                // Scales the colour by the per-shot brightness, converting bytes to 0..1 for the
                // float Color constructor.
                var gray = randomColor * (1.0f/255.0f);
                color = new Color(color.R * gray, color.G * gray, color.G * gray, color.A * (1.0f / 255));

                if(isPullingBack) {
                    var t = 1 - GetPullbackLerp(batches.time);
                    var amountCoil = (int)MathF.Round(maxPointIndex * t);

                    for(int i = 0; i <= amountCoil; i++) {
                        float pi = i * invIndex;
                        var next = Vector2.Lerp(oldPositions[i], positions[i], batches.lerp);

                        DrawTentaclePart(last, next, color, spriteBatch, i, pi);

                        last = next;
                    }
                }
                else {
                    var target = GetTarget(batches.lerp) - normal * 4;
                    // Keeps a failed shot from growing past full length while it waits to retract.
                    if(mustPullBackOnContact) time = Math.Min(time, 1);

                    for(int i = 0; i <= maxPointIndex; i++) {
                        float pi = i * invIndex;
                        var rnd = random * angles[i] * 16 * pi * clampedTime;
                        rnd -= Vector2.Dot(this.normal, rnd) * this.normal * 0.7f;
                        float lt = Math.Max(0, Math.Min(1, time * (growthRate + 0.99f * pi)));
                        var final = position * (1 - lt) + (target + rnd) * lt;
                        
                        DrawTentaclePart(last, final, color, spriteBatch, i, pi);
                        
                        last = final;
                    }
                }
            }

            /// <summary>
            /// The three links nearest the node use the single large sprite, and the others use
            /// sprite i from the collection. The sprite is stretched to the link length, and its
            /// height tapers to half at the tip (1 − 0.5·k). Zero-length links are skipped.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void DrawTentaclePart(Vector2 start, Vector2 next, Color color, FastSpriteBatch spriteBatch, int i, float k)
            {
                Sprite sp;
                if (i > 2) {
                    sp = tentacleSprites[i];
                }
                else {
                    sp = tentacleLargeSprite.Sprite;
                }
                var v = next - start;
                var length = v.LengthSquared();
					
                if(length > 0) {
                    length = (float)Math.Sqrt(length);
                    v/= length;
                    sp.DrawRotated(start, v, color, new Vector2(length, sp.Height * ((isFat?1.2f:1.0f) - 0.5f * k)));
                }
            }

            /// <summary>
            /// 0 until 0.3 s before shootEndTime, then rising linearly to 1 at shootEndTime. For
            /// example, 0.15 s before the end it gives 0.5.
            /// </summary>
            private float GetPullbackLerp(double time) {
                return EngineMath.Clamp((float)((time - shootEndTime + pullBackInterpolationTime) / (pullBackInterpolationTime)), 0, 1);
            }


        }


        public const float gravityMultiplier = 1f/1f;
        /// <summary>
        /// Full bounce absorption (sponge) for a fully grown node. maxRepel works out to 0.5, and
        /// it is also the speed above which wall hits may play the bounce sound.
        /// </summary>
        public const float maxSponge = 0.8f;
        public const float maxRepel = maxSponge / 1.6f;
        public const float concussionDamageMultiplier = 5.0f;
        public const float growthRate = 0.01f;
        /// <summary>
        /// Works out to 0.9992 per step. The single-node value is ten times more damping, 0.992.
        /// UpdateCore passes both to ScaleValueBySize.
        /// </summary>
        public const float velocityDecay = 1 - (1 - 0.999f) * 0.8f;
        public const float singleNodeVelocityDecay = 1 - (1 - velocityDecay) * 10;
        /// <summary>
        /// Speed caps for the three movement modes, with reciprocals kept for the headroom ratio in
        /// ReachPropelling.
        /// </summary>
        private const float movementVelocityLimit = 7f;
        private const float invMovementVelocityLimit = 1f / movementVelocityLimit;
        private const float runningVelocityLimit = 11f;
        private const float invRunningVelocityLimit = 1f / runningVelocityLimit;
        private const float sneakingVelocityLimit = 3;
        private const float invSneakingVelocityLimit = 1f / sneakingVelocityLimit;
        /// <summary>
        /// Surfaces that the retraction rope points collide with.
        /// </summary>
        public const CollisionMask collisionMask = 
            CollisionMask.ARMOR | 
            CollisionMask.LEVEL_BLOCK | 
            CollisionMask.INVERTED_SPIKE | 
            CollisionMask.WATER_BLOCK;
		/// <summary>
		/// Surfaces that stop a shot: used for sneaking raycasts, for hit filtering on loud shots,
		/// and as the collide mask of dead nodes.
		/// </summary>
		private const CollisionMask movementTentaclesSolidCollisionMask = 
			CollisionMask.LIGHT_BIOMASS |
			CollisionMask.ARMOR | 
            CollisionMask.LEVEL_BLOCK | 
            CollisionMask.WATER_BLOCK | 
            CollisionMask.CARDBOARD;
		/// <summary>
		/// Like the solid mask, plus triggers, so a loud shot's raycast also returns trigger bodies
		/// that can be alerted. Living nodes collide with this set.
		/// </summary>
		private const CollisionMask movementTentaclesCollisionMask = 
			CollisionMask.LIGHT_BIOMASS |
            CollisionMask.ARMOR | 
			CollisionMask.TRIGGER |
            CollisionMask.LEVEL_BLOCK | 
            CollisionMask.WATER_BLOCK | 
            CollisionMask.CARDBOARD;
		
		/// <summary>
		/// Attribute flags that are always ORed into the node's collision flags along with its
		/// biomass type.
		/// </summary>
		public const CollisionMask attribMask = 
			CollisionMask.IGNORES_BODY_COLLISION |
            CollisionMask.IS_BIOMASS |
            CollisionMask.IS_NESTED;

        /// <summary>
        /// How many tendrils may stay grabbed after trimming in ProcessMovementTentacles: 3 for
        /// monsters with fewer than 3 nodes, otherwise 1. DashShoot fires the operative amount.
        /// </summary>
        public const int movementTentaclesOperativeAmountForSmallMonster = 3;
        public const int movementTentaclesOperativeAmount = 1;
        public const int movementTentaclesMaxAmount = 9;

        public Monster parent;
		
		private MonsterJointPool jointPool;
        private SoundDescription biomassBounceSound;
        /// <summary>
        /// Recounted at the start of each ProcessMovementTentacles, before the tendrils update, so
        /// it reflects the previous step's grabs.
        /// </summary>
        private int grabbedTentacles;
        /// <summary>
        /// Parallel lists: connections[i] is the joint to connectedNodes[i]. Both nodes store the
        /// same wrapper, and every add or remove must touch both lists on both nodes at matching
        /// indices.
        /// </summary>
        private readonly List<MonsterNode> connectedNodes = new List<MonsterNode>(10);
        private readonly List<MonsterJointPool.JointWrapper> connections = new List<MonsterJointPool.JointWrapper>(10);
        public Vector2 wallDirection = Vector2.Zero;
        private readonly List<Adhesive> adhesives = new List<Adhesive>(maxAdhesives);
        private readonly MovementTentacle[] movementTentacles = new MovementTentacle[movementTentaclesMaxAmount];
        private GameSystem game;
        /// <summary>
        /// Visit mark for the current graph pass. It stops the recursive walks from looping on
        /// cycles, and Reset clears it.
        /// </summary>
        private bool isReached;
        /// <summary>
        /// Armed on every wall collision with a 0.1 duration. IsTouchingWalls reads it.
        /// </summary>
        private TimeTracker touchingWalls;
        public float scale = 1;
        public float dashClawsRandom;
        /// <summary>
        /// Dash strength, decaying by 0.05 per UpdateCore. While positive it lowers the body's
        /// sponge.
        /// </summary>
        public float dashing;

        /// <summary>
        /// Fluid depth from the last UpdateCore. IsSubmerged starts at 16, and drawing and burning
        /// also read it.
        /// </summary>
        private float waterDepth;

        private SinglePointBody body;

        private SpriteCollection partsSprites;
        private SpriteCollection jointSprites;
        private SpriteCollection underwaterWorms;
        private Sprite mouthBackground;
        private Sprite mouthTeeth;
        /// <summary>
        /// Cocoon sheets hold variants rows of 4 frames. Only the dead-state setup fills these in.
        /// </summary>
        private int cocoonSpritesStride;
        private int cocoonSpritesVariants;

        private readonly CollisionEvent onCollisionEventHandler;
        private readonly WallCollisionEvent onWallCollisionEventHandler;
        private CollisionMask invSubmergedMask;
        private CollisionMask biomassMask;

        private Vector2 displayPos;
        private int radius;
        private int width;
        private int biomassSprite;
        private int jointSprite;
        /// <summary>
        /// Random 0 to 1000 per node, used as a phase offset so nodes animate out of step.
        /// </summary>
        private double animationOffset;
        private bool isDead;

        /// <summary>
        /// 0 to 1 regrowth after revive, increased by 0.01 per UpdateCore, so full growth takes 100
        /// updates. It scales the body's sponge.
        /// </summary>
        private float growth = 1;
        private float concussion;

        /// <summary>
        /// Shared cooldown between tendril shots from ProcessMovementTentacles and SqueezeShoot.
        /// </summary>
        private double nextTentacleTime ;

        /// <summary>
        /// True when this step's pass reached the node through ReachPropelling. It changes how
        /// adhesives, tendril pulls and wall velocity decay behave.
        /// </summary>
        private bool isPropelled;
        public const double maxAnimationOffset = 1000.0;
        public const double invMaxAnimationOffset = 1.0 / maxAnimationOffset;

        private bool isSwitchingClass;
        private double switchClassTime = -9.223372036854766e+11;
        private MonsterClass targetClass;

        private const int jointRadius = 5;
        private const int maxAdhesives = 4;
        
		readonly PhysicalPoint center;
        private Burner burner;

        private DecorationTentacle[] tentacles;
        private Vector2 currentWormDirection = new Vector2(1, 0);
        private Vector2 wannaGoForce = Vector2.Zero;
        /// <summary>
        /// Counts down from 8 while the node can morph and sits at least 10 deep in water, and
        /// resets to 8 otherwise. 0 is the morphed state.
        /// </summary>
        private const int maxSubmersionCounter = 8;
        private int submersionMorphCounter;
        private SweepVector2 wormDirection;

        public Burner Burner => burner;

        public Vector2 Interpolate(float lerp) {
            return this.center.Interpolate(lerp);
        }

        /// <summary>
        /// The setter also writes OldPosition, so interpolation does not streak across a teleport.
        /// </summary>
        public Vector2 Position {
            get => center.Position;
            set => center.OldPosition = center.Position = value;
        }

        public override AABB _Followable_AABB {
            get { return body.AABB; }
        }
        public override Vector2 _Followable_ChamberPosition {
            get {
                return Position;
            }
        }

        public override Vector2 _Followable_JammerPosition(float lerp)
        {
            return Interpolate(lerp);
        }

        public override Vector2 _Followable_Position(float lerp) {
            return Interpolate(lerp);
        }

        public override Vector2 _Followable_Velocity {
            get { return center.Velocity; }
        }

        public override void _Camouflage_BypassInvisibility(bool hard = false) {
            parent.BypassInvisibility(hard);
        }

        public override bool _Camouflage_IsInvisible {
            get { return parent.IsInvisible; }
        }
        public override uint Affiliation {
            get {
                return parent.Affiliation;
            }
        }

        public int ConnectedNodes {
            get => connectedNodes.Count;
        }

        public bool IsSubmerged {
            get {
                return waterDepth >= 16.0f;
            }
        }

        public override Body _HasBody_OwnBody {
            get {
                return body;
            }
        }

        public SinglePointBody SinglePointBody {
            get { return body; }
        }

        public bool IsBurning {
            get {
                return burner.IsActive;
            }
        }

        /// <summary>
        /// True only once the countdown has reached 0, that is, after 8 consecutive qualifying
        /// updates.
        /// </summary>
        public bool IsMorphingInWater {
            get {
                return submersionMorphCounter == 0;
            }
        }

        public bool IsHurt
        {
            get { return concussion > 0; }
        }

        public override MaterialType _Material_GetMaterial {
            get {
                return MaterialType.BLOOD_MONSTER;
            }
        }

        /// <summary>
        /// The collision handlers are stored as delegate fields and attached to the body during
        /// initialization. The centre starts at the origin. Initialize or loaded data supplies the
        /// real position.
        /// </summary>
        public MonsterNode()
            : base(Interface.FOLLOWABLE | Interface.CAMOUFLAGE | Interface.HAS_BODY | Interface.MATERIAL | Interface.IMPALEABLE | Interface.HURTABLE | Interface.BOMB_TARGET) {
            this.onCollisionEventHandler = OnCollision;
            this.onWallCollisionEventHandler = OnWallCollision;
            this.center = new PhysicalPoint(Vector2.Zero, gravityMultiplier, velocityDecay, 1);
        }

        /// <summary>
        /// Builds the body and everything that depends on it. radius must already be set, because
        /// the body size and width come from it. Initialize sets it for new nodes, and the pre-init
        /// saved data sets it on load.
        /// </summary>
        public void InitializeForLoad(GameSystem game) {
            this.game = game;
            this.jointPool = this.game.Level.JointPool;
            this.burner = new Burner().Initialize(game, this, 60);

            body = new SinglePointBody(this.game.Physics, center, radius, 1) {
                wallCollisionVelocityDecay = 1.0f,
                grabImportance = GrabPriority.DANGEROUS,
                restitution = 0,
                repel = maxRepel,
                sponge = growth * maxSponge,
                pipeVelocityChange = 2.0f,
                IsDynamic = true,
            };
            body.Activate();
            width = radius * 2;

            // Four cosmetic tentacles, each with 4 to 7 segments, pointing in random directions.
            tentacles = new DecorationTentacle[4];
            for(int i = 0; i < tentacles.Length; i++) {
                var random = this.game.Random.NextDouble() * Math.PI * 2;
                var dir = new Vector2((float)EngineMath.QuickCos(random), (float)EngineMath.QuickSin(random));
                tentacles[i] = new DecorationTentacle(4 + this.game.Random.Next(4), center.Position, dir);
            }

            animationOffset = this.game.Random.NextDouble() * maxAnimationOffset;

            // The starting collide and flag masks. UpdateClassAppearance and UpdateDeadStatus
            // below may replace them.
            body.collideWith = movementTentaclesCollisionMask;
            this.biomassMask = CollisionMask.LIGHT_BIOMASS;
            body.collisionFlags = biomassMask | attribMask;
            body.userData = this;

            // The tendrils share the node's centre point, so their forces move this node directly.
            for(int i = 0; i < movementTentaclesMaxAmount; i++) {
                var tentacle = new MovementTentacle(this.game, center, body.collideWith);
                tentacle.SetParent(this);
                movementTentacles[i] = tentacle;
            }
            UpdateClassAppearance(MonsterClass.INFILTRATOR);

            this.touchingWalls = new TimeTracker(game.Engine, 0.1f);
            
            body.OnCollision += onCollisionEventHandler;
            body.OnWallCollision += onWallCollisionEventHandler;

            // Smoothed heading for the worm sprite. UpdateCore turns its target now and then, and
            // DrawBody eases toward it.
            this.wormDirection = new SweepVector2(this.game.Engine, this.game.Random.OnUnitCircle(), 3);
        }

        public void Die() {
            this.isDead = true;
        }

        /// <summary>
        /// Changes visuals, bounce sound and biomass collision type. The DARK flavour takes
        /// precedence over the class. It ends with UpdateDeadStatus, so a dead monster's node keeps
        /// cocoon visuals and masks whatever class is chosen.
        /// </summary>
        public void UpdateClassAppearance(MonsterClass monsterClass) {
            for(int i = 0; i < movementTentacles.Length; i++) {
                movementTentacles[i].UpdateClassAppearance(monsterClass);
            }
            this.mouthBackground = this.game.Engine.Sprites["Monsters/mouth_background"].Sprite;
            this.mouthTeeth = this.game.Engine.Sprites["Monsters/mouth_teeth"].Sprite;
            switch (monsterClass & MonsterClass.FLAVOR) {
                case MonsterClass.DARK:
                    biomassMask = CollisionMask.DARK_BIOMASS;
                    body.collisionFlags = this.biomassMask | MonsterNode.attribMask;
                    this.partsSprites = this.game.Engine.Sprites["Monsters/monster_node_dark"];
                    this.jointSprites = this.game.Engine.Sprites["Monsters/monster_joint_dark"];
                    this.underwaterWorms = this.game.Engine.Sprites["Monsters/dark_biomass_flies"];
                    biomassBounceSound = game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_biomass_bounce");
                    break;
                default:
                    biomassBounceSound = game.SoundSystem.FindSoundDescription("sounds/monster/biomass_bounce");
                    biomassMask = CollisionMask.LIGHT_BIOMASS;
                    body.collisionFlags = this.biomassMask | MonsterNode.attribMask;
                    switch (monsterClass & MonsterClass.NO_FLAVOR) {
                        case MonsterClass.ENFORCER:
                            this.partsSprites = this.game.Engine.Sprites["Monsters/monster_node_enforcer"];
                            this.jointSprites = this.game.Engine.Sprites["Monsters/monster_joint_enforcer"];
                            this.underwaterWorms = this.game.Engine.Sprites["Monsters/underwater_worms"];
                            break;
                        case MonsterClass.EXTERMINATOR:
                            this.partsSprites = this.game.Engine.Sprites["Monsters/monster_node_exterminator"];
                            this.jointSprites = this.game.Engine.Sprites["Monsters/monster_joint_exterminator"];
                            this.underwaterWorms = this.game.Engine.Sprites["Monsters/underwater_worms"];
                            break;
                        default:
                            this.partsSprites = this.game.Engine.Sprites["Monsters/monster_node"];
                            this.jointSprites = this.game.Engine.Sprites["Monsters/monster_joint"];
                            this.underwaterWorms = this.game.Engine.Sprites["Monsters/underwater_worms"];
                            break;
                    }

                    break;
            } 
            UpdateDeadStatus();
        }

        /// <summary>
        /// Sets radius and position before InitializeForLoad, because the body is created from
        /// both.
        /// </summary>
        public MonsterNode Initialize(GameSystem game, Vector2 position, int radius) {
            this.radius = radius;
            center.TeleportTo(position);

            InitializeForLoad(game);
            return this;
        }

        /// <summary>
        /// Drops every tendril and adhesive and restarts the cosmetic sway, with no retraction
        /// animation.
        /// </summary>
        public void ResetAllTentacles() {
            for(int i = 0; i < movementTentacles.Length; i++) {
                movementTentacles[i].Reset();
            }
            for(int i = 0; i < tentacles.Length; i++) {
                tentacles[i].Reset();
            }

            adhesives.Clear();
        }

        /// <summary>
        /// Links two nodes both ways through one pooled joint, appended at matching list positions.
        /// Only this node's list is checked for a duplicate. The joint's rest length is 1.05 times
        /// the sum of the body radii, for example 23.1 for radii 10 and 12.
        /// </summary>
        public void Connect(MonsterNode n) {
            if(connectedNodes.Contains(n)) return;
            
            connectedNodes.Add(n);
            n.connectedNodes.Add(this);

            var c = jointPool.CreateJoint(this, n, 0.3f, 1.05f * (this.body.radius + n.body.radius), CollisionMask.DEAD_BIOMASS);
            
            connections.Add(c);
            n.connections.Add(c);
        }

        /// <summary>
        /// True only when the monster's current skill deals damage and the impact's relative speed
        /// exceeds the threshold, 3 by default.
        /// </summary>
        public bool IsDamaging(BodyCollision bc, float threshold = 3) {
            return parent.ClassSkills.IsSkillDamaging && bc.velocityDifference.Length() > threshold;
        }

        public void PutOutFire() {
            burner.Reset();
        }

        public bool IsTouchingWalls {
            get {
                return !touchingWalls.IsFinished;
            }
        }

        /// <summary>
        /// Handles body contacts in order: a shielded body (its grab priority read with bit 0x100
        /// masked off) hurts the monster through the shield and stops there; a node of a different
        /// biomass type triggers the skill collision if its monster is alive and the skill is
        /// damaging; same-monster nodes may close a triangle; the player may assimilate another
        /// assimilable monster; any other body goes to the class skills.
        /// </summary>
        private void OnCollision(BodyCollision bc) {
            if(parent == null) {
                return;
            }

            if ((bc.b.grabImportance & (GrabPriority)~0x100) == GrabPriority.CANT_GRAB_SHIELDED) {
                parent.ShieldHurt(bc.b.center.Position, bc.a.center.Position);
                return;
            }

            if (bc.b.userData is MonsterNode otherNode) {
                if((bc.b.collisionFlags & parent.AlienBiomass) != 0) {
                    if(!otherNode.parent.IsDead()) {
                        if (parent.IsDamaging) {
                            parent.ClassSkills.OnBodyCollision(bc.a, bc.b);
                        }
                    }

                    return;
                }

                if(otherNode.parent != null) {
                    if(otherNode.parent == this.parent) {
                        // Closes a triangle. For example, if A–C and B–C are each the only link on
                        // A and B, then A touching B adds A–B. This is skipped while squeezing.
                        if(!parent.IsSqueezing && connections.Count == 1 && otherNode.connections.Count == 1 && connectedNodes[0] == otherNode.connectedNodes[0]) {
                            Connect(otherNode);
                        }
                    }
                    else if(parent.CanBeAssimilated && parent.IsPlayer()) {
                        if(otherNode.parent.CanBeAssimilated) {
                            parent.Assimilate(otherNode.parent);
                            Connect(otherNode);
                        }
                    }
                }
            }
            else{
                parent.ClassSkills.OnBodyCollision(bc.a, bc.b);
            }
        }

        /// <summary>
        /// Records wall contact and the wall tangent (the normal turned 90 degrees), forwards the
        /// event to the monster, and, unless squeezing, adds an adhesive while there are fewer than
        /// 4. The anchor is the contact point below the centre, corrected by the collision offset.
        /// </summary>
        private void OnWallCollision(Body body, WallCollision wc) {
            if(parent == null) {
                return;
            }

            this.touchingWalls.Set();
            this.wallDirection = new Vector2(wc.normal.Y, -wc.normal.X);

            parent.OnWallCollision(body, wc);

            if(!parent.IsSqueezing) {
                if(adhesives.Count < maxAdhesives) {
                    adhesives.Add(new Adhesive {
                        offset = -wc.normal * radius,
                        maxDistance = Adhesive.ComputeMaxDistance(game.Random),
                        targetPoint = center.Position - wc.normal * radius - wc.offset,
                        direction = wc.normal,
                    });
                }
            }

            var velocity = center.Velocity;

            // Bounce feedback is limited to once per 0.1 s per monster and needs speed above 0.5.
            // mul = |normal·velocity| + 0.25·|velocity|. For example, a head-on hit at speed 2.4
            // gives 3.0, and the sound plays at min(1, 3.0 − 2) = 1. Nothing plays at 2 or below,
            // or while invisible.
            if(velocity.Length() > maxRepel && parent != null && game.Engine.time > parent.lastBounceSoundTime + 0.1f) {
                parent.lastBounceSoundTime = game.Engine.time;
                var mul = MathF.Abs(Vector2.Dot(wc.normal, wc.velocity)) + wc.velocity.Length() * 0.25f;
                if(mul > 2 && !parent.IsInvisible) {
                    game.SoundSystem.PlayOneShot(center.Position, Math.Min(1, mul-2), biomassBounceSound);
                    if(!game.Level.ForegroundLayer.IsInsideCollision(center.Position))
                        game.AllParticles.Blood.Explode(center.Position, 1, 0.2f, Vector2.Zero, Color.Multiply(Color.White, this.parent.bloodColor), 1, 1);
                }
            }
        }

        /// <summary>
        /// The first joint's normal, or +X when unconnected. Drawing and impalement use it as the
        /// node's facing.
        /// </summary>
        public Vector2 ConnectionNormal {
            get {
                if(connections.Count == 0)
                    return new Vector2(1, 0);
                return connections[0].joint.Normal;
            }
        }

        /// <summary>
        /// An unknown node gives index −1, which Disconnect(int) ignores.
        /// </summary>
        public void Disconnect(MonsterNode n, bool repel = false) {
            Disconnect(connectedNodes.IndexOf(n), repel);
        }

        /// <summary>
        /// Walks backward because Disconnect removes entries at i.
        /// </summary>
        public void DisconnectAlienNodes() {
            for(int i = connectedNodes.Count - 1; i >= 0; i--) {
                if(connectedNodes[i].parent != this.parent) {
                    Disconnect(i);
                }
            }
        }

        public void DisconnectAll() {
            while (connections.Count > 0) {
                Disconnect(connections.Count-1);
            }
        }

        public void UngrabWithUserData(GameObject userData) {
            for(int i = 0; i < movementTentacles.Length; i++) {
                movementTentacles[i].UngrabWithUserData(userData);
            }
        }

        /// <summary>
        /// Kills the joint and removes both sides' entries. The partner's index is found by looking
        /// itself up in the partner's list. It kills the partner's wrapper too if that is a
        /// different object. With repel, a 0.1 push along the line between the two nodes, scaled by
        /// each node's mass, drives them apart.
        /// </summary>
        private void Disconnect(int index, bool repel = false) {
            if(index < 0)
                return;

            var b = connectedNodes[index];
            var j = connections[index];
            j.KillMe();

            connections.RemoveAt(index);
            connectedNodes.RemoveAt(index);

            int i = b.connectedNodes.IndexOf(this);
            b.connectedNodes.RemoveAt(i);
            var j2 = b.connections[i];

            if(j2 != j) {
                j2.KillMe();
            }
            b.connections.RemoveAt(i);

            if(repel) {
                var n = (Position - b.Position).SafeNormalize() * 0.1f;
                AddForce(n);
                b.AddForce(-n);
            }
        }

        /// <summary>
        /// Links one random neighbour to every other neighbour. Connect ignores pairs that are
        /// already linked from that neighbour's side.
        /// </summary>
        public void ConnectAdjacentTogether() {
            if(connectedNodes.Count > 0) {
                var rnd = connectedNodes.GetRandom(game.Random);
                for(int i = 0, j = connectedNodes.Count; i < j; i++) {
                    var n = connectedNodes[i];
                    if(n != rnd) {
                        rnd.Connect(n);
                    }
                }
            }
        }

        /// <summary>
        /// Lights each neighbour that is not already burning, crediting the same aggressor as this
        /// node's fire.
        /// </summary>
        public void SpreadFire() {
            if(connections.Count > 0) {
                for(int i = 0; i < connections.Count; i++) {
                    if(!this.connectedNodes[i].burner.isBurning) {
                        this.connectedNodes[i].burner.Burn(burner.Aggressor);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the squared distance to pos. The out flag is true when level blocks lie between
        /// the node and pos, and it is computed only when performRaycast is set.
        /// </summary>
        public float GetSqrDistanceFromPos(Vector2 pos, bool performRaycast, out bool raycast) {
            var position = Position;
            var v1 = (pos - position);
            var r = v1.LengthSquared();
            raycast = false;

            if(performRaycast) {
                if(game.Physics.Raycast(new Segment(position, pos), CollisionMask.LEVEL_BLOCK, out var result)) {
                    raycast = true;
                }
            }
            return r;
        }

        /// <summary>
        /// Scales by mass, so callers pass accelerations.
        /// </summary>
        public void AddForce(Vector2 force) {
            var a = Vector2.Zero;
            body.AddForce((force-a) * center.mass);
        }

        public void MakeUnbreakableUntil(double unbreakableUntil) {
            for(int i = 0, j = connections.Count; i < j; i++) {
                connections[i].joint.unbreakableUntil = unbreakableUntil;
            }
        }

        public MonsterNode GetRandomConnected() {
            if(connectedNodes.Count > 0) {
                return connectedNodes.GetRandom(game.Random);
            }
            return null;
        }

        /// <summary>
        /// The propelled pass from root toward target. Each node pushes itself toward the target
        /// and recurses. Neighbours with a clear line to the target are visited first, aiming at it
        /// directly. Neighbours still unvisited afterwards, which are those blocked from the
        /// target, are visited aiming at this node's position instead, so they follow the chain
        /// around obstacles. The input passed on is scaled by joint stretch:
        /// clamp(distance/(1.8·radius), 0, 1). For example, radius 10 and a joint 9 units long give
        /// 0.5.
        /// </summary>
        public void ReachPropelling(MonsterNode root, Vector2 target, float forceInput, float tentacleRange, bool canUseNormalMovement, bool isTouchingWalls, int counter = 0, float tentacleMultiplier = -1) {
            if(isReached) {
                return;
            }
            isReached = true;

            var position = this.center.Position;

            var forceDirection = (target - position).SafeNormalize();

            if(game.Level.BackgroundLayer.IsInsideCollision(position)) {
                isTouchingWalls = true;
            }

            // The first node computes the grip factor and passes it down to the rest. It is 0 with
            // no grabbed tendrils and no wall contact, and 0.6 otherwise. A node morphing in water
            // always uses 0.5, and that value then passes on to its descendants.
            tentacleMultiplier = tentacleMultiplier >= 0 ? tentacleMultiplier : Math.Min(1, grabbedTentacles + (isTouchingWalls ? 1 : 0)) * 0.6f;
            if(this.IsMorphingInWater) {
                tentacleMultiplier = 0.5f;
            }

            isPropelled = true;

            // iv is the fraction of the mode's speed cap still unused: 3 when sneaking, 7 for
            // input ≤ 1, and 11 above that. For example, walking at 3.5 gives iv = 0.5.
            float iv;
            var currentSpeed = center.Velocity.Length();
            if(parent.isSneaking) {
                iv = MathHelper.Clamp((sneakingVelocityLimit - currentSpeed), 0, sneakingVelocityLimit) * invSneakingVelocityLimit;
            }
            else if(forceInput <= 1) {
                iv = MathHelper.Clamp(movementVelocityLimit - currentSpeed, 0, movementVelocityLimit) * invMovementVelocityLimit;
            }
            else {
                iv = MathHelper.Clamp(runningVelocityLimit - currentSpeed, 0, runningVelocityLimit) * invRunningVelocityLimit;
            }
            var cm =  parent.NodeCount;
            // Nodes whose path so far crossed at most clamp(nodeCount/4, 1, 5) in-chamber nodes
            // push at 1.5 times the input, and the rest at 0.5 times. For example, with 12 nodes
            // the limit is 3.
            var k = (counter <= MathHelper.Clamp(cm >> 2, 1, 5) ? forceInput * 1.5f : forceInput * 0.5f)*center.mass;
            wannaGoForce = forceDirection * k;
            // Drive toward the target, minus braking against the current velocity that grows as
            // speed nears the cap. At the cap (iv = 0) the brake equals the drive's magnitude. The
            // whole force is scaled by the grip factor.
            body.AddForce((wannaGoForce - center.Velocity.SafeNormalize() * k * (1 - iv)) * tentacleMultiplier);

            if(game.Camera.ChamberBounds.Contains(center.Position)) {
                counter++;
            }

            var invAvgSize = 1.0f / (1.8f * radius);

            for(int i = 0; i < connections.Count; i++) {
                var connection = connections[i];
                var node = connectedNodes[i];
                
                float magnitude = MathHelper.Clamp(connection.joint.CurrentDistance * invAvgSize, 0, 1);

                if(game.Physics.Raycast(new Segment(node.center.Position, target), CollisionMask.LEVEL_SOLID, out var r)) {
                    continue;
                }

                node.ReachPropelling(root, target, forceInput * magnitude, tentacleRange, canUseNormalMovement, isTouchingWalls, counter, tentacleMultiplier);
            }

            for(int i = 0; i < connections.Count; i++) {
                var connection = connections[i];
                var node = connectedNodes[i];
                if(!node.isReached) {
                    float magnitude = MathHelper.Clamp(connection.joint.CurrentDistance * invAvgSize, 0, 1);
                    
                    node.ReachPropelling(root, position, forceInput * magnitude, tentacleRange, canUseNormalMovement, isTouchingWalls, counter, tentacleMultiplier);
                }
            }

            // Tendrils aim along the force direction, with reach 1 for input ≤ 0.5, rising to 2
            // for input ≥ 1.
            UpdateCore(forceDirection * MathHelper.Clamp(forceInput * 2, 1, 2), tentacleRange, canUseNormalMovement);
        }

        /// <summary>
        /// Marks the whole connected group visited without updating any node.
        /// </summary>
        public void Reach() {
            isReached = true;
            for(int i = 0; i < connections.Count; i++) {
                connectedNodes[i].Reach();
            }
        }

        /// <summary>
        /// A dead monster's nodes become cocoons: the cocoon biomass flag, the solid-only collide
        /// mask and the cocoon sprites, whose frames are arranged 4 per variant row. A living
        /// monster only gets its current biomass and living masks restored.
        /// </summary>
        public void UpdateDeadStatus() {
            if(parent != null && parent.IsDead()) {
                biomassMask = CollisionMask.COCOON;
                body.collisionFlags = biomassMask | attribMask;
                body.collideWith = movementTentaclesSolidCollisionMask;
                partsSprites = game.Engine.Sprites["Monsters/monster_cocoon"];
                cocoonSpritesStride = 4;
                cocoonSpritesVariants = partsSprites.Count / cocoonSpritesStride;
                jointSprites = game.Engine.Sprites["Monsters/monster_cocoon_connection"];
            }
            else {
                body.collisionFlags = biomassMask | attribMask;
                body.collideWith = movementTentaclesCollisionMask;
            }
        }

        /// <summary>
        /// The idle pass: visits the group depth first. It zeroes wannaGoForce, so no new tendrils
        /// are fired this step, and runs UpdateCore with no aim.
        /// </summary>
        public void Update(float tentacleRange, bool canUseNormalMovement) {
            if(isReached) {
                return;
            }

            this.isReached = true;
            this.isPropelled = false;
            this.wannaGoForce = Vector2.Zero;

            for(int i = 0; i < connections.Count; i++) {
                this.connectedNodes[i].Update(tentacleRange, canUseNormalMovement);
            }

            UpdateCore(Vector2.Zero, tentacleRange, canUseNormalMovement);
        }

        /// <summary>
        /// Clears adhesives and retracts every active tendril. prepareForShoot selects the faster
        /// retraction and shortens an ongoing one.
        /// </summary>
        public void ReleaseAllTentaclesAndAdhesives(bool prepareForShoot = false){
            adhesives.Clear();

            for(int i = 0; i < movementTentacles.Length; i++) {
                var tentacle = movementTentacles[i];
                if(tentacle.IsActive) {
                    tentacle.PullBack(prepareForShoot);
                }
            }
        }

        /// <summary>
        /// Fires the operative tendrils with up to about 27 degrees of random spread and zero pull
        /// force. Returns how many neither failed nor are retracting. A node morphing in water
        /// returns 1 without firing.
        /// </summary>
        public int DashShoot(Vector2 norm) {
            if (IsMorphingInWater) {
                return 1;
            }

            int success = 0;
            for (int i = 0; i < movementTentaclesOperativeAmount; i++) {
                var tentacle = movementTentacles[i];
                tentacle.Shoot(norm.ComplexMul((new Vector2(1, game.Random.NextFloatRange(-0.5f, 0.5f))).SafeNormalize()), 1, 0);
                if (!tentacle.FailedToGrab && !tentacle.IsPullingBack) {
                    success++;
                }
            }
            return success;
        }

        /// <summary>
        /// Under the shared cooldown (0.05 to 0.15 s), fires the first idle tendril in a random
        /// direction, with range scaled by scale and no pull. A shot that latched is retracted at
        /// once, and a failed one retracts on its own at arrival. This is skipped when scale is
        /// tiny or when the node is in fluid and can morph there.
        /// </summary>
        public void SqueezeShoot(float scale) {
            if(scale > 0.05f && game.Engine.time > nextTentacleTime) {
                if(body.FluidSubmergence.depth <= 0 || parent.canMorphInWater == false) {
                    nextTentacleTime = game.Engine.time + 0.05f + 0.1f * game.Random.NextFloat();
                    MovementTentacle target = null;

                    for(int i = 0; i < movementTentacles.Length; i++) {
                        var t = movementTentacles[i];
                        if(!t.IsActive) {
                            target = t;
                            break;
                        }
                    }

                    if(target != null) {
                        target.Shoot(game.Random.OnUnitCircle(), scale, 0);
                        if(!target.FailedToGrab) {
                            target.PullBack();
                        }
                    }
                }
            }
            
        }
        

        /// <summary>
        /// Spreads a class change through the group. The first node switches after delay. Each node
        /// reached later switches 0.25 to 1 s after now, not after its parent. UpdateCore applies
        /// the switch when the time passes.
        /// </summary>
        public void ReachDelaySwitchingClass(MonsterClass newClass, float delay = 0) {
            if(isReached) {
                return;
            }
            this.isReached = true;

            this.isSwitchingClass = true;
            this.targetClass = newClass;
            this.switchClassTime = game.Engine.time + delay;

            for(int i = 0, j = connectedNodes.Count; i < j; i++) {
                var node = connectedNodes[i];
                node.ReachDelaySwitchingClass(newClass, game.Random.NextFloatRange(0.25f, 1));
            }
        }

        /// <summary>
        /// Per-node step, run once per pass. Goo contact checks for a hot spring, then the
        /// water-morph countdown, burning (each damaging tick hurts the monster by 1.5), growth,
        /// dash decay, masks and sponge, tendrils, velocity damping, worm heading, any pending
        /// class switch, and last the adhesives.
        /// </summary>
        private void UpdateCore(Vector2 tentacleMultiplier, float tentacleRange, bool canUseNormalMovement) {
            var submergence = this.body.FluidSubmergence;
            waterDepth = submergence.depth;

            if (submergence.fluidType == FluidType.GOO) {
                parent.DetectHotSpring();
            }

            if(parent.canMorphInWater && submergence.fluidType == FluidType.WATER && waterDepth >= 10.0f) {
                if(submersionMorphCounter > 0) {
                    submersionMorphCounter--;
                }
            }
            else {
                submersionMorphCounter = maxSubmersionCounter;
            }

            if(burner.IsActive) {
                if(burner.Update(Position, center.Velocity, waterDepth>0, parent.BurnerDamager)) {
                    parent.NotifyHurt(1.5f);
                }
            }

            if(growth < 1) {
                growth += growthRate;
                if(growth > 1) {
                    growth = 1;
                }
            }

            if(dashing > 0) {
                dashing -= 0.05f;
                if(dashing < 0) dashing = 0;
            }

            // A morphed node passes through water blocks, uses half the sponge, and drops water
            // blocks from the mask used for tendril line-of-sight checks.
            if (parent.canMorphInWater && submersionMorphCounter == 0) {
                this.invSubmergedMask = ~CollisionMask.WATER_BLOCK;
                body.collideWith &= ~CollisionMask.WATER_BLOCK;
                body.sponge = growth * 0.5f * maxSponge * (1 - dashing);
            }
            else {
                this.invSubmergedMask = CollisionMask.ALL;
                body.collideWith |= CollisionMask.WATER_BLOCK;
                body.sponge = growth * maxSponge * (1 - dashing);
            }
            ProcessMovementTentacles(tentacleMultiplier , tentacleRange, canUseNormalMovement);
            
            
            // Sneaking turns off velocity decay, so the node coasts instead of slowing.
            if(parent.isSneaking) {
                center.decay = 1.0f;
            }
            else {
                center.decay = parent.ScaleValueBySize(MonsterNode.velocityDecay, singleNodeVelocityDecay);
            }

            // Propelled nodes keep full speed along walls, and idle ones lose 10% per wall
            // contact.
            body.wallCollisionVelocityDecay = isPropelled ? 1 : 0.9f;

            // Every 110 physics frames, offset per node by its animation offset, the worm heading
            // target turns by a random angle within ±0.8π.
            if((game.Engine.CurrentPhysicsFrame + (uint)(animationOffset)) % (110) == 0) {
                var ar = (game.Random.NextFloatRange(-MonsterNode.maxSponge, MonsterNode.maxSponge)) * MathF.PI;
                wormDirection.target = wormDirection.target.ComplexMul(new Vector2(MathF.Cos(ar), MathF.Sin(ar)));
            }

            if(isSwitchingClass && switchClassTime < game.Engine.time) {
                isSwitchingClass = false;
                UpdateClassAppearance(this.targetClass);
            }
            
            // Walks backward so removed adhesives do not shift entries not yet visited.
            for(int i = adhesives.Count - 1; i >= 0; i--) {
                if(!adhesives[i].Update(parent, center, isPropelled)) {
                    adhesives.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Fires at most one tendril per cooldown (0.05 to 0.1 s), only for nodes with scale above
        /// 0.3 that have a movement force. It picks the first idle tendril. If all are busy, it
        /// retracts the oldest one, and Shoot then queues the new direction on that tendril until
        /// its retraction ends. Afterwards every tendril updates, and grabbed ones above the
        /// allowed count are released oldest first.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void ProcessMovementTentacles(Vector2 tentacleMultiplier, float tentacleRange, bool canUseNormalMovement) {
            var hasWannaGoForce = wannaGoForce.LengthSquared() > 0;
            if(scale > 0.3f && game.Engine.time > nextTentacleTime && hasWannaGoForce) {
                nextTentacleTime = game.Engine.time + 0.05f + 0.05f * (float)game.Random.NextDouble();
                MovementTentacle target = null, tentacle = null;
                double maxShootTime = double.PositiveInfinity;

                for(int i = 0; i < movementTentacles.Length; i++) {
                    var t = movementTentacles[i];
                    if(!t.IsActive) {
                        target = t;
                        break;
                    }

                    if(t.ShootTime < maxShootTime) {
                        maxShootTime = t.ShootTime;
                        tentacle = t;
                    }
                }

                if(target == null && tentacle != null) {
                    target = tentacle;
                    tentacle.PullBack();
                }

                if(target != null) {
                    // The aim vector's length (reach times range) becomes Shoot's magnitude, so it
                    // sets both distance and speed. The direction is jittered by up to atan(0.25),
                    // about 14 degrees. Sneaking halves the range.
                    var m = (tentacleMultiplier * tentacleRange).ComplexMul((new Vector2(1, game.Random.NextFloatRange(-0.25f, 0.25f))).SafeNormalize());
                    target.Shoot(m, (parent.isSneaking ? 0.5f : 1), 1, parent.isSneaking);
                }
            }

            // Tendril 0's arrays serve as the underwater worm while the node is morphed.
            if(submersionMorphCounter == 0)
                movementTentacles[0].UpdateWorm(center.Position);

            var activeAmount = 0;
            grabbedTentacles = 0;
            for(int i = 0; i < movementTentaclesMaxAmount; i++) {
                var tentacle = movementTentacles[i];
                if(tentacle.IsActive) activeAmount++;
                if(tentacle.IsGrabbed) grabbedTentacles++;

                tentacle.Update(wannaGoForce, canUseNormalMovement, wallDirection, parent.isSneaking);
            }

            // The excess over the allowed count is released, oldest first. For example, 3 grabbed
            // on a large monster releases the 2 oldest that are active and not retracting.
            int minGrabbedTentacles = parent.NodeCount < 3 ? 3 : movementTentaclesOperativeAmount;
            if (grabbedTentacles > minGrabbedTentacles) {
                for(int i = 0; i < grabbedTentacles - minGrabbedTentacles; i++) {
                    double maxShootTime = double.PositiveInfinity;
                    MovementTentacle target = null;
                    for(int j = 0; j < movementTentaclesMaxAmount; j++) {
                        var tentacle = movementTentacles[j];
                        if(tentacle.IsActive && !tentacle.IsPullingBack && tentacle.ShootTime < maxShootTime) {
                            target = tentacle;
                            maxShootTime = tentacle.ShootTime;
                        }
                    }

                    if(target == null) {
                        break;
                    }

                    target.PullBack();
                }
            }
        }

        /// <summary>
        /// Returns true only when entry i was removed, so the caller does not advance its index.
        /// Unbreakable joints are left alone, and broken joints are dropped. A stretched joint (at
        /// least 1.5 times the radius sum) whose offset line crosses another node of the same
        /// monster is rerouted through it: A–B becomes A–N plus N–B.
        /// </summary>
        private bool OptimizeConnection(int i) {
            var joint = connections[i].joint;
            if(joint.IsBreakable == false) return false;

            if(joint.isBroken) {
                Disconnect(i);
                return true;
            }

            var node = connectedNodes[i];
            var a = node;
            var offset = joint.CurrentOffset;
            var toNode = (a.center.Position - this.center.Position);
            if(toNode.Length() >= (this.radius + a.radius) * 1.5f && game.Physics.Raycast(new Segment(joint.a.Position + offset, joint.b.Position + offset), biomassMask, out var r)) {
                if(r.body.userData is MonsterNode n) {
                    if(n.parent == parent) {
                        if(n == node || n == this) {
                            return false;
                        }
                        else {
                            Disconnect(i);
                            Connect(n);
                            n.Connect(node);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool IsReached {
            get { return isReached; }
        }

        public void OnChamberActivate() {
            for(int i = 0; i < movementTentaclesMaxAmount; i++) {
                movementTentacles[i].OnChamberActivate();
            }
        }

        /// <summary>
        /// When the structure-check duty slot is on and the monster is not squeezing, tidies
        /// connections. The bound shrinks with each removal, so links appended by rerouting wait
        /// for the next check. Then clears the visit mark for the next pass.
        /// </summary>
        public void Reset() {
            if(game.Engine.dutySlots.monsterStructureCheck.IsOnDuty() && !parent.IsSqueezing) {
                for(int i = 0, j = connections.Count; i < j;) {
                    if(OptimizeConnection(i)) {
                        j--;
                    }
                    else {
                        i++;
                    }
                }
            }

            this.isReached = false;
        }

        public void DrawConnections(BatchManager batches, Color color) {
            for(int i = 0; i < connections.Count; i++) {
                DrawConnection(connections[i].joint, batches, color, i);
            }
        }

        public void DrawMovementTentaclesBackground(BatchManager batches, Color color) {
            for(int i = 0; i < movementTentacles.Length; i++)
                movementTentacles[i].Draw(batches, color);
        }

        /// <summary>
        /// Cosmetic tentacles are hidden in water. Their scale breathes between 0.9 and 1.0 of the
        /// node scale.
        /// </summary>
        public void DrawTentacles(BatchManager batches, Color color) {
            double animationTime = animationOffset + game.Engine.time * 6;
            float modScale = scale * (1 + ((EngineMath.QuickSin(animationTime) - 1) * 0.05f));

            if (waterDepth <= 0) {
                for(int i = 0; i < tentacles.Length; i++) {
                    this.tentacles[i].Draw(this.center.Interpolate(batches.lerp), this.center.displayVelocity, batches, color, modScale);
                }
            }
        }

        public void Draw(bool isRoot, BatchManager batches, Color color) {
            DrawBody(batches, color);
        }

        public void DrawAdditive(BatchManager batches) {
            if(burner.isBurning) {
                burner.Draw(batches, center.Interpolate(batches.lerp), center.displayVelocity);
            }
        }

        public void DrawAdhesive(BatchManager batches, Color color) {
            for(int i = 0, j = adhesives.Count; i < j; i++) {
                adhesives[i].Draw(batches, center);
            }
        }

        public void DrawClassChangeFeedback(BatchManager batches, Color color) {
            var pos = center.Interpolate(batches.lerp);
            for(int i = 0, j = connectedNodes.Count; i < j; i++) {
                batches.pixelBatch.PutLine(pos, connectedNodes[i].Interpolate(batches.lerp), color);
            }
        }

        /// <summary>
        /// When the node is morphed, the link fades as depth grows and is gone at 40 units. Ends
        /// are pulled half a radius inward along the joint and floored to whole pixels.
        /// </summary>
        private void DrawConnection(StretchableJoint joint, BatchManager batches, Color color, int index) {
            var waterScale = submersionMorphCounter == 0 ? MathHelper.Clamp(waterDepth * 0.025f, 0, 1) : 0.0f;

            if(waterScale < 1.0f) {
                var a = joint.a.Interpolate(batches.lerp) + joint.Normal * this.radius * 0.5f;
                a = a.ReturnFloor();
                var b = joint.b.Interpolate(batches.lerp) - joint.Normal * this.radius * 0.5f;
                b = b.ReturnFloor();

                DrawConnectionBody(a, b, batches, color, index, 1-waterScale);
            }
        }

        /// <summary>
        /// Draws two joint sprites 10 units apart, starting 5 units from a. During hurt cooldown
        /// the link stretches by up to 10 units at each end. Links longer than 16 thin as 1/(1 +
        /// 0.1·(dist − 16)), so a length of 26 halves the thickness. The frame index advances with
        /// time and differs per link index.
        /// </summary>
        public void DrawConnectionBody(Vector2 a, Vector2 b, BatchManager batches, Color color, int index, float waterScale = 1) {
            var dir = b - a;
            var dist = dir.Length();
            if(dist >= 1e-20f) dir /= dist;

            if (parent.IsHurtCooldown) {
                var r = 1 - parent.HurtCooldownProgress;
                r *= r;

                var add = 10 * r;

            
                a -= dir * add;
                b += dir * add;
                dist += 3 * add;
            }

            var modScale = this.scale * waterScale;
            if(dist > 16) {
                modScale *= 1 / (1 + 0.1f * (float)(dist - 16));
            }

            const float step = 10.0f;

            var sx = jointSprites.Sprite.Width * 1.3f * waterScale * waterScale;
            var sy = (int)(jointSprites.Sprite.Height * MathHelper.Clamp(this.wormDirection.current.LengthSquared(), 0.5f, 1));
            var time = (animationOffset + game.Engine.time * 6);

            jointSprite = (int)(animationOffset * 100 + batches.time*0.1d) + index;

            var point = a + dir * (5);

            float curLength = 0;
            float finalLength = dist + 5;
            float finalIndex = 1 / 5.0f;

            for(int i = 0; i < 2; i++) {
                // actInt is a whole-number ripple of 0 to −6 that makes each sprite shorter and
                // less thick in turn.
                var curr = EngineMath.QuickSin(time + i*5) - 1;

                int actInt = (int)(curr * 3);

                if(curLength > finalLength) break;
                var sp = jointSprites[jointSprite];
                    
                var mul = MathHelper.Clamp((finalLength - curLength) * finalIndex, 0, 1);
                sp.DrawRotated(point, dir, color, new Vector2((sx - actInt)*mul, (sy + actInt)*modScale));

                curLength += step;
                point += dir * step;
                jointSprite++;
            }


        }


        /// <summary>
        /// Draws a wavy sprite chain from a toward a point that shifts from bTarget to bReal as the
        /// chain extends, and returns where the chain ends. scale sets both how much of the chain
        /// is drawn and how far the end has blended. Segments are 10% of the longer span, and the
        /// tip uses the collection's last sprite. For example, a span of 100 with scale 1 gives 11
        /// steps, with the tenth at fraction 1.0.
        /// </summary>
        public static Vector2 DrawLerpConnectionBody(SpriteCollection jointSprites, Vector2 a, Vector2 bTarget, Vector2 bReal, BatchManager batches, Color color, float animationOffset, float animationScale, float offsetSize, float scale = 1)
        {
            var b = bTarget - a;
            var bReal1 = bReal - a;
						
            var max = Math.Max(b.Length(), bReal1.Length());
			// Degenerate input: both spans are zero, so there is nothing to draw.
			if(max == 0) {
				return a;
			}
            var time = animationOffset + batches.time * animationScale;

            const float step = 0.1f;

            var jump = max * step;
            var invStep = 1 / jump;
            float div = (jump + 1) * scale;

            int jointIndex = jointSprites.Count - (int)div - 1;


            jump *= scale;

            var pastPoint = a;


			var prevNormal = b.SafeNormalize();
            for(int i = 0; i <= div; i++) {
                var dist = i * invStep;
				
                var curr = EngineMath.QuickSin(time + dist * dist * animationScale) * offsetSize;
                var idx = Math.Max(0, i + jointIndex);
                // The final partial step is scaled down by the fraction of a step that remains.
                var modulate = Math.Min(1, div - i);

                var sp = jointSprites[idx];
				
				// The offset is perpendicular to the previous segment's direction, so the sine
				// wave follows the curve.
				var point = Vector2.Lerp(a, Vector2.Lerp(bTarget, bReal, dist), dist) + new Vector2(-prevNormal.Y, prevNormal.X) * curr;
				
				var dir = point - pastPoint;
				var len = dir.Length();
				if(len > 0) {
					prevNormal = dir / len;
					sp.DrawRotated(pastPoint, prevNormal, color, new Vector2(len, sp.Height) * modulate);
				}

                pastPoint = point;
            }
			
			var finalPoint = Vector2.Lerp(a, Vector2.Lerp(bTarget, bReal, scale), scale) + new Vector2(-prevNormal.Y, prevNormal.X) * EngineMath.QuickSin(time + scale * scale * animationScale) * offsetSize;
			
			return finalPoint;
        }

        /// <summary>
        /// Picks one of 4 per-node variants from the animation offset. The mask equals modulo only
        /// because the stride is a power of two. The row is chosen by growth: with 5 variant rows
        /// and cocoonGrow 0.6, floor(4·0.6) = 2, so the frame is 8 plus the variant.
        /// </summary>
        public void DrawCocoonBody(BatchManager batches, Color color, float cocoonGrow) {

            var pos = center.Interpolate(batches.lerp);

            biomassSprite = ((int)(animationOffset * 0.25)) & this.cocoonSpritesStride - 1;
            var frame = biomassSprite + (int)(Math.Floor((cocoonSpritesVariants - 1)*cocoonGrow) * cocoonSpritesStride);
            var normal = new Vector2(1, 0);
            if (connections.Count > 0) {
                normal = connections[0].joint.Normal;
            }
            partsSprites[frame].DrawRotated(pos, normal, color);
        }

        /// <summary>
        /// The body sprite pulses between 0.7 and 1.0 of scale, and its frame advances only while
        /// the node moves faster than 2. When morphed it fades out by depth 20 while the worm chain
        /// fades in. Hurt cooldown shrinks the body by the square of the remaining cooldown and
        /// shifts it along the connection normal.
        /// </summary>
        private void DrawBody(BatchManager batches, Color color) {
            displayPos = center.Interpolate(batches.lerp);
            
            double animationTime = animationOffset + game.Engine.time * 8;
            float modScale = scale * (1 + ((EngineMath.QuickSin(animationTime) - 1) * 0.15f));

            if(center.displayVelocity.Length() > 2)
            {
                biomassSprite = ((int)(animationTime * 0.25));
            }

            var waterScale = submersionMorphCounter == 0 ? MathHelper.Clamp(waterDepth * 0.05f, 0, 1) : 0.0f;

            int sprite2Offset = (int)(animationTime * (2.0f + (animationOffset%1)) + animationOffset);
            // Nodes with an animation offset above 500 bob in the opposite direction from the
            // others.
            var sprite2Offset2 = Math.Sign(animationOffset - (maxAnimationOffset/2));
            var offsetLen = (float)(EngineMath.QuickSin((animationOffset*0.025f)+batches.time*1.5 * sprite2Offset2) * 4);

            Vector2 offset = new Vector2(1, 0);
            if(connections.Count > 0) {
                offset = connections[0].joint.Normal.ComplexMul(new Vector2(1, -offsetLen * 0.1f).SafeNormalize());
            }

            float hurtMultiplier = 0;
            if (parent.IsHurtCooldown) {
                hurtMultiplier = 1 - parent.HurtCooldownProgress;
                hurtMultiplier *= hurtMultiplier;

                modScale *= hurtMultiplier;
                displayPos += hurtMultiplier * offset * 7;
            }

            if(waterScale < 1.0f) {
                partsSprites[biomassSprite].DrawRotated(displayPos + offset * offsetLen, offset, color, modScale * (1.0f - waterScale));

                wormDirection.ProcessAsymptotic();
                currentWormDirection = wormDirection.current.SafeNormalize();
                var m = MonsterNode.maxSponge * scale;
                underwaterWorms[sprite2Offset].DrawRotated(displayPos, currentWormDirection, new Color(color.R >> 1, color.G >> 1, color.B >> 1, color.A), (1 - waterScale * 1.1f) * m, (1.0f - waterScale) * m);
            }

            if(waterScale > 0.0f) {
                movementTentacles[0].DrawWorm(batches, Color.White, waterScale);
            }
        }

        /// <summary>
        /// Hidden once the node is morphed. The mouth snaps shut briefly each time 2·sin exceeds
        /// maxClamp, that is, when sin passes 0.9, removing up to 0.2 of the opening. While
        /// grabbing it cycles four times faster and can close by up to 0.4. The two teeth are
        /// mirrored 13·opening units either side of centre.
        /// </summary>
        public void DrawMouth(BatchManager batches, Color color, float mouthOpeness, bool grabbing) {
            if(submersionMorphCounter > 0) {
                Vector2 offset = new Vector2(1, 0);
                var opposite = -Vector2Extensions.Clamp(center.displayVelocity, sneakingVelocityLimit);

                if(connections.Count > 0) {
                    offset = connections[0].joint.Normal.ComplexMul(new Vector2((float)(animationOffset * 0.001f) % 1, 1).SafeNormalize());
                }

                var multiplier = 1.0f;
                var noise = 0.1f;
                var maxClamp = 1.8f;

                if(grabbing) {
                    multiplier = 4f;
                    noise = 0;
                    maxClamp = 1.6f;
                }

                mouthOpeness = Math.Min(1, mouthOpeness + noise - Math.Max(0, 2 * EngineMath.QuickSin(((animationOffset*0.02f)+batches.time*multiplier) * 2) - maxClamp));

                var rotation = 0.6f + 0.4f * ((float)(animationOffset * 0.001f) % 1);
                var mod = (mouthOpeness - 0.25f) * 0.5f;
                
                mouthBackground.DrawRotated(displayPos + opposite * 0.7f, offset, Color.White, mouthOpeness*2, rotation);
                
                var mouthOffset = new Vector2(13 * mouthOpeness, 0);

                mouthTeeth.DrawRotated(displayPos + opposite + mouthOffset.ComplexMul(offset), offset, Color.White, -rotation - mod, -rotation + mod);
                mouthTeeth.DrawRotated(displayPos + opposite - mouthOffset.ComplexMul(offset), offset, Color.White, rotation - mod, rotation + mod);

            }
        }
        /// <summary>
        /// Forwarded to the monster.
        /// </summary>
        public override void _Hurtable_ForceVulnerability() {
            this.parent._Hurtable_ForceVulnerability();
        }
        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null) {
            return true;
        }
        /// <summary>
        /// In order: a grid instakill is passed to the monster with sparks; an invulnerable monster
        /// ignores the hit; a death ray kills up to amount nodes of the monster; armour absorbs the
        /// damage, with rubble when the charge damage succeeds; otherwise this node and its
        /// neighbours are pushed, and the damage is concussion (amount·5) or fire.
        /// </summary>
        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null) {
            if(type == HurtType.INSTAKILL_GRID) {
                parent.InstakillGrid();

                game.AllParticles.Sparks.Explode(center.Position, 2, 15, Vector2.Zero, 1, 1);
                return;
            }

            if(!this.parent.IsVulnerable) {
                return;
            }

            if(type == HurtType.DEATH_RAY) {
                parent.NotifyHurt(7.0f);
                var mul = Math.Min(parent.allNodes.Count, (int)amount);
                for(int i = 0; i < mul; i++) {
                    parent.allNodes[i].Die();
                }

                parent.NotifyHurt(1.2f);
                return;
            }

            if(parent.IsArmored) {
                if (parent.DamageArmorCharge(amount)) {
                    game.AllParticles.Rubble.Explode(position, 6, 5, -force * 2.5f, new Color(1, maxSponge, maxSponge), 1, 1);
                }
                return;
            }

            body.AddForce(force * 0.2f);

            for(int i = 0, j = connectedNodes.Count; i < j; i++) {
                connectedNodes[i].AddForce(force * 0.2f);
            }

            if(type != HurtType.FLAME) {
                float d = amount * concussionDamageMultiplier;

                parent.NotifyHurt(d, 7, out var die, out var stunlocked);
                // Only a hit that does not stunlock plays blood and the extra hurt notification. A
                // stunlocked hit ends with the damage already reported.
                if(!stunlocked) {
                    if(die) {
                        this.Die();
                    }

                    game.AllParticles.Blood.Explode(center.Position, 20, 3, center.Velocity, 1, 1);
                    parent.NotifyHurt(7);
                    return;
                }
            }
            else {
                // Fire only takes hold out of water. A node in water still reports a hurt of zero
                // strength.
                if(parent.TryBurning()) {
                    if(waterDepth <=0 ) {
                        burner.Burn(aggressor);

                        parent.NotifyHurt(7);
                    }
                    else {
                        parent.NotifyHurt(0);
                    }
                }
            }
        }

        public bool Equals(MonsterNode other) {
            return ReferenceEquals(this, other);
        }

        /// <summary>
        /// Only this node's own body can be impaled, and impaling clears any existing spikes.
        /// </summary>
        public override bool _Impaleable_IsBodyPartImpalable(Body b, out bool removeExistingSpikes) {
            removeExistingSpikes = true;
            return ReferenceEquals(b, body);
        }

        public override Body _Impaleable_GetClosestPart(Vector2 position) {
            return body;
        }

        public override Vector2 _Impaleable_GetImpalementPosition(float lerp, Body b) {
            return b.center.Interpolate(lerp);
        }

        public override Vector2 _Impaleable_GetImpalementNormal(Body b) {
            return connections.Count > 0 ? connections[0].joint.Normal : Vector2.UnitX;
        }

        /// <summary>
        /// Restarts growth at 0, so sponge builds back over 100 updates. Restores living masks,
        /// activity and dynamics, clears death and dash, and gives each tendril a fresh parent
        /// handle.
        /// </summary>
        public void OnRevive() {
            this.growth = 0;

            ResetAllTentacles();
            body.collisionFlags = biomassMask | attribMask;
            body.collideWith = movementTentaclesCollisionMask;
            body.Activate();
            body.sponge = 0;
            body.IsDynamic = true;
            isDead = false;
            dashing = 0;

            for (int i = 0; i < movementTentaclesMaxAmount; i++) {
                movementTentacles[i].SetParent(this);
            }
        }

        /// <summary>
        /// Bumps generation, drops every link on both sides, releases the body and fire, and
        /// detaches from the monster.
        /// </summary>
        public void OnReturnToPool() {
            this.generation++;
            DisconnectAll();
            body.Reset();
            body.RemoveReferences();
            burner.Reset();
            parent = null;
        }
        public override bool _Hurtable_IsStunned {
            get {
                return parent.IsHurtCooldown;
            }
        }

        public override bool _Hurtable_IsDead {
            get { return isDead; }
        }

        public override bool _Impaleable_UsesTheWholeArmor {
            get { return false; }
        }

        #region Save Data
        /// <summary>
        /// Pre-init fields are bound before the node initializes, including radius, which the body
        /// needs. The counter binds to submersionMorphCounter. The parent link binds after
        /// initialization, and neighbours are stored as references.
        /// </summary>
        public class Data : DataModel<MonsterNode> {
            [BindData(DataBindMode.PRE_INIT)]
            public int radius;
            [BindData(DataBindMode.PRE_INIT)]
            public float growth;
            [BindData(DataBindMode.PRE_INIT)]
            public float scale;
            [BindData(DataBindMode.PRE_INIT, nameof(submersionMorphCounter))]
            public int submersionCounter;
			[BindData(DataBindMode.PRE_INIT)]
			public CopiedData.PhysicalPointMedium center;

            public RefList connections = new RefList();
            [BindData(DataBindMode.POST_INIT)]
            public Ref parent;


            /// <summary>
            /// Saves the bound fields, then the neighbour list in connection order.
            /// </summary>
            public override void OnSave(DataInstances instances, MonsterNode node) {
                SaveData(instances, node);
                CopiedData.Utils.Save(instances, connections, node.connectedNodes);
            }

            /// <summary>
            /// Rebuilds links through Connect. Because of its Contains check, the second of two
            /// mutually listed nodes to load adds no duplicate joint.
            /// </summary>
            public override void OnLoad(DataInstances instances, GameSystem game, MonsterNode node) {
                LoadData(instances, game, node);

                CopiedData.Utils.Load(instances, connections, (i, n) => {
                    node.Connect(n);
                });
            }
        }
        #endregion
        private static Color deadColor = new Color(0.7f, 0.8f, 0.8f);
        #region compat
        /// <summary>
        /// Gives no blast shield. Bomb hits always land on this node, count as teleporting while
        /// the monster squeezes, kill the node on a full blast, and treat the monster as the target
        /// object.
        /// </summary>
        public override BlastShieldConfig _BombTarget_BlastShield {
			get {
				return default(BlastShieldConfig);
			}
		}
        public override GameObject _BombTarget_GetNewPart(GameObject current, Vector2 position) {
            return this;
        }
        public override bool _BombTarget_IsTeleporting {
            get {
                return parent.IsSqueezing;
            }
        }
        public override void _BombTarget_ReceiveFullBlast() { Die(); }
        public override void _BombTarget_StickToBomb() {}
        public override GameObject _BombTarget_TargetObject { get { return parent; } }
        #endregion
    }
}
