/*
 * Eases a 2D point, current, toward target in one of three ways. The first sweeps each axis on its
 * own through SweepFloat.ComputeLinearSweep; the second moves at constant speed along the straight
 * line to the target; the third closes a fraction of the remaining gap. Each mode has a variant
 * with a fixed 1/60 s step, one using the engine's scaled tick delta and one using GameTime.
 * Callers assign target and then call a Process method each frame, while Set snaps both points so
 * no easing follows.
 */
using Microsoft.Xna.Framework;

namespace Monster.Common
{

    public class SweepVector2
    {
        private readonly EngineSystem system;
        public Vector2 current;
        public Vector2 target;
        /// <summary>
        /// In the linear modes this is units per second. In the asymptotic modes it is the fraction
        /// of the gap closed per second, capped at the whole gap in one step.
        /// </summary>
        public float sweepSpeed;

        public SweepVector2(EngineSystem system, Vector2 start, float speed)
        {
            this.system = system;
            current = target = start;
            sweepSpeed = speed;
        }

        public void ProcessIndepLinearInUpdate() {
            SweepFloat.ComputeLinearSweep(ref current.X, target.X, sweepSpeed, 1d / 60d);
            SweepFloat.ComputeLinearSweep(ref current.Y, target.Y, sweepSpeed, 1d / 60d);
        }

        public void ProcessLinearInUpdate() {
            ComputeLinearVector2Sewep(ref current, target, sweepSpeed, 1d / 60d);
        }

        public void ProcessAsymptoticInUpdate()
        {
            // With sweepSpeed 4 and a 1/60 s step the point closes 1/15 of the gap, for example 2
            // units of a 30-unit gap. Min keeps a large speed-times-step from moving past the
            // target.
            current += (target - current) * (float)System.Math.Min(1, sweepSpeed * 1d / 60d);
        }

        public void ProcessIndepLinear()
        {
            // Multiplying the engine tick count by 1e-7 turns it into seconds.
            var deltaTime = system.scaledDeltaTimeTicks * 1e-7;
            SweepFloat.ComputeLinearSweep(ref current.X, target.X, sweepSpeed, deltaTime);
            SweepFloat.ComputeLinearSweep(ref current.Y, target.Y, sweepSpeed, deltaTime);
        }

        public void ProcessIndepLinear(GameTime time)
        {
            var deltaTime = time.ElapsedGameTime.TotalSeconds;
            SweepFloat.ComputeLinearSweep(ref current.X, target.X, sweepSpeed, deltaTime);
            SweepFloat.ComputeLinearSweep(ref current.Y, target.Y, sweepSpeed, deltaTime);
        }

        public void ProcessIndepLinear(float speed)
        {
            var deltaTime = system.scaledDeltaTimeTicks * 1e-7;
            SweepFloat.ComputeLinearSweep(ref current.X, target.X, speed, deltaTime);
            SweepFloat.ComputeLinearSweep(ref current.Y, target.Y, speed, deltaTime);
        }

        public void ProcessLinear()
        {
            var deltaTime = system.scaledDeltaTimeTicks * 1e-7;
            ComputeLinearVector2Sewep(ref current, target, sweepSpeed, deltaTime);
        }

        public void ProcessLinear(GameTime time)
        {
            ComputeLinearVector2Sewep(ref current, target, sweepSpeed, time.ElapsedGameTime.TotalSeconds);
        }

        public void ProcessAsymptotic()
        {
            var delta = system.scaledDeltaTimeTicks * 1e-7;
            current += (target - current) * (float)System.Math.Min(1, sweepSpeed * delta);
        }

        public void ProcessAsymptotic(GameTime time)
        {
            var delta = time.ElapsedGameTime.TotalSeconds;
            current += (target - current) * (float)System.Math.Min(1, sweepSpeed * delta);
        }

        static void ComputeLinearVector2Sewep(ref Vector2 current, Vector2 target, float sweepSpeed, double deltaTime)
        {
            var d = (target - current).SafeNormalize();
            current = current + d * (float)(sweepSpeed * deltaTime);
            // This catches overshoot. Starting at (0,0) toward (10,0), a 12-unit step lands at
            // (12,0). The remaining vector (-2,0) points against d, so the dot is negative and the
            // point snaps to the target.
            if (Vector2.Dot(target - current, d) < 0)
            {
                current = target;
            }
        }

        public void Set(Vector2 value) {
            this.target = this.current = value;
        }
    }
}
