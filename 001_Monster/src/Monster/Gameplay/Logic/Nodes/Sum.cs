/*
 * Outputs the sum of all source values, recomputed in the next Update after any signal marks the
 * node dirty. Unlike Or, results can go above 1 or below 0: sources 0.5, 0.75 and 1 give 2.25, and
 * no sources give 0.
 */
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Sum : CircuitNode
    {
        private bool isDirty;

        public override void ReceiveSignal(CircuitNode source)
        {
            isDirty = true;
        }

        public override void Update()
        {
            if (isDirty)
            {
                float value = 0;
                for (int i = 0, c = sources.Count; i < c; i++)
                    value += sources[i].Value;
                this.value = value;
                SendUpdatedValue();
                isDirty = false;
            }
        }

        /// <summary>
        /// The dirty flag is saved so a pending recompute survives a save.
        /// </summary>
        public class Data : CircuitNodeData<Sum>
        {
            public bool isDirty;

            protected override void OnSaveNode(DataInstances instances, Sum sum)
            {
                isDirty = sum.isDirty;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Sum sum)
            {
                sum.isDirty = isDirty;
            }
        }
    }
}
