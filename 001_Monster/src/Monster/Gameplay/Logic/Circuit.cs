/*
 * Builds a circuit of signal nodes and keeps every node made through `Add` in one list, so a
 * single `Update` call ticks them all. Each factory method constructs a node, initializes it with
 * the given values or the stored GameSystem, and returns it with its own type so callers can wire
 * it up with `ConnectTo`. The game must be set through `Initialize` or `InitializeForLoad` before
 * any factory that reads it, because `Delay` and the `Sweep` overloads dereference `game.Engine`.
 * `Data` saves the node list as references.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Logic.Nodes.Compounds;
using Monster.SaveState;
using Monster.Sounds;
using Amp = Monster.Gameplay.Logic.Nodes.Amp;
using BeatLevel = Monster.Gameplay.Logic.Nodes.BeatLevel;
using Delay = Monster.Gameplay.Logic.Nodes.Delay;
using ProgressCue = Monster.Gameplay.Logic.Nodes.ProgressCue;
using Sweep = Monster.Gameplay.Logic.Nodes.Sweep;
using Threshold = Monster.Gameplay.Logic.Nodes.Threshold;
using Xor = Monster.Gameplay.Logic.Nodes.Xor;
using Pass = Monster.Gameplay.Logic.Nodes.Pass;
using Not = Monster.Gameplay.Logic.Nodes.Not;
using State = Monster.Gameplay.Logic.Nodes.State;
using Sum = Monster.Gameplay.Logic.Nodes.Sum;

namespace Monster.Gameplay.Logic
{
    public class Circuit : ISaveable
    {
        /// <summary>
        /// Set only by InitializeForLoad; read by the factories whose nodes need game or engine
        /// access.
        /// </summary>
        private GameSystem game;

        /// <summary>
        /// Update ticks nodes in the order they were registered; 100 is only the starting capacity.
        /// </summary>
        private readonly List<CircuitNode> allNodes = new List<CircuitNode>(100);

        public Circuit()
        {
        }

        /// <summary>
        /// Only stores the game; Initialize wraps it and returns this so creation can be chained.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
        }

        public Circuit Initialize(GameSystem game)
        {
            InitializeForLoad(game);
            return this;
        }

        /// <summary>
        /// The starting value is stored as given; the bool overload below maps true to 1 and false
        /// to 0.
        /// </summary>
        public State State(float initState)
        {
            return Add(new State().Initialize(initState));
        }

        public State State(bool initState)
        {
            return Add(new State().Initialize(initState ? 1f : 0f));
        }

        /// <summary>
        /// The bool overload of Switch uses the same mapping as State: true becomes 1 and false
        /// becomes 0.
        /// </summary>
        public Switch Switch(float initState)
        {
            return Add(new Switch().Initialize(initState));
        }
        
        public Switch Switch(bool initState)
        {
            return Add(new Switch().Initialize(initState ? 1f : 0f));
        }

        public Filter Filter(float initInputState, float initOutputState)
        {
            return Add(new Filter().Initialize(initInputState, initOutputState));
        }

        public ProgressCue ProgressCue(float initState)
        {
            return Add(new ProgressCue().Initialize(game, initState));
        }

        public Amp Amp(float f)
        {
            return Add(new Amp(f));
        }

        public Xor Xor()
        {
            return Add(new Xor());
        }
        
        public Or Or()
        {
            return Add(new Or());
        }
        
        public Sum Sum()
        {
            return Add(new Sum());
        }

        public Nor Nor()
        {
            return Add(new Nor());
        }

        public And And()
        {
            return Add(new And());
        }

        public Not Not()
        {
            return Add(new Not());
        }
        
        public Threshold Threshold(float threshold)
        {
            return Add(new Threshold(threshold));
        }

        public BeatLevel BeatLevel(string level)
        {
            return Add(new BeatLevel().Initialize(game, level));
        }

        public Delay Delay(float time)
        {
            return Add(new Delay().Initialize(game.Engine, time));
        }
        
        public Sweep Sweep(CameraSweep sweep)
        {
            return Add(new Sweep().Initialize(game, sweep));
        }

        /// <summary>
        /// Both parameterless and flag overloads build a fresh CameraSweep on the engine, with
        /// DEFAULT flags here or the caller's flags below.
        /// </summary>
        public Sweep Sweep()
        {
            return Add(new Sweep().Initialize(game, new CameraSweep(game.Engine, CameraSweepFlag.DEFAULT)));
        }
        
        public Sweep Sweep(CameraSweepFlag flags)
        {
            return Add(new Sweep().Initialize(game, new CameraSweep(game.Engine, flags)));
        }
        
        public WaitForEvent WaitForEvent(CameraSweepEvent marker)
        {
            return Add(new WaitForEvent().Initialize(game, marker));
        }

        public Pass Pass(float initState)
        {
            return Add(new Pass().Initialize(initState));
        }

        public Sequencer Sequencer(int maxFrames, int maxStates, float s1, float s2, float s3, float s4)
        {
            return Add(new Sequencer().Initialize(maxFrames, maxStates, s1, s2, s3, s4));
        }

        public Smooth Smooth(float initValue, float speedOn, float speedOff)
        {
            return Add(new Smooth().Initialize(initValue, speedOn, speedOff));
        }

        /// <summary>
        /// SRLatch and WindowTest are not passed through Add here, unlike the other factories;
        /// instead the circuit itself is handed to their constructors.
        /// </summary>
        public SRLatch SRLatch(float initValue)
        {
            return new SRLatch(this, initValue);
        }
        
        public WindowTest WindowTest(float a, float b)
        {
            return new WindowTest(this, a, b);
        }

        /// <summary>
        /// Appends the node and returns it typed as passed; adding the same node twice makes Update
        /// tick it twice per frame.
        /// </summary>
        public T Add<T>(T node) where T : CircuitNode
        {
            allNodes.Add(node);
            return node;
        }

        /// <summary>
        /// The count is read once, so a node added during this loop is first ticked on the next
        /// Update. Nodes such as And only recompute here, while nodes such as Amp forward signals
        /// as soon as they receive them.
        /// </summary>
        public void Update()
        {
            for (int i = 0, end = allNodes.Count; i < end; ++i)
            {
                allNodes[i].Update();
            }
        }

        /// <summary>
        /// Persists the circuit's node list as references; each node's own Data model records its
        /// value and its links.
        /// </summary>
        public class Data : DataModel<Circuit>
        {
            
            [BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY, 7)]
            public RefList allNodes = new RefList();
            
            public override void OnSave(DataInstances instances, Circuit circuit)
            {
                SaveData(instances, circuit);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, Circuit circuit)
            {
                LoadData(instances, game, circuit);
            }
        }
    }
}
