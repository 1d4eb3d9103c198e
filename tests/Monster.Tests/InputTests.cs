/*
 * Drives the running game through its options menus, key prompt, key bindings, gamepad and touch
 * input, much as a player would, and checks what the game's controls, settings and stored settings
 * file hold afterwards. InputTests starts on the menu and moves through pages with key or pad
 * presses spread over physics frames. Its tests that leave the main menu or change a setting
 * navigate back or restore the value in a finally block, so the next test finds the same state.
 * InputLevelTests runs inside a loaded level. VirtualPad attaches an SDL virtual controller, and
 * every SDL call goes through the fixture's Do on the game thread.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Menu;
using Monster.Menu.Controls;
using Monster.Menu.Panels;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// Options panels, the key prompt, the gamepad and the binding lists, driven through the
    /// running game by keyboard and gamepad as a player does.
    /// </summary>
    [Collection("Game thread")]
    public class InputTests : IClassFixture<EngineFixture>
    {
        /// <summary>
        /// The shared game; this class reads and changes engine state only through its Do,
        /// WaitUntil, Hold and Console calls, which run on the game thread.
        /// </summary>
        readonly EngineFixture game;

        public InputTests(EngineFixture game)
        {
            this.game = game;
            // xUnit builds a new instance for each test, so this wait runs before every test; the
            // casts in Menu depend on the menu being up.
            Assert.True(game.WaitUntil(e => e.UIManager.States is MenuUI, 60000));
            // The console, left open by a console test, keeps input from the game.
            game.Do(e => { if (Out.consoleDisplay.IsEnabled) Out.consoleDisplay.Toggle(); });
            // The wait checks what the engine reports after the toggle, before any key reaches the
            // game.
            Assert.True(game.WaitUntil(e => !e.IsConsoleDisplayed, 10000));
        }

        /// <summary>
        /// The cast throws if another UI state is showing; the constructor's wait makes the menu
        /// the starting state.
        /// </summary>
        static MenuUI Menu(EngineSystem e) => (MenuUI)e.UIManager.States;

        /// <summary>
        /// Looks the field up on the object's runtime type only. FlattenHierarchy affects static
        /// members alone, so a private instance field declared on a base class is not found, and
        /// GetValue is then called on null.
        /// </summary>
        static object Get(object obj, string name) => obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.FlattenHierarchy).GetValue(obj);

        /// <summary>Waits until the game has run that many physics frames.</summary>
        void Frames(int count)
        {
            // The target is fixed before waiting: at frame 1000 with count 4 the wait ends at
            // frame 1004, or the assertion fails after 30 seconds.
            ulong end = game.Do(e => e.CurrentPhysicsFrame) + (ulong)count;
            Assert.True(game.WaitUntil(e => e.CurrentPhysicsFrame >= end, 30000));
        }

        /// <summary>A key press: held for a few physics frames, then let go.</summary>
        void Press(Keys key)
        {
            // The key stays down across four physics frames and up across four more, so the game's
            // input updates see a press and a release, and two presses in a row stay two.
            game.Hold(key, true);
            Frames(4);
            game.Hold(key, false);
            Frames(4);
        }

        /// <summary>
        /// Private flag of the UI manager for the apply-or-discard popup.
        /// </summary>
        static bool PopupShown(EngineSystem e) => (bool)Get(e.UIManager, "isModalShown");

        /// <summary>Presses Up until the panel's selected row is the one of that field.</summary>
        void SelectRow(object field)
        {
            // Up to 12 presses, checked before each one. The field is compared with == on object,
            // which is reference equality, so the row must hold the very setting object passed in.
            for (int i = 0; i < 12 && !game.Do(e => Menu(e).State.SelectedChild is SettingsItem row && Get(row, "field") == field); i++)
                Press(Keys.Up);
            // Fails if 12 presses never reached the row.
            Assert.True(game.Do(e => Menu(e).State.SelectedChild is SettingsItem row && Get(row, "field") == field));
        }

        /// <summary>The value as the settings file in storage holds it, read as the next start does.</summary>
        static T Stored<T>(EngineSystem e, Func<ConfigurationFile, T> value)
        {
            // A fresh ConfigurationFile loaded from storage, apart from e.Settings, shows what was
            // written out rather than the values in memory.
            var file = new ConfigurationFile(e);
            file.Load();
            return value(file);
        }

        /// <summary>A button press on the pad: held for a few physics frames, then let go.</summary>
        void Press(VirtualPad pad, int button)
        {
            // Same timing as the key press, for a pad button.
            pad.Button(button, true);
            Frames(4);
            pad.Button(button, false);
            Frames(4);
        }

        [Fact]
        public void Gamepad_DrivesTheMenus()
        {
            // Disposed at the end of the method, after the finally block has taken the menu back.
            using var pad = new VirtualPad(game);
            game.Do(e => Menu(e).Navigate(MenuStates.options));
            try
            {
                // The pad reaches the engine only once SDL reports it; the count of 1 assumes no
                // other pad is plugged in.
                Assert.True(game.WaitUntil(e => e.Input.ConnectedGamepads == 1, 5000));
                var first = game.Do(e => Menu(e).State.SelectedChild);
                Press(pad, VirtualPad.DPadDown);
                var second = game.Do(e => Menu(e).State.SelectedChild);
                Assert.NotSame(first, second);
                // One pad press is enough to make the game switch its input type to the gamepad.
                Assert.Equal(InputType.GAMEPAD, game.Do(e => e.Input.UsedInputType));
                // A enters the selected item, so the state leaves Options; B comes back to it.
                Press(pad, VirtualPad.A);
                Assert.False(game.Do(e => Menu(e).State is Options));
                Press(pad, VirtualPad.B);
                Assert.True(game.Do(e => Menu(e).State is Options));
            }
            finally
            {
                // Walks back until the main menu, or until NavigateBack returns null.
                game.Do(e => { while (!Menu(e).IsMainMenu && Menu(e).NavigateBack() != null) { } });
            }
        }

        [Fact]
        public void Vibration_LowerPriorityPlayForAnotherPad_IsRejected_TheSweepStaysOnItsPad()
        {
            // Every setting built here is the same except for its priority, so only the priority
            // decides which play wins.
            VibrationSetting Setting(int priority) => new(priority, Microsoft.Xna.Framework.Vector3.One, Microsoft.Xna.Framework.Vector3.One, new Microsoft.Xna.Framework.Vector2(1, 2), new Microsoft.Xna.Framework.Vector2(1, 2));
            int pad = game.Do(e =>
            {
                var sweep = new VibrationSweep(e);
                // The first Update ends the sweep it starts with; lower numbers win.
                sweep.Update();
                sweep.Play(0, Setting(0), 0, 0, 1);
                // Pad 1 asks with priority 5 against pad 0's priority 0; the assertion expects the
                // sweep to stay on pad 0.
                sweep.Play(1, Setting(5), 0, 0, 1);
                return sweep.gamepad;
            });
            Assert.Equal(0, pad);
        }

        /// <summary>
        /// Private flag of the UI manager for the key prompt.
        /// </summary>
        static bool PromptShown(EngineSystem e) => (bool)Get(e.UIManager, "isKeyPromptShown");

        /// <summary>Options → Controls → that page, as its menu items lead there.</summary>
        void OpenControlsPage(string page) => game.Do(e =>
        {
            // All three navigations run in one Do call, so no frame passes on the pages in
            // between.
            Menu(e).Navigate(MenuStates.options);
            Menu(e).Navigate(MenuStates.optionsControls);
            Menu(e).Navigate(page);
        });

        /// <summary>Leaves the page, discarding its changes, back to the main menu.</summary>
        void LeaveDiscarding()
        {
            Press(Keys.Escape);
            // A popup appears only when the page has unsaved changes. Down then Enter picks its
            // discard choice, as the audio test shows.
            if (game.Do(PopupShown))
            {
                Press(Keys.Down);
                Press(Keys.Enter);
            }
            // Discard drops any change still held, popup or not, before walking back to the main
            // menu.
            game.Do(e => { e.Settings.Discard(); while (!Menu(e).IsMainMenu && Menu(e).NavigateBack() != null) { } });
        }

        [Fact]
        public void KeyPrompt_Keyboard_TakesTheNewKey_EscapeCancels()
        {
            // The setting object itself; its value is read again after the page is left.
            var offensive = game.Do(e => e.Settings.controlsKbMonsterOffensive);
            var before = game.Do(e => offensive.Value);
            OpenControlsPage(MenuStates.optionsControlsMonsterKb);
            try
            {
                SelectRow(offensive);
                // Enter on the selected row opens the key prompt.
                Press(Keys.Enter);
                Assert.True(game.Do(PromptShown));
                // K alone becomes the binding and closes the prompt. The change is not applied
                // yet, so the settings count as unsaved.
                Press(Keys.K);
                Assert.False(game.Do(PromptShown));
                Assert.Equal(new KeyCombinationValue(GameKeyCode.K), game.Do(e => offensive.Value));
                Assert.True(game.Do(e => e.Settings.IsUnsaved));

                // Escape in the prompt leaves the binding as it was.
                Press(Keys.Enter);
                Assert.True(game.Do(PromptShown));
                Press(Keys.Escape);
                Assert.False(game.Do(PromptShown));
                Assert.Equal(new KeyCombinationValue(GameKeyCode.K), game.Do(e => offensive.Value));
            }
            finally
            {
                LeaveDiscarding();
            }
            // Discarding on the way out brings the binding back to its first value.
            Assert.Equal(before, game.Do(e => offensive.Value));
        }

        [Fact]
        public void KeyPrompt_TwoKeysHeldTogether_AreOneBinding_AppliedAndStored()
        {
            var roar = game.Do(e => e.Settings.controlsKbMonsterRoar);
            var before = game.Do(e => roar.Value);
            var combination = new KeyCombinationValue(GameKeyCode.LeftControl, GameKeyCode.K);
            OpenControlsPage(MenuStates.optionsControlsMonsterKb);
            try
            {
                SelectRow(roar);
                Press(Keys.Enter);
                // The prompt stays open while keys are held; Control then K, both down, is read as
                // one combination only once they are let go.
                game.Hold(Keys.LeftControl, true);
                Frames(4);
                game.Hold(Keys.K, true);
                Frames(4);
                Assert.True(game.Do(PromptShown));
                game.Hold(Keys.K, false);
                game.Hold(Keys.LeftControl, false);
                Frames(4);
                Assert.False(game.Do(PromptShown));
                Assert.Equal(combination, game.Do(e => roar.Value));
                // Escape brings up the popup and Enter applies, so the page closes with nothing
                // unsaved and the file in storage holds the combination.
                Press(Keys.Escape);
                Press(Keys.Enter);
                Assert.True(game.Do(e => Menu(e).State is OptionsControls && !e.Settings.IsUnsaved));
                Assert.Equal(combination, game.Do(e => Stored(e, f => f.controlsKbMonsterRoar.Value)));
            }
            finally
            {
                // Setting the old value and applying writes it back to storage as well.
                game.Do(e => { roar.Value = before; e.Settings.Apply(); while (!Menu(e).IsMainMenu && Menu(e).NavigateBack() != null) { } });
            }
        }

        [Fact]
        public void KeyPrompt_Gamepad_TakesTheNewButton()
        {
            using var pad = new VirtualPad(game);
            // The human's run button on the gamepad page.
            var run = game.Do(e => e.Settings.controlsGamepadHumanRun);
            var before = game.Do(e => run.Value);
            OpenControlsPage(MenuStates.optionsControlsHumanPad);
            try
            {
                Assert.True(game.WaitUntil(e => e.Input.ConnectedGamepads == 1, 5000));
                SelectRow(run);
                // A on the pad opens the prompt as Enter does, and Y becomes PadY.
                Press(pad, VirtualPad.A);
                Assert.True(game.Do(PromptShown));
                Press(pad, VirtualPad.Y);
                Assert.False(game.Do(PromptShown));
                Assert.Equal(new KeyCombinationValue(GameKeyCode.PadY), game.Do(e => run.Value));
            }
            finally
            {
                LeaveDiscarding();
            }
            // As with the keyboard test, leaving by discarding restores the binding.
            Assert.Equal(before, game.Do(e => run.Value));
        }

        [Fact]
        public void Console_ListKeyboardGamepadMouse_PrintTheKeysOfThatDevice()
        {
            // Each command's printed output comes back as text for the checks below.
            string keyboard = game.Console("list_keyboard"), gamepad = game.Console("list_gamepad"), mouse = game.Console("list_mouse");
            Assert.Contains("Escape", keyboard);
            Assert.Contains("LeftShift", keyboard);
            Assert.Contains("PadA", gamepad);
            Assert.Contains("LeftThumbstickDown", gamepad);
            Assert.Contains("XButton2", mouse);
            // Each lists its own device only, without the group names (_MASK, _GAMEPAD ...) or the 2D axes.
            Assert.DoesNotContain("PadA", keyboard + mouse);
            Assert.DoesNotContain("LeftMouseButton", keyboard + gamepad);
            Assert.DoesNotContain("Escape", gamepad + mouse);
            // No word in any list starts with an underscore, whether at the start of a line or
            // after whitespace.
            Assert.DoesNotMatch(@"(^|\s)_", keyboard + gamepad + mouse);
            // The gamepad list also leaves out the 2D stick axes.
            Assert.DoesNotContain("StickMove", gamepad);
        }

        [Fact]
        public void OptionsPanel_LeftWithUnsavedChanges_AsksApplyOrDiscard()
        {
            var music = game.Do(e => e.Settings.audioMusicVolume);
            // The music volume is an int setting.
            int before = game.Do(e => music.Value);
            game.Do(e => { Menu(e).Navigate(MenuStates.options); Menu(e).Navigate(MenuStates.optionsAudio); });
            try
            {
                // Apply: the lowered volume stays and is stored.
                SelectRow(music);
                // Left lowers the selected volume by one step.
                Press(Keys.Left);
                int lowered = game.Do(e => music.Value);
                Assert.NotEqual(before, lowered);
                // Escape with an unsaved change shows the popup while the audio page is still the
                // current state.
                Press(Keys.Escape);
                Assert.True(game.Do(e => PopupShown(e) && Menu(e).State is OptionsAudio));
                // Enter takes the popup's first choice, apply, and goes back to Options.
                Press(Keys.Enter);
                Assert.True(game.Do(e => !PopupShown(e) && Menu(e).State is Options && !e.Settings.IsUnsaved));
                Assert.Equal(lowered, game.Do(e => Stored(e, f => f.audioMusicVolume.Value)));

                // Discard: a second change is dropped, also from the row.
                game.Do(e => Menu(e).Navigate(MenuStates.optionsAudio));
                SelectRow(music);
                Press(Keys.Left);
                Assert.NotEqual(lowered, game.Do(e => music.Value));
                Press(Keys.Escape);
                Assert.True(game.Do(PopupShown));
                // Down then Enter discards, so both the value in memory and the stored value stay
                // at the applied one.
                Press(Keys.Down);
                Press(Keys.Enter);
                Assert.True(game.Do(e => !PopupShown(e) && Menu(e).State is Options && !e.Settings.IsUnsaved));
                Assert.Equal(lowered, game.Do(e => music.Value));
                Assert.Equal(lowered, game.Do(e => Stored(e, f => f.audioMusicVolume.Value)));
            }
            finally
            {
                // Restores and stores the first volume, then goes back to the main menu.
                game.Do(e => { music.Value = before; e.Settings.Apply(); while (!Menu(e).IsMainMenu && Menu(e).NavigateBack() != null) { } });
            }
        }

        [Fact]
        public void OptionsVideo_ApplyFromThePopup_SetsTheDisplayMode_DiscardLeavesIt()
        {
            var vsync = game.Do(e => e.Settings.videoVsync);
            bool before = game.Do(e => vsync.Value);
            // Reads the graphics device manager's vsync, which is what the display uses, rather
            // than the setting.
            Func<EngineSystem, bool> shown = e => ((Microsoft.Xna.Framework.GraphicsDeviceManager)Get(e, "graphics")).SynchronizeWithVerticalRetrace;
            game.Do(e => { Menu(e).Navigate(MenuStates.options); Menu(e).Navigate(MenuStates.optionsVideo); });
            try
            {
                SelectRow(vsync);
                // Right flips the vsync setting; Escape then Enter applies it from the popup.
                Press(Keys.Right);
                Press(Keys.Escape);
                Press(Keys.Enter);
                // After apply, the setting, the device and the stored file all hold the flipped
                // value.
                Assert.True(game.Do(e => Menu(e).State is Options && vsync.Value != before && shown(e) != before));
                Assert.Equal(!before, game.Do(e => Stored(e, f => f.videoVsync.Value)));

                game.Do(e => Menu(e).Navigate(MenuStates.optionsVideo));
                SelectRow(vsync);
                // A second flip, discarded: the setting and the device keep the first flip and
                // nothing is left unsaved.
                Press(Keys.Right);
                Press(Keys.Escape);
                Press(Keys.Down);
                Press(Keys.Enter);
                Assert.True(game.Do(e => Menu(e).State is Options && vsync.Value != before && shown(e) != before && !e.Settings.IsUnsaved));
            }
            finally
            {
                // SetResolutionFromSettings also sets the device's vsync from the restored value.
                game.Do(e => { vsync.Value = before; e.Settings.Apply(); e.SetResolutionFromSettings(); while (!Menu(e).IsMainMenu && Menu(e).NavigateBack() != null) { } });
            }
        }
    }

    /// <summary>The gamepad in the first level, started with LEVEL lab.</summary>
    [Collection("Game thread")]
    public class InputLevelTests : IClassFixture<LevelFixture>
    {
        /// <summary>
        /// The level fixture, here with the lab level loaded.
        /// </summary>
        readonly LevelFixture game;

        public InputLevelTests(LevelFixture game)
        {
            this.game = game;
            // The level must be loaded with no game mode change still scheduled.
            Assert.True(game.WaitUntil(e => e.CurrentSystem is Monster.Gameplay.GameWorld && !e.IsNewGameModeScheduled, 60000));
            // Then more than a second must pass with no camera transition, so the test starts
            // after the level's opening camera move.
            Assert.True(game.WaitUntil(e => e.CurrentSystem.SecondsSinceStart > 1 && !e.CurrentSystem.Camera.IsTransition, 20000));
        }

        /// <summary>
        /// The player monster's position in the level.
        /// </summary>
        static Microsoft.Xna.Framework.Vector2 PlayerPosition(EngineSystem e) => e.CurrentSystem.Level.Players.Player.CurrentPosition;

        [Fact]
        public void Gamepad_DrivesTheMonster_MoveAimGrabRoar()
        {
            using var pad = new VirtualPad(game);
            Assert.True(game.WaitUntil(e => e.Input.ConnectedGamepads == 1, 5000));
            var start = game.Do(PlayerPosition);
            // Full right on the left stick.
            pad.Axis(VirtualPad.LeftX, 1);
            float x = 0;
            // x keeps the largest horizontal control seen during the wait, since the one frame
            // read after the wait could already be lower. The monster must move more than 8 units
            // right within 30 seconds.
            bool moved = game.WaitUntil(e => { x = Math.Max(x, e.PlayerControls.x); return PlayerPosition(e).X - start.X > 8; }, 30000);
            pad.Axis(VirtualPad.LeftX, 0);
            Assert.Equal(InputType.GAMEPAD, game.Do(e => e.Input.UsedInputType));
            // Full stick should come through near 1, above 0.9.
            Assert.True(x > 0.9f, "stick right gave x = " + x);
            Assert.True(moved, $"{start} -> {game.Do(PlayerPosition)}");

            // Right stick aims the tentacle, the right trigger grabs, the left trigger roars.
            pad.Axis(VirtualPad.RightX, 1);
            // Triggers go from their rest at -1 to fully pressed at 1.
            pad.Axis(VirtualPad.RightTrigger, 1);
            pad.Axis(VirtualPad.LeftTrigger, 1);
            try
            {
                // Right stick, right trigger and left trigger show up as aim, interaction and
                // utility controls.
                Assert.True(game.WaitUntil(e => e.PlayerControls.aimX > 0.5f && e.PlayerControls.interactionTrigger && e.PlayerControls.utilityAction, 5000));
            }
            finally
            {
                pad.Axis(VirtualPad.RightX, 0);
                // Triggers go back to -1, their rest value, not 0.
                pad.Axis(VirtualPad.RightTrigger, -1);
                pad.Axis(VirtualPad.LeftTrigger, -1);
            }
            // The controls must clear once the triggers are released.
            Assert.True(game.WaitUntil(e => !e.PlayerControls.interactionTrigger && !e.PlayerControls.utilityAction, 5000));
        }

        [Fact]
        public void TouchAim_SwappedControls_LeftFingerLifted_AimStickReturnsToRest()
        {
            // MonoGame's non-public static TouchPanel.AddEvent, picked out by its parameter types;
            // Invoke with a null target since it is static.
            var touch = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic, new[] { typeof(int), typeof(TouchLocationState), typeof(Microsoft.Xna.Framework.Vector2) });
            var aim = game.Do(e =>
            {
                // A VirtualGamepad built just for this test. With SwapControls the aim stick, read
                // as VirtualRightStick, is driven from the left half.
                var pad = new VirtualGamepad(e, e.Input) { Game = e.CurrentSystem, SwapControls = true };
                // A drag to the right on the left half, away from the buttons, then the finger lifts.
                float y = e.Window.ClientBounds.Height / 2f;
                // Touch id 1 goes down at x 100, moves 60 pixels right to 160 and lifts there; an
                // update after each event lets the pad handle each one in its own update.
                foreach (var (state, x) in new[] { (TouchLocationState.Pressed, 100f), (TouchLocationState.Moved, 160f), (TouchLocationState.Released, 160f) })
                {
                    touch.Invoke(null, new object[] { 1, state, new Microsoft.Xna.Framework.Vector2(x, y) });
                    pad.Update();
                }
                // Twenty more updates after the lift, before the stick is read.
                for (int i = 0; i < 20; i++)
                    pad.Update();
                return pad.VirtualRightStick;
            });
            // After the finger lifts, the stick must be back within 0.01 of rest.
            Assert.True(aim.Length() < 0.01f, "aim stick " + aim);
        }

        [Fact]
        public void KeyBinding_TwoKeyCombination_CoversTheOneKeyBindingOfItsKey()
        {
            game.Do(e =>
            {
                // Roar on Control+K and offensive on K share the key K.
                e.Settings.controlsKbMonsterRoar.Value = new KeyCombinationValue(GameKeyCode.LeftControl, GameKeyCode.K);
                e.Settings.controlsKbMonsterOffensive.Value = new KeyCombinationValue(GameKeyCode.K);
                e.Settings.Apply();
            });
            try
            {
                game.Hold(Keys.K, true);
                // K alone gives offensive and not roar.
                Assert.True(game.WaitUntil(e => e.PlayerControls.offensiveAction && !e.PlayerControls.utilityAction, 5000));
                game.Hold(Keys.LeftControl, true);
                // Adding Control gives roar, and the combination turns offensive off.
                Assert.True(game.WaitUntil(e => !e.PlayerControls.offensiveAction && e.PlayerControls.utilityAction, 5000));
            }
            finally
            {
                game.Hold(Keys.K, false);
                game.Hold(Keys.LeftControl, false);
                game.Do(e =>
                {
                    // Both bindings go back to their defaults, and Apply makes the game use them.
                    e.Settings.controlsKbMonsterRoar.RestoreDefaults();
                    e.Settings.controlsKbMonsterOffensive.RestoreDefaults();
                    e.Settings.Apply();
                });
            }
        }
    }

    /// <summary>
    /// A gamepad plugged in as SDL's virtual game controller: SDL reports it to MonoGame like a
    /// real pad (device added, then buttons and axes read through SDL's game controller API), so
    /// GamePad.GetState sees it. Calls run on the game thread, where SDL runs.
    /// </summary>
    sealed class VirtualPad : IDisposable
    {
        // SDL's game controller order for a virtual pad: buttons and axes as SDL numbers them.
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, DPadUp = 11, DPadDown = 12, DPadLeft = 13, DPadRight = 14;
        /// <summary>
        /// Axis numbers in SDL's game controller order; the triggers are axes too.
        /// </summary>
        public const int LeftX = 0, LeftY = 1, RightX = 2, RightY = 3, LeftTrigger = 4, RightTrigger = 5;

        /// <summary>
        /// The Linux shared-object name of SDL2, loaded by DllImport.
        /// </summary>
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_NumJoysticks();
        [DllImport(Sdl)] static extern int SDL_JoystickIsVirtual(int deviceIndex);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern void SDL_JoystickClose(IntPtr joystick);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        readonly EngineFixture game;
        readonly IntPtr joystick;

        public VirtualPad(EngineFixture game)
        {
            this.game = game;
            joystick = game.Do(e =>
            {
                // Type 1 is a game controller with 6 axes, 15 buttons and no hats, enough for the
                // axis constants 0 to 5 and buttons up to 14. SDL returns the new device index, or
                // a negative number on failure.
                int index = SDL_JoystickAttachVirtual(1 /* SDL_JOYSTICK_TYPE_GAMECONTROLLER */, 6, 15, 0);
                Assert.True(index >= 0, "SDL could not attach a virtual joystick");
                // Opening returns SDL's handle to the joystick, checked below against IntPtr.Zero.
                return SDL_JoystickOpen(index);
            });
            Assert.NotEqual(IntPtr.Zero, joystick);
        }

        /// <summary>
        /// SDL takes 1 for pressed and 0 for released.
        /// </summary>
        public void Button(int button, bool down) => game.Do(e => SDL_JoystickSetVirtualButton(joystick, button, (byte)(down ? 1 : 0)));

        /// <summary>value from -1 to 1; SDL's Y axes point down; a trigger rests at -1.</summary>
        public void Axis(int axis, float value) => game.Do(e => SDL_JoystickSetVirtualAxis(joystick, axis, (short)Math.Clamp(value * 32767, -32768, 32767)));

        /// <summary>
        /// Closes this pad's handle, then detaches every virtual joystick SDL lists.
        /// </summary>
        public void Dispose() => game.Do(e =>
        {
            SDL_JoystickClose(joystick);
            // Counting down means a detach, which takes a device out of SDL's list, does not move
            // the indices still to be checked.
            for (int i = SDL_NumJoysticks() - 1; i >= 0; i--)
                if (SDL_JoystickIsVirtual(i) != 0)
                    SDL_JoystickDetachVirtual(i);
        });
    }
}
