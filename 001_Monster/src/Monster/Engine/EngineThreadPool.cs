/*
 * Runs callbacks on a fixed set of worker threads, one per processor up to 64. Each worker has its
 * own slot and ready event. Start creates the threads and marks every index free. AsyncDo pops a
 * free index, waiting on taskIsDone if none is free, then fills that slot and wakes its worker.
 * The worker runs the task, clears the slot, pushes its index back and signals taskIsDone.
 * WaitForAll blocks until every index is free again, and JoinAll shuts the workers down, so the
 * calls run in the order Start, AsyncDo and WaitForAll, then JoinAll.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Monster.Engine
{
    public class EngineThreadPool
    {
        /// <summary>
        /// Per-worker mailbox. AsyncDo fills action and data, sets isUsed and signals ready; the
        /// worker runs the task and Clear empties the slot for the next one.
        /// </summary>
        private class ThreadState
        {
            public AutoResetEvent ready;
            public int index;

            public bool isUsed;
            public Action<object> action;
            public object data;
            
            public void Clear()
            {
                ready.Reset();
                data = null;
                action = null;
                isUsed = false;
            }
        }
        
        /// <summary>
        /// AsyncDo counts scheduled and the workers count executed; WaitForAll requires the two to
        /// be equal and then zeroes both.
        /// </summary>
        private int scheduled = 0;
        private int executed = 0;
        private bool isActive = false;
        private readonly object lockObj = new object();
        /// <summary>
        /// Indices of idle workers, guarded by lockObj; the stack holds poolSize entries exactly
        /// when all workers are idle.
        /// </summary>
        private readonly Stack<int> freeThreads = new Stack<int>();
        /// <summary>
        /// A worker sets this each time it returns its index, waking AsyncDo or WaitForAll to
        /// recheck the free stack.
        /// </summary>
        private readonly AutoResetEvent taskIsDone;
        private readonly ThreadState[] states;
        private readonly Thread[] threads;
        public readonly int poolSize;
        private const int maxPoolSize = 64;

        public EngineThreadPool()
        {
            // One worker per processor, capped at 64: for example, 8 processors give 8 workers.
            poolSize = Math.Min(maxPoolSize, Environment.ProcessorCount);
            states = new ThreadState[poolSize];
            threads = new Thread[poolSize];
            taskIsDone = new AutoResetEvent(false);
            for (int i = 0; i < poolSize; ++i)
            {
                var state = new ThreadState()
                {
                    index = i,
                    ready = new AutoResetEvent(false),
                    action = null,
                    data = null,
                    isUsed = false
                };
                states[i] = state;
            }
        }

        public void ThreadAction(object stateObj)
        {
            var state = (ThreadState)stateObj;
            Program.InitChildThread("thread_pool");
            // The loop ends once JoinAll has cleared isActive and set ready, which the check after
            // WaitOne catches.
            while (isActive)
            {
                state.ready.WaitOne();
                if (!isActive)
                    break;
                if (state.isUsed)
                {
                    state.action(state.data);
                    state.Clear();
                    Interlocked.Increment(ref executed);
                }
                // The index is pushed and the signal set under lockObj, so the count checks in
                // AsyncDo and WaitForAll see a consistent stack.
                lock (lockObj)
                {
                    freeThreads.Push(state.index);
                    taskIsDone.Set();
                }
                
            }
        }

        public void Start()
        {
            // isActive must be true before the threads start, or each worker would leave its loop
            // at once.
            isActive = true;
            scheduled = executed = 0;
            freeThreads.Clear();
            
            for (int i = 0; i < poolSize; ++i)
            {
                threads[i] = new Thread(ThreadAction);
                states[i].Clear();
                threads[i].Start(states[i]);
                freeThreads.Push(i);
            }
        }

        public void AsyncDo(Action<object> action, object data)
        {
            int index = -1;
            while (true)
            {
                lock (lockObj)
                {
                    if (freeThreads.Count > 0)
                    {
                        index = freeThreads.Pop();
                        break;
                    }
                }
                // If a worker set taskIsDone between the lock and this wait, the event stays
                // signaled, so the wakeup is not lost.
                taskIsDone.WaitOne();
            }

            if (index == -1)
                throw new Exception("Thread pool desynchronization: one of the threads finished the task, but can't obtain any free thread.");
            if (states[index].isUsed)
                throw new Exception("Thread pool desynchronization: thread is already in use.");
            
            scheduled += 1;
            states[index].action = action;
            states[index].data = data;
            // isUsed is set before ready.Set, so the woken worker takes the branch that runs the
            // action.
            states[index].isUsed = true;
            states[index].ready.Set();
        }

        public void WaitForAll()
        {
            while (true)
            {
                lock (lockObj)
                {
                    // All poolSize indices being back on the stack means no task is running or
                    // pending.
                    if (freeThreads.Count >= poolSize)
                        break;
                }
                taskIsDone.WaitOne();
            }

            for (int i = 0; i < poolSize; ++i)
                states[i].Clear();

            if (scheduled != executed)
                throw new Exception($"Thread pool desynchronization: scheduled ({scheduled}) != executed ({executed})");
            
            executed = scheduled = 0;
        }

        public void JoinAll()
        {
            WaitForAll();
            // This is cleared only after WaitForAll returns. Each worker then wakes on its ready
            // signal, sees isActive false and exits, and Join waits for it.
            isActive = false;

            for (int i = 0; i < poolSize; ++i)
            {
                states[i].ready.Set();
                threads[i].Join();
            }

            freeThreads.Clear();
        }
    }
}
