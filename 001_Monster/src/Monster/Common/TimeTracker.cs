using System;
using Microsoft.Xna.Framework;

namespace Monster.Common
{

    /// <summary>
    /// Measures elapsed engine time since a start mark and reports it against a period in seconds.
    /// </summary>
    public class TimeTracker
    {
        private readonly EngineSystem engine;
        private double time;
        private float period;

        public TimeTracker(EngineSystem engine, float periodInSeconds = 0.2f)
        {
            this.engine = engine;
            this.period = periodInSeconds;
            Reset();
        }

        public void Reset()
        {
            // A far-past start time makes a fresh tracker read as finished right away, with
            // Progress equal to 1.
            time = -9.223372036854766e+11;
        }

        public void Set()
        {
            time = engine.time;
        }

        /// <summary>
        /// Dirty solution for the exclusive flag-like settings.
        /// NOTE: Doesn't change the period.
        /// </summary>
        public void Finish()
        {
            // Finish only moves the start earlier, never later, so an already finished tracker
            // keeps its elapsed time.
            time = Math.Min(time, engine.time - period);
        }

        /// <summary>
        /// Dirty solution for the exclusive flag-like settings.
        /// NOTE: Doesn't change the period.
        /// </summary>
        public void Finish(float period)
        {
            time = Math.Min(time, engine.time - period);
        }

        /// <summary>
        /// Sets new period and reser total time.
        /// </summary>
        public void Set(float period)
        {
            time = engine.time;
            this.period = period;
        }

        public void SetProgress(float period, float progress)
        {
            // A progress of 0.5 with a period of 2 sets the start 1 s in the past.
            time = engine.time - period * progress;
            this.period = period;
        }

        public void RestoreState(float period, double timeDifference) {
            this.time = engine.time - timeDifference;
            this.period = period;
        }

        public bool IsFinished => engine.time - time >= this.period;
        public float Period => period;
        public double StartTime => time;
        public double TimeDifference => engine.time - time;
        /// <summary>
        /// A zero period reads as complete so the division never runs; the result stays clamped to
        /// 0..1.
        /// </summary>
        public float Progress => period != 0 ? MathHelper.Clamp((float)((engine.time - time) / period), 0f, 1f) : 1f;
        public float ProgressSeconds => MathHelper.Clamp((float)(engine.time - time), 0f, period);

        /// <summary>
        /// Get a custom progress based on provided duration
        /// </summary>
        /// <param name="duration"> duration of the event in seconds, can be more or less than period</param>
        public float GetCustomProgress(float duration) {
            // A zero duration is not guarded here.
            return MathHelper.Clamp((float)((engine.time - time) / duration), 0f, 1f);
        }
    }
}
