/*
 * Plays the running game from xUnit tests, with one EngineFixture for each nested class; game
 * state is read and changed inside game.Do, and waits poll a condition through game.WaitUntil with
 * a timeout in milliseconds whose result is asserted. The helpers load lab and wait for a new
 * GameWorld, count physics frames, and fake key presses by editing MonoGame Keyboard's private key
 * list. Tests that change settings, debug flags, Lua state or the key list put them back in
 * finally blocks, because the fixture's game outlives one test. Scripts are written under
 * Content/General and then loaded by a graph script or the script API.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using FMOD.Studio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay;
using Monster.Graphics3D;
using Monster.Menu;
using Monster.Scene;
using Monster.SaveState;
using Monster.Scripting;
using Monster.Sounds;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// The first level, saves, Lua, sound and the 3D converter through the running game. Each
    /// nested class runs its own game.
    /// </summary>
    public abstract class LevelTests
    {
        readonly EngineFixture game;

        /// <summary>
        /// The constructor is private, so only the nested classes below can derive from LevelTests,
        /// and each gets the fixture its class injects.
        /// </summary>
        LevelTests(EngineFixture game) => this.game = game;

        /// <summary>
        /// Finds public or non-public instance fields on the runtime type; a private field declared
        /// only on a base class is not found, GetField returns null and GetValue then throws.
        /// </summary>
        static object Get(object obj, string name) => obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);

        /// <summary>
        /// The as cast gives null while the current system is the menu, the converter or anything
        /// else that is not a GameWorld, which NewWorld's wait relies on.
        /// </summary>
        static GameWorld World(EngineSystem e) => e.CurrentSystem as GameWorld;

        /// <summary>
        /// Assumes the current system is a GameWorld and throws otherwise.
        /// </summary>
        static Vector2 PlayerPosition(EngineSystem e) => World(e).Level.Players.Player.CurrentPosition;

        /// <summary>Runs start (from the test's thread) and waits for the GameWorld it makes.</summary>
        GameWorld NewWorld(Action start)
        {
            // Kept so the wait below needs a different GameWorld instance; a reload that leaves
            // the old world current does not count.
            var old = game.Do(World);
            start();
            // The IsNewGameModeScheduled check means the world returned is not about to be swapped
            // out again.
            Assert.True(game.WaitUntil(e => World(e) != null && World(e) != old && !e.IsNewGameModeScheduled, 60000));
            return game.Do(World);
        }

        GameWorld LoadLab() => NewWorld(() => game.Do(e => e.LoadLevel("lab")));

        /// <summary>Runs each on every frame until the game has run that many physics frames.</summary>
        void Frames(int count, Action<EngineSystem> each)
        {
            // The end is counted from the current frame, so with frame 1000 and count 120 the wait
            // stops once CurrentPhysicsFrame reaches 1120; each runs on every poll before that
            // check.
            ulong end = game.Do(e => e.CurrentPhysicsFrame) + (ulong)count;
            Assert.True(game.WaitUntil(e => { each(e); return e.CurrentPhysicsFrame >= end; }, 30000));
        }

        /// <summary>Holds the key, as SDL reports it to MonoGame's Keyboard, for that many physics frames, then releases it.</summary>
        void Hold(Keys key, int frames, Action<EngineSystem> each)
        {
            // Adding a key to this static list makes it show as held in the keyboard state the
            // game reads; it is edited through game.Do, not directly from the test thread.
            var keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            game.Do(e => keys.Add(key));
            // The finally releases the key even when the frame wait fails, so a stuck key cannot
            // leak into later tests.
            try { Frames(frames, each); }
            finally { game.Do(e => keys.Remove(key)); }
            // Five idle frames after the release let the game see the key go up before the
            // caller's next step, so two Press calls read as two presses.
            Frames(5, e => { });
        }

        /// <summary>
        /// A press is a five-frame hold followed by the five-frame release pause.
        /// </summary>
        void Press(Keys key) => Hold(key, 5, e => { });

        /// <summary>
        /// Sharing the Game thread collection keeps xUnit from running these classes in parallel
        /// with the other game tests.
        /// </summary>
        [Collection("Game thread")]
        public class Lab : LevelTests, IClassFixture<EngineFixture>
        {
            public Lab(EngineFixture game) : base(game) { }

            [Fact]
            public void NewGame_LoadsLab_WithItsChamberAndThePlayersMonster()
            {
                var world = LoadLab();
                Assert.Equal("lab", game.Do(e => world.Level.Name));
                Assert.NotEmpty(game.Do(e => world.Level.chambers));
                Assert.NotNull(game.Do(e => world.Level.Players.Player));
            }

            [Fact]
            public void Monster_MovesWhereTheMousePoints_WhileTheMoveKeyIsHeld()
            {
                LoadLab();
                // The old binding is kept so the finally below can put it back.
                var move = game.Do(e => e.Settings.controlsKbMonsterMove.Value);
                // Moving is rebound to M so Hold can press it with a key the test controls; Apply
                // makes the new binding take effect.
                game.Do(e => { e.Settings.controlsKbMonsterMove.Value = new KeyCombinationValue(GameKeyCode.M); e.Settings.Apply(); });
                try
                {
                    // As a player waits: the monster drops in, and moves once it rests against a wall.
                    Assert.True(game.WaitUntil(e => !World(e).Level.Players.Player.IsSqueezing && World(e).Level.Players.Player.allNodes.Exists(n => n.IsTouchingWalls), 20000));
                    var start = game.Do(PlayerPosition);
                    var direction = Vector2.Zero;
                    // Starts at the lowest float so the first frame's value always replaces it.
                    var moved = float.MinValue;
                    // The furthest it got: on some runs it starts late or turns on the ground for a while.
                    Hold(Keys.M, 120, e =>
                    {
                        direction = new Vector2(e.PlayerControls.x, e.PlayerControls.y);
                        // Movement is projected on the side the mouse points to: aiming left (sign
                        // -1) and moving 10 units left gives (-10)*(-1) = 10, while drifting away
                        // gives a negative value that Max ignores.
                        moved = Math.Max(moved, (PlayerPosition(e).X - start.X) * Math.Sign(direction.X));
                    });
                    // x is where the mouse points, seen from the monster; falling only moves it down.
                    Assert.NotEqual(0, direction.X);
                    // At least 8 units toward the pointer at the furthest point in the 120 frames.
                    Assert.True(moved > 8, $"{start} moved {moved} toward {direction}");
                }
                finally
                {
                    game.Do(e => { e.Settings.controlsKbMonsterMove.Value = move; e.Settings.Apply(); });
                }
            }

            [Fact]
            public void LuaScript_LoadedByAGraphScript_RunsUpdateAndDrawUIEachFrame_AndReachesTheEngineThroughTheBindings()
            {
                // Loaded as autoexec.cgs loads scripts: a graph script that calls LoadLuaScript.
                File.WriteAllText("Content/General/LevelTests.cgs", "LoadLuaScript(\"LevelTests.lua\");\n");
                // Each getter writes its result into an object made by reserve; update sets the
                // camera start to (3, 4), switches to CRISPY_PIXELS and sets firstHumanEaten from
                // the music layer and screen width, and drawUI turns music debug info on once both
                // hooks have run more than twice.
                File.WriteAllText("Content/General/LevelTests.lua", @"
    frames = 0 uiFrames = 0
    function update()
      frames = frames + 1
      local e = get_Engine()
      local system = Monster_Engine_GameSystem.reserve()
      e:get_CurrentSystem(system)
      local level = Monster_Scene_Level.reserve()
      system:get_Level(level)
      local v = Vector2.reserve()
      v:create_0(3, 0)
      v:set_Y(4)
      level:set_initCamPosition(v)
      local screen = Monster_Engine_LowResScreen.reserve()
      e:get_Screen(screen)
      if screen:get_ScalingMode() ~= PixelScalingMode.get_CRISPY_PIXELS() then screen:set_ScalingMode(PixelScalingMode.get_CRISPY_PIXELS()) end
      local music = Monster_MusicSystem.reserve()
      e:get_Music(music)
      local layers = Monster_MusicLayer_Arr.reserve()
      music:get_musicLayers(layers)
      local layer = Monster_MusicLayer.reserve()
      layers:Get(1, layer)
      e:set_firstHumanEaten(layer:get_index() == 1 and e:get_PixelWidth() > 0)
    end
    function drawUI()
      uiFrames = uiFrames + 1
      get_Engine():SetMusicDebugInfo(frames > 2 and uiFrames > 2)
    end");
                // Loaded first, so the script's update works on lab's level.
                var world = LoadLab();
                game.Do(e =>
                {
                    // Cleared so only the script's update can make it true.
                    e.firstHumanEaten = false;
                    Assert.True(e.ScriptEnvironment.LoadEngineScript("General/LevelTests.cgs").IsLoaded);
                });
                try
                {
                    // isMusicDebugInfo is set only by the script's drawUI, so this shows both
                    // hooks ran more than twice.
                    Assert.True(game.WaitUntil(e => e.isMusicDebugInfo, 10000));
                    // Checks the three effects of update together as one tuple.
                    Assert.Equal((true, new Vector2(3, 4), PixelScalingMode.CRISPY_PIXELS), game.Do(e => (e.firstHumanEaten, world.Level.initCamPosition, e.Screen.ScalingMode)));
                }
                finally
                {
                    // Clearing lua stops the script running in later tests; the other values go
                    // back to a fixed state.
                    game.Do(e => { e.lua = null; e.isMusicDebugInfo = false; e.firstHumanEaten = false; e.Screen.ScalingMode = PixelScalingMode.STRETCHED_PIXELS; });
                }
            }

            [Fact]
            public void LuaScriptErrors_AtLoadAndInABoundCall_AreShown_AndTheGameGoesOn()
            {
                // The unfinished function is a syntax error when the script is loaded.
                File.WriteAllText("Content/General/LevelTestsBroken.lua", "function update(");
                // This update calls a bound engine method with an empty path, giving an error
                // inside a bound call on every frame.
                File.WriteAllText("Content/General/LevelTestsThrows.lua", "function update() EngineSystem.EnsureThatDirectoryExists('') end");
                // The game's own list of messages, read once by reflection; the same list object
                // is checked after each later step.
                var errors = game.Do(e => (List<(string, Color)>)Get(e, "scriptErrorsToDisplay"));
                // Cleared first so only this test's messages are counted.
                game.Do(e => { e.isDebugInfo = true; errors.Clear(); new EngineScriptAPI(e).LoadLuaScript("LevelTestsBroken.lua"); });
                try
                {
                    Assert.Contains(game.Do(e => errors.ToList()), m => m.Item1.Contains("LevelTestsBroken.lua"));
                    game.Do(e => new EngineScriptAPI(e).LoadLuaScript("LevelTestsThrows.lua"));
                    // At least two messages show that update kept being called after its first
                    // error.
                    Assert.True(game.WaitUntil(e => errors.Count(m => m.Item1.Contains("LevelTestsThrows.lua")) >= 2, 10000));
                    // The Lua state survives the errors.
                    Assert.NotNull(game.Do(e => e.lua));
                }
                finally
                {
                    game.Do(e => { e.lua = null; e.isDebugInfo = false; errors.Clear(); });
                }
            }

            [Fact]
            public void SoundAndMusicVolumeOptions_ReachTheBuses()
            {
                // Reads a private bus array of the sound system and each Bus's private volume;
                // Distinct().Single() needs every bus in the group to share one volume and throws
                // otherwise.
                float BusVolume(EngineSystem e, string buses) => ((Array)Get(e.SoundSystem, buses)).Cast<Bus>().Select(b => (float)Get(b, "volume")).Distinct().Single();
                // The current volumes, put back in the finally.
                var (sound, music) = game.Do(e => (e.Settings.audioSoundVolume.Value, e.Settings.audioMusicVolume.Value));
                try
                {
                    // The options are percents, so 30 and 60 should reach the buses as 0.3 and
                    // 0.6.
                    game.Do(e => { e.Settings.audioSoundVolume.Value = 30; e.Settings.audioMusicVolume.Value = 60; e.Settings.Apply(); });
                    var (soundBus, musicBus) = game.Do(e => (BusVolume(e, "soundBuses"), BusVolume(e, "musicBuses")));
                    // Compared to 5 decimal places.
                    Assert.Equal(0.3f, soundBus, 5);
                    Assert.Equal(0.6f, musicBus, 5);
                }
                finally
                {
                    game.Do(e => { e.Settings.audioSoundVolume.Value = sound; e.Settings.audioMusicVolume.Value = music; e.Settings.Apply(); });
                }
            }

            [Fact]
            public void Convert3DAnimations_FromAGraphScript_WritesEachModelsSpritesheetFileAndTexture()
            {
                // Old output is removed so the files checked below come from this run.
                if (Directory.Exists("Animations")) Directory.Delete("Animations", true);
                File.WriteAllText("Content/General/LevelTestsConvert.cgs", "Convert3DAnimations();\n");
                game.Do(e => Assert.True(e.ScriptEnvironment.LoadEngineScript("General/LevelTestsConvert.cgs").IsLoaded));
                // The graph script replaces the current system with the converter world; the wait
                // ends when it holds one result.
                Assert.True(game.WaitUntil(e => e.CurrentSystem is Model3DToSpriteConverterWorld c && c.results.Count == 1, 30000));
                var texture = game.Do(e => ((Model3DToSpriteConverterWorld)e.CurrentSystem).results[0].texture);
                // Read from disk outside game.Do, since it only parses the file.
                var sheet = Graphics.SpritesheetFile.Load("Animations/Cube.spritesheet");
                // The model's wave animation must come out as exactly one entry with 4 sprites.
                Assert.Equal(4, sheet.irregularSprites.Single(s => s.name == "wave").sprites.Count);
                var (size, pixels) = game.Do(e =>
                {
                    // The PNG is loaded on the game's graphics device inside game.Do and disposed
                    // after its pixels are copied.
                    using var png = Microsoft.Xna.Framework.Graphics.Texture2D.FromFile(e.GraphicsDevice, "Animations/Cube.png");
                    var data = new Color[png.Width * png.Height];
                    png.GetData(data);
                    return ((png.Width, png.Height), data);
                });
                // The saved image matches the size of the texture the converter produced.
                Assert.Equal((texture.Width, texture.Height), size);
                // At least one pixel is not pure black, so the image is not blank.
                Assert.Contains(pixels, p => p.R + p.G + p.B > 0);
            }

            [Fact]
            public void MenuJawsSound_StartsInTheMenu_AndStopsWhenTheSandboxReplacesIt()
            {
                game.Do(e => e.LoadMenu());
                // Waits until the menu theme's menuSound reports it is playing.
                Assert.True(game.WaitUntil(e => e.CurrentSystem is MenuWorld m && ((SoundSource)Get(Get(m, "theme"), "menuSound")).IsPlaying(), 30000));
                // The FMOD event instance behind the sound handle, kept to query after the menu is
                // gone.
                var instance = game.Do(e => ((Sound)((SoundHandle)Get(Get(Get(e.CurrentSystem, "theme"), "menuSound"), "realSound")).Value).instance);
                PLAYBACK_STATE state = PLAYBACK_STATE.STOPPED;
                // The tuple is built left to right, so state is read after getPlaybackState has
                // written it by ref.
                Assert.Equal((FMOD.RESULT.OK, PLAYBACK_STATE.PLAYING), game.Do(e => (instance.getPlaybackState(ref state), state)));
                game.Do(e => e.LoadSandbox());
                // Passes once the instance is stopped or FMOD no longer accepts it.
                Assert.True(game.WaitUntil(e => instance.getPlaybackState(ref state) != FMOD.RESULT.OK || state == PLAYBACK_STATE.STOPPED, 5000));
            }
        }

        [Collection("Game thread")]
        public class Saves : LevelTests, IClassFixture<EngineFixture>
        {
            public Saves(EngineFixture game) : base(game) { }

            [Fact]
            public void Checkpoint_IsSaved_Listed_AndLoadedBackWithTheMonster()
            {
                var world = LoadLab();
                // Lets the monster settle for 30 physics frames before its state is recorded.
                Frames(30, e => { });
                int nodes = game.Do(e => world.Level.Players.Player.allNodes.Count);
                Vector2 saved = game.Do(PlayerPosition);
                // Saves as a game object does, with the physics thread's results in.
                Assert.True(game.Do(e => { world.Physics.SynchronizeWithMainThread(); return e.Save.SaveCheckpoint(world, false); }));
                // Waits until saving is allowed again before reading the save list.
                Assert.True(game.WaitUntil(e => e.Save.CanSaveGame, 30000));
                // One slot, so only the first checkpoint entry is read.
                var list = new SaveFileInfo[1];
                game.Do(e => e.Save.GetSaveFileList(SaveStateType.CHECKPOINT, list));
                Assert.False(list[0].isEmpty);
                Assert.Equal("lab", list[0].header.levelName);

                // The load runs as NewWorld's start, so the test goes on only once the loaded
                // world is current.
                var loaded = NewWorld(() => Assert.True(game.Do(e => e.Save.LoadCheckpointIfExistsSync())));
                // The loaded monster must have the same node count as the one saved.
                Assert.Equal(("lab", nodes), game.Do(e => (loaded.Level.Name, loaded.Level.Players.Player.allNodes.Count)));
                Frames(5, e => { });
                // Within 50 units of the saved position after five frames.
                Assert.InRange(Vector2.Distance(saved, game.Do(PlayerPosition)), 0, 50);
            }

            [Fact]
            public void AmbientSound_WithOcclusion_IsLoadedBackWithItFromACheckpoint()
            {
                var world = LoadLab();
                // Waits out the checkpoint that lab's entrance saves as the level starts.
                Frames(30, e => { });
                // Saving is allowed again once that entrance checkpoint is done.
                Assert.True(game.WaitUntil(e => e.Save.CanSaveGame, 30000));
                Assert.True(game.Do(e =>
                {
                    world.Physics.SynchronizeWithMainThread();
                    // The 0.5f argument is the value read back as occlusion after the load.
                    world.Level.chambers[0].ambientSounds.Add(new AmbientSound().Initialize(world, "test", new Vector3(100, 100, 0), 1, 100, 0.25f, 0.5f, 0));
                    return e.Save.SaveCheckpoint(world, false);
                }));
                Assert.True(game.WaitUntil(e => e.Save.CanSaveGame, 30000));
                var loaded = NewWorld(() => Assert.True(game.Do(e => e.Save.LoadCheckpointIfExistsSync())));
                // Single needs exactly one ambient sound in the first chamber after loading.
                Assert.Equal(0.5f, game.Do(e => (float)Get(loaded.Level.chambers[0].ambientSounds.Single(), "occlusion")));
            }

            [Fact]
            public void Death_InLab_AfterANewGame_BringsTheMonsterBackAtTheCheckpointItsEntranceSaved()
            {
                // With no checkpoint left, the one lab's entrance saves is the one death brings
                // back.
                game.Do(e => e.Save.ClearCheckpoint());
                var world = LoadLab();
                Vector2 start = game.Do(PlayerPosition);
                // Killed as an instakill grid kills (shots would push it about, even into the entrance);
                // game over then reloads the checkpoint.
                var back = NewWorld(() => Assert.True(game.WaitUntil(e =>
                {
                    world.Physics.SynchronizeWithMainThread();
                    var nodes = world.Level.Players.Player.allNodes;
                    // The node list can be empty once the monster has died.
                    if (nodes.Count > 0)
                        nodes[0]._Hurtable_Hurt(HurtType.INSTAKILL_GRID, null, 0, Vector2.Zero, nodes[0].Position);
                    // The hit is repeated on every poll until nothing is alive, which starts game
                    // over.
                    return world.Level.AliveCount == 0;
                }, 30000)));
                Assert.Equal("lab", game.Do(e => back.Level.Name));
                // The monster is alive again in the reloaded lab.
                Assert.True(game.WaitUntil(e => back.Level.AliveCount == 1, 10000));
                // Back within 50 units of where the new game started it.
                Assert.InRange(Vector2.Distance(start, game.Do(PlayerPosition)), 0, 50);
            }
        }

        [Collection("Game thread")]
        public class QuickSave : LevelTests, IClassFixture<EngineFixture>
        {
            public QuickSave(EngineFixture game) : base(game) { }

            [Fact]
            public void QuickSave_F5_ThenQuickLoad_F9_WithDebugHotkeys()
            {
                LoadLab();
                // F5 and F9 save and load only with debug hotkeys on, which the finally turns off
                // again.
                game.Do(e => e.Settings.debugHotkeysEnabled.Value = true);
                try
                {
                    // Lets the level run 70 frames before the quick save.
                    Frames(70, e => { });
                    Press(Keys.F5);
                    // Waits until the quick save exists and loading is allowed, so F9 has
                    // something to load.
                    Assert.True(game.WaitUntil(e => e.Save.SaveExists(SaveStateType.QUICK_SAVE) && e.Save.CanLoadGame, 30000));
                    // The F9 press must bring up a new GameWorld.
                    NewWorld(() => Press(Keys.F9));
                }
                finally
                {
                    game.Do(e => e.Settings.debugHotkeysEnabled.Value = false);
                }
            }
        }
    }
}
