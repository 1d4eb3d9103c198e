/*
 * Lets Lua scripts read UI localization strings, identify gamepads, and query, compare and build
 * key-combination values. Every method has the shape of a Lua C function: it takes the state
 * pointer and returns how many results it leaves for Lua. Each getter in tb reads one
 * UILocalization member and hands it to kgo.api.SetObj at index 1. It then reports zero results,
 * so the getters differ only in which member they forward. The GamepadIdentificationBinding and ui
 * methods read their arguments by stack position through bindings.lua and bindings.api, and push a
 * result where they return 1. Each stack-facing method wraps its work in a try block and forwards
 * any exception to a HandleError method, so nothing escapes into the native caller.
 */
using System;
using Monster.Engine.Input;
using Monster.Engine.UI;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        private sealed partial class tb
        {
            /// <summary>
            /// Forwards UILocalization.MENU_OPTIONS_BACK to Lua. It is the template for every
            /// getter in this class: the value is written with SetObj at index 1 rather than
            /// pushed, and the method reports zero results. A new string is added by copying one of
            /// these methods and changing only the member name.
            /// </summary>
            internal int GetMenuOptionsBack(IntPtr state)
            {
                // The try covers both the read of the localization member and the SetObj call, so
                // a failure in either ends in the catch below instead of propagating.
                try
                {
                    // The (object) cast makes overload resolution choose the SetObj overload that
                    // takes object, whatever the member's static type is. A value-typed member
                    // would be boxed here.
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_BACK);
                }
                catch (Exception e)
                {
                    // The exception goes to kgo.HandleError. Control then reaches return 0 unless
                    // HandleError itself throws.
                    kgo.HandleError(e);
                }
                // Under the Lua C-function convention, the returned int counts results left on the
                // stack. Zero means the caller gets no return values from this call, and any value
                // has to come through what SetObj did at index 1.
                return 0;
            }
            /// <summary>
            /// The restore-defaults label follows the Back pattern exactly. Only the UILocalization
            /// member changes.
            /// </summary>
            internal int GetMenuOptionsRestoreDefaults(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_RESTORE_DEFAULTS);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The Apply and Unsaved-changes getters below belong to the same options-screen button
            /// set. They are independent methods, so changing one member's text touches only its
            /// own getter.
            /// </summary>
            internal int GetMenuOptionsApply(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_APPLY);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsUnsavedChanges(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_UNSAVED_CHANGES);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The key-prompt string is fetched as-is. Nothing here formats it or inserts a key
            /// name, so any substitution has to happen after Lua receives it.
            /// </summary>
            internal int GetMenuOptionsKeyPrompt(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_KEY_PROMPT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// First of five gamepad-prompt getters: Xbox, NSwitch, Nintendo, NSPro and PS. None of
            /// them checks which controller is connected. The caller decides which platform's
            /// prompt to ask for.
            /// </summary>
            internal int GetMenuOptionsGamepadPromptXbox(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_XBOX);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// NSwitch and Nintendo are separate UILocalization members with separate getters, so
            /// Lua must call the one it needs.
            /// </summary>
            internal int GetMenuOptionsGamepadPromptNSwitch(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_NSWITCH);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsGamepadPromptNintendo(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_NINTENDO);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The NSPro prompt has its own member and getter alongside the NSwitch and Nintendo
            /// ones.
            /// </summary>
            internal int GetMenuOptionsGamepadPromptNSPro(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_NSPRO);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Last of the gamepad-prompt getters. Like the others, it carries no platform logic of
            /// its own.
            /// </summary>
            internal int GetMenuOptionsGamepadPromptPS(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_PS);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the controls-screen headings: the controls label, the monster and human
            /// sections, the keyboard/mouse and gamepad sections, and the general and compatibility
            /// labels.
            /// </summary>
            internal int GetMenuOptionsControlsLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_CONTROLS_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The monster and human control headings are distinct members, so their text can
            /// differ without affecting each other.
            /// </summary>
            internal int GetMenuOptionsMonsterControls(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_MONSTER_CONTROLS);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsHumanControls(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_HUMAN_CONTROLS);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsKeyboardMouseControls(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_KEYBOARD_MOUSE_CONTROLS);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsGamepadControls(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPAD_CONTROLS);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The general heading and general label are two separate members, each with its own
            /// getter.
            /// </summary>
            internal int GetMenuOptionsControlsGeneral(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_CONTROLS_GENERAL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsControlsGeneralLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_CONTROLS_GENERAL_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The compatibility label is fetched like the other headings. Any compatibility
            /// setting is handled elsewhere; this method only returns text.
            /// </summary>
            internal int GetMenuOptionsControlsCompatibility(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_CONTROLS_COMPATIBILITY);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// First of three vibration labels: Xbox, NSwitch and PS. As with the prompts, choosing
            /// among them is up to the caller.
            /// </summary>
            internal int GetMenuOptionsVibrationXbox(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_VIBRATION_XBOX);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsVibrationNSwitch(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_VIBRATION_NSWITCH);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsVibrationPS(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_VIBRATION_PS);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Keyboard labels for the monster and human sides. Each maps to its own member.
            /// </summary>
            internal int GetMenuOptionsMonsterKbLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_MONSTER_KB_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsHumanKbLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_HUMAN_KB_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Returns only the label text for gamepad smoothing. No smoothing value is read or
            /// changed here.
            /// </summary>
            internal int GetMenuOptionsGamepadSmoothing(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPAD_SMOOTHING);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Gamepad labels for the monster and human sides pair with the keyboard labels above.
            /// </summary>
            internal int GetMenuOptionsMonsterGamepadLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_MONSTER_GAMEPAD_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsHumanGamepadLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_HUMAN_GAMEPAD_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the monster action names: move, look, offensive, defensive, interact,
            /// impersonation, grab, tentacle, grab-tentacle and roar. These getters return label
            /// text only and read no key bindings.
            /// </summary>
            internal int GetControlsMonsterMove(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_MOVE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsMonsterLook(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_LOOK);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsMonsterOffensive(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_OFFENSIVE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsMonsterDefensive(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_DEFENSIVE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsMonsterInteract(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_INTERACT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The impersonation label pairs with the human side's end-impersonation label further
            /// down. They are separate members.
            /// </summary>
            internal int GetControlsMonsterImpersonation(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_IMPERSONATION);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsMonsterGrab(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_GRAB);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsMonsterTentacle(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_TENTACLE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Grab-tentacle is its own member, not a combination of the grab and tentacle strings
            /// built here.
            /// </summary>
            internal int GetControlsMonsterGrabTentacle(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_GRAB_TENTACLE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsMonsterRoar(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_MONSTER_ROAR);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the human action names: move/climb, walk left and right, run, climb up and
            /// down, offensive, defensive, interact, end impersonation and look. They mirror the
            /// monster set through separate members.
            /// </summary>
            internal int GetControlsHumanMoveClimb(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_MOVE_CLIMB);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsHumanWalkLeft(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_WALK_LEFT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsHumanWalkRight(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_WALK_RIGHT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsHumanRun(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_RUN);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsHumanClimbUp(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_CLIMB_UP);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsHumanClimbDown(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_CLIMB_DOWN);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The human offensive and defensive labels are separate from the monster ones of the
            /// same name, so editing one set leaves the other unchanged.
            /// </summary>
            internal int GetControlsHumanOffensive(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_OFFENSIVE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsHumanDefensive(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_DEFENSIVE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsHumanInteract(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_INTERACT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsHumanEndImpersonation(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_END_IMPERSONATION);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetControlsHumanLook(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTROLS_HUMAN_LOOK);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the audio options text: section label, sound volume, music volume and
            /// decompress-on-load. Only strings are returned; no volume or loading setting is
            /// touched.
            /// </summary>
            internal int GetMenuOptionsAudioLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_AUDIO_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsAudioSoundVolume(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_AUDIO_SOUND_VOLUME);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsAudioMusicVolume(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_AUDIO_MUSIC_VOLUME);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsAudioDecompressOnLoad(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_AUDIO_DECOMPRESS_ON_LOAD);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the video options text: section label, resolution, fullscreen, hardware
            /// fullscreen and vsync labels.
            /// </summary>
            internal int GetMenuOptionsVideoLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_VIDEO_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsVideoResolution(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_VIDEO_RESOLUTION);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsVideoFullscreen(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_VIDEO_FULLSCREEN);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The hardware-fullscreen label is a separate member from the plain fullscreen one.
            /// </summary>
            internal int GetMenuOptionsVideoFullscreenHw(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_VIDEO_FULLSCREEN_HW);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsVideoVsync(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_VIDEO_VSYNC);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the gameplay options text: section label, HUD toggle, language and debug-info
            /// labels.
            /// </summary>
            internal int GetMenuOptionsGameplayLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPLAY_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsGameplayHudEnabled(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPLAY_HUD_ENABLED);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The language label comes through the same path as every other string. This getter
            /// does not change the language.
            /// </summary>
            internal int GetMenuOptionsGameplayLanguage(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_GAMEPLAY_LANGUAGE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuOptionsDebugInfoEnabled(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_OPTIONS_DEBUG_INFO_ENABLED);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the pause-menu strings: label, return, toggle debug, save last checkpoint,
            /// load game, options and exit to menu.
            /// </summary>
            internal int GetMenuPauseLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_PAUSE_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuPauseReturn(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_PAUSE_RETURN);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuPauseToggleDebug(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_PAUSE_TOGGLE_DEBUG);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The pause menu's save-last-checkpoint member is distinct from
            /// MENU_SAVE_LAST_CHECKPOINT further down, and each has its own getter.
            /// </summary>
            internal int GetMenuPauseSaveLastCheckpoint(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_PAUSE_SAVE_LAST_CHECKPOINT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuPauseLoadGame(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_PAUSE_LOAD_GAME);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuPauseOptions(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_PAUSE_OPTIONS);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuPauseExitToMenu(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_PAUSE_EXIT_TO_MENU);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the modal popup button labels: OK, Cancel, Yes, No, Apply and Discard. Which
            /// buttons a popup shows is decided outside these methods.
            /// </summary>
            internal int GetModalPopupOk(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MODAL_POPUP_OK);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetModalPopupCancel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MODAL_POPUP_CANCEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetModalPopupYes(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MODAL_POPUP_YES);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetModalPopupNo(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MODAL_POPUP_NO);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The popup Apply label is a different member from MENU_OPTIONS_APPLY at the top, so
            /// the two can be worded differently.
            /// </summary>
            internal int GetModalPopupApply(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MODAL_POPUP_APPLY);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetModalPopupDiscard(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MODAL_POPUP_DISCARD);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the load-menu strings: last checkpoint, label and back.
            /// </summary>
            internal int GetMenuLoadLastCheckpoint(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_LOAD_LAST_CHECKPOINT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuLoadLabel(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_LOAD_LABEL);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuLoadBack(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_LOAD_BACK);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The two confirmation-popup texts, load and new game, are separate members fetched
            /// the same way.
            /// </summary>
            internal int GetPopupLoadAreYouSure(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.POPUP_LOAD_ARE_YOU_SURE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetPopupNewGameAreYouSure(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.POPUP_NEW_GAME_ARE_YOU_SURE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Save-menu strings: last checkpoint and back, followed by the overwrite confirmation.
            /// </summary>
            internal int GetMenuSaveLastCheckpoint(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_SAVE_LAST_CHECKPOINT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuSaveBack(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_SAVE_BACK);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetPopupSaveOverwrite(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.POPUP_SAVE_OVERWRITE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the save-file description strings: checkpoint, backup, quicksave, save slots,
            /// empty, working and unknown time.
            /// </summary>
            internal int GetSavefileCheckpoint(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.SAVEFILE_CHECKPOINT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetSavefileBackup(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.SAVEFILE_BACKUP);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetSavefileQuicksave(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.SAVEFILE_QUICKSAVE);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetSavefileSaveSlots(IntPtr state)
            {
                try
                {
                    // Unlike every other getter here, this call passes the member without an
                    // (object) cast. Overload resolution therefore uses SAVEFILE_SAVE_SLOTS's own
                    // static type, and a different SetObj overload than the other strings use may
                    // run if one matches that type more closely.
                    kgo.api.SetObj(kgo.lua, 1, UILocalization.SAVEFILE_SAVE_SLOTS);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetSavefileEmpty(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.SAVEFILE_EMPTY);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetSavefileWorking(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.SAVEFILE_WORKING);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The unknown-time text is only fetched here. Nothing in this method decides when a
            /// save has an unknown time.
            /// </summary>
            internal int GetSavefileUnknownTime(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.SAVEFILE_UNKNOWN_TIME);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// The single HUD string in this set, fetched the same way as the menu strings.
            /// </summary>
            internal int GetHudButtonHold(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.HUD_BUTTON_HOLD);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Starts the Xbox menu strings: controller disconnected, start game, identified user
            /// and change user. They are plain getters with no account or controller logic.
            /// </summary>
            internal int GetMenuXboxControllerDisconnected(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_XBOX_CONTROLLER_DISCONNECTED);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuXboxStartGame(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_XBOX_START_GAME);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuXboxIdentifiedUser(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_XBOX_IDENTIFIED_USER);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            internal int GetMenuXboxChangeUser(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.MENU_XBOX_CHANGE_USER);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
            /// <summary>
            /// Despite its name, this forwards a UILocalization member like the rest. Nothing is
            /// counted here.
            /// </summary>
            internal int GetContainmentUnitsCount(IntPtr state)
            {
                try
                {
                    kgo.api.SetObj(kgo.lua, 1, (object)UILocalization.CONTAINMENT_UNITS_COUNT);
                }
                catch (Exception e)
                {
                    kgo.HandleError(e);
                }
                return 0;
            }
        }

        /// <summary>
        /// Exposes GamepadIdentification.IdentifyGamepad to Lua. It holds a metatable object that
        /// GetMeta hands back and the owning Bindings, which supplies stack access and error
        /// handling.
        /// </summary>
        private sealed class GamepadIdentificationBinding
        {
            /// <summary>
            /// GetMeta returns this unchanged. Nothing in this class assigns it, so it holds
            /// whatever its creator stored, or the type's default until then.
            /// </summary>
            public Monster.Engine.LuaApi.LuaMeta metaObj;
            /// <summary>
            /// Both the try and the catch of IdentifyGamepad dereference this, so it must be set
            /// before that callback can run.
            /// </summary>
            public Bindings bindings;

            /// <summary>
            /// Plain accessor with no checks. The result is only as valid as the field at the time
            /// of the call.
            /// </summary>
            internal Monster.Engine.LuaApi.LuaMeta GetMeta()
            {
                return metaObj;
            }

            /// <summary>
            /// Takes one integer argument, asks GamepadIdentification to classify it, and pushes
            /// the classification as an integer. It returns 1 for that single result.
            /// </summary>
            internal int IdentifyGamepad(IntPtr state)
            {
                try
                {
                    // CheckInteger reads stack slot 1, and the (int) cast narrows it. If
                    // CheckInteger yields a 64-bit value, then in an unchecked context an
                    // out-of-range number keeps only its low 32 bits, so 4294967297 becomes 1.
                    var result = GamepadIdentification.IdentifyGamepad((int)(bindings.lua.CheckInteger(1)));
                    // The result goes through int and is then widened to long for PushInteger. If
                    // it is an enum, Lua receives its numeric value: a member whose value is 2
                    // arrives as 2.
                    bindings.lua.PushInteger((long)(int)result);
                }
                catch (Exception e)
                {
                    // Errors from reading the argument, from the identification or from the push
                    // all end here and are forwarded to bindings.HandleError.
                    bindings.HandleError(e);
                }
                // One result is reported to Lua, matching the single PushInteger above.
                return 1;
            }
        }

        private sealed partial class ui
        {
            /// <summary>
            /// Returned unchanged by GetMeta. This class never assigns it, so its creator has to
            /// fill it in.
            /// </summary>
            public Monster.Engine.LuaApi.LuaMeta metaObj;
            /// <summary>
            /// Every method below reads arguments and reports errors through this, in both the try
            /// and the catch, so it must be non-null before any of them runs.
            /// </summary>
            public Bindings bindings;

            /// <summary>
            /// Unchecked accessor. It gives back exactly what metaObj holds at call time.
            /// </summary>
            internal Monster.Engine.LuaApi.LuaMeta GetMeta()
            {
                return metaObj;
            }

            /// <summary>
            /// Treats argument 1 as a KeyCombinationValue and argument 2 as a GameKeyCode, then
            /// pushes whether the combination contains that key.
            /// </summary>
            internal unsafe int Contains(IntPtr state)
            {
                try
                {
                    // CheckVal returns a pointer to the value stored for slot 1, which is
                    // reinterpreted as KeyCombinationValue*. The unsafe context is required for
                    // this cast and for the dereference below.
                    var self = (KeyCombinationValue*)(bindings.api.CheckVal(bindings.lua, 1));
                    // The integer is reduced to a 32-bit uint before the enum cast, so no range
                    // check happens here. In an unchecked context, -1 becomes 4294967295 on the
                    // way, and whether the resulting code names a real key is left to Contains.
                    var key = (GameKeyCode)(uint)(bindings.lua.CheckInteger(2));
                    // Because *self is a variable in C#, Contains runs against the stored value
                    // itself rather than a local copy of it.
                    var result = (*self).Contains(key);
                    // The boolean is the single result behind the return 1 below.
                    bindings.lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    // Bad argument types or counts, and any failure inside Contains, are forwarded
                    // to bindings.HandleError.
                    bindings.HandleError(e);
                }
                // One result is reported: the boolean pushed above.
                return 1;
            }

            /// <summary>
            /// Passes the GlyphedString from argument 2 to the combination's AppendToGlyphedString.
            /// Nothing is pushed and 0 is returned, so any effect reaches Lua only through that
            /// object.
            /// </summary>
            internal unsafe int AppendToGlyphedString(IntPtr state)
            {
                try
                {
                    // Same pointer lookup as in Contains. The combination is used in place through
                    // the pointer.
                    var self = (KeyCombinationValue*)(bindings.api.CheckVal(bindings.lua, 1));
                    // CheckObj is asked for a GlyphedString in slot 2. If that check throws, the
                    // exception is forwarded through the catch below.
                    var str = bindings.api.CheckObj<Monster.Graphics.GlyphedString>(bindings.lua, 2);
                    (*self).AppendToGlyphedString(str);
                }
                catch (Exception e)
                {
                    // Failures from either argument check or from the append are routed to
                    // bindings.HandleError.
                    bindings.HandleError(e);
                }
                // Zero results, because the method's effect is on the GlyphedString argument.
                return 0;
            }

            /// <summary>
            /// Compares two KeyCombinationValue arguments with the struct's Equals and pushes the
            /// boolean. Both operands must come through CheckVal.
            /// </summary>
            internal unsafe int EqualsValue(IntPtr state)
            {
                try
                {
                    // The left operand stays a pointer, so Equals is invoked on the stored value
                    // in place.
                    var self = (KeyCombinationValue*)(bindings.api.CheckVal(bindings.lua, 1));
                    // Unlike self, the second operand is dereferenced into a local copy, which
                    // matches Equals taking its argument by value. Changes to this local would not
                    // reach the stored value.
                    var other = (*(KeyCombinationValue*)(bindings.api.CheckVal(bindings.lua, 2)));
                    // With a KeyCombinationValue argument, overload resolution prefers an Equals
                    // taking that exact type if one exists. Otherwise it falls back to
                    // object.Equals, boxing the copy.
                    var result = (*self).Equals(other);
                    // The comparison result is the single value behind return 1.
                    bindings.lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    // Errors from either CheckVal or from Equals are forwarded to
                    // bindings.HandleError.
                    bindings.HandleError(e);
                }
                // One result reported: the pushed boolean.
                return 1;
            }

            /// <summary>
            /// Builds a KeyCombinationValue from two key codes and writes it straight into the
            /// storage that CheckMeta and GetVal locate for argument 1. It returns 0, so Lua
            /// receives no result from this call.
            /// </summary>
            internal unsafe int New(IntPtr state)
            {
                try
                {
                    // Filled by CheckMeta as an out parameter. It tells GetVal which slot to
                    // return.
                    int index;
                    // Argument 1 must pass CheckMeta. The returned meta and index together locate
                    // where the new value is written.
                    var meta = bindings.api.CheckMeta(bindings.lua, 1, out index);
                    // The first key code is read from slot 2 with the same uint narrowing as
                    // Contains, so no range check is made here.
                    var key1 = (GameKeyCode)(uint)(bindings.lua.CheckInteger(2));
                    // The second key code is read from slot 3. Both must be present, and they
                    // reach the constructor in order: key1, then key2.
                    var key2 = (GameKeyCode)(uint)(bindings.lua.CheckInteger(3));
                    *(KeyCombinationValue*)meta.GetVal(index) = new KeyCombinationValue(key1, key2);
                }
                catch (Exception e)
                {
                    // Errors from CheckMeta, either key read or the write through GetVal's pointer
                    // are forwarded to bindings.HandleError.
                    bindings.HandleError(e);
                }
                // Zero results. The new value exists only in the storage GetVal pointed to.
                return 0;
            }
        }
    }
}
