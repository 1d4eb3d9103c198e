/*
 * Turns on when a camera sweep event notifies it: Initialize subscribes to the event's OnNotify,
 * and the handler sets the output to 1 and sends it. Incoming signals are ignored, and nothing in
 * this node sets the output back to 0.
 */
using Monster.Engine;
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class WaitForEvent : CircuitNode
    {
        private GameSystem game;
        private CameraSweepEvent sweepEvent;

        public WaitForEvent()
        {

        }

        public WaitForEvent Initialize(GameSystem game, CameraSweepEvent sweepEvent)
        {
            this.game = game;
            this.sweepEvent = sweepEvent;
            // Each call adds one more handler to OnNotify; loading calls it with the restored
            // event.
            sweepEvent.OnNotify += OnNotify;
            return this;
        }

        private void OnNotify()
        {
            value = 1;
            SendUpdatedValue();
        }

        public override void ReceiveSignal(CircuitNode source)
        {
        }

        public override void Update()
        {
        }

        public class Data : CircuitNodeData<WaitForEvent>
        {
            public Ref sweepEvent;

            protected override void OnSaveNode(DataInstances instances, WaitForEvent waitForEvent)
            {
                sweepEvent = instances.Save(waitForEvent.sweepEvent);
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, WaitForEvent waitForEvent)
            {
                waitForEvent.Initialize(game, instances.Load<CameraSweepEvent>(sweepEvent));
            }
        }
    }
}
