/*
 * Drives the Save game and Load game panels end to end with simulated key presses on real games. A
 * LevelFixture starts in lab and an EngineFixture at the main menu, and the games within one test
 * run one after another over the same save files. Reflection helpers read private UI state, such
 * as the current panel's slots and selectable children and the modal popup with its shown flag, so
 * waits can tell when a panel, slot or popup is ready. Choose steps the selection with Press and
 * confirms with Enter. ReachCheckpoint writes the checkpoint that the Load game panel offers as
 * its quick save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Engine.UI.BasicControls;
using Monster.Gameplay;
using Monster.Menu;
using Monster.Menu.Controls;
using Monster.Menu.Panels;
using Monster.SaveState;
using PlatformAPI;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// Save game and Load game panels driven with the keys, as a player does; each test runs its
    /// own games one after another (same DataHome, so the save files stay).
    /// </summary>
    [Collection("Game thread")]
    public class SaveSlotTests
    {
        /// <summary>
        /// Looks on the object's runtime type only, with no walk up the base types, so a private
        /// field is found only if that type itself declares it.
        /// </summary>
        static T Field<T>(object obj, string name) => (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);

        /// <summary>
        /// saveItems is read from whatever panel is current, so this only means something while
        /// SaveGame or LoadGame is shown; slot indexes match those passed to SaveFile and
        /// GetSaveFileList.
        /// </summary>
        static SaveFileItem[] Slots(EngineSystem e) => Field<SaveFileItem[]>(e.UIManager.States.State, "saveItems");

        /// <summary>Holds the key for a few physics frames, then lets it go for a few.</summary>
        static void Press(EngineFixture game, Keys key)
        {
            void Frames(int count)
            {
                ulong end = game.Do(e => e.CurrentPhysicsFrame) + (ulong)count;
                Assert.True(game.WaitUntil(e => e.CurrentPhysicsFrame >= end, 10000));
            }
            // Three frames held, then three released, let the input see a full press and release,
            // so repeated presses of one key count separately.
            game.Hold(key, true);
            Frames(3);
            game.Hold(key, false);
            Frames(3);
        }

        /// <summary>Moves the selection with the key until the target is selected, then presses Enter.</summary>
        static void Choose(EngineFixture game, Func<EngineSystem, Selectable> target, Keys move = Keys.Down)
        {
            // At most 20 steps. The selection is checked before each step, so an already selected
            // target costs no key press, and the assertion fails the test if 20 steps were not
            // enough.
            for (int i = 0; i < 20 && !game.Do(e => target(e).IsSelected); i++)
                Press(game, move);
            Assert.True(game.Do(e => target(e).IsSelected));
            Press(game, Keys.Enter);
        }

        /// <summary>Waits until lab runs, then reaches a checkpoint as a game object saves it.</summary>
        static Vector2 ReachCheckpoint(EngineFixture game)
        {
            // Saving waits until the level has run over a second with no camera transition.
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld w && !e.IsNewGameModeScheduled && w.SecondsSinceStart > 1 && !w.Camera.IsTransition, 60000));
            var position = game.Do(e =>
            {
                var world = (GameWorld)e.CurrentSystem;
                // Physics is synchronised before the save reads the world, so the returned
                // position is the saved one; the wait on CanSaveGame afterwards lets the save
                // finish before the caller goes on.
                world.Physics.SynchronizeWithMainThread();
                Assert.True(e.Save.SaveCheckpoint(world, false));
                return world.Level.Players.Player.CurrentPosition;
            });
            Assert.True(game.WaitUntil(e => e.Save.CanSaveGame, 30000));
            return position;
        }

        static void OpenPauseMenu(EngineFixture game)
        {
            // Escape is released only once the in-game menu is up, so the press cannot be missed.
            game.Hold(Keys.Escape, true);
            Assert.True(game.WaitUntil(e => e.CurrentSystem.InGameMenu.IsActive, 5000));
            game.Hold(Keys.Escape, false);
        }

        /// <summary>
        /// Picks, among the current panel's selectable children, the one MainMenuItem with the
        /// given caption token; Single fails if none or several match.
        /// </summary>
        static Func<EngineSystem, Selectable> Item(LocToken caption) => e => Field<List<Selectable>>(e.UIManager.States.State, "selectableChildren")
            .OfType<MainMenuItem>().Single(b => b.CaptionID.Equals(caption));

        static object Popup(EngineSystem e) => Field<object>(e.UIManager, "modalPopup");

        static bool IsPopupShown(EngineSystem e) => Field<bool>(e.UIManager, "isModalShown");

        [Fact]
        public void SaveSlot_FromThePauseMenu_AfterARestart_LoadsFromTheMainMenu()
        {
            const int slot = 2;
            Vector2 saved;
            using (var game = new LevelFixture())
            {
                // Slot 2 must start empty and slot 3 must stay empty, so the later Load game panel
                // shows that only the chosen slot was written.
                game.Do(e => { SaveFile.Clear(e.platform.Storage, SaveStateType.SAVE, slot); SaveFile.Clear(e.platform.Storage, SaveStateType.SAVE, slot + 1); });
                // The monster is moved off its start first (the move key is bound to M meanwhile).
                Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
                var start = game.Do(e => e.CurrentSystem.Level.Players.Player.CurrentPosition);
                var move = game.Do(e => e.Settings.controlsKbMonsterMove.Value);
                game.Do(e => { e.Settings.controlsKbMonsterMove.Value = new KeyCombinationValue(GameKeyCode.M); e.Settings.Apply(); });
                try
                {
                    game.Hold(Keys.M, true);
                    Assert.True(game.WaitUntil(e => Vector2.Distance(start, e.CurrentSystem.Level.Players.Player.CurrentPosition) > 100, 20000));
                }
                finally
                {
                    game.Hold(Keys.M, false);
                    game.Do(e => { e.Settings.controlsKbMonsterMove.Value = move; e.Settings.Apply(); });
                }
                saved = ReachCheckpoint(game);
                OpenPauseMenu(game);
                Choose(game, e => ((InGameMenu)e.UIManager.States.State).saveButton);
                Assert.True(game.WaitUntil(e => e.UIManager.States.State is SaveGame, 5000));
                // The first save goes straight into the empty slot, and its caption changes from
                // SAVEFILE_EMPTY to that slot's own caption.
                Assert.Equal(UILocalization.SAVEFILE_EMPTY, game.Do(e => Slots(e)[slot].CaptionID));
                Choose(game, e => Slots(e)[slot]);
                Assert.True(game.WaitUntil(e => e.Save.CanSaveGame && !Slots(e)[slot].IsEmpty, 30000));
                Assert.Equal(UILocalization.SAVEFILE_SAVE_SLOTS[slot], game.Do(e => Slots(e)[slot].CaptionID));
                // A used slot asks before it is overwritten.
                DateTime Written(EngineSystem e) { var list = new SaveFileInfo[slot + 1]; e.Save.GetSaveFileList(SaveStateType.SAVE, list); return list[slot].header.date; }
                // The header date of the first save is kept, so a later date proves the overwrite
                // happened.
                var first = game.Do(Written);
                Choose(game, e => Slots(e)[slot]);
                Assert.True(game.WaitUntil(e => IsPopupShown(e), 5000));
                // Up moves within the popup to its positive button before Enter confirms it.
                Choose(game, e => Field<Selectable>(Popup(e), "positive"), Keys.Up);
                Assert.True(game.WaitUntil(e => !IsPopupShown(e) && e.Save.CanSaveGame && Written(e) > first && !Slots(e)[slot].IsEmpty, 30000));
            }
            // A new game, started after the first one is disposed, opens at the main menu over the
            // same save files.
            using (var game = new EngineFixture())
            {
                Assert.True(game.WaitUntil(e => e.UIManager.States is MenuUI m && m.IsMainMenu, 60000));
                Choose(game, Item(UILocalization.MENU_LOAD_GAME));
                Assert.True(game.WaitUntil(e => e.UIManager.States.State is LoadGame && !Slots(e)[slot].IsEmpty, 10000));
                Assert.Equal((UILocalization.SAVEFILE_SAVE_SLOTS[slot], UILocalization.SAVEFILE_EMPTY), game.Do(e => (Slots(e)[slot].CaptionID, Slots(e)[slot + 1].CaptionID)));
                Choose(game, e => Slots(e)[slot]);
                Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld && !e.IsNewGameModeScheduled, 60000));
                Assert.Equal("lab", game.Do(e => e.CurrentSystem.Level.Name));
                // Within 50 units of the saved spot, which was more than 100 units from the start,
                // so the load did not just put the monster back at its spawn.
                Assert.InRange(Vector2.Distance(saved, game.Do(e => e.CurrentSystem.Level.Players.Player.CurrentPosition)), 0, 50);
            }
        }

        [Fact]
        public void LoadGame_FromThePauseMenu_LoadsTheCheckpoint_RefusesADamagedSlotWithItsHeaderError()
        {
            const int empty = 4, damaged = 5;
            using var game = new LevelFixture();
            // Slot 4 is cleared and slot 5 gets bytes that are no save; reading slot 5's header
            // then reports WRONG_SIGNATURE, which the popup text is checked for below.
            game.Do(e =>
            {
                SaveFile.Clear(e.platform.Storage, SaveStateType.SAVE, empty);
                using var context = e.platform.Storage.CreateWriteContext(StorageCategory.SAVEGAME, SaveFile.GetItemName(SaveStateType.SAVE, damaged));
                context.GetStorageWriter(0).Write(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            });
            ReachCheckpoint(game);
            // The current world is kept, so the wait below can tell the reloaded world from it.
            var world = game.Do(e => e.CurrentSystem);
            OpenPauseMenu(game);
            Choose(game, Item(UILocalization.MENU_PAUSE_LOAD_GAME));
            Assert.True(game.WaitUntil(e => e.UIManager.States.State is LoadGame, 5000));
            // The quick save item fills in only after the panel has read the checkpoint, so it is
            // waited for before anything is chosen.
            Assert.True(game.WaitUntil(e => !Field<SaveFileItem>(e.UIManager.States.State, "quickSaveItem").IsEmpty, 10000));
            Assert.Equal(UILocalization.SAVEFILE_EMPTY, game.Do(e => Slots(e)[empty].CaptionID));
            // Loading in a game asks first; Yes sits above the preselected No.
            Choose(game, e => Field<SaveFileItem>(e.UIManager.States.State, "quickSaveItem"), Keys.Up);
            Choose(game, e => Field<Selectable>(Popup(e), "positive"), Keys.Up);
            Assert.True(game.WaitUntil(e => e.CurrentSystem is GameWorld w && w != world && !e.IsNewGameModeScheduled, 60000));

            ReachCheckpoint(game);
            OpenPauseMenu(game);
            Choose(game, Item(UILocalization.MENU_PAUSE_LOAD_GAME));
            // The damaged slot is not disabled: it can still be chosen and confirmed, and only
            // then does the header error show in a second popup.
            Assert.True(game.WaitUntil(e => e.UIManager.States.State is LoadGame && !Slots(e)[damaged].IsDisabled, 10000));
            Choose(game, e => Slots(e)[damaged]);
            Choose(game, e => Field<Selectable>(Popup(e), "positive"), Keys.Up);
            Assert.True(game.WaitUntil(e => IsPopupShown(e) && Field<Label>(Popup(e), "label").DisplayedCaption.Contains(SaveHeaderError.WRONG_SIGNATURE.ToString()), 30000));
            // Enter answers the error popup.
            Press(game, Keys.Enter);
            // The game goes on: the popup is answered and the main menu takes the keys.
            Assert.True(game.WaitUntil(e => !IsPopupShown(e) && e.CurrentSystem is MenuWorld && e.UIManager.States is MenuUI m && m.IsMainMenu, 30000));
            // After the failed load, Load game from the main menu still opens its panel.
            Choose(game, Item(UILocalization.MENU_LOAD_GAME));
            Assert.True(game.WaitUntil(e => e.UIManager.States.State is LoadGame, 5000));
        }
    }
}
