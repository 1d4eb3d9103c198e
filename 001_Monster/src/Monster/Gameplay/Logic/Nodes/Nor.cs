/*
 * Inverts the largest input. A signal only marks the node dirty, and the next Update sends 1 minus
 * the highest source value. The maximum starts at 0, so negative values are ignored, and with no
 * sources the output is 1.
 */
using System;
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Nor : CircuitNode
    {
        private bool isDirty;

        public override void ReceiveSignal(CircuitNode source)
        {
            isDirty = true;
        }

        /// <summary>
        /// Sets and sends a value at once, bypassing the sources; SRLatch uses it to seed its
        /// state.
        /// </summary>
        public void FeedValue(float value)
        {
            this.value = value;
            SendUpdatedValue();
        }

        public override void Update()
        {
            if (isDirty)
            {
                // Example: sources 0.3 and 0.8 give 1 - 0.8 = 0.2.
                float value = 0;
                for (int i = 0, c = sources.Count; i < c; i++)
                    value = Math.Max(value, sources[i].Value);
                this.value = 1 - value;
                SendUpdatedValue();
                isDirty = false;
            }
        }

        public class Data : CircuitNodeData<Nor>
        {
            public bool isDirty;

            protected override void OnSaveNode(DataInstances instances, Nor nor)
            {
                isDirty = nor.isDirty;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Nor nor)
            {
                nor.isDirty = isDirty;
            }
        }
    }
}
