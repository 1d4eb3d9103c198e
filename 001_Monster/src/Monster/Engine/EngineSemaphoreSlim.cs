/*
 * Limits how many callers hold a slot at once. It counts the slots under a lock and parks any
 * extra callers on an AutoResetEvent, which each Release signals. Wait takes a slot, Release gives
 * it back, and MaxUsedConcurrency records the highest count reached. Validate is for use after all
 * work has finished: it throws unless the Wait and Release calls balance exactly.
 */
using System;
using System.Threading;

namespace Monster.Engine
{
    public class EngineSemaphoreSlim
    {
        private readonly object lockObject = new object();
        private readonly int maxConcurrency;
        private int numberRunning;
        private readonly AutoResetEvent threads;
        /// <summary>
        /// Peak value of numberRunning over all Wait calls; nothing lowers it, so it reports the
        /// highest concurrency since construction.
        /// </summary>
        public int MaxUsedConcurrency { get; private set; }

        public EngineSemaphoreSlim(int maxConcurrency)
        {
            this.maxConcurrency = maxConcurrency;
            MaxUsedConcurrency = 0;
            threads = new AutoResetEvent(false);
        }

        public void Wait()
        {
            lock (lockObject)
            {
                if (numberRunning < maxConcurrency)
                {
                    numberRunning += 1;
                    MaxUsedConcurrency = Math.Max(numberRunning, MaxUsedConcurrency);
                    // Clears a signal left by an earlier Release that no waiter took, so that a
                    // caller blocking later does not wake only to recheck and sleep again.
                    threads.Reset();
                    return;
                }
            }
            // An AutoResetEvent wakes one waiter per Set, and the limit is rechecked after waking.
            while (true)
            {
                threads.WaitOne();
                lock (lockObject)
                {
                    if (numberRunning < maxConcurrency)
                    {
                        numberRunning += 1;
                        MaxUsedConcurrency = Math.Max(numberRunning, MaxUsedConcurrency);
                        return;
                    }
                }
            }
        }

        public void Release()
        {
            lock (lockObject)
            {
                // The decrement and the Set happen under the same lock as the checks in Wait, so a
                // woken waiter sees the lowered count.
                numberRunning -= 1;
                threads.Set();
            }
        }

        public void Validate()
        {
            if (numberRunning > 0)
                throw new Exception("Not all threads were released.");
            if (numberRunning < 0)
                throw new Exception("Too many threads were released.");
        }
    }
}
