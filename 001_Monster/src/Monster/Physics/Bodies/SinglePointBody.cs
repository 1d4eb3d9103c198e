/*
 * A single point with a circular radius, used as a physics body that collides with static walls.
 * Per-step work (prepare, update, thread sync, moves) goes to the center point, and the AABB is
 * re-fitted after moves. ComputeWallCollision gathers the walls the circle overlaps into a scratch
 * list and sorts them nearest first. It then adds up a position correction and a combined
 * reflection normal, and damps and reflects velocity. Raycasts treat the body as a scaled circle
 * or, when the box flag is set, as a square.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Physics.Bodies;

public class SinglePointBody : Body {
    /// <summary>
    /// Radius of body (in pixels)
    /// </summary>
    public float radius;
    /// <summary>
    /// Determines how the body should react to collisions (0 = completely stop)
    /// </summary>
    public float restitution = 0.5f;
    /// <summary>
    /// Determined how much vertical velocity when being stopping when wedged
    /// </summary>
    public float sponge        = 1;
    /// <summary>
    /// Distance to keep from walls when on floor
    /// </summary>
    public float repel         = 0.1f;
    /// <summary>
    /// Radius multiplier going against flat surfaces
    /// </summary>
    public float raycastRadiusMultiplier = 1f;
    /// <summary>
    /// Radius multiplier for box raycasts
    /// </summary>
    public float boxRaycastRadiusMultiplier = 1f;
    /// <summary>
    /// Velocity decay that's applied to a body when it hits a wall.
    /// </summary>
    public float wallCollisionVelocityDecay = 0.5f;
    /// <summary>
    /// Velocity explicitly added to a body when a body is squashed against a wall.
    /// </summary>
    public float pipeVelocityChange = 0.2f;
    
    /// <summary>
    /// When true, AddForce applies forces even when the body is not dynamic.
    /// </summary>
    private readonly bool receiveForcesWhenStatic;

    public SinglePointBody(PhysicsSystem system, PhysicalPoint point, float pointRadius, float raycastRadiusMultiplier = 1f, bool receiveForcesWhenStatic = false, float boxRaycastRadiusMultiplier = 1f) : base(system, point, BodyType.SINGLE_POINT_BODY_A) {
        radius = pointRadius;
        this.receiveForcesWhenStatic = receiveForcesWhenStatic;
        this.raycastRadiusMultiplier = raycastRadiusMultiplier;
        this.boxRaycastRadiusMultiplier = boxRaycastRadiusMultiplier;
    }

    /// <summary>
    /// Forces on a non-dynamic body are dropped unless receiveForcesWhenStatic was set in the
    /// constructor.
    /// </summary>
    public override void AddForce(Vector2 force) {
        if (IsDynamic || receiveForcesWhenStatic) {
            center.AddForce(force);
        }
    }
    /// <summary>
    /// Only force and velocity are zeroed; the position is kept.
    /// </summary>
    public override void Reset() {
        center._force    = Vector2.Zero;
        center._velocity = Vector2.Zero;
    }
    public override void UpdateAABB() {
        // The larger of the plain and scaled radius is used, so the box covers both the collision
        // circle and the raycast circle: radius 4 with multiplier 0.5 gives 4, with multiplier 2
        // gives 8.
        AABBUtils.Update(ref aabb, center, Math.Max(radius, radius * raycastRadiusMultiplier));

        UpdateBucketIfActive();
    }
    public override void ThreadUpdateAABB() {
        // Unlike UpdateAABB, this threaded variant does not call UpdateBucketIfActive.
        AABBUtils.ThreadUpdate(ref aabb, center, Math.Max(radius, radius * raycastRadiusMultiplier));
    }
    public override void Prepare() {
        _fluidSubmergence.Clear();
        center.Prepare();
    }

    public override void PrepareForThreading() {
        center.PrepareForThreading();
    }

    public override void SynchronizeWithMainThread() {
        center.SynchronizeWithMainThread();
    }

    public override void Update() {
        center.Update();
    }
    public override void MoveTo(Vector2 position) {
        // Moving the point alone would leave the AABB at the old spot, so it is refitted right
        // after.
        center.MoveTo(position);
        UpdateAABB();
    }

    public override void TeleportTo(Vector2 position) {
        center.TeleportTo(position);
        UpdateAABB();
    }

    /// <summary>
    /// Clears tmpWallCollisions and uses it as scratch, appending accepted contacts to
    /// wallCollisions. Returns true only when at least one non-pipe wall intersected, and only then
    /// are position, damping and reflection applied. Pipe-block contacts change velocity and are
    /// reported but do not by themselves make it return true.
    /// </summary>
    public bool ComputeWallCollision(List<StaticWallCollider> walls, List<WallCollision> wallCollisions, List<WallCollision> tmpWallCollisions) {
        float intersectionFraction;
        Vector2 centerIntersectionPoint, offsetIntersectionNormal;

        tmpWallCollisions.Clear();
        for (int i = 0, len = walls.Count; i < len; i++)
        {
            StaticWallCollider wall = walls[i];
            // A cheap AABB-against-segment test runs before the exact circle test.
            if (AABBUtils.CanCollideWithSegment(ref aabb, wall.Segment))
            {
                // Platform walls collide only while velocity points against their normal, so a
                // body passes through them from behind. All other walls are tested whatever the
                // velocity.
                if ((wall.mask & CollisionMask.LEVEL_PLATFORM) == 0 || Vector2.Dot(center._velocity, wall.Normal) < 0) // As long as body is approaching the collider
                {
                    if (EngineMath.CircleSegmentIntersection(center._position, this.radius, wall.Segment, wall.Normal, out centerIntersectionPoint, out offsetIntersectionNormal, out intersectionFraction))
                    {
                        // A pipe block pushes velocity along the wall normal by
                        // pipeVelocityChange, caps it with Clamp(8) and records the contact at
                        // distance 0. It skips the position correction.
                        if ((wall.mask & CollisionMask.PIPE_BLOCK) != 0)
                        {
                            center._velocity = center._velocity + wall.Normal * pipeVelocityChange;
                            center._velocity = center._velocity.Clamp(8);
                            wallCollisions.Add(new WallCollision(this, (centerIntersectionPoint + this.radius * offsetIntersectionNormal) - center._position, centerIntersectionPoint, offsetIntersectionNormal, wall.Normal, 0));
                            continue;
                        }

                        // The offset runs from the center to the point one radius out along the
                        // intersection normal. The distance is the squared distance from the
                        // previous position, and the wall normal is stored as the reflection.
                        tmpWallCollisions.Add(new WallCollision(this, (centerIntersectionPoint + this.radius * offsetIntersectionNormal) - center._position, centerIntersectionPoint, offsetIntersectionNormal, wall.Normal, (center._oldPosition - centerIntersectionPoint).LengthSquared()));
                    }
                }
            }
        }

        int collisionCount = tmpWallCollisions.Count;
        if (collisionCount > 0)
        {
            // Nearest contacts come first, so their corrections can shrink those of the walls
            // behind them.
            tmpWallCollisions.Sort(WallCollision.comparison);

            Vector2 offset = Vector2.Zero;
            Vector2 totalReflect = Vector2.Zero;
            for (int i = 0; i < collisionCount; i++) {
                WallCollision wallCollision = tmpWallCollisions[i];

                // WallCollision is a struct, so this sets velocity only on the local copy that may
                // be added to wallCollisions; the scratch entry is unchanged.
                wallCollision.velocity = center._velocity;
                // Takes away the part of this contact's offset already covered along its normal by
                // earlier corrections. For example, with the running offset (0,-2), normal (0,-1)
                // and offset (0,-3), the dot is 2, so la is (0,-1) and the total becomes (0,-3).
                Vector2 la = wallCollision.offset - wallCollision.normal * Math.Max(0, Vector2.Dot(wallCollision.normal, offset));

                offset += la;

                // Every contact adds to the offset, but only walls facing against or across the
                // velocity add to the reflection and are reported.
                if (Vector2.Dot(wallCollision.reflection, center._velocity) <= 0) {
                    totalReflect += wallCollision.reflection;
                    wallCollisions.Add(wallCollision);
                }
            }

            // Damping applies after any non-pipe contact, even one with nothing to reflect.
            center._velocity *= wallCollisionVelocityDecay;
            if (totalReflect.X != 0 || totalReflect.Y != 0){
                totalReflect = totalReflect.SafeNormalize();
                // Flips the velocity component along the combined normal, scaled by 1+restitution.
                // After damping, velocity (0,2) against normal (0,-1) gives a dot of -2, so v
                // becomes (0,2)-(0,3) = (0,-1) with restitution 0.5.
                center._velocity -= Vector2.Dot(totalReflect, center._velocity) * totalReflect * (1+restitution);
            }

            // The correction is applied last, after velocity has been resolved from the
            // pre-correction state.
            center._position += offset;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Draws a diamond of the plain radius, a lime square for the box-raycast extent, and the AABB.
    /// </summary>
    public override void DrawDebug(float t, PixelBatch batch) {
        DrawBuckets(batch);
        Vector2 position = center.Interpolate(t);
        batch.PutPixel(position.X, position.Y, Color.White);
        batch.PutLine(position.X - radius, position.Y, position.X, position.Y - radius, Color.White);
        batch.PutLine(position.X, position.Y - radius, position.X + radius, position.Y, Color.White);
        batch.PutLine(position.X + radius, position.Y, position.X, position.Y + radius, Color.White);
        batch.PutLine(position.X, position.Y + radius, position.X - radius, position.Y, Color.White);

        Vector2 tmp = new Vector2(radius * 2, radius * 2) * boxRaycastRadiusMultiplier;
        batch.PutRect(new FloatRect(position - tmp * .5f, tmp), Color.Lime);

        AABBUtils.DrawDebug(ref this.aabb, batch);
    }

    public override bool Raycast(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal) {
        // Without BOX_RAYCAST the ray meets a circle of radius times raycastRadiusMultiplier, and
        // INTERSECT_AT_START is passed as a flag.
        if ((mode & RaycastMode.BOX_RAYCAST) == 0)
        {
            var radiusMultiplied = raycastRadiusMultiplier * radius;
            return EngineMath.SegmentCircleIntersection(ray, rayNormal, center._position, radiusMultiplied, (mode & RaycastMode.INTERSECT_AT_START) != 0, out point, out normal);
        }

        var radiusMul = boxRaycastRadiusMultiplier * radius;
        return DefaultRaycastBox(center, radiusMul, radiusMul, ray, rayNormal, mode, out point, out normal);
    }

    /// <summary>
    /// Always a square whose half extent is radius times boxRaycastRadiusMultiplier, whatever the
    /// mode.
    /// </summary>
    public override bool RaycastBox(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal) {
        var radiusMul = boxRaycastRadiusMultiplier * radius;
        return DefaultRaycastBox(center, radiusMul, radiusMul, ray, rayNormal, mode, out point, out normal);
    }

    public override bool ContainsPoint(Vector2 point) {
        var radius = raycastRadiusMultiplier * this.radius;
        // Uses the raycast radius and a strict less-than, so a point exactly on the edge is not
        // contained.
        return (point - center._position).LengthSquared() < radius * radius;
    }
}
