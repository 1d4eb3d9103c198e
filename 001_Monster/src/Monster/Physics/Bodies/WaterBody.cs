/*
 * A rectangular fluid body centered on its point, with a one-dimensional surface height field of
 * one sample per 4 world units of width. UpdateWaves moves the field like coupled springs, Splash
 * disturbs it and ClearWaves zeroes it. The Width and Height setters keep the cached half extents
 * that raycasts and debug drawing read. The wave arrays are sized once in the constructor and do
 * not follow later width changes. Per-step physics goes to the center point, and containment and
 * raycasts treat the body as an axis-aligned box.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics.Bodies;

namespace Monster.Physics.Bodies;

public class WaterBody : Body {
    /// <summary>
    /// World-size of body
    /// </summary>
    private float width;
    private float height;

    private float halfWidth;
    private float halfHeight;

    public float Width {
        get => width;
        set {
            width = value;
            UpdateDimensions();
        }
    }
    public float Height {
        get => height;
        set {
            height = value;
            UpdateDimensions();
        }
    }

    private void UpdateDimensions() {
        halfWidth  = width * .5f;
        halfHeight = height * .5f;
    }

    public float floorCollisionDecay = 0.5f;
    public FluidType fluidType = FluidType.WATER;

    public const int maxPoints             = 512;
    public const float wavePointSeparation = 4f;
    /// <summary>
    /// Must stay the reciprocal of wavePointSeparation, since it turns world X offsets into sample
    /// indices.
    /// </summary>
    public const float invWavePointSeparation = 0.25f;

    public bool reportCollisionEvents = true;

    public readonly float[] oldWavePoints;
    public readonly float[] wavePoints;
    public readonly float[] waveVelocities;

    public float waveDissipation = 0.9999f;
    public float waveSpeed = 0.25f;
    public float viscosity = 1f;

    public WaterBody(PhysicsSystem system, PhysicalPoint point, float width, float height) : base(system, point, BodyType.WATER_BODY_A) {
        this.width  = width;
        this.height = height;
        UpdateDimensions();

        // Width 100 gives 25 samples; width 2050 rounds to 513, which exceeds maxPoints and
        // throws.
        int wavePointCount = (int)Math.Round(width / wavePointSeparation);
        if (wavePointCount > maxPoints)
            throw new Exception("Water can't have more than " + maxPoints + " surface points - please resize it.");

        oldWavePoints    = new float[wavePointCount];
        wavePoints       = new float[wavePointCount];
        waveVelocities   = new float[wavePointCount];

        for (int i = 0; i < wavePoints.Length; i++) {
            oldWavePoints[i] = 0f;
            wavePoints[i] = 0f;
            waveVelocities[i] = 0f;
        }
    }

    public PhysicalPoint Point => center;


    public override void AddForce(Vector2 force) {
        center.AddForce(force);
    }
    public override void Reset() {
        center._force    = Vector2.Zero;
        center._velocity = Vector2.Zero;
    }

    public override void UpdateAABB() {
        AABBUtils.Update(ref aabb, center, width, height);

        UpdateBucketIfActive();
    }

    public override void ThreadUpdateAABB() {
        AABBUtils.ThreadUpdate(ref aabb, center, width, height);
    }

    public override void Prepare() {
        _fluidSubmergence.Clear();
        center.Prepare();
    }

    public void ClearWaves() {
        for (int i = 0; i < wavePoints.Length; i++)
        {
            oldWavePoints[i] = 0f;
            wavePoints[i] = 0f;
            waveVelocities[i] = 0f;
        }
    }

    public void UpdateWaves() {
        // Both end samples are pinned to zero height and velocity each step, so the edges act as
        // fixed anchors.
        waveVelocities[0] = 0;
        waveVelocities[waveVelocities.Length - 1] = 0;
        wavePoints[0] = 0;
        wavePoints[wavePoints.Length - 1] = 0;

        for (int i = 1; i < wavePoints.Length - 1; ++i) {
            float y1 = wavePoints[i - 1];
            float y2 = wavePoints[i];
            float y3 = wavePoints[i + 1];

            // Spring pulls toward each neighbor, scaled by waveSpeed.
            float heightDifference1 =  (y2 - y1) * waveSpeed;
            float heightDifference2 = (y2 - y3) * waveSpeed;

            // Records the height before this step's change.
            oldWavePoints[i] = y2;

            float d  = Math.Abs(y3 - y1);
            // A damping factor from the slope across the neighbors: d=0 gives 1, d=10 gives
            // 500/600, about 0.83. Steeper spots get less spring push and more smoothing and loss.
            float i1 = 500f / (500f + d * d);
            float h1 = heightDifference1 * i1, h2 = heightDifference2 * i1;

            waveVelocities[i] += -h2 - h1;
            // Blends toward the neighbors' mean velocity with weight 1-i1. The left neighbor's
            // velocity was already updated earlier in this same pass.
            waveVelocities[i] += ((waveVelocities[i - 1] + waveVelocities[i + 1]) * .5f - waveVelocities[i]) * (1f - i1);
            waveVelocities[i] *= (waveDissipation * i1);
        }

        float averageHeight = 0;
        for (int i = 1; i < wavePoints.Length - 1; i++)
            averageHeight += wavePoints[i];
        // Only interior heights are summed, but the sum is divided by the full sample count.
        // Subtracting this average below keeps the surface from drifting up or down.
        averageHeight /= wavePoints.Length;

        for (int i = 1; i < wavePoints.Length - 1; i++)
            wavePoints[i] += waveVelocities[i] - averageHeight;
    }

    public void Splash(Vector2 position, float splash, float radius) {
        // The world X offset from the AABB's left edge becomes a sample index: 20 units in gives
        // index 5.
        int center = (int) MathF.Round((position.X - aabb.minX) * invWavePointSeparation);
        int halfRadius = (int)MathF.Round(radius * invWavePointSeparation);
        // Samples within halfRadius are pushed by -splash and those out to twice that by +splash,
        // each clamped to ±15. Radius 8 gives halfRadius 2, so center±2 move one way and center±3
        // and ±4 the other; out-of-range indices are skipped.
        int r = halfRadius * 2;

        for (int i = -r; i <= r; i++)
        {
            int index = center + i;
            if (index >= 0 && index < wavePoints.Length)
                wavePoints[index] = Math.Clamp(wavePoints[index] + (i >= -halfRadius && i <= halfRadius ? -splash : splash), -15f, 15f);
        }
    }

    public Vector2 GetWave(Vector2 position) {
        // Returns a small drift vector of at most 0.02 per axis from time and position,
        // independent of the height field.
        double currentTimeSlow = parentSystem.time * 2;

        return new Vector2(EngineMath.QuickCos((position.X + position.Y) * .02f + currentTimeSlow) * .02f, EngineMath.QuickSin(position.X * .02f + currentTimeSlow) * .02f);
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

    public override void TeleportTo(Vector2 position) {
        center.TeleportTo(position);
        UpdateAABB();
    }
    public override void MoveTo(Vector2 position) {
        center.MoveTo(position);
        UpdateAABB();
    }

    public override void DrawDebug(float t, PixelBatch batch) {
        Vector2 position = center.Interpolate(t);

        batch.PutRect(position.X - halfWidth, position.Y - halfHeight, width, height, Color.Cyan);
    }

    public override bool Raycast(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal) {
        // Half extents come from UpdateDimensions, so they follow the Width and Height setters.
        return DefaultRaycastBox(center, halfWidth, halfHeight, ray, rayNormal, mode, out point, out normal);
    }

    public override bool RaycastBox(Segment ray, RaycastMode mode, Vector2 rayNormal, out Vector2 point, out Vector2 normal) {
        return DefaultRaycastBox(center, halfWidth, halfHeight, ray, rayNormal, mode, out point, out normal);
    }

    public override bool ContainsPoint(Vector2 point) {
        // Uses the AABB, so it reflects the position at the last UpdateAABB or ThreadUpdateAABB.
        return aabb.Contains(point);
    }
}
