/*
 * Holds the latest received value and releases it to destinations once a timer finishes, which is
 * checked on each Update. The pending value, the pending flag and the timer state are all saved,
 * so a delay in progress carries on after a reload.
 */
using Monster.Common;
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Delay : CircuitNode
    {
        private TimeTracker timeout;
        private float pendingValue;
        private float time;
        private bool isPending;

        public Delay()
        {
            
        }
        
        public Delay Initialize(EngineSystem engine, float time)
        {
            this.time = time;
            this.timeout = new TimeTracker(engine, time);
            return this;
        }
        
        /// <summary>
        /// A later signal that arrives before release overwrites pendingValue and calls Set on the
        /// timer again, so only the latest value is ever sent.
        /// </summary>
        public override void ReceiveSignal(CircuitNode source)
        {
            pendingValue = source.Value;
            timeout.Set();
            isPending = true;
        }

        public override void Update()
        {
            // The value is released once and the flag is cleared, so each pending period sends a
            // single update.
            if (this.isPending && timeout.IsFinished)
            {
                value = pendingValue;
                SendUpdatedValue();
                isPending = false;
            }
        }
        
        public class Data : CircuitNodeData<Delay>
        {
            public SaveState.CopiedData.TimeTracker timeout;
            public bool isPending;
            public float pendingValue;

            protected override void OnSaveNode(DataInstances instances, Delay delay)
            {
                pendingValue = delay.pendingValue;
                isPending = delay.isPending;
                timeout = new SaveState.CopiedData.TimeTracker();
                timeout.CopyFrom(delay.timeout);
            }

            protected override void OnLoadNode(DataInstances instances, GameSystem game, Delay delay)
            {
                // Initialize supplies a new engine-bound tracker with length 1, and the saved
                // tracker state is then copied into delay.timeout.
                delay.Initialize(game.Engine, 1);
                delay.pendingValue = pendingValue;
                delay.isPending = isPending;
                timeout.CopyTo(ref delay.timeout);
            }
        }
    }
}
