/*
 * Outputs 1 when an odd number of sources are on and 0 otherwise, recomputed in the Update after a
 * signal marks the node dirty. Three sources on give 1, two give 0, and none gives 0.
 */
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Xor : CircuitNode
    {
        bool isDirty;

        public override void ReceiveSignal(CircuitNode source)
        {
            isDirty = true;
        }

        public override void Update()
        {
            if (isDirty)
            {
                var numberOnes = 0;

                for (int i = 0, c = sources.Count; i < c; i++)
                {
                    // Sources are read through IsOn, so only whether each one counts as on
                    // matters, not its value.
                    if (sources[i].IsOn) numberOnes++;
                }

                float temp = (numberOnes & 1) == 0 ? 0 : 1;

                value = temp;
                SendUpdatedValue();
                isDirty = false;
            }
        }

        public class Data : CircuitNodeData<Xor>
        {
            public bool isDirty;

            protected override void OnSaveNode(DataInstances instances, Xor xor)
            {
                isDirty = xor.isDirty;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Xor xor)
            {
                xor.isDirty = isDirty;
            }
        }
    }
}
