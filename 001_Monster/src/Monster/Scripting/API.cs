/*
 * Provides one set of methods that act on the engine and on the game's logic circuit.
 * EngineScriptAPI holds an EngineSystem and forwards each call to it. These calls cover time
 * scale, debug and cursor display, save format, mouse capture, and loading levels, menus or Lua
 * files. GameScriptAPI adds a GameSystem and its Circuit, with upper-case factories that each
 * create one circuit node and return it. ScriptPosition carries a line number for error reporting,
 * with -1 meaning unknown.
 */
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Logic.Nodes.Compounds;

namespace Monster.Scripting
{
    /// <summary>
    /// API available everywhere
    /// </summary>
    public class EngineScriptAPI
    {
        /// <summary>
        /// Every public method reads or writes this one EngineSystem, so the API acts only on the
        /// engine it was built with.
        /// </summary>
        readonly EngineSystem engine;

        public EngineScriptAPI(EngineSystem engine)
        {
            this.engine = engine;
        }

        public void SetTimeScale(float timeScale)
        {
            engine.timeScale = timeScale;
        }

        public void SetDebugInfo(bool isOn)
        {
            engine.SetDebugInfo(isOn);
        }

        public void SetGraphVisible(bool isOn)
        {
            engine.SetGraphVisible(isOn);
        }

        public void SetCursor(bool isOn)
        {
            engine.IsMouseVisible = isOn;
        }

        public void SetMusicDebugInfo(bool isOn)
        {
            engine.SetMusicDebugInfo(isOn);
        }

        /// <summary>
        /// Changes several engine settings in a fixed order: cursor shown, debug overlay off, mouse
        /// capture mode 0, then HUD off, saving off and the record flag on. No method in this class
        /// sets the HUD, saving or record flags back.
        /// </summary>
        public void SetRecordMode()
        {
            SetCursor(true);
            SetDebugInfo(false);
            // Goes through SetMouseCaptureMode, so the MouseCaptureMode member whose underlying
            // value is 0 is used.
            SetMouseCaptureMode(0);

            engine.isHUDEnabled = false;
            engine.Save.isSavingEnabled = false;
            engine.isRecordMode = true;
        }

        public void SetSaveFileCompression(bool isOn)
        {
            engine.Save.saveCompressed = isOn;
        }

        public void SetSaveFileBinary(bool isOn)
        {
            engine.Save.saveInBinary = isOn;
        }

        public void TrackSoundLoading()
        {

        }

        public void SetNativeResolution(bool vSync)
        {
            engine.SetNativeResolution(vSync);
        }

        public void SetMouseCaptureMode(int captureMode)
        {
            // The int is cast straight to the enum; C# does no range check, so a number with no
            // matching member is stored as is.
            engine.Input.mouseCaptureMode = (MouseCaptureMode)captureMode;
        }

        public void Print(string text)
        {
            Out.Log(text);
        }

        public void LoadLevel(string levelName)
        {
            // Passes null as the second argument, so only the level name reaches
            // EngineSystem.LoadLevel.
            engine.LoadLevel(levelName, null);
        }

        /// <summary>
        /// Prefers the loaded mod's General folder over Content/General. For example, with a mod in
        /// "Mods/A" and path "intro.lua", the code reads "Mods/A/General/intro.lua" if it exists,
        /// else "Content/General/intro.lua". InitLua receives the relative path, not the full one.
        /// </summary>
        public void LoadLuaScript(string path)
        {
            string directory = "Content/General";
            // The isLoaded test comes first, so the mod directory is only probed when a mod is
            // loaded.
            if (engine.currentMod.isLoaded && System.IO.File.Exists(System.IO.Path.Combine(engine.currentMod.directory + "/General", path))) {
                directory = engine.currentMod.directory + "/General";
            }
            var fullPath = System.IO.Path.Combine(directory, path);
            // File.ReadAllText throws if neither location holds the file.
            engine.InitLua(System.IO.File.ReadAllText(fullPath), path);
        }

        public void EditLevel(string levelName)
        {
            engine.EditLevel(levelName);
        }

        public void Convert3DAnimations()
        {
            engine.Load3DAnimationsConverter();
        }

        public void LoadSandbox()
        {
            engine.LoadSandbox();
        }

        public void LoadMenu()
        {
            engine.LoadMenu();
        }

        public void LoadStateOrMenu()
        {
            engine.LoadStateOrMenu();
        }

        public void LoadStateOrLevel(string levelName)
        {
            engine.LoadStateOrLevel(levelName);
        }
    }

