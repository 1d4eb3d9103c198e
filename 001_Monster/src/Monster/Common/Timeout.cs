using System;

namespace Monster.Common
{
    /// <summary>
    /// Calls an action with a value once a delay has passed, checked on Update. An important
    /// schedule cannot be replaced until it has fired or been unscheduled.
    /// </summary>
    public class Timeout<T>
    {
        private readonly EngineSystem engine;
        private readonly Action<T> action;
        private double scheduledAt;
        private double delay;
        private T value;
        private bool isPending;
        private bool isImportant;

        public Timeout(EngineSystem engine, Action<T> action)
        {
            this.engine = engine;
            this.action = action;
        }

        /// <summary>
        /// Seconds since the last schedule.
        /// </summary>
        public float Seconds => (float)(engine.time - scheduledAt);

        public bool IsPending => isPending;

        public void Schedule(double seconds, T value)
        {
            if (isPending && isImportant)
                return;
            Set(seconds, value, false);
        }

        public void ScheduleImportant(double seconds, T value)
        {
            if (isPending && isImportant)
                return;
            Set(seconds, value, true);
        }

        private void Set(double seconds, T value, bool important)
        {
            scheduledAt = engine.time;
            delay = seconds;
            this.value = value;
            isPending = true;
            isImportant = important;
        }

        public void Unschedule()
        {
            isPending = false;
            isImportant = false;
        }

        /// <summary>
        /// Makes a pending action fire on the next Update.
        /// </summary>
        public void FastForward()
        {
            delay = 0;
        }

        public void Update()
        {
            if (!isPending || engine.time - scheduledAt < delay)
                return;
            // Cleared first, so the action may schedule the next one.
            isPending = false;
            isImportant = false;
            action(value);
        }
    }
}
