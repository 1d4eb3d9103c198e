/*
 * Drives a running game from the test thread to check level editing, content and script hot
 * reload, the sandbox world and the screen scaling modes. Each nested class is an xUnit test class
 * in the shared "Game thread" collection and gets its own game fixture. Menu and Sandbox use a
 * plain game, and Lab uses one started in the lab level. Tests act on the game only through the
 * fixture's Do, WaitUntil, Hold and Console. Touch bumps a content file's write time so the hot
 * reload watchers see a change while the file's bytes stay the same.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;
using Monster.Gameplay;
using Monster.HotReload;
using Monster.Sandbox;
using Monster.Scripting;
using Xunit;

namespace Monster.Tests
{
    /// <summary>Level editing (FREE_FLOAT), content hot reload, the Sandbox world and pixel scaling.</summary>
    public abstract class EditorTests
    {
        /// <summary>Touches a content file beside the tests (its bytes stay), as a rebuild or an editor save does.</summary>
        static void Touch(string contentPath) => File.SetLastWriteTimeUtc(Path.Combine(AppContext.BaseDirectory, "Content", contentPath), DateTime.UtcNow);

        /// <summary>
        /// Tests in one xUnit collection run one after another, so two of these test classes never
        /// drive games at the same time.
        /// </summary>
        [Collection("Game thread")]
        public class Menu : IClassFixture<EngineFixture>
        {
            readonly EngineFixture game;

            public Menu(EngineFixture game) => this.game = game;

            [Fact]
            public void EditLevel_FreeCamera_ReloadsWhenTheLevelFileChanges()
            {
                game.Console("edit_level lab");
                // edit_level schedules a new game mode, so the wait needs the editor world in
                // place and no switch still pending before the camera is read.
                Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && e.IsEditor && !e.IsNewGameModeScheduled, 60000));
                var world = game.Do(e => e.CurrentSystem);
                // The followed object's X is recorded so movement can be measured from where it
                // started.
                float x = game.Do(e => world.Camera.Followed._Followable_Position(1).X);
                game.Hold(Keys.D, true);
                // Any gain of more than 8 units passes, so a slow frame rate only lengthens the
                // wait, up to 5 seconds.
                Assert.True(game.WaitUntil(e => world.Camera.Followed._Followable_Position(1).X > x + 8, 5000));
                game.Hold(Keys.D, false);
                // The earlier world reference lets the next wait tell the reloaded world from the
                // old one.
                Touch("Levels/lab.json");
                Assert.True(game.WaitUntil(e => e.CurrentSystem != world && e.CurrentSystem is GameWorld && e.IsEditor && !e.IsNewGameModeScheduled, 30000));
                // The reloaded world must still be the lab level and still in editor mode.
                Assert.Equal("lab", game.Do(e => e.CurrentSystem.Level.Name));
            }

            [Fact]
            public void HotReload_ScriptFixedAfterAFailedLoad_RunsAgain()
            {
                // A fresh temporary folder keeps this script apart from other tests' files.
                string folder = Directory.CreateTempSubdirectory().FullName;
                // A call to an unknown function makes the first load fail, so the script object
                // exists but reports not loaded.
                File.WriteAllText(Path.Combine(folder, "fixed.cgs"), "NoSuchFunction(1);\n");
                var script = game.Do(e => new GameScriptFile(new EngineScriptContext(e), folder, "fixed.cgs"));
                Assert.False(script.IsLoaded);
                // The same file is rewritten with a valid call, which gives Reload something that
                // loads.
                File.WriteAllText(Path.Combine(folder, "fixed.cgs"), "SetTimeScale(0.5);\n");
                game.Do(e =>
                {
                    // Reload and its checks run inside one Do, so they all happen on the game
                    // thread in the same frame.
                    script.Reload();
                    Assert.True(script.IsLoaded);
                    Assert.Equal(0.5, e.timeScale);
                    // The time scale goes back to 1 so later tests on this game run at normal
                    // speed.
                    e.timeScale = 1;
                });
            }
        }

        /// <summary>A game of its own, so that no level reload still pending from another test replaces the sandbox.</summary>
        [Collection("Game thread")]
        public class Sandbox : IClassFixture<EngineFixture>
        {
            readonly EngineFixture game;

            public Sandbox(EngineFixture game) => this.game = game;

            [Fact]
            public void LoadSandbox_FromAScript_StartsTheSandboxWorld()
            {
                string folder = Directory.CreateTempSubdirectory().FullName;
                File.WriteAllText(Path.Combine(folder, "sandbox.cgs"), "LoadSandbox();\n");
                // The script only calls LoadSandbox, and constructing the file runs it, which
                // schedules the switch the next wait looks for.
                game.Do(e => Assert.True(new GameScriptFile(new EngineScriptContext(e), folder, "sandbox.cgs").IsLoaded));
                Assert.True(game.WaitUntil(e => e.CurrentSystem is SandboxWorld && !e.IsNewGameModeScheduled, 30000));
                // More than half a second since start shows the sandbox world is being updated,
                // not only created.
                Assert.True(game.WaitUntil(e => e.CurrentSystem.SecondsSinceStart > 0.5, 10000));
            }
        }

        [Collection("Game thread")]
        public class Lab : IClassFixture<LevelFixture>
        {
            readonly LevelFixture game;

            public Lab(LevelFixture game)
            {
                this.game = game;
                // Every Lab test needs the level loaded with no mode switch pending, so the
                // constructor waits for that before each test.
                Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
            }

            [Fact]
            public void HotReload_RewrittenEffect_ReplacesTheLoadedOne()
            {
                // LUT keeps its effect in the private instance field "effect", which holds a hot
                // reload wrapper and is read by reflection.
                var field = typeof(Monster.Postprocessing.LUT).GetField("effect", BindingFlags.Instance | BindingFlags.NonPublic);
                var asset = game.Do(e => (HotReloadMonoAsset<Effect>)field.GetValue(e.LUTEffect));
                // The current Effect is kept so the wait can see the wrapper move to a new
                // instance.
                Effect old = game.Do(e => asset.Asset);
                Touch("Effects/Postprocessing/LUT.xnb");
                Assert.True(game.WaitUntil(e => asset.Asset != old, 20000));
                // The replaced effect must have been disposed by the wrapper.
                Assert.True(old.IsDisposed);
                ulong frame = game.Do(e => e.CurrentPhysicsFrame);
                // Ten more physics frames after the swap show the game keeps stepping with the new
                // effect.
                Assert.True(game.WaitUntil(e => e.CurrentPhysicsFrame > frame + 10, 10000));
            }

            [Fact]
            public void HotReload_DisposedHolder_IsNoLongerCalled()
            {
                var field = typeof(Monster.Postprocessing.LUT).GetField("effect", BindingFlags.Instance | BindingFlags.NonPublic);
                var kept = game.Do(e => (HotReloadMonoAsset<Effect>)field.GetValue(e.LUTEffect));
                // A second wrapper on the same asset is loaded and then disposed at once, and its
                // handler counts any calls.
                var gone = game.Do(e => e.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/LUT"));
                int calls = 0;
                gone.OnHotReload += _ => calls++;
                game.Do(e => gone.Dispose());
                Effect old = game.Do(e => kept.Asset);
                Touch("Effects/Postprocessing/LUT.xnb");
                // Waiting on the kept wrapper proves a reload really happened, so a count of zero
                // means the disposed wrapper was skipped.
                Assert.True(game.WaitUntil(e => kept.Asset != old, 20000));
                Assert.Equal(0, calls);
            }

            [Fact]
            public void ScalingHotkeys_AndConsoleCommands_SetTheScreenMode()
            {
                // F6, F7 and F8 act only with debug hotkeys on, and Discard after the loop drops
                // the change.
                game.Do(e => e.Settings.debugHotkeysEnabled.Value = true);
                // Each key is held until the screen reports its mode and is released before the
                // next key.
                foreach (var (key, mode) in new[] { (Keys.F6, PixelScalingMode.CRISPY_PIXELS), (Keys.F8, PixelScalingMode.CRT_EFFECT), (Keys.F7, PixelScalingMode.STRETCHED_PIXELS) })
                {
                    game.Hold(key, true);
                    Assert.True(game.WaitUntil(e => e.Screen.ScalingMode == mode, 5000));
                    game.Hold(key, false);
                }
                game.Do(e => e.Settings.Discard());
                game.Console("set_filtering crt_effect");
                // The check runs without waiting, so set_filtering must change the mode while it
                // handles the line.
                Assert.Equal(PixelScalingMode.CRT_EFFECT, game.Do(e => e.Screen.ScalingMode));
                // The CRT's first pass draws the picture into metaTarget, which the next passes show.
                var meta = typeof(LowResScreen).GetField("metaTarget", BindingFlags.Instance | BindingFlags.NonPublic);
                // metaTarget is read back every frame until any pixel is nonzero, which shows the
                // CRT pass drew into it.
                Assert.True(game.WaitUntil(e => { var target = (RenderTarget2D)meta.GetValue(e.Screen); var pixels = new uint[target.Width * target.Height]; target.GetData(pixels); return Array.Exists(pixels, p => p != 0); }, 5000));
                game.Console("set_filtering stretched_pixels");

                // The four video settings are saved so that finally can restore them whatever the
                // assertions do.
                var (res, full, vsync, hw) = game.Do(e => (e.Settings.videoResolution.Value, e.Settings.videoFullscreen.Value, e.Settings.videoVsync.Value, e.Settings.videoIsFullscreenHw.Value));
                try
                {
                    // The next assertion shows the arguments give a 640x360 back buffer, windowed,
                    // with vsync on.
                    game.Console("set_resolution 640 360 0 1");
                    Assert.Equal((640, 360, false, true), game.Do(e => (e.GraphicsDevice.PresentationParameters.BackBufferWidth, e.GraphicsDevice.PresentationParameters.BackBufferHeight, e.Settings.videoFullscreen.Value, e.Settings.videoVsync.Value)));
                    Assert.Equal((640, 360), game.Do(e => (e.Settings.videoResolution.Value.width, e.Settings.videoResolution.Value.height)));
                    // The low-res screen's pixel width must match what FindBestPixelResolution
                    // picks for 640x360.
                    Assert.Equal(EngineSystem.FindBestPixelResolution(640, 360).width, game.Do(e => e.Screen.PixelWidth));
                    game.Console("set_native_res 0");
                    var native = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
                    // set_native_res 0 must give the adapter's current display size in fullscreen
                    // with vsync off.
                    Assert.Equal((native.Width, native.Height, true, false), game.Do(e => (e.GraphicsDevice.PresentationParameters.BackBufferWidth, e.GraphicsDevice.PresentationParameters.BackBufferHeight, e.Settings.videoFullscreen.Value, e.Settings.videoVsync.Value)));
                }
                finally
                {
                    // This restores the saved resolution, fullscreen, vsync and hardware
                    // fullscreen values even when an assertion above failed.
                    game.Do(e => e.SetResolution(res.width, res.height, full, vsync, hw, true));
                }
            }
        }
    }
}
