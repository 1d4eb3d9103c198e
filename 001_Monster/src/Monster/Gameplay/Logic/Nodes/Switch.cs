/*
 * Latches onto the first incoming value that differs from initState, and ignores every input after
 * that. Example with initState 0: an incoming 0 is set and sent, then a 1 is taken, and a later 0
 * is dropped.
 */
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Switch : CircuitNode
    {
        float initState;

        public Switch()
        {

        }

        public Switch Initialize(float initState)
        {
            this.initState = initState;
            value = initState;
            return this;
        }

        public override void SetState(float value)
        {
            // The check is on the current value, not on the input, which is what makes the change
            // one-way.
            if (this.value == initState)
            {
                this.value = value;
                SendUpdatedValue();
            }
        }

        public override void ReceiveSignal(CircuitNode source)
        {
            SetState(source.Value);
        }

        public override void Update()
        {
        }

        public class Data : CircuitNodeData<Switch>
        {
            public float initState;

            protected override void OnSaveNode(DataInstances instances, Switch switchNode)
            {
                initState = switchNode.initState;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Switch switchNode)
            {
                // Initialize also resets the value to initState.
                switchNode.Initialize(initState);
            }
        }
    }
}
