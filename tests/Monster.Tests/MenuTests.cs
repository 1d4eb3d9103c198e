/*
 * These tests drive the running game through real key presses and check what the menus, mod
 * selector and debug hotkeys do. Press, Frames, Select and Choose hold keys across physics frames
 * and walk the selection down the current UI state. Reflection reads private fields such as the
 * container's children, the selector's names and the modal flag. SelectorFixture writes a mod
 * folder and answers the selector from a background task, and its Dispose deletes that folder. All
 * test classes share the "Game thread" collection, so xUnit runs them one at a time against one
 * game, and tests that turn credits on turn them off again in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Engine.UI.BasicControls;
using Monster.Engine.UI.Popups;
using Monster.Gameplay;
using Monster.Gameplay.Sequences;
using Monster.Gameplay.Sequences.Credits;
using Monster.Menu;
using Monster.Menu.Panels;
using Monster.Scripting;
using PlatformAPI.Desktop;
using Xunit;

namespace Monster.Tests
{
    /// <summary>The mod selector, the pause menu, the debug hotkeys and the main menu, driven by keys as a player does.</summary>
    public static class MenuTests
    {
        /// <summary>Holds the key for a few game updates, then lets it go and waits a few more.</summary>
        static void Press(EngineFixture game, Keys key)
        {
            // Five frames down and then five up give the game an update that sees the key held and
            // a later one that sees it released, so a single press is read as one edge.
            game.Hold(key, true);
            Frames(game, 5);
            game.Hold(key, false);
            Frames(game, 5);
        }

        static void Frames(EngineFixture game, int count)
        {
            // The target is an absolute frame number: starting at frame 100 with a count of 5, the
            // wait ends once CurrentPhysicsFrame reaches 105, and it fails if the 10000 timeout
            // passes first.
            ulong end = game.Do(e => e.CurrentPhysicsFrame) + (ulong)count;
            Assert.True(game.WaitUntil(e => e.CurrentPhysicsFrame >= end, 10000));
        }

        /// <summary>
        /// This reads UIContainer's private "children" list from the current UI state and keeps
        /// only the Button controls, in list order, so index 0 is the first button there.
        /// </summary>
        static Button[] Items(EngineSystem e) =>
            ((System.Collections.Generic.List<UIControl>)typeof(UIContainer).GetField("children", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(e.UIManager.States.State)).OfType<Button>().ToArray();

        /// <summary>
        /// Any missing link gives null: no state stack, no current state, no selected child, or a
        /// selected child that is not a Button. Select then keeps pressing Down.
        /// </summary>
        static LocToken? Selected(EngineSystem e) => (e.UIManager.States?.State?.SelectedChild as Button)?.CaptionID;

        /// <summary>Moves down the open menu panel until the item is selected.</summary>
        static void Select(EngineFixture game, LocToken item)
        {
            // The loop makes at most 12 Down presses and stops as soon as the item is selected.
            // The assert after it fails if the item was never reached in that many steps.
            for (int i = 0; i < 12 && !item.Equals(game.Do(Selected)); i++)
                Press(game, Keys.Down);
            Assert.Equal(item, game.Do(Selected));
        }

        static void Choose(EngineFixture game, LocToken item)
        {
            // Choose selects by moving down and never wraps upward, so it relies on Select
            // reaching the item within 12 presses.
            Select(game, item);
            Press(game, Keys.Enter);
        }

        /// <summary>
        /// A level counts as playable only when it is a GameWorld with no mode switch pending, more
        /// than 1.5 seconds in, with no camera transition, and with a player present. Keys sent
        /// before that could be lost.
        /// </summary>
        static bool InLevel(EngineSystem e) => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled
            && e.CurrentSystem.SecondsSinceStart > 1.5 && !e.CurrentSystem.Camera.IsTransition && e.CurrentSystem.Level.Players.Player != null;

        /// <summary>The credits sequence keeps show_credits in the settings file; later games start without it.</summary>
        static void ForgetCredits(EngineFixture game) =>
            game.Do(e => { e.Settings.showCredits.Value = false; e.Settings.Apply(); });

        /// <summary>
        /// The property pattern needs the UI state stack to be a MenuUI with IsMainMenu set, so a
        /// submenu or a pending switch does not count. The wait allows a 60000 timeout.
        /// </summary>
        static void MainMenuShown(EngineFixture game) =>
            Assert.True(game.WaitUntil(e => e.CurrentSystem is MenuWorld && !e.IsNewGameModeScheduled && e.UIManager.States is MenuUI { IsMainMenu: true }, 60000));

        /// <summary>
        /// Mods/amod in the local data folder (mod.json, a level of its own). When the selector shows, it
        /// gets Up (wrapping to the last line) and Enter; Listed keeps its lines (null if it never showed).
        /// </summary>
        public class SelectorFixture : EngineFixture, IDisposable
        {
            public static string Mods => Path.Combine(PlatformDesktop.GetLocalDataDirectory(), "Mods");
            /// <summary>
            /// This is set only by the background task, so it stays null when loading ends without
            /// a selector.
            /// </summary>
            public string[] Listed;

            /// <summary>
            /// The extra game arguments handed back by Args; DisabledModsFixture overrides it.
            /// </summary>
            protected virtual string[] CommandLine => Array.Empty<string>();

            /// <summary>
            /// Each read of this getter rewrites the mod folder: mod.json names modlab as the first
            /// level and amodsaves as the save prefix, and lab.json is copied in as modlab.json.
            /// Each read also starts a new answering task.
            /// </summary>
            protected override string[] Args
            {
                get
                {
                    string mod = Path.Combine(Mods, "amod");
                    Directory.CreateDirectory(Path.Combine(mod, "Levels"));
                    File.WriteAllText(Path.Combine(mod, ModConfig.configFileName), "{\"firstLevel\":\"modlab\",\"savePrefix\":\"amodsaves\"}");
                    File.Copy(Path.Combine(AppContext.BaseDirectory, "Content", "Levels", "lab.json"), Path.Combine(mod, "Levels", "modlab.json"), true);
                    Task.Run(() =>
                    {
                        try
                        {
                            // The wait allows a 120000 timeout and ends either when the selector
                            // exists or when loading has finished without one.
                            Assert.True(WaitUntil(e => e.ModSelector != null || !e.IsLoading, 120000));
                            // Loading already over means no selector is waiting, so Listed stays
                            // null.
                            if (!Do(e => e.IsLoading))
                                return;
                            var names = typeof(ModSelector).GetField("names", BindingFlags.Instance | BindingFlags.NonPublic);
                            var seen = typeof(ModSelector).GetField("previousKeyboard", BindingFlags.Instance | BindingFlags.NonPublic);
                            // Reading the names inside Do takes them on the game side, before any
                            // key changes the selector.
                            Listed = Do(e => (string[])names.GetValue(e.ModSelector));
                            // Loading counts no frames: each key is held until the selector has read it.
                            foreach (var key in new[] { Keys.Up, Keys.Enter })
                                foreach (bool down in new[] { true, false })
                                {
                                    // Up and then Enter are each pressed and released in turn.
                                    // Each step waits until the selector's stored previousKeyboard
                                    // state matches, or until the selector has gone after Enter.
                                    Hold(key, down);
                                    Assert.True(WaitUntil(e => e.ModSelector == null || ((KeyboardState)seen.GetValue(e.ModSelector)).IsKeyDown(key) == down, 10000));
                                }
                        }
                        catch (Exception x)
                        {
                            // The task is never awaited, so a failed assert surfaces only here, on
                            // standard error, and the test that reads Listed fails later.
                            System.Console.Error.WriteLine(x);
                            // Left behind, the folder would hold every later game at the selector.
                            Directory.Delete(Mods, true);
                        }
                    });
                    // The mod folder and the task are side effects; only the arguments are
                    // returned.
                    return CommandLine;
                }
            }

            /// <summary>
            /// Because the class lists IDisposable again, this new method, not the base one, is
            /// what an IDisposable call reaches. It disposes the game first and then removes the
            /// Mods folder, so later fixtures start without a selector.
            /// </summary>
            public new void Dispose()
            {
                base.Dispose();
                if (Directory.Exists(Mods))
                    Directory.Delete(Mods, true);
            }
        }

        /// <summary>
        /// The tests in this class share one SelectorFixture, so the game started with the mod
        /// stays up for all of them.
        /// </summary>
        [Collection("Game thread")]
        public class Selector : IClassFixture<SelectorFixture>
        {
            readonly SelectorFixture game;

            public Selector(SelectorFixture game) => this.game = game;

            [Fact]
            public void ModSelector_ListsTheModsFolder_TheChosenModRunsItsLevelAndSavePrefix()
            {
                // The list holds two lines and amod is the second. Up from the first line wraps to
                // index 1, which is how the background task picked amod.
                Assert.Equal(2, game.Listed.Length);
                Assert.Equal("amod", game.Listed[1]);
                ModConfig mod = game.Do(e => e.currentMod);
                // These are the values written to mod.json in Args, which shows the chosen mod's
                // config was loaded.
                Assert.Equal((true, "modlab", "amodsaves"), (mod.isLoaded, mod.firstLevel, mod.savePrefix));
                MainMenuShown(game);
                // A restart, which the platform allows here, lets the player choose again.
                Assert.True(game.Do(e => Items(e).Any(b => b.CaptionID.Equals(ModSelector.UGC_LOAD_MOD))));
                Choose(game, UILocalization.MENU_NEW_GAME);
                Assert.True(game.WaitUntil(InLevel, 60000));
                // New game starts the mod's firstLevel, not the base game's first level.
                Assert.Equal("modlab", game.Do(e => e.CurrentSystem.Level.Name));
                // The level's first checkpoint goes to the mod's save folder.
                Assert.True(game.WaitUntil(e => Directory.GetFiles(PlatformDesktop.GetLocalDataDirectory(), "checkpoint0.sav", SearchOption.AllDirectories)
                    .Any(f => Path.GetFileName(Path.GetDirectoryName(f)) == "amodsaves"), 30000));
            }

            [Fact]
            public void Mod_WithoutModJson_TakesItsDefaults_SavesUnderItsFolderName()
            {
                // The new temporary folder has no mod.json, and the path is passed with a trailing
                // slash.
                string folder = Directory.CreateTempSubdirectory().FullName;
                ModConfig mod = game.Do(e => ModConfig.LoadModData(e, new ModPath { path = folder + "/" }));
                // The expected defaults are the level lab, the folder's own name as save prefix,
                // and the NORMAL menu theme.
                Assert.Equal((true, "lab", Path.GetFileName(folder), ModMenuMode.NORMAL), (mod.isLoaded, mod.firstLevel, mod.savePrefix, mod.menuTheme));
            }
        }

        public class DisabledModsFixture : SelectorFixture
        {
            /// <summary>
            /// DISABLEMODS is the only argument; the mod folder is still written, so the selector
            /// has something to list if it shows.
            /// </summary>
            protected override string[] CommandLine => new[] { "DISABLEMODS" };
        }

        [Collection("Game thread")]
        public class DisabledMods : IClassFixture<DisabledModsFixture>
        {
            readonly DisabledModsFixture game;

            public DisabledMods(DisabledModsFixture game) => this.game = game;

            [Fact]
            public void DisableMods_SkipsTheSelector_RunsTheBaseGame()
            {
                MainMenuShown(game);
                // Null Listed means the background task found loading already over and returned
                // before reading the names.
                Assert.Null(game.Listed);
                Assert.False(game.Do(e => e.currentMod.isLoaded));
            }
        }
    
        [Collection("Game thread")]
        public class Pause : IClassFixture<LevelFixture>
        {
            readonly LevelFixture game;

            /// <summary>
            /// xUnit builds this class again for each test while the LevelFixture game is shared.
            /// After an earlier test exits to the main menu, lab is loaded again here.
            /// </summary>
            public Pause(LevelFixture game)
            {
                this.game = game;
                if (!game.Do(e => e.CurrentSystem is GameWorld))
                    game.Do(e => e.LoadLevel("lab"));
                Assert.True(game.WaitUntil(InLevel, 60000));
            }

            [Fact]
            public void PauseMenu_ReturnResumes_OptionsOpens_ExitGoesToTheMainMenu()
            {
                Press(game, Keys.Escape);
                // Escape opens the pause menu, and the wait allows a 5000 timeout.
                Assert.True(game.WaitUntil(e => e.CurrentSystem.InGameMenu.IsActive, 5000));
                Choose(game, UILocalization.MENU_PAUSE_RETURN);
                Assert.True(game.WaitUntil(e => !e.CurrentSystem.InGameMenu.IsActive && !e.UIManager.IsActive, 5000));
                ulong frame = game.Do(e => e.CurrentPhysicsFrame);
                // The game must run more than five frames past the resume and have its sound
                // volume above zero, so both physics and sound have come back.
                Assert.True(game.WaitUntil(e => e.CurrentPhysicsFrame > frame + 5 && e.SoundSystem.GameSoundVolume > 0, 5000));

                Press(game, Keys.Escape);
                Assert.True(game.WaitUntil(e => e.CurrentSystem.InGameMenu.IsActive, 5000));
                Choose(game, UILocalization.MENU_PAUSE_OPTIONS);
                Assert.True(game.WaitUntil(e => e.UIManager.States.State is Options, 5000));
                // Escape inside Options goes back one level to the pause menu, not out of the
                // game.
                Press(game, Keys.Escape);
                Assert.True(game.WaitUntil(e => e.UIManager.States.State is InGameMenu, 5000));
                Choose(game, UILocalization.MENU_PAUSE_EXIT_TO_MENU);
                MainMenuShown(game);
            }

            [Fact]
            public void DebugHotkeys_PageUpGrows_PageDownHurts_PLocksTheCameraInRecordMode()
            {
                // The player's node count is what PageUp and PageDown change.
                int Nodes(EngineSystem e) => e.CurrentSystem.Level.Players.Player.allNodes.Count;
                bool Locked(EngineSystem e) => e.CurrentSystem.Camera.isLocked;
                int nodes = game.Do(Nodes);
                Press(game, Keys.PageUp);
                // The hotkeys setting is not yet on, so PageUp must leave the count as it was.
                Assert.Equal(nodes, game.Do(Nodes));
                Press(game, Keys.P);
                // Everything from here to the finally block runs with debug hotkeys on, and
                // Settings.Discard in the finally block drops this change.
                game.Do(e => e.Settings.debugHotkeysEnabled.Value = true);
                try
                {
                    // One more node may reach the next class, which grows the monster to its size.
                    Press(game, Keys.PageUp);
                    Assert.True(game.WaitUntil(e => Nodes(e) > nodes, 5000));
                    int grown = game.Do(Nodes);
                    Press(game, Keys.PageDown);
                    Assert.True(game.WaitUntil(e => Nodes(e) < grown, 5000));
                    Press(game, Keys.P);
                    // Outside record mode, P does not lock the camera.
                    Assert.False(game.Do(Locked));
                    string folder = Directory.CreateTempSubdirectory().FullName;
                    // The one-line script calls SetRecordMode. Loading it through GameScriptFile
                    // with an engine context must succeed before P can be tested in record mode.
                    File.WriteAllText(Path.Combine(folder, "record.cgs"), "SetRecordMode();\n");
                    game.Do(e => Assert.True(new GameScriptFile(new EngineScriptContext(e), folder, "record.cgs").IsLoaded));
                    Press(game, Keys.P);
                    // In record mode, P toggles the lock: the first press sets it and the next
                    // press clears it.
                    Assert.True(game.WaitUntil(Locked, 5000));
                    Press(game, Keys.P);
                    Assert.True(game.WaitUntil(e => !Locked(e), 5000));
                }
                finally
                {
                    // Record mode, saving and the HUD flag are reset here so later tests in the
                    // collection start from normal play, even after a failed assert.
                    game.Do(e => { e.Settings.Discard(); e.isRecordMode = false; e.Save.isSavingEnabled = true; e.isHUDEnabled = e.Settings.gameplayIsHudEnabled.Value; });
                }
            }
        }
    
        [Collection("Game thread")]
        public class Ending : IClassFixture<EngineFixture>
        {
            readonly EngineFixture game;

            public Ending(EngineFixture game)
            {
                this.game = game;
                // Each test starts from the main menu of the shared EngineFixture game.
                MainMenuShown(game);
            }

            /// <summary>
            /// Credits: the player walks the human into player_final, the pages run in order (each cut to
            /// 10 frames; at full length they take minutes here) and the last page's end takes the game
            /// back to the main menu.
            /// </summary>
            [Fact]
            public void MainMenu_Credits_TheWalkStartsThePages_TheLastPageReturnsToTheMenu()
            {
                // The menu is reloaded after showCredits is set, so the main menu offers Credits
                // when it is shown again.
                game.Do(e => { e.Settings.showCredits.Value = true; e.LoadMenu(); });
                MainMenuShown(game);
                try
                {
                    Choose(game, UILocalization.MENU_CREDITS);
                    Assert.True(game.WaitUntil(InLevel, 60000));
                    // D is held, not pressed, so the human keeps walking until the level reports
                    // isCredits.
                    game.Hold(Keys.D, true);
                    Assert.True(game.WaitUntil(e => e.CurrentSystem.isCredits, 30000));
                    game.Hold(Keys.D, false);
                    // The level's "sequence" object is a SequenceCode, and its Context holds the
                    // private page list and page counter.
                    var credits = game.Do(e => ((SequenceCode)e.CurrentSystem.Level.FindObject("sequence")).Context);
                    FieldInfo Field(string name) => credits.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                    var pages = (CreditsPage[])Field("creditsPages").GetValue(credits);
                    // The durations are changed inside Do, on the game side, while the pages run.
                    game.Do(e => { foreach (var page in pages) page.duration = 10; });
                    Assert.True(game.WaitUntil(e => e.CurrentSystem is MenuWorld, 60000));
                    // After the last page ends, currentPage equals the page count: with 5 pages it
                    // reads 5.
                    Assert.Equal(pages.Length, (int)Field("currentPage").GetValue(credits));
                    MainMenuShown(game);
                }
                finally
                {
                    // showCredits stays in the settings file, so it is cleared even when an assert
                    // fails.
                    ForgetCredits(game);
                }
            }

            [Fact]
            public void Event_HandledByAMenuItem_DoesNotBubbleToTheMenu()
            {
                Assert.False(game.Do(e =>
                {
                    bool reached = false;
                    Button item = Items(e)[0];
                    // The item's listener marks the event handled, and the test checks that the
                    // state's listener never runs.
                    item.Events.AddListener("handled_test", (sender, args) => args.isEventHandled = true);
                    e.UIManager.States.State.Events.AddListener("handled_test", (sender, args) => reached = true);
                    // Raising on the first button lets the state's listener fire only if the event
                    // bubbles past the handled item.
                    item.Events.Raise("handled_test");
                    return reached;
                }));
            }

            [Fact]
            public void ModalPopup_OpenedByTheCloseHandlerOfAnother_DeliversItsResult()
            {
                ModalPopupResult second = ModalPopupResult.NONE;
                // The second popup is opened from inside the first one's result callback, and only
                // the second result is recorded.
                game.Do(e => e.UIManager.ShowModalPopup(PopupType.INFORMATION, "first", ButtonsType.OK_CANCEL,
                    result => e.UIManager.ShowModalPopup(PopupType.INFORMATION, "second", ButtonsType.OK_CANCEL, r => second = r)));
                // The first Enter closes the first popup and the second Enter answers the second.
                // The test expects OK from the second.
                Press(game, Keys.Enter);
                Press(game, Keys.Enter);
                Assert.True(game.WaitUntil(e => second == ModalPopupResult.OK, 5000));
            }

            [Fact]
            public void KeyPrompt_OpenedByTheCloseHandlerOfAnother_DeliversItsResult()
            {
                KeyPromptState second = KeyPromptState.INIT;
                // Each prompt's callback gets a state and keys, and only the inner prompt's state
                // is kept.
                game.Do(e => e.UIManager.ShowKeyPrompt(LocToken.EMPTY, InputType.KEYBOARD, ControllerVendorCode.XBOX,
                    (state, keys) => e.UIManager.ShowKeyPrompt(LocToken.EMPTY, InputType.KEYBOARD, ControllerVendorCode.XBOX, (s, k) => second = s)));
                // Five frames pass before the first K so the prompt is open before any key
                // arrives.
                Frames(game, 5);
                // Each K press finishes one prompt, and the second press finishes the prompt
                // opened by the first one's callback.
                Press(game, Keys.K);
                Press(game, Keys.K);
                Assert.True(game.WaitUntil(e => second == KeyPromptState.FINISHED, 5000));
            }

            [Fact]
            public void HorizTable_WithTenthMargins_IsCentredInTheParent()
            {
                var rect = new Microsoft.Xna.Framework.Rectangle();
                // The table is laid out in a 200 by 100 parent starting at the origin, with 0.1
                // margins and a size of 20.
                StyleRect.CreateHorizTable(0.1f, 0.1f, 20).ComputeRect(ref rect, new Microsoft.Xna.Framework.Rectangle(0, 0, 200, 100));
                // The test expects the computed top-left corner at (100, 40).
                Assert.Equal((100, 40), (rect.X, rect.Y));
            }
        }

        [Collection("Game thread")]
        public class Main : IClassFixture<EngineFixture>
        {
            readonly EngineFixture game;

            public Main(EngineFixture game)
            {
                this.game = game;
                // Each test starts from the main menu of the shared EngineFixture game.
                MainMenuShown(game);
            }

            [Fact]
            public void MainMenu_CreditsAndDemoStartTheirLevels_DemoAsksBeforeClearingTheCheckpoint_ExitQuits()
            {
                game.Do(e => { e.Settings.showCredits.Value = true; e.LoadMenu(); });
                MainMenuShown(game);
                try
                {
                    Choose(game, UILocalization.MENU_CREDITS);
                    Assert.True(game.WaitUntil(InLevel, 60000));
                    // Credits loads the "ending" level.
                    Assert.Equal("ending", game.Do(e => e.CurrentSystem.Level.Name));
                    // Physics is synchronized before the save so the checkpoint is taken from a
                    // settled world.
                    Assert.True(game.Do(e => { e.CurrentSystem.Physics.SynchronizeWithMainThread(); return e.Save.SaveCheckpoint(e.CurrentSystem, false); }));
                    // The wait also needs CanSaveGame, so the save has finished before the menu is
                    // loaded.
                    Assert.True(game.WaitUntil(e => e.Save.SaveExists(SaveState.SaveStateType.CHECKPOINT, 0) && e.Save.CanSaveGame, 30000));

                    game.Do(e => e.LoadMenu());
                    MainMenuShown(game);
                    // isModalShown is private, so it is read by reflection to see the demo
                    // confirmation open and close.
                    var modal = typeof(UIManager).GetField("isModalShown", BindingFlags.Instance | BindingFlags.NonPublic);
                    // No (selected first, below Yes) keeps the menu and the checkpoint; Yes starts the demo.
                    Choose(game, UILocalization.MENU_DEMO);
                    Assert.True(game.WaitUntil(e => (bool)modal.GetValue(e.UIManager), 5000));
                    // Enter on the first selected answer, No, closes the popup and stays on the
                    // menu.
                    Press(game, Keys.Enter);
                    Assert.True(game.WaitUntil(e => !(bool)modal.GetValue(e.UIManager), 5000));
                    // The check runs at once, with no wait, so the menu and checkpoint 0 must
                    // still be there as the popup closes.
                    Assert.True(game.Do(e => e.CurrentSystem is MenuWorld && !e.IsNewGameModeScheduled && e.Save.SaveExists(SaveState.SaveStateType.CHECKPOINT, 0)));
                    Choose(game, UILocalization.MENU_DEMO);
                    Assert.True(game.WaitUntil(e => (bool)modal.GetValue(e.UIManager), 5000));
                    // Up moves from No to Yes.
                    Press(game, Keys.Up);
                    Press(game, Keys.Enter);
                    Assert.True(game.WaitUntil(InLevel, 60000));
                    // Yes starts the "demo" level.
                    Assert.Equal("demo", game.Do(e => e.CurrentSystem.Level.Name));
                }
                finally
                {
                    ForgetCredits(game);
                }

                game.Do(e => e.LoadMenu());
                MainMenuShown(game);
                Select(game, UILocalization.MENU_EXIT);
                // Enter is held and never released through Press, because the game ends before a
                // release could be sent.
                game.Hold(Keys.Enter, true);
                try
                {
                    // A predicate that is never true makes WaitUntil run until the game stops. The
                    // test expects an exception whose message contains "ended", not a timeout.
                    Assert.Contains("ended", Assert.Throws<Exception>(() => game.WaitUntil(e => false, 20000)).Message);
                }
                finally
                {
                    ((System.Collections.Generic.List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Remove(Keys.Enter);
                }
            }
        }
    }
}
