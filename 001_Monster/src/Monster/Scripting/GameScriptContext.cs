/*
 * Loads a script file from the active mod's folder or from Content, parses it, runs it against a
 * script context, and records each failure or warning as a ScriptError. ScriptEnvironment picks
 * the root folder and builds one of two contexts. A GameScriptContext resolves names against the
 * game's current level and calls the game API. An EngineScriptContext has only variables and the
 * engine API. GameScriptFile runs the script in its constructor and again on each hot reload,
 * starting each time from the context it was built with, so the same variable dictionary is
 * reused. After a successful reload of a level script, the level itself is loaded again.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using System;
using System.Collections.Generic;
using Monster.Gameplay.Logic;
using System.IO;
using Monster.HotReload;
using Monster.GameConsole;

namespace Monster.Scripting
{
    /// <summary>
    /// Immutable record of one load message: the display color, the bare text, the same text
    /// prefixed with a console color code built from the color on black, and an optional stack
    /// trace from the exception.
    /// </summary>
    public struct ScriptError
    {
        public readonly Color color;
        public readonly string consoleScriptErrorMessage;
        public readonly string scriptErrorMessage;
        public readonly string backendStackTrace;

        public ScriptError(string message, ConsoleColor color, string backendStackTrace = null)
        {
            this.color = ConsoleDisplay.ColorFromConsoleColor(color);
            // The console copy carries the color code in the text itself, while scriptErrorMessage
            // keeps the bare message.
            this.consoleScriptErrorMessage = ConColor.Get(color, ConsoleColor.Black) + message;
            this.scriptErrorMessage = message;
            this.backendStackTrace = backendStackTrace;
        }
    }

    /// <summary>
    /// Implements IHotReloadable: GetAssetFileName reports the relative script path and Reload runs
    /// the script again.
    /// </summary>
    public class GameScriptFile : IHotReloadable
    {
        readonly string fileName;
        readonly string rootDirectory;
        readonly GraphSymbols symbols;
        /// <summary>
        /// The context passed at construction. Each load resets context to it, because a failed
        /// load sets context to null.
        /// </summary>
        readonly ScriptContext initialContext;
        ScriptContext context;

        bool isLoaded;
        public bool IsLoaded
        {
            get { return isLoaded; }
        }

        /// <summary>
        /// Messages accumulate: nothing in this class clears the list, so errors and warnings from
        /// earlier loads stay alongside new ones.
        /// </summary>
        readonly List<ScriptError> errors = new List<ScriptError>();

        /// <summary>
        /// Returns a copy, so callers can't alter the internal list.
        /// </summary>
        public List<ScriptError> GetErrors()
        {
            return new List<ScriptError>(errors);
        }

        public GameScriptFile(ScriptContext context, string rootDirectory, string fileName, GraphSymbols symbols = null)
        {
            this.fileName = fileName;
            this.rootDirectory = rootDirectory;
            this.context = context;
            this.initialContext = context;
            this.symbols = symbols;
            Out.Log("Loading scripts...");
            // The script runs during construction, so the context must be fully set up before a
            // GameScriptFile is created.
            Reinitialize();
        }

        public string GetAssetFileName()
        {
            return fileName;
        }

        public void Update()
        {
        }

        /// <summary>
        /// Runs the script again, then loads the current level again for game contexts. After a
        /// failed run, context is null and the level is not reloaded. Engine contexts only run the
        /// script again.
        /// </summary>
        public void Reload()
        {
            Reinitialize();

            GameScriptContext gameScriptContext = context as GameScriptContext;
            if (gameScriptContext != null)
            {
                gameScriptContext.ReloadLevelForScripts();
            }
        }

        /// <summary>
        /// Resolves the full path, then parses and executes the script. On success isLoaded becomes
        /// true and warnings are appended as yellow messages. A missing file or any exception
        /// leaves isLoaded false with a red message.
        /// </summary>
        void Reinitialize()
        {
            this.context = initialContext;
            string scriptFilename = ScriptEnvironment.GetScriptFilename(rootDirectory, fileName);

            if (!File.Exists(scriptFilename))
            {
                // The context is dropped on a failed load. The next load restores it.
                this.context = null;
                string message = "File doesn't exist: " + scriptFilename;
                this.errors.Add(new ScriptError(message, System.ConsoleColor.Red));
                this.isLoaded = false;
                return;
            }

            try
            {
                using(FileStream f = File.OpenRead(scriptFilename))
                using (TextReader reader = new StreamReader(f))
                {
                    Out.Log("Executing...");
                    var parser = new GraphParser();
                    parser.Parse(reader, symbols).Execute(context);

                    // Parser warnings come first, then the runtime warnings the context gathered
                    // during execution.
                    this.AddWarnings(parser.warnings);
                    this.AddWarnings(context.warnings);
                    this.isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                // An exception other than GraphException that wraps another is unwrapped one
                // level. For example, a TargetInvocationException from a reflective API call
                // reports the API method's own message and stack trace.
                if (!(ex is GraphException)
                    && ex.InnerException != null)
                    ex = ex.InnerException;

                Out.Log("Error:", ex.Message);
                this.errors.Add(new ScriptError(ex.Message, System.ConsoleColor.Red, ex.StackTrace));
                this.context = null;
                this.isLoaded = false;
            }
        }


        /// <summary>
        /// Each warning becomes a yellow ScriptError built from GraphWarning.ToString, in the form
        /// "[Warning at 12]: ...".
        /// </summary>
        private void AddWarnings(List<GraphWarning> warnings)
        {
            for (int i = 0, len = warnings.Count; i < len; i++)
            {
                string message = warnings[i].ToString();
                this.errors.Add(new ScriptError(message, System.ConsoleColor.Yellow));
            }
        }
    }

    /// <summary>
    /// Context for level scripts. Identifiers resolve to objects and markers of the game's current
    /// level, and script variables live in a dictionary owned by this context.
    /// </summary>
    public class GameScriptContext : ScriptContext
    {
        public readonly GameSystem game;
        private readonly Dictionary<string, GraphTree.ValueNode> variables = new 
            Dictionary<string, GraphTree.ValueNode>();

        public GameScriptContext(GameSystem game)
        {
            this.game = game;
            // Setting API also records its runtime type, which TargetlessInvocation searches for
            // methods.
            API = new GameScriptAPI(game);
        }

        public void ReloadLevelForScripts()
        {
            // Asks the engine to load the level with the current level's name again. game.Level
            // must be non-null here, since its Name is read.
            this.game.Engine.LoadLevel(this.game.Level.Name, null);
        }

        /// <summary>
        /// The marker is zero and the result false when no level is loaded.
        /// </summary>
        public override bool FindMarker(string name, out Vector2 marker)
        {
            marker = Vector2.Zero;
            return game.Level != null && game.Level.FindMarker(name, out marker);
        }


        public override object FindObject(string name)
        {
            // Returns null when no level is loaded.
            return game.Level?.FindObject(name);
        }

        /// <summary>
        /// A missing variable is a runtime error at the script position, not a null result.
        /// </summary>
        public override GraphTree.ValueNode FindVariable(ScriptPosition position, string name)
        {
            GraphTree.ValueNode n;
            if (this.variables.TryGetValue(name, out n))
                return n;

            throw new GraphRuntimeError(position, $"Variable not found: {name}.");
        }

        /// <summary>
        /// Assigning an existing name replaces its value.
        /// </summary>
        public override void SetVariable(string name, GraphTree.ValueNode value)
        {
            this.variables[name] = value;
        }
    }

    /// <summary>
    /// Context for engine scripts. It has no markers or objects, so identifiers resolve only
    /// through script variables, and calls without a target go to the engine API.
    /// </summary>
    public class EngineScriptContext : ScriptContext
    {
        private readonly Dictionary<string, GraphTree.ValueNode> variables = new
            Dictionary<string, GraphTree.ValueNode>();

        public EngineScriptContext(EngineSystem engine)
        {
            API = new EngineScriptAPI(engine);
        }

        public override bool FindMarker(string name, out Vector2 marker)
        {
            marker = Vector2.Zero;
            return false;
        }


        public override object FindObject(string name)
        {
            return null;
        }

        public override GraphTree.ValueNode FindVariable(ScriptPosition position, string name)
        {
            GraphTree.ValueNode n;
            if (this.variables.TryGetValue(name, out n))
                return n;

            throw new GraphRuntimeError(position, $"Variable not found: {name}.");
        }

        public override void SetVariable(string name, GraphTree.ValueNode value)
        {
            this.variables[name] = value;
        }
    }

    /// <summary>
    /// Builds script files with the right context and root folder.
    /// </summary>
    public class ScriptEnvironment
    {
        readonly EngineSystem engine;
        readonly EngineScriptAPI api;

        public ScriptEnvironment(EngineSystem gameEngine)
        {
            this.engine = gameEngine;
            this.api = new EngineScriptAPI(gameEngine);
        }

        /// <summary>
        /// Joins root and relative name, then maps the result to a full asset path through the
        /// engine.
        /// </summary>
        public static string GetScriptFilename(string root, string filename)
        {
            string filepath = Path.Combine(root, filename);
            return EngineSystem.GetFullAssetPath(filepath);
        }

        /// <summary>
        /// Level scripts live at Scripts/&lt;levelName&gt;.cgs. For a level named Intro the file is
        /// Scripts/Intro.cgs, taken from the mod directory when a mod is loaded and contains that
        /// file, otherwise from Content.
        /// </summary>
        public GameScriptFile LoadLevelScript(GameSystem game, string levelName, GraphSymbols symbols)
        {
            var context = new GameScriptContext(game);
            string scriptRootDir = !game.Engine.currentMod.isLoaded
                ? "Content"
                : (File.Exists(Path.Combine(game.Engine.currentMod.directory, "Scripts/" + levelName + ".cgs")))
                  ? game.Engine.currentMod.directory 
                  : "Content";
            return new GameScriptFile(context, scriptRootDir, "Scripts/" + levelName + ".cgs", symbols);
        }

        /// <summary>
        /// Chooses the root folder the same way as for level scripts, using the given relative file
        /// name. The file gets an EngineScriptContext and no graph symbols.
        /// </summary>
        public GameScriptFile LoadEngineScript(string fileName)
        {
            var context = new EngineScriptContext(engine);
            string scriptRootDir = !engine.currentMod.isLoaded
                ? "Content"
                : (File.Exists(Path.Combine(engine.currentMod.directory, fileName)))
                  ? engine.currentMod.directory
                  : "Content";
            return new GameScriptFile(context, scriptRootDir, fileName);
        }
    }

    public static class ValueExtensions
    {
        /// <summary>
        /// Fetches the node's value for type T and casts it. The cast throws when the returned
        /// object isn't a T, for example an ObjectNode holding a string asked for an int.
        /// </summary>
        public static T GetValue<T>(this GraphTree.ValueNode node, ScriptPosition position)
        {
            return (T)node.GetValue(typeof(T), position);
        }
    }
}
