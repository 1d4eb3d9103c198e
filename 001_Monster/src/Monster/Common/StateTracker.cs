using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;

namespace Monster.Common
{
    public partial class StateTracker<T>
    {
        private readonly EngineSystem engine;
        public long stateFrames;
        public double stateTime;

        public T CurrentState { get; private set; }
        public event StateChangeEvent<T> OnStateChange;

        /// <summary>
        /// Starts in initState via SetState, with the second argument set to true.
        /// </summary>
        public StateTracker(EngineSystem engine, T initState = default(T))
        {
            this.engine = engine;
            SetState(initState, true);
        }

        /// <summary>
        /// Counts the frames spent in the current state; call it once per update.
        /// </summary>
        public void Update()
        {
            stateFrames++;
        }

        /// <summary>
        /// Enters newState and restarts its frame count and start time; the same state again is
        /// ignored unless force is set.
        /// </summary>
        public void SetState(T newState, bool force = false)
        {
            if (!force && System.Collections.Generic.EqualityComparer<T>.Default.Equals(CurrentState, newState))
                return;
            T oldState = CurrentState;
            CurrentState = newState;
            stateFrames = 0;
            stateTime = engine.time;
            OnStateChange?.Invoke(oldState, newState);
        }
    }
}
