/*
 * Turns any input into 0 or 1 by comparing it with threshold, and sends only when that result
 * flips. With threshold 0.5, inputs 0.5 and 0.9 give 1, while 0.49 gives 0.
 */
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Threshold : CircuitNode
    {
        float threshold;

        /// <summary>
        /// The parameterless constructor leaves threshold at 0, so every non-negative input reads
        /// as 1.
        /// </summary>
        public Threshold()
        {
        }

        public Threshold(float threshold)
        {
            this.threshold = threshold;
        }

        public override void ReceiveSignal(CircuitNode source)
        {
            var old = value;
            value = source.Value >= threshold ? 1f : 0f;
            // Repeated inputs on the same side of the threshold send nothing.
            if (old != value)
                SendUpdatedValue();
        }

        public override void Update()
        {
        }

        public class Data : CircuitNodeData<Threshold>
        {
            public float threshold;

            protected override void OnSaveNode(DataInstances instances, Threshold threshold)
            {
                this.threshold = threshold.threshold;
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Threshold threshold)
            {
                threshold.threshold = this.threshold;
            }
        }
    }
}