    /// <summary>
    /// API available in the game
    /// </summary>
    public class GameScriptAPI : EngineScriptAPI
    {
        readonly GameSystem gameWorld;

        /// <summary>
        /// Taken from the GameSystem once at construction; every node factory below creates its
        /// node through this same Circuit.
        /// </summary>
        readonly Circuit circuit;

        /// <summary>
        /// The base class gets gameWorld.Engine, so the engine-level methods act on the game
        /// world's own engine.
        /// </summary>
        public GameScriptAPI(GameSystem gameWorld) : base(gameWorld.Engine)
        {
            this.gameWorld = gameWorld;
            circuit = gameWorld.Circuit;
        }

        /// <summary>
        /// Each upper-case factory passes its arguments unchanged to the Circuit method for that
        /// node type and returns the created node.
        /// </summary>
        public State STATE(float init)
        {
            return circuit.State(init);
        }

        public Filter FILTER(float input, float output)
        {
            return circuit.Filter(input, output);
        }

        public Switch SWITCH(float init)
        {
            return circuit.Switch(init);
        }

        public ProgressCue PROGRESS_CUE(float init)
        {
            return circuit.ProgressCue(init);
        }

        public Pass PASS(float init)
        {
            return circuit.Pass(init);
        }

        public Sequencer SEQUENCER(int maxFrames, int maxStates, float s1, float s2, float s3, float s4)
        {
            return circuit.Sequencer(maxFrames, maxStates, s1, s2, s3, s4);
        }

        public Xor XOR()
        {
            return circuit.Xor();
        }

        public And AND()
        {
            return circuit.And();
        }

        public Or OR()
        {
            return circuit.Or();
        }

        public Sum SUM()
        {
            return circuit.Sum();
        }

        public Amp AMP(float f)
        {
            return circuit.Amp(f);
        }

        public Nor NOR()
        {
            return circuit.Nor();
        }

        public Not NOT()
        {
            return circuit.Not();
        }

        /// <summary>
        /// Same as NOT: both build a Not node.
        /// </summary>
        public Not INVERT()
        {
            return circuit.Not();
        }

        public Smooth SMOOTH(float initValue, float speedOn, float speedOff)
        {
            return circuit.Smooth(initValue, speedOn, speedOff);
        }

        public SRLatch SRLATCH(float initState)
        {
            return circuit.SRLatch(initState);
        }

        public WindowTest WINDOW_TEST(float a, float b)
        {
            return circuit.WindowTest(a, b);
        }

        public Threshold THRESHOLD(float threshold)
        {
            return circuit.Threshold(threshold);
        }

        /// <summary>
        /// Builds a BeatLevel node from the given level name.
        /// </summary>
        public BeatLevel NEXT_LEVEL(string level)
        {
            return circuit.BeatLevel(level);
        }

        public Delay DELAY(float time)
        {
            return circuit.Delay(time);
        }

        public Sweep SWEEP()
        {
            return circuit.Sweep();
        }

        /// <summary>
        /// SWEEP_AI passes CONTROLS_DISABLED, SWEEP_CONTROLS passes AI_DISABLED and
        /// SWEEP_AI_CONTROLS passes NONE. Plain SWEEP leaves the flag to Circuit.Sweep's own
        /// default.
        /// </summary>
        public Sweep SWEEP_AI()
        {
            return circuit.Sweep(CameraSweepFlag.CONTROLS_DISABLED);
        }

        public Sweep SWEEP_CONTROLS()
        {
            return circuit.Sweep(CameraSweepFlag.AI_DISABLED);
        }

        public Sweep SWEEP_AI_CONTROLS()
        {
            return circuit.Sweep(CameraSweepFlag.NONE);
        }
        
        public WaitForEvent WAIT_FOR_EVENT(CameraSweepEvent sweepEvent)
        {
            return circuit.WaitForEvent(sweepEvent);
        }

        /// <summary>
        /// Built with new rather than through the Circuit; WAIT_FOR_EVENT takes this object as its
        /// argument.
        /// </summary>
        public CameraSweepEvent SWEEP_EVENT()
        {
            return new CameraSweepEvent();
        }
        
        public void ControlSpecialPlayer(GameObject gameObject)
        {
            // Wraps the GameObject in a new Handle on every call before handing it to the level's
            // players.
            gameWorld.Level.Players.Control(new Handle(gameObject));
        }
        
    }

    public struct ScriptPosition
    {
        public int line;

        public ScriptPosition(int line)
        {
            this.line = line;
        }

        /// <summary>
        /// An error built with this position reads "Error at -1: ...".
        /// </summary>
        public static ScriptPosition Unknown = new ScriptPosition(-1);
    }
}
