/*
 * Marks a named level as beaten whenever a signal arrives from a source that is on. The node sends
 * no output of its own and does nothing in Update.
 */
using Monster.Engine;
using Monster.Gameplay.Overworld;
using Monster.SaveState;

namespace Monster.Gameplay.Logic.Nodes
{
    public class BeatLevel : CircuitNode
    {
        private GameSystem game;
        private string level;

        public BeatLevel()
        {
            
        }
        
        public BeatLevel Initialize(GameSystem game, string level)
        {
            this.game = game;
            this.level = level;

            return this;
        }

        public override void ReceiveSignal(CircuitNode source)
        {
            // Signals from sources that are off are ignored; every signal from a source that is on
            // calls Beat again, even if an earlier one already did.
            if (source.IsOn)
            {
                game.Level.Beat(level, 0);
            }
        }

        public override void Update()
        {
        }

        public class Data : CircuitNodeData<BeatLevel>
        {
            public string level;

            protected override void OnSaveNode(DataInstances instances, BeatLevel beatLevel)
            {
                level = beatLevel.level;
            }

            /// <summary>
            /// Initialize rebinds the node to the game supplied at load time, together with the
            /// saved level name.
            /// </summary>
            protected override void OnLoadNode(DataInstances instances, GameSystem game, BeatLevel beatLevel)
            {
                beatLevel.Initialize(game, level);
            }
        }
    }
}
