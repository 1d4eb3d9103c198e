/*
 * Forwards an incoming value only when it equals initState; any other value is ignored, and the
 * node keeps its last output.
 */
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Pass : CircuitNode
    {
        float initState;

        public Pass()
        {

        }

        public Pass Initialize(float initState)
        {
            this.initState = initState;
            value = initState;
            return this;
        }

        public override void SetState(float value)
        {
            // With initState 1, an incoming 0 is dropped, while an incoming 1 is set and sent even
            // if the output is already 1.
            if (value == initState)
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

        public class Data : CircuitNodeData<Pass>
        {
            public float initState;

            protected override void OnSaveNode(DataInstances instances, Pass pass)
            {
                initState = pass.initState;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Pass pass)
            {
                // Initialize restores initState and also sets the value back to it.
                pass.Initialize(initState);
            }
        }
    }
}
