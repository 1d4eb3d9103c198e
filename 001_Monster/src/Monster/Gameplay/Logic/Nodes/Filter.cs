/*
 * A node that records incoming values as Input without passing them on. Its Output changes only
 * when set from outside, and it sends only when the new value differs.
 */
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Filter : CircuitNode
    {
        public float Input
        {
            get;
            private set;
        }

        public float Output
        {
            get
            {
                return value;
            }

            set
            {
                // Equal values are dropped, so setting the same output twice sends only once.
                if(this.value != value)
                {
                    this.value = value;
                    SendUpdatedValue();
                }
            }
        }

        public bool IsInputOn => Input > onThreshold;

        public Filter()
        {

        }

        /// <summary>
        /// Assigns the output value directly without SendUpdatedValue; ForceSendUpdate can push it
        /// out later.
        /// </summary>
        public Filter Initialize(float inputState, float outputState)
        {
            this.Input = inputState;
            this.value = outputState;
            return this;
        }

        public override void SetState(float value)
        {
            this.Input = value;
        }

        public void ForceSendUpdate()
        {
            SendUpdatedValue();
        }

        public override void ReceiveSignal(CircuitNode source)
        {
            Input = source.Value;
        }

        public override void Update()
        {
        }

        public class Data : CircuitNodeData<Filter>
        {
            public float inputValue;

            /// <summary>
            /// Only Input is written here; this class does not handle the node's output value.
            /// </summary>
            protected override void OnSaveNode(DataInstances instances, Filter filter)
            {
                inputValue = filter.Input;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Filter filter)
            {
                filter.Input = inputValue;
            }
        }
    }
}
