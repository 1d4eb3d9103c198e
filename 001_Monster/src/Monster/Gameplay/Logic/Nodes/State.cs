/*
 * Stores each received value unchanged and sends it at once; Initialize sets the starting value
 * without sending it.
 */
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class State : CircuitNode
    {
        public State()
        {

        }

        public State Initialize(float initState)
        {
            value = initState;
            return this;
        }

        /// <summary>
        /// Every signal sends, even when the value does not change.
        /// </summary>
        public override void ReceiveSignal(CircuitNode source)
        {
            value = source.Value;
            SendUpdatedValue();
        }

        public override void Update()
        {
        }

        public class Data : CircuitNodeData<State>
        {
        }
    }
}
