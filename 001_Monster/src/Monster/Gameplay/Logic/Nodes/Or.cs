/*
 * Outputs the highest value among all sources. Signals only mark the node dirty; the next Update
 * recomputes, sends once and clears the flag, so several signals in one frame cost one update. The
 * maximum starts at 0, so no sources, or only negative ones, give 0.
 */
using Monster.SaveState;
using System;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Or : CircuitNode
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
                    value = Math.Max(value, sources[i].Value);
                this.value = value;
                SendUpdatedValue();
                isDirty = false;
            }
        }

        /// <summary>
        /// Saving the dirty flag keeps a pending recompute across a save.
        /// </summary>
        public class Data : CircuitNodeData<Or>
        {
            public bool isDirty;

            protected override void OnSaveNode(DataInstances instances, Or or)
            {
                isDirty = or.isDirty;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Or or)
            {
                or.isDirty = isDirty;
            }
        }
    }
}
