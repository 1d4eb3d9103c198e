/*
 * Scales each incoming value by a fixed factor and forwards the result immediately; the factor is
 * saved alongside the node's base data.
 */
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Amp : CircuitNode
    {
        private float f;

        public Amp()
        {
            
        }
        
        public Amp(float f)
        {
            this.f = f;
        }

        /// <summary>
        /// With f = 0.5, a source at 0.8 yields 0.4. When there are several sources, the most
        /// recent signal wins.
        /// </summary>
        public override void ReceiveSignal(CircuitNode source)
        {
            value = source.Value * f;
            SendUpdatedValue();
        }

        public override void Update()
        {
        }
        
        public class Data : CircuitNodeData<Amp>
        {
            public float f;

            protected override void OnSaveNode(DataInstances instances, Amp amp)
            {
                f = amp.f;
            }

            protected override void OnLoadNode(DataInstances instances, GameSystem game, Amp amp)
            {
                amp.f = f;
            }
        }
    }
}
