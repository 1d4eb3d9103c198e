/*
 * Moves a float, current, toward target at a rate of sweepSpeed, either by fixed-size steps that
 * stop exactly at the target (linear) or by a fraction of the remaining gap on each call
 * (asymptotic, slowing as it nears). Each mode has three timings: a fixed 1/60 s step for
 * fixed-rate updates, the engine's scaled frame time, or a GameTime's elapsed time. Set moves both
 * values at once, so no sweep follows.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;

namespace Monster.Common
{
    public class SweepFloat
    {
        private readonly EngineSystem system;
        public float current;
        public float target;
        public float sweepSpeed; // in units per second

        public SweepFloat(EngineSystem system, float start, float speed)
        {
            this.system    = system;
            current    = target = start;
            sweepSpeed = speed;
        }

        public void ProcessLinearInUpdate()
        {
            ComputeLinearSweep(ref current, target, sweepSpeed, 1.0 / 60.0);
        }

        public void ProcessLinear()
        {
            // Ticks are 100 ns units, so multiplying by 1e-7 gives seconds.
            double dt = system.scaledDeltaTimeTicks * 0.0000001;
            ComputeLinearSweep(ref current, target, sweepSpeed, dt);
        }

        public void ProcessLinear(GameTime time)
        {
            ComputeLinearSweep(ref current, target, sweepSpeed, time.ElapsedGameTime.TotalSeconds);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void ComputeLinearSweep(ref float current, float target, float sweepSpeed, double deltaTime)
        {
            // Example: current 0, target 10, speed 30 and dt 1/60 move current to 0.5; the Min/Max
            // clamp keeps a large step from landing past the target.
            if (current < target)
            {
                current = (float) Math.Min(target, current + sweepSpeed * deltaTime);
            }
            else if (current > target)
            {
                current = (float) Math.Max(target, current - sweepSpeed * deltaTime);
            }
        }

        public void ProcessAsymptoticInUpdate()
        {
            // here we can use constant time because we are iterating at fixed rate
            current += (float) ((target - current) * Math.Min(1.0, sweepSpeed * (1.0 / 60.0)));
        }

        public void ProcessAsymptotic()
        {
            double dt = system.scaledDeltaTimeTicks * 0.0000001;
            // The fraction is capped at 1 so a large dt snaps to the target instead of
            // overshooting; speed 6 at dt 1/60 closes 10% of the gap, taking 0 toward 10 to 1.
            current += (float) ((target - current) * Math.Min(1.0, sweepSpeed * dt));
        }

        public void ProcessAsymptotic(GameTime time)
        {
            current += (float) ((target - current) * Math.Min(1.0, sweepSpeed * time.ElapsedGameTime.TotalSeconds));
        }

        public void Set(float value)
        {
            target = current = value;
        }
    }
}
