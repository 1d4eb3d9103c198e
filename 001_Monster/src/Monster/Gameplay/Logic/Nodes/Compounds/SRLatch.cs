/*
 * Builds a latch from two cross-coupled Nor nodes: Q is nor2 and NQ is nor1, seeded with initState
 * and its complement. A high Set input drives NQ low, which raises Q while Reset stays low.
 */
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes.Compounds
{
    public class SRLatch : Compound
    {
        private readonly Nor nor1, nor2;

        public SRLatch(Circuit circuit, float initState)
        {
            nor1 = circuit.Nor();
            nor2 = circuit.Nor();
            nor1.ConnectTo(nor2, -1);
            nor2.ConnectTo(nor1, -1);

            nor1.FeedValue(1f - initState);
            nor2.FeedValue(initState);

            Input = nor1;
            Output = nor2;
        }

        public CircuitNode Q => nor2;

        public CircuitNode NQ => nor1;

        public CircuitNode Set => nor1;

        public CircuitNode Reset => nor2;
    }
}
