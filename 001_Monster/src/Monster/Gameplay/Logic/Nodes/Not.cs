/*
 * Sends 1 minus the value of whichever source just signalled, at once, so 0.25 becomes 0.75; no
 * other source is consulted.
 */
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Not : CircuitNode
    {
        public override void ReceiveSignal(CircuitNode source)
        {
            value = 1 - source.Value;
            SendUpdatedValue();
        }

        public override void Update()
        {
        }

        public class Data : CircuitNodeData<Not>
        {
        }
    }
}
