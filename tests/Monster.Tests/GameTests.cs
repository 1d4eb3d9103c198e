/*
 * Checks the game as started from the command line: the main menu, the debug console's commands
 * and output, settings written to storage, key rebinding, script loading, mods and starting in a
 * level. GameTests uses a plain game, and each of its tests first waits for the menu UI.
 * ModFixture and LevelFixture pass RUNMOD with a freshly written mod folder, and LEVEL lab, and
 * their test classes check what those arguments start. All classes share the "Game thread"
 * collection and act on the game through the fixture's helpers. Setting changes are undone with
 * Discard or by writing the old values back.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using Monster._Main;
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Engine.UI.Popups;
using Monster.GameConsole;
using Monster.Gameplay;
using Monster.Menu;
using Monster.Menu.Controls;
using Monster.Menu.Panels;
using Monster.Scripting;
using Xunit;

namespace Monster.Tests
{
    [Collection("Game thread")]
    public class GameTests : IClassFixture<EngineFixture>
    {
        readonly EngineFixture game;

        public GameTests(EngineFixture game)
        {
            this.game = game;
            // Each test starts only once the UI manager holds the menu UI, which may come some
            // frames after loading ends.
            Assert.True(game.WaitUntil(e => e.UIManager.States is MenuUI, 60000));
        }

        [Fact]
        public void Start_ReachesTheMainMenu()
        {
            // Both the menu world and the main menu page must be current.
            Assert.True(game.Do(e => e.CurrentSystem is MenuWorld && ((MenuUI)e.UIManager.States).IsMainMenu));
        }

        [Fact]
        public void MainMenu_ShowCredits_ShowsCreditsAndDemo()
        {
            // creditsButton is private, so its visibility is read by reflection from the menu's
            // current state.
            var credits = typeof(MainMenu).GetField("creditsButton", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<EngineSystem, bool> shown = e => ((UIControl)credits.GetValue(((MenuUI)e.UIManager.States).State)).IsVisible;
            Assert.False(game.Do(shown));
            // Navigating to options and back makes the main menu show the changed showCredits
            // setting, which the next check expects.
            game.Do(e => { e.Settings.showCredits.Value = true; var menu = (MenuUI)e.UIManager.States; menu.Navigate(MenuStates.options); menu.NavigateBack(); });
            Assert.True(game.Do(shown));
            // Discard drops the showCredits change so later tests see the menu as before.
            game.Do(e => e.Settings.Discard());
        }

        [Fact]
        public void CommandLine_NamesInAnyCase_NumbersAreValuesNotNames()
        {
            // Names come in mixed case, and the 2 after delay is a number, so it must be kept as
            // DELAY's value and not read as a name.
            CLIParser.Parse(new[] { "delay", "2", "DisableMods", "LEVEL", "lab", "RUNMOD" });
            string delay = "0", mod = "none";
            Assert.True(CLIParser.ConsumeArgument(CLIArgument.DELAY, ref delay));
            Assert.Equal("2", delay);
            Assert.True(CLIParser.ConsumeArgument(CLIArgument.DISABLEMODS));
            // RUNMOD is last with nothing after it, so it yields no value and mod keeps its
            // default "none".
            Assert.False(CLIParser.ConsumeArgument(CLIArgument.RUNMOD, ref mod));
            Assert.Equal("none", mod);
            Assert.True(CLIParser.ConsumeArgument(CLIArgument.LEVEL));
            // LEVEL is consumed once, and a second call for it then returns false.
            Assert.False(CLIParser.ConsumeArgument(CLIArgument.LEVEL));
        }

        [Fact]
        public void Console_Help_ListsTheCommands()
        {
            string printed = game.Console("help");
            Assert.Contains("get_version", printed);
            Assert.Contains("set_setting", printed);
        }

        [Fact]
        public void Console_GetVersion_PrintsTheVersion()
        {
            Assert.Contains(Program.version, game.Console("get_version"));
        }

        [Fact]
        public void Console_ListSettings_ListsOnlyMatchingNames()
        {
            // The argument filters setting names, so audio settings are listed and video_vsync is
            // not.
            string printed = game.Console("list_settings audio_");
            Assert.Contains("audio_music_volume", printed);
            Assert.DoesNotContain("video_vsync", printed);
        }

        [Fact]
        public void Console_SetSetting_ChangesWhatGetSettingShows()
        {
            // A value set through the console must show in get_setting and in the live setting,
            // and it is set back to 100 afterwards.
            Assert.Contains("Setting changed!", game.Console("set_setting audio_music_volume 55"));
            Assert.Contains("55", game.Console("get_setting audio_music_volume"));
            Assert.Equal(55, game.Do(e => e.Settings.audioMusicVolume.Value));
            game.Console("set_setting audio_music_volume 100");
        }

        [Fact]
        public void Console_UnknownSettingOrBadValue_PrintsItsError()
        {
            Assert.Contains("Setting doesn't exist: no_such_setting", game.Console("get_setting no_such_setting"));
            Assert.Contains("Can't set value loud to audio_music_volume", game.Console("set_setting audio_music_volume loud"));
            // The rejected value "loud" must leave the volume at 100.
            Assert.Equal(100, game.Do(e => e.Settings.audioMusicVolume.Value));
        }

        [Fact]
        public void Console_UnknownCommandOrWrongArguments_PrintsItsError()
        {
            Assert.Contains("Unknown command: no_such_command", game.Console("no_such_command"));
            // get_setting with no argument must report the count it expects and the count it got.
            Assert.Contains("Command get_setting expects 1 arguments, got 0", game.Console("get_setting"));
        }

        [Fact]
        public void Console_TextAfterALineBreak_StaysWhenMoreIsWrittenOnItsLine()
        {
            string line = game.Do(e =>
            {
                // After the line break only "two" is on the current line, and writing " three"
                // must append to it, giving "two three".
                Out.consoleDisplay.Write("one" + Environment.NewLine + "two");
                Out.consoleDisplay.Write(" three");
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                // currentLine, its parts and each part's text are private, so reflection walks
                // them to join the line's text.
                object current = typeof(ConsoleDisplay).GetField("currentLine", flags).GetValue(Out.consoleDisplay);
                string text = "";
                foreach (object part in (System.Collections.IEnumerable)current.GetType().GetField("parts", flags).GetValue(current))
                    text += (string)part.GetType().GetField("text", flags).GetValue(part);
                return text;
            });
            Assert.Equal("two three", line);
        }

        [Fact]
        public void Options_AppliedSetting_IsReadBackFromStorage_RestoreDefaultsToo()
        {
            // Reread loads a fresh ConfigurationFile from storage, so its value comes from what
            // Apply wrote and not from the live settings.
            int Reread(EngineSystem e)
            {
                var file = new ConfigurationFile(e);
                file.Load();
                return file.audioSoundVolume.Value;
            }
            Assert.Equal(35, game.Do(e => { e.Settings.audioSoundVolume.Value = 35; e.Settings.Apply(); return Reread(e); }));
            // RestoreDefaults followed by Apply must store the default volume 100 in place of 35.
            Assert.Equal(100, game.Do(e => { e.Settings.audioSoundVolume.RestoreDefaults(); e.Settings.Apply(); return Reread(e); }));
            // The stored files must be under DataHome, where the fixture points XDG_DATA_HOME.
            Assert.NotEmpty(Directory.GetFiles(EngineFixture.DataHome, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void KeyBinding_KeyBoundElsewhere_GoesBackToTheOtherRow()
        {
            game.Do(e =>
            {
                var left = e.Settings.controlsKbHumanMoveLeft;
                var right = e.Settings.controlsKbHumanMoveRight;
                KeyCombinationValue leftKey = left.Value, rightKey = right.Value;
                var validator = new KeyBindingConfigValidator();
                // The first item, for move left, is created only so the shared validator knows it;
                // the second item holds move right.
                new KeyBindingItem(e.UIManager, UILocalization.CONTROLS_HUMAN_WALK_LEFT, InputType.KEYBOARD_AND_MOUSE, left, validator);
                var item = new KeyBindingItem(e.UIManager, UILocalization.CONTROLS_HUMAN_WALK_LEFT, InputType.KEYBOARD_AND_MOUSE, right, validator);
                // Finishing the right item's key prompt with left's key must move that key to
                // right and right's old key to left, which swaps them.
                typeof(KeyBindingItem).GetMethod("KeyPromptHandler", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(item, new object[] { KeyPromptState.FINISHED, leftKey });
                Assert.Equal(leftKey, right.Value);
                Assert.Equal(rightKey, left.Value);
                // Discard undoes the swap so later tests see the default bindings.
                e.Settings.Discard();
            });
        }

        [Fact]
        public void Script_Cgs_IsParsedAndRunsItsCalls()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "good.cgs"), "SetTimeScale(0.5);\n");
            File.WriteAllText(Path.Combine(folder, "bad.cgs"), "NoSuchFunction(1);\n");
            game.Do(e =>
            {
                // Constructing the file runs the script, so the time scale is already 0.5 here and
                // is then put back to 1.
                Assert.True(new GameScriptFile(new EngineScriptContext(e), folder, "good.cgs").IsLoaded);
                Assert.Equal(0.5, e.timeScale);
                e.timeScale = 1;
                var bad = new GameScriptFile(new EngineScriptContext(e), folder, "bad.cgs");
                Assert.False(bad.IsLoaded);
                // The unknown function leaves the script not loaded, with its errors recorded.
                Assert.NotEmpty(bad.GetErrors());
            });
        }

        [Fact]
        public void Mod_MissingDirectory_GivesTheBaseGame()
        {
            // A mod path that doesn't exist must give mod data that isn't loaded.
            Assert.False(game.Do(e => ModConfig.LoadModData(e, new ModPath { path = "/nonexistent/mod" }).isLoaded));
        }
    }

    /// <summary>The game started with RUNMOD and a mod folder holding mod.json.</summary>
    public class ModFixture : EngineFixture
    {
        /// <summary>
        /// The mod folder is under DataHome, so it lives in the test's temporary data folder.
        /// </summary>
        public static readonly string ModFolder = Path.Combine(DataHome, "tinymod");

        /// <summary>
        /// The base constructor reads Args before the game parses the command line, so the folder
        /// and its config file exist in time.
        /// </summary>
        protected override string[] Args
        {
            get
            {
                Directory.CreateDirectory(ModFolder);
                File.WriteAllText(Path.Combine(ModFolder, ModConfig.configFileName), "{\"firstLevel\":\"cellar\",\"menuTheme\":\"XMAS\"}");
                return new[] { "RUNMOD", ModFolder };
            }
        }
    }

    [Collection("Game thread")]
    public class GameModTests : IClassFixture<ModFixture>
    {
        readonly ModFixture game;

        public GameModTests(ModFixture game) => this.game = game;

        [Fact]
        public void RunMod_RunsTheModWithItsConfig()
        {
            ModConfig mod = game.Do(e => e.currentMod);
            Assert.True(mod.isLoaded);
            // savePrefix is the folder name tinymod, and the "XMAS" menuTheme string must become
            // ModMenuMode.XMAS.
            Assert.Equal(("cellar", "tinymod", ModMenuMode.XMAS), (mod.firstLevel, mod.savePrefix, mod.menuTheme));
            var theme = typeof(MenuWorld).GetField("theme", BindingFlags.Instance | BindingFlags.NonPublic);
            // MenuWorld's private theme field must end up holding a MenuXmas once the menu world
            // is current.
            Assert.True(game.WaitUntil(e => e.CurrentSystem is MenuWorld menu && theme.GetValue(menu) is MenuXmas, 60000));
        }
    }

    /// <summary>The game started with LEVEL lab.</summary>
    public class LevelFixture : EngineFixture
    {
        protected override string[] Args => new[] { "LEVEL", "lab" };
    }

    [Collection("Game thread")]
    public class GameLevelTests : IClassFixture<LevelFixture>
    {
        readonly LevelFixture game;

        public GameLevelTests(LevelFixture game)
        {
            this.game = game;
            // Each test waits for the lab world with no mode switch pending.
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
        }

        [Fact]
        public void Level_FromTheCommandLine_StartsInThatLevel()
        {
            Assert.Equal("lab", game.Do(e => e.CurrentSystem.Level.Name));
        }

        [Fact]
        public void PauseMenu_EscOpensIt_EscAgainReturns()
        {
            // Esc is pressed only after the level has run over a second and the camera transition
            // has ended.
            Assert.True(game.WaitUntil(e => e.CurrentSystem.SecondsSinceStart > 1 && !e.CurrentSystem.Camera.IsTransition, 20000));
            game.Hold(Keys.Escape, true);
            Assert.True(game.WaitUntil(e => e.CurrentSystem.InGameMenu.IsActive, 5000));
            game.Hold(Keys.Escape, false);
            // Frames pass with Esc up before the second press.
            Thread.Sleep(300);
            game.Hold(Keys.Escape, true);
            Assert.True(game.WaitUntil(e => !e.CurrentSystem.InGameMenu.IsActive, 5000));
            game.Hold(Keys.Escape, false);
        }

        [Fact]
        public void DebugHotkeys_F2ReloadsTheLevel_OnlyWhenEnabled()
        {
            GameSystem world = game.Do(e => e.CurrentSystem);
            game.Hold(Keys.F2, true);
            // With hotkeys off, holding F2 for 1.5 seconds must leave the same world in place.
            Assert.False(game.WaitUntil(e => e.CurrentSystem != world, 1500));
            game.Hold(Keys.F2, false);
            game.Do(e => e.Settings.debugHotkeysEnabled.Value = true);
            // After hotkeys are enabled, F2 stays up for 1.2 seconds before it is pressed again.
            Thread.Sleep(1200);
            game.Hold(Keys.F2, true);
            Assert.True(game.WaitUntil(e => e.CurrentSystem != world && e.CurrentSystem is GameWorld, 30000));
            game.Hold(Keys.F2, false);
            // Discard turns the debug hotkeys setting back off for later tests.
            game.Do(e => e.Settings.Discard());
        }
    }
}
