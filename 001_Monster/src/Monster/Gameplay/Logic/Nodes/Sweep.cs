/*
 * Starts a camera sweep when its input turns on. Each received value is copied, and if the node
 * counts as on, the camera's sweep runner is told to play this node's CameraSweep. isSweeping
 * tracks that run, and Update clears it once the camera reports the sweep has finished.
 */
using Monster.Engine;
using Monster.SaveState;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Logic.Nodes
{
    public class Sweep : CircuitNode
    {
        private GameSystem game;
        private CameraSweep sweep;
        bool isSweeping;

        public CameraSweep CameraSweep => sweep;

        public Sweep()
        {
        }

        public Sweep Initialize(GameSystem game, CameraSweep sweep)
        {
            this.game = game;
            this.sweep = sweep;
            return this;
        }

        public override void ReceiveSignal(CircuitNode source)
        {
            this.value = source.Value;

            // Every on signal calls Sweep again, not only the first one.
            if (IsOn)
            {
                game.Camera.sweep.Sweep(game.Camera, sweep);
                isSweeping = true;
            }
            else
                isSweeping = false;

            SendUpdatedValue();
        }

        public override void Update()
        {
            if (isSweeping && !game.Camera.sweep.IsSweeping)
                isSweeping = false;
        }

        public class Data : CircuitNodeData<Sweep>
        {
            public Ref cameraSweep;

            protected override void OnSaveNode(DataInstances instances, Sweep sweep)
            {
                // The sweep is stored as a Ref through DataInstances and resolved again on load,
                // where Initialize also rebinds the game.
                cameraSweep = instances.Save(sweep.sweep);
            }

            protected override void OnLoadNode(DataInstances instances, Monster.Engine.GameSystem game, Sweep sweep)
            {
                sweep.Initialize(game, instances.Load<CameraSweep>(cameraSweep));
            }
        }
    }
}
