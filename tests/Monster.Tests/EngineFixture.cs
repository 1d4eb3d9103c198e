using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Monster._Main;
using Monster.Engine;
using PlatformAPI;

namespace Monster.Tests
{
    /// <summary>
    /// The game as Program.Main starts it (command line, lookup tables, save folder, Content beside
    /// the tests), run on GameThread until loading ends; tests reach it on the game thread through
    /// Do and WaitUntil. Use as IClassFixture in [Collection("Game thread")]: each class gets its own
    /// game, which is exited (never disposed) with the fixture. A subclass may override Args.
    /// Settings and saves go under DataHome (XDG_DATA_HOME), not the user's home.
    /// </summary>
    public class EngineFixture : IDisposable
    {
        public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "monster-tests-" + Environment.ProcessId);

        readonly ConcurrentQueue<Action<EngineSystem>> queue = new();
        readonly ManualResetEventSlim ended = new();
        Exception failure;

        public EngineSystem Engine { get; private set; }

        protected virtual string[] Args => Array.Empty<string>();

        public EngineFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            string[] args = Args;
            var made = new ManualResetEventSlim();
            GameThread.Post(() =>
            {
                try
                {
                    ReleaseStates();
                    CLIParser.Parse(args);
                    EngineMath.InitLookupTables();
                    Platform.InitializeInternals();
                    Directory.SetCurrentDirectory(AppContext.BaseDirectory);
                    Engine = new EngineSystem();
                    Engine.Components.Add(new Pump(Engine, queue));
                    made.Set();
                    Engine.Run();
                }
                catch (Exception e) { failure = e; }
                made.Set();
                ended.Set();
            });
            made.Wait();
            if (failure == null && WaitUntil(e => !e.IsLoading, 120000))
                return;
            Dispose();
            throw new Exception("The game did not finish loading", failure);
        }

        /// <summary>Runs the action on the game thread at its next Update and waits for it; its exception is rethrown.</summary>
        public T Do<T>(Func<EngineSystem, T> action)
        {
            T result = default;
            Exception thrown = null;
            var done = new ManualResetEventSlim();
            queue.Enqueue(e => { try { result = action(e); } catch (Exception x) { thrown = x; } done.Set(); });
            if (WaitHandle.WaitAny(new[] { done.WaitHandle, ended.WaitHandle }, 60000) != 0)
                throw new Exception(ended.IsSet ? "The game has ended" : "The game thread did not answer", failure);
            if (thrown != null)
                ExceptionDispatchInfo.Capture(thrown).Throw();
            return result;
        }

        public void Do(Action<EngineSystem> action) => Do<bool>(e => { action(e); return true; });

        /// <summary>Checks the condition on the game thread once a frame until it holds (true) or the time is up.</summary>
        public bool WaitUntil(Func<EngineSystem, bool> condition, int milliseconds)
        {
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
                if (Do(condition))
                    return true;
            return false;
        }

        /// <summary>
        /// Opens the debug console if closed, types the line into its window and presses Enter, as a
        /// player does; returns what the console printed meanwhile.
        /// </summary>
        public string Console(string line) => Do(e =>
        {
            if (!Out.consoleDisplay.IsEnabled)
                Out.consoleDisplay.Toggle();
            var type = typeof(GameWindow).GetMethod("OnTextInput", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            TextWriter console = System.Console.Out;
            var printed = new StringWriter();
            System.Console.SetOut(printed);
            try
            {
                foreach (char c in line)
                    type.Invoke(e.Window, new object[] { new TextInputEventArgs(c) });
                type.Invoke(e.Window, new object[] { new TextInputEventArgs('\r', Keys.Enter) });
            }
            finally { System.Console.SetOut(console); }
            return printed.ToString();
        });

        /// <summary>
        /// Holds the key down (or lets it go) in the keyboard state MonoGame's SDL window keeps,
        /// which Keyboard.GetState reads, as a key press on the window does.
        /// </summary>
        public void Hold(Keys key, bool down) => Do(e =>
        {
            var keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            keys.Remove(key);
            if (down)
                keys.Add(key);
        });

        /// <summary>
        /// MonoGame binds a state object to the first device that sets it, and the game keeps its
        /// states in static fields: those bound to the device of the game made before are let go,
        /// or the next game's first draw with them throws.
        /// </summary>
        static void ReleaseStates()
        {
            var previous = (Game)typeof(Game).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(null);
            if (previous?.Services.GetService(typeof(IGraphicsDeviceService)) is not IGraphicsDeviceService { GraphicsDevice: { } device })
                return;
            const BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
            var resources = (List<WeakReference>)Array.Find(typeof(GraphicsDevice).GetFields(field), f => f.FieldType == typeof(List<WeakReference>)).GetValue(device);
            var owner = Array.Find(typeof(GraphicsResource).GetFields(field), f => f.FieldType == typeof(GraphicsDevice));
            lock (resources)
                foreach (var resource in resources.ToArray())
                    if (resource.Target is RasterizerState or BlendState or DepthStencilState or SamplerState)
                        owner.SetValue(resource.Target, null);
        }

        public void Dispose()
        {
            queue.Enqueue(e => e.Exit());
            if (!ended.Wait(30000))
                throw new Exception("The game did not exit");
        }

        sealed class Pump : GameComponent
        {
            readonly EngineSystem engine;
            readonly ConcurrentQueue<Action<EngineSystem>> queue;

            public Pump(EngineSystem engine, ConcurrentQueue<Action<EngineSystem>> queue) : base(engine)
            {
                this.engine = engine;
                this.queue = queue;
            }

            public override void Update(GameTime gameTime)
            {
                while (queue.TryDequeue(out var action))
                    action(engine);
            }
        }
    }
}
