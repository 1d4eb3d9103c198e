/*
 * Moves a box-shaped platformer body as one PhysicalPoint and resolves its contacts with static
 * walls, one-way platforms and other bodies by casting short probe segments from each corner.
 * Update advances the point, rebuilds eight probes spanning the previous to the new position,
 * blends velocity towards the floor, applies slope sliding and counts down the grounded timer.
 * ComputeWallCollision and ComputePlatformerDynamicCollision run those probes, turn each hit into
 * a position offset plus a probe direction, and leave the per-axis averaging to ComputeCollision.
 * DetectRoofAndFloorCrushed then reads the floor and ceiling trackers that Prepare resets each
 * step. The collision methods depend on the probes and savedVelocity that Update leaves behind.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Monster.Physics.Bodies
{
    /// <summary>
    /// Records how deep the body is and in which fluid; Clear marks it empty with NONE and a depth
    /// of -1 rather than 0.
    /// </summary>
    public struct FluidSubmergence
    {
        public float depth;
        public FluidType fluidType;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Clear()
        {
            fluidType = FluidType.NONE;
            depth = -1f;
        }
    }

    public class PlatformerBody : Body
    {
        /// <summary>
        /// isGrounded is set to this on every floor contact, and Update subtracts one per call, so
        /// after a single contact it stays positive for three more Updates (3, 2, 1) and reaches 0
        /// on the fourth.
        /// </summary>
        private const int maxGrounded = 4;

        /// <summary>
        /// Fraction of the gap to FloorVelocity that a grounded body's velocity closes each Update;
        /// 1 would copy the floor speed outright and 0 would ignore it.
        /// </summary>
        public float floorCollisionDecay = 0.5f;
        /// <summary>
        /// Walls whose mask shares a bit with this are one-way platforms: only the two bottom
        /// vertical probes test them, and only when the wall normal points up (negative Y).
        /// </summary>
        public CollisionMask platformCollision = CollisionMask.LEVEL_PLATFORM;
        /// <summary>
        /// When true and the body is grounded, the bottom vertical probes reach 8 units further
        /// down, so a floor just below the feet is still found.
        /// </summary>
        public bool canExtendGroundedDetector = true;

        public CollisionMask ghostCollision;
        public CollisionMask allowPlatformerDynamicCollision;
        public CollisionMask dontDetectWallsMask;

        private float width; //Width of the platformer body considered for collision detection against walls
        private float height; //Height of the platformer body considered for collision detection against walls
        /// <summary>
        /// Probes rebuilt every Update: each A probe runs horizontally from the old center X to the
        /// new side edge at a top or bottom height, and each B probe runs vertically from the old
        /// center height to the new top or bottom edge at an inset X.
        /// </summary>
        private Segment leftTopA, leftTopB, rightTopA, rightTopB, leftBottomA, leftBottomB, rightBottomA, rightBottomB;
        /// <summary>
        /// X insets the vertical probes from the sides, Y shrinks the half height used for the
        /// horizontal probes, Z raises the top horizontal probes and W raises the bottom ones; see
        /// UpdateDimensions.
        /// </summary>
        private Vector4 margin;

        private int isGrounded; //Indicates weither the body is grounded. Value: >0: grounded, <=0: in air
        private bool isRoof; //Indicates weither the body touches a ceiling
        private bool isWallOnLeft, isWallOnRight; //Indicates weither the body collides with left wall or right wall
        /// <summary>
        /// Set by DetectRoofAndFloorCrushed and cleared again by Prepare and Reset.
        /// </summary>
        private bool isCrushed;

        /// <summary>
        /// Velocity after Update's floor smoothing and slope sliding; the hit handlers compare it
        /// with a contact's velocity to decide whether to overwrite the center velocity.
        /// </summary>
        private Vector2 savedVelocity;

        public float Width
        {
            get { return width; }
            set
            {
                width = value;
                UpdateDimensions();
            }
        }

        public float Height
        {
            get { return height; }
            set
            {
                height = value;
                UpdateDimensions();
            }
        }

        /// <summary>
        /// Indicates weither the body is grounded. 
        /// </summary>
        public int IsGrounded
        {
            get
            {
                //Main thread only
                PhysicalPoint.Assert(false, center._isInThread);
                return isGrounded;
            }
        }
        /// <summary>
        /// Indicates weither the body touches a ceiling
        /// </summary>
        public bool IsRoof
        {
            get
            {
                //Main thread only
                PhysicalPoint.Assert(false, center._isInThread);
                return isRoof;
            }
        }
        /// <summary>
        /// Indicates weither the body collides with left wall 
        /// </summary>
        public bool IsWallOnLeft
        {
            get
            {
                //Main thread only
                PhysicalPoint.Assert(false, center._isInThread);
                return isWallOnLeft;
            }
        }
        /// <summary>
        /// Indicates weither the body collides with right wall 
        /// </summary>
        public bool IsWallOnRight
        {
            get
            {
                //Main thread only
                PhysicalPoint.Assert(false, center._isInThread);
                return isWallOnRight;
            }
        }

        public bool IsCrushed
        {
            get
            {
                //Main thread only
                PhysicalPoint.Assert(false, center._isInThread);
                return isCrushed;
            }
        }

        /// <summary>
        /// Velocity of the last contact found by a vertical probe, zero for static walls; Update
        /// blends a grounded body's velocity towards it.
        /// </summary>
        public Vector2 FloorVelocity { get; private set; }

        public Vector4 Margin
        {
            get { return margin; }
            set
            {
                margin = value;
                UpdateDimensions();
            }
        }

        private float halfWidth, halfHeight, halfWidthMargin, halfHeightMargin, topHeightMargin, bottomHeightMargin;
        /// <summary>
        /// _slope is the floor normal X with the largest size seen since PrepareForThreading;
        /// _ceilingSpeed keeps the most downward ceiling speed and _floorSpeed the most upward
        /// floor speed, both starting at 0.
        /// </summary>
        private float _slope, _ceilingSpeed, _floorSpeed;
        /// <summary>
        /// Half the box diagonal, used by ContainsPoint as a circle radius.
        /// </summary>
        public float colliderRadius;

        /// <summary>
        /// Per-step trackers reset in Prepare for the center Y targets set by ceilings and floors;
        /// Y grows downward here, so ceilings keep the maximum and floors the minimum.
        /// </summary>
        private float _lowestCeiling = float.NegativeInfinity;
        private float _highestFloor = float.PositiveInfinity;

        public PlatformerBody(PhysicsSystem system, PhysicalPoint point)
            : base(system, point, BodyType.PLATFORMER_BODY_A)
        {
        }

        public PhysicalPoint Point { get { return center; } }

        /// <summary>
        /// Width 16, height 32 and margin (2, 4, 1, 1) give halfWidth 8, halfHeight 16,
        /// halfWidthMargin 6, halfHeightMargin 12, topHeightMargin 13 and bottomHeightMargin 11, so
        /// the horizontal probes sit 13 above and 11 below the center, the vertical probes 6 either
        /// side, and colliderRadius is sqrt(320), about 17.9.
        /// </summary>
        private void UpdateDimensions()
        {
            halfWidth = width * 0.5f;
            halfHeight = height * 0.5f;
            halfWidthMargin = halfWidth - margin.X;
            halfHeightMargin = halfHeight - margin.Y;
            topHeightMargin = halfHeightMargin + margin.Z;
            bottomHeightMargin = halfHeightMargin - margin.W;

            colliderRadius = MathF.Sqrt(halfWidth * halfWidth + halfHeight * halfHeight);
        }

        public override void AddForce(Vector2 force)
        {
            center.AddForce(force);
        }

        /// <summary>
        /// Stops the point by clearing force and velocity; position and the grounded counter are
        /// left unchanged.
        /// </summary>
        public override void Reset()
        {
            //Main thread only
            PhysicalPoint.Assert(false, center._isInThread);
            center._force = Vector2.Zero;
            center._velocity = Vector2.Zero;
            isCrushed = false;
        }

        //Update on AABB main thread only
        public override void UpdateAABB()
        {
            // Adds 8 to the width, matching the 4 units the horizontal probes are extended on each
            // side, and 9 to the height while grounded (1 otherwise) to cover the 8 unit grounded
            // extension below.
            AABBUtils.Update(ref aabb, center, width + 8, height + (isGrounded > 0 ? 9 : 1));

            UpdateBucketIfActive();
        }

        //Update of AABB - inside physic update - thread safe
        public override void ThreadUpdateAABB()
        {
            // Same padding as UpdateAABB, without the bucket update.
            AABBUtils.ThreadUpdate(ref aabb, center, width + 8, height + (isGrounded > 0 ? 9 : 1));
        }

        /// <summary>
        /// Clears the per-step contact state before collisions run; isGrounded is not cleared here
        /// because it decays in Update instead.
        /// </summary>
        public override void Prepare()
        {
            center.Prepare();
            _floorSpeed = _ceilingSpeed = 0;
            _highestFloor = float.PositiveInfinity;
            _lowestCeiling = float.NegativeInfinity;
            _fluidSubmergence.Clear();

            isRoof = false;
            isWallOnLeft = false;
            isWallOnRight = false;
            isCrushed = false;
        }

        public override void PrepareForThreading()
        {
            // _slope is reset here rather than in Prepare and is only set again by floor hits.
            _slope = 0;
            center.PrepareForThreading();
        }

        public override void SynchronizeWithMainThread()
        {
            center.SynchronizeWithMainThread();
        }

        //PlatformerBody Update/Thread code
        public override void Update()
        {
            // Advances the point first so _oldPosition and _position span this step's motion,
            // which the probes sweep.
            center.Update();

            //Cache body sides segments

            float pointX = center._oldPosition.X;
            float pointY = center._oldPosition.Y;
            float newPointX = center._position.X;
            float newPointY = center._position.Y;

            //Possible Gap between segment A and B
            float gap = isGrounded > 0 && canExtendGroundedDetector ? 8 : 0;
            // Starting at the old center and ending at the new edge lets a fast move still cross
            // any wall lying between the two positions.
            leftTopA = new Segment(new Vector2(pointX, pointY - topHeightMargin), new Vector2(newPointX - halfWidth, newPointY - topHeightMargin));
            leftTopB = new Segment(new Vector2(pointX - halfWidthMargin, pointY), new Vector2(newPointX - halfWidthMargin, newPointY - halfHeight));
            rightTopA = new Segment(new Vector2(pointX, pointY - topHeightMargin), new Vector2(newPointX + halfWidth, newPointY - topHeightMargin));
            rightTopB = new Segment(new Vector2(pointX + halfWidthMargin, pointY), new Vector2(newPointX + halfWidthMargin, newPointY - halfHeight));
            leftBottomA = new Segment(new Vector2(pointX, pointY + bottomHeightMargin), new Vector2(newPointX - halfWidth, newPointY + bottomHeightMargin));
            leftBottomB = new Segment(new Vector2(pointX - halfWidthMargin, pointY), new Vector2(newPointX - halfWidthMargin, newPointY + halfHeight + gap));
            rightBottomA = new Segment(new Vector2(pointX, pointY + bottomHeightMargin), new Vector2(newPointX + halfWidth, newPointY + bottomHeightMargin));
            rightBottomB = new Segment(new Vector2(pointX + halfWidthMargin, pointY), new Vector2(newPointX + halfWidthMargin, newPointY + halfHeight + gap));

            if (isGrounded > 0)
            {
                //Smoothing of moving floors
                center._velocity += (FloorVelocity - center._velocity) * floorCollisionDecay;
                //Sliding down walls
                if (center._velocity.X * _slope < -0.1f)
                {
                    center._velocity.X += _slope * MathF.Abs(center._velocity.X);
                }

                // One grounded tick is consumed per Update; a floor hit in the collision pass sets
                // it back to maxGrounded.
                isGrounded--;
            }

            // Taken after smoothing and before collisions, so the handlers compare against the
            // velocity the body tried to move with.
            savedVelocity = center._velocity;
        }

        /// <summary>
        /// Refreshes the AABB and bucket right after moving the point.
        /// </summary>
        public override void TeleportTo(Vector2 position)
        {
            center.TeleportTo(position);
            UpdateAABB();
        }

        public override void MoveTo(Vector2 position)
        {
            center.MoveTo(position);
            UpdateAABB();
        }

        /// <summary>
        /// Tests the probes against each static wall whose segment may touch the AABB and, if any
        /// probe hits, writes the averaged correction straight into center._position and returns
        /// true. Non-platform walls are tested by all four corners, platform walls by the two
        /// bottom vertical probes only.
        /// </summary>
        public bool ComputeWallCollision(List<StaticWallCollider> walls, List<WallCollision> wallCollisions, List<WallCollision> tmpWallCollision)
        {
            Segment selfDirection = new Segment(center._oldPosition, center._position);
            Vector2 selfDir = selfDirection.Direction;
            selfDir.Normalize();
            int xWallCollisions = 0;
            int yWallCollisions = 0;

            bool isGroundedThreshold = false;
            //considering that most of the time the body collide with one straight wall, we need to compute the collision normal of the obejct considering all the others
            Vector2 intersectionPointAverage = Vector2.Zero;
            // Sums the probe directions of the hits, not the wall normals.
            Vector2 earlyStageNormal = Vector2.Zero;

            for (int i = 0, l = walls.Count; i < l; i++)
            {
                StaticWallCollider wall = walls[i];
                if (AABBUtils.CanCollideWithSegment(ref aabb, wall.Segment))
                {
                    if ((wall.mask & platformCollision) == 0)
                    {
                        ProcessCorner(ref intersectionPointAverage, ref earlyStageNormal, ref wall, leftTopA, leftTopB, -1, -1, ref isWallOnLeft, ref isRoof, ref xWallCollisions, ref yWallCollisions);
                        ProcessCorner(ref intersectionPointAverage, ref earlyStageNormal, ref wall, rightTopA, rightTopB, 1, -1, ref isWallOnRight, ref isRoof, ref xWallCollisions, ref yWallCollisions);
                        ProcessCorner(ref intersectionPointAverage, ref earlyStageNormal, ref wall, leftBottomA, leftBottomB, -1, 1, ref isWallOnLeft, ref isGroundedThreshold, ref xWallCollisions, ref yWallCollisions);
                        ProcessCorner(ref intersectionPointAverage, ref earlyStageNormal, ref wall, rightBottomA, rightBottomB, 1, 1, ref isWallOnRight, ref isGroundedThreshold, ref xWallCollisions, ref yWallCollisions);
                    }

                    else
                    {
                        ProcessPlatform(ref intersectionPointAverage, ref earlyStageNormal, ref wall, leftBottomB, 1, ref isGroundedThreshold, ref yWallCollisions);
                        ProcessPlatform(ref intersectionPointAverage, ref earlyStageNormal, ref wall, rightBottomB, 1, ref isGroundedThreshold, ref yWallCollisions);
                    }
                }
            }

            // Set after the loop so any floor hit in this pass restarts the countdown.
            if (isGroundedThreshold) isGrounded = maxGrounded;

            if (xWallCollisions > 0 || yWallCollisions > 0)
            {
                ComputeCollision(xWallCollisions, yWallCollisions, ref intersectionPointAverage, ref earlyStageNormal, ref center._position);

                // Runs after isGrounded is refreshed, so a floor found in this pass counts towards
                // crushing.
                DetectRoofAndFloorCrushed(ref earlyStageNormal);

                return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool ComputePlatformerDynamicCollision(Body b, ref Vector2 outPosition)
        {
            int xBodyCollisions = 0;
            int yBodyCollisions = 0;

            bool isGroundedThreshold = false;
            Vector2 intersectionPointAverage = Vector2.Zero;
            Vector2 earlyStageNormal = Vector2.Zero;

            ProcessCornerRaycast(ref intersectionPointAverage, ref earlyStageNormal, ref b, leftTopA, leftTopB, -1, -1, ref isWallOnLeft, ref isRoof, ref xBodyCollisions, ref yBodyCollisions);
            ProcessCornerRaycast(ref intersectionPointAverage, ref earlyStageNormal, ref b, rightTopA, rightTopB, 1, -1, ref isWallOnRight, ref isRoof, ref xBodyCollisions, ref yBodyCollisions);
            ProcessCornerRaycast(ref intersectionPointAverage, ref earlyStageNormal, ref b, leftBottomA, leftBottomB, -1, 1, ref isWallOnLeft, ref isGroundedThreshold, ref xBodyCollisions, ref yBodyCollisions);
            ProcessCornerRaycast(ref intersectionPointAverage, ref earlyStageNormal, ref b, rightBottomA, rightBottomB, 1, 1, ref isWallOnRight, ref isGroundedThreshold, ref xBodyCollisions, ref yBodyCollisions);

            if (isGroundedThreshold)
                isGrounded = maxGrounded;

            if (xBodyCollisions > 0 || yBodyCollisions > 0)
            {
                ComputeCollision(xBodyCollisions, yBodyCollisions, ref intersectionPointAverage, ref earlyStageNormal, ref outPosition);

                DetectRoofAndFloorCrushed(ref earlyStageNormal);

                return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ComputeCollision(int dynamicCollisionsX, int dynamicCollisionsY, ref Vector2 dynamicPoint, ref Vector2 dynamicNormal, ref Vector2 outPosition)
        {
            // Each axis is averaged by its own hit count: two floor offsets of -3 and -5 in Y give
            // -4. Both callers only get here with at least one hit, so the total count used for
            // the normal is never zero.
            if (dynamicCollisionsX > 0) dynamicPoint.X /= dynamicCollisionsX;
            if (dynamicCollisionsY > 0) dynamicPoint.Y /= dynamicCollisionsY;
            dynamicNormal = (dynamicNormal / (dynamicCollisionsX + dynamicCollisionsY)).SafeNormalize();

            // The offset is relative to center._position, which the static pass also passes in as
            // outPosition.
            outPosition = center._position + dynamicPoint;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ProcessCorner(ref Vector2 point, ref Vector2 normal, ref StaticWallCollider wall, Segment horizontal, Segment vertical, float x, float y, ref bool horizontalFlag, ref bool verticalFlag, ref int counterX, ref int counterY)
        {
            Vector2 intersection;
            Vector2 h = x * Vector2.UnitX;
            Vector2 v = y * Vector2.UnitY;

            // Extends the horizontal probe 4 units past the new side edge; Segment is a struct, so
            // only this copy changes and the stored probe stays as drawn.
            horizontal.end.X += x * 4;

            // A wall counts only when its normal faces against the probe: probing right (x = 1)
            // needs a normal X below 0.
            if (EngineMath.SegmentIntersection(horizontal, wall.Segment, out intersection) && wall.Normal.X * x < 0)
            {
                ProcessHorizontalCollision(ref normal, ref point, ref horizontalFlag, ref counterX, Vector2.Zero, wall.Normal, x, intersection, h);
            }

            if (EngineMath.SegmentIntersection(vertical, wall.Segment, out intersection) && wall.Normal.Y * y < 0)
            {
                ProcessVerticalCollision(ref normal, ref point, ref verticalFlag, ref counterY, Vector2.Zero, wall.Normal, y, intersection, v);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ProcessPlatform(ref Vector2 point, ref Vector2 normal, ref StaticWallCollider wall, Segment vertical, float y, ref bool verticalFlag, ref int counterY)
        {
            Vector2 intersection;
            Vector2 v = y * Vector2.UnitY;
            if (EngineMath.SegmentIntersection(vertical, wall.Segment, out intersection) && wall.Normal.Y * y < 0)
            {
                ProcessVerticalCollision(ref normal, ref point, ref verticalFlag, ref counterY, Vector2.Zero, wall.Normal, y, intersection, v);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ProcessCornerRaycast(ref Vector2 point, ref Vector2 normal, ref Body b, Segment horizontal, Segment vertical, float x, float y, ref bool horizontalFlag, ref bool verticalFlag, ref int counterX, ref int counterY)
        {
            Vector2 intersecPoint;
            Vector2 h = x * Vector2.UnitX;
            Vector2 v = y * Vector2.UnitY;
            Vector2 outNormal;

            // Same 4 unit extension as ProcessCorner; h and v are passed to RaycastBox as the ray
            // normals.
            horizontal.end.X += x * 4;

            if (b.RaycastBox(horizontal, RaycastMode.NORMAL, h, out intersecPoint, out outNormal) && (outNormal.X * x < 0))
            {
                ProcessHorizontalCollision(ref normal, ref point, ref horizontalFlag, ref counterX, b.center._velocity, outNormal, x, intersecPoint, h);
            }

            if (b.RaycastBox(vertical, RaycastMode.NORMAL, v, out intersecPoint, out outNormal) && outNormal.Y * y < 0)
            {
                ProcessVerticalCollision(ref normal, ref point, ref verticalFlag, ref counterY, b.center._velocity, outNormal, y, intersecPoint, v);
            }
        }

        //ASSUMING x = [-1, 1]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ProcessHorizontalCollision(ref Vector2 normal, ref Vector2 point, ref bool horizontalFlag, ref int counter, Vector2 velocity, Vector2 otherNormal, float x, Vector2 cornerPoint, Vector2 horizNorm)
        {
            // The X shift that puts this side edge on the hit point: a left hit at X 100 with
            // halfWidth 8 and center X 105 gives 100 + 8 - 105 = 3, a push to the right.
            float interpenetration = cornerPoint.X - (halfWidth * x) - center._position.X;

            // On the left the larger of the contact's velocity X and the push wins, so a still
            // wall never pulls the body left: a push of -2 becomes 0. The right side mirrors this
            // with Min.
            if (x < 0) point.X += System.Math.Max(velocity.X, interpenetration);
            else point.X += System.Math.Min(velocity.X, interpenetration);

            // Only surfaces whose normal X exceeds 0.8 in size set the wall flag and the velocity
            // change; more slanted surfaces still move the body.
            bool isRight = Math.Abs(otherNormal.X) > 0.8f;

            //If body was moving in the opposite direction of collision before solving collision we compute the best velocity for body x velocity management
            if (isRight && (savedVelocity.X - velocity.X) * otherNormal.X < 0)
            {
                // Moving right at 3 into a still wall with normal (-1, 0) gives (3 - 0) * -1 = -3,
                // so velocity X becomes 0.
                center._velocity.X = velocity.X;
            }

            normal += horizNorm;
            horizontalFlag |= isRight;
            counter++;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ProcessVerticalCollision(ref Vector2 normal, ref Vector2 point, ref bool verticalFlag, ref int counter, Vector2 velocity, Vector2 otherNormal, float y, Vector2 cornerPoint, Vector2 vertNorm)
        {
            // Unlike the horizontal case, this is an absolute target for center Y, shifted by the
            // contact's velocity Y.
            float interpenetration = cornerPoint.Y - (halfHeight * y) + velocity.Y;

            if (y < 0)
            {
                // A ceiling moves the body down by at least the contact's velocity Y, while the
                // trackers keep the lowest ceiling target and the fastest downward ceiling speed.
                point.Y += System.Math.Max(velocity.Y, interpenetration - center._position.Y);
                _lowestCeiling = System.Math.Max(_lowestCeiling, interpenetration);
                _ceilingSpeed = System.Math.Max(_ceilingSpeed, velocity.Y);
            }
            else
            {
                float rotation = cornerPoint.X - center._position.X;

                //Dot product of the rotation segment and the perpendicular of the wall normal
                float slopeOffset = Vector2.Dot(new Vector2(0.0f, -rotation), new Vector2(-otherNormal.Y, otherNormal.X));

                // The dot reduces to -rotation * normal X: a hit 6 right of center on a floor with
                // normal (0.6, -0.8) gives -3.6 and lifts the target, while a flat floor gives 0.
                interpenetration += slopeOffset;

                // Only a new highest floor (smallest Y) sets its own offset; a later, lower hit
                // reuses the stored highest floor instead.
                if (interpenetration < _highestFloor)
                {
                    _highestFloor = interpenetration;
                    // Since _floorSpeed starts at 0, only upward floor motion (negative Y) is
                    // recorded.
                    _floorSpeed = System.Math.Min(_floorSpeed, velocity.Y);

                    point.Y += interpenetration - center._position.Y;
                    // Keeps the floor normal X with the largest size for Update's slope sliding.
                    if (System.Math.Abs(otherNormal.X) > Math.Abs(_slope)) _slope = otherNormal.X;
                }
                else
                {
                    point.Y += _highestFloor - center._position.Y;
                }
            }

            //If body was moving in the opposite direction of collision before solving collision we compute the best velocity for body y velocity management
            if ((savedVelocity.Y - velocity.Y) * otherNormal.Y < 0)
            {
                center._velocity.Y = velocity.Y;
            }

            // Set on every vertical hit, ceilings included.
            FloorVelocity = velocity;

            normal += vertNorm;
            // verticalFlag is isRoof for top probes and the caller's grounded threshold for bottom
            // probes.
            verticalFlag = true;
            counter++;
        }

        //When touching both ceiling and floor, flags the side wall from the collision normal and detects crushing
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DetectRoofAndFloorCrushed(ref Vector2 dynamicNormal)
        {
            if (isRoof && isGrounded > 0)
            {
                // The sign of the averaged probe direction's X picks the side to flag.
                if (dynamicNormal.X < 0)
                {
                    isWallOnLeft = true;
                }
                else if (dynamicNormal.X > 0)
                {
                    isWallOnRight = true;
                }

                // Needs a gap over a quarter of halfHeight between floor and ceiling targets and a
                // floor rising faster than the mean speed: halfHeight 8 gives a threshold of 2,
                // and floor speed -1 with ceiling speed 0 passes since -1 < -0.5 - 0.05.
                if (MathF.Abs(_highestFloor - _lowestCeiling) > halfHeight * 0.25f &&
                    _floorSpeed < (_floorSpeed + _ceilingSpeed) * 0.5f - .05f)
                {
                    isCrushed = true;
                }
            }
        }

        public override void DrawDebug(float t, PixelBatch batch)
        {
            // Colors pair each corner's A and B probes: red top left, green top right, blue bottom
            // left, magenta bottom right.
            batch.PutLine(leftTopA.start, leftTopA.end, Color.Red, Color.White);
            batch.PutLine(leftTopB.start, leftTopB.end, Color.Red, Color.White);
            batch.PutLine(rightTopA.start, rightTopA.end, Color.Green, Color.White);
            batch.PutLine(rightTopB.start, rightTopB.end, Color.Green, Color.White);
            batch.PutLine(leftBottomA.start, leftBottomA.end, Color.Blue, Color.White);
            batch.PutLine(leftBottomB.start, leftBottomB.end, Color.Blue, Color.White);
            batch.PutLine(rightBottomA.start, rightBottomA.end, Color.Magenta, Color.White);
            batch.PutLine(rightBottomB.start, rightBottomB.end, Color.Magenta, Color.White);
        }

        public override Boolean Raycast(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal)
        {
            // Rays hit the full halfWidth by halfHeight box; margins only shape this body's own
            // probes.
            return Body.DefaultRaycastBox(center, halfWidth, halfHeight, ray, rayNormal, mode, out point, out normal);
        }

        public override Boolean RaycastBox(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal)
        {
            return Body.DefaultRaycastBox(center, halfWidth, halfHeight, ray, rayNormal, mode, out point, out normal);
        }

        public override Boolean ContainsPoint(Vector2 point)
        {
            // The circle encloses the whole box, so points just outside an edge can still count.
            return (point - center._position).LengthSquared() < colliderRadius * colliderRadius;
        }
    }
}
