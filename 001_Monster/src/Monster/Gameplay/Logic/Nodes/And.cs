/*
 * Multiplies the values of all its sources. It recomputes only during Update, and only after at
 * least one signal has arrived; the pending flag is saved with the node.
 */
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Gameplay.Logic.Nodes
{
    public class And : CircuitNode
    {
        bool isDirty;

        public override void ReceiveSignal(CircuitNode source)
        {
            isDirty = true;
        }

        /// <summary>
        /// For example, sources at 1 and 0.5 give 0.5, any source at 0 gives 0, and a node with no
        /// sources gives 1. The current source values are read here, not the values carried by the
        /// signals.
        /// </summary>
        public override void Update()
        {
            if (isDirty)
            {
                float s = 1;
                for (int i = 0, end = sources.Count; i < end; ++i)
                {
                    s *= sources[i].Value;
                }

                value = s;
                SendUpdatedValue();
                isDirty = false;
            }
        }
        
        public class Data : CircuitNodeData<And>
        {
            public bool isDirty;

            protected override void OnSaveNode(DataInstances instances, And and)
            {
                isDirty = and.isDirty;
            }

            protected override void OnLoadNode(DataInstances instances, GameSystem game, And and)
            {
                and.isDirty = isDirty;
            }
        }
    }
}
