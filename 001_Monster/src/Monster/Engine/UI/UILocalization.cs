/*
 * Holds the user interface's localization keys as shared LocToken values, grouped by screen:
 * splash loading, main and options menus, control bindings, pause menu, modal popup buttons, load
 * and save screens, controller and user prompts, and the purchase screen. Each token is made once
 * by LocToken.Create from a lowercase string key. The numbered save slot labels sit in an array so
 * a slot index can pick its label. UIManager.ShowKeyPrompt takes a LocToken as the action label it
 * shows.
 */
namespace Monster.Engine.UI
{
    /// <summary>
    /// Every field is static readonly, so each token is created once, in declaration order, before
    /// any field is first read, and the reference cannot be reassigned later. Every single-token
    /// field passes its own name in lower case as the key: MENU_OPTIONS_APPLY uses
    /// "menu_options_apply". A new entry that keeps this pattern can be found from either the field
    /// name or the key.
    /// </summary>
    public static class UILocalization
    {
        /// <summary>
        /// The splash keys are declared in the order of the loading steps their names describe, but
        /// nothing in this class ties that order to the order in which loading runs. The audio step
        /// has a separate progress key, distinct from the plain audio key.
        /// </summary>
        public static readonly LocToken SPLASH_LOADING = LocToken.Create("splash_loading");
        public static readonly LocToken SPLASH_LOADING_AUDIO = LocToken.Create("splash_loading_audio");
        public static readonly LocToken SPLASH_LOADING_AUDIO_PROGRESS = LocToken.Create("splash_loading_audio_progress");
        public static readonly LocToken SPLASH_INITIALIZING_SYSTEMS = LocToken.Create("splash_initializing_systems");
        public static readonly LocToken SPLASH_LOADING_SPRITE_TEX = LocToken.Create("splash_loading_sprite_tex");
        public static readonly LocToken SPLASH_LOADING_CHARACTER_ANIMS = LocToken.Create("splash_loading_character_anims");
        public static readonly LocToken SPLASH_LOADING_LEVEL_TEX = LocToken.Create("splash_loading_level_tex");
        public static readonly LocToken SPLASH_LOADING_LEVEL = LocToken.Create("splash_loading_level");
        public static readonly LocToken SPLASH_FINALIZING = LocToken.Create("splash_finalizing");
        /// <summary>
        /// Platform sign-in uses two keys, one for the attempt and one for the failure text, kept
        /// apart from the generic loading steps.
        /// </summary>
        public static readonly LocToken SPLASH_PLATFORM_AUTH = LocToken.Create("splash_platform_auth");
        public static readonly LocToken SPLASH_PLATFORM_AUTH_FAILED = LocToken.Create("splash_platform_auth_failed");
        public static readonly LocToken SPLASH_FINISHED_LOADING = LocToken.Create("splash_finished_loading");

        /// <summary>
        /// The main menu has separate keys for continue, load game and demo, so translators can
        /// word each entry independently.
        /// </summary>
        public static readonly LocToken MENU_NEW_GAME = LocToken.Create("menu_new_game");
        public static readonly LocToken MENU_CONTINUE = LocToken.Create("menu_continue");
        public static readonly LocToken MENU_CREDITS = LocToken.Create("menu_credits");
        public static readonly LocToken MENU_DEMO = LocToken.Create("menu_demo");
        public static readonly LocToken MENU_OPTIONS = LocToken.Create("menu_options");
        public static readonly LocToken MENU_LOAD_GAME = LocToken.Create("menu_load_game");
        public static readonly LocToken MENU_EXIT = LocToken.Create("menu_exit");

        /// <summary>
        /// The options keys ending in _LABEL sit beside the entry keys of the same section as their
        /// own tokens, separate from the buttons that use similar names.
        /// </summary>
        public static readonly LocToken MENU_OPTIONS_LABEL = LocToken.Create("menu_options_label");
        public static readonly LocToken MENU_OPTIONS_CONTROLS = LocToken.Create("menu_options_controls");
        public static readonly LocToken MENU_OPTIONS_VIDEO = LocToken.Create("menu_options_video");
        public static readonly LocToken MENU_OPTIONS_AUDIO = LocToken.Create("menu_options_audio");
        public static readonly LocToken MENU_OPTIONS_GAMEPLAY = LocToken.Create("menu_options_gameplay");
        public static readonly LocToken MENU_OPTIONS_BACK = LocToken.Create("menu_options_back");
        public static readonly LocToken MENU_OPTIONS_RESTORE_DEFAULTS = LocToken.Create("menu_options_restore_defaults");
        public static readonly LocToken MENU_OPTIONS_APPLY = LocToken.Create("menu_options_apply");
        public static readonly LocToken MENU_OPTIONS_UNSAVED_CHANGES = LocToken.Create("menu_options_unsaved_changes");
        public static readonly LocToken MENU_OPTIONS_KEY_PROMPT = LocToken.Create("menu_options_key_prompt");
        /// <summary>
        /// The gamepad prompt comes in five variants, selected by the suffixes XBOX, NSWITCH,
        /// NINTENDO, NSPRO and PS. Nothing here maps a ControllerVendorCode to a suffix, so code
        /// that picks a variant must choose among these five tokens itself.
        /// </summary>
        public static readonly LocToken MENU_OPTIONS_GAMEPAD_PROMPT_XBOX = LocToken.Create("menu_options_gamepad_prompt_xbox");
        public static readonly LocToken MENU_OPTIONS_GAMEPAD_PROMPT_NSWITCH = LocToken.Create("menu_options_gamepad_prompt_nswitch");
        public static readonly LocToken MENU_OPTIONS_GAMEPAD_PROMPT_NINTENDO = LocToken.Create("menu_options_gamepad_prompt_nintendo");
        public static readonly LocToken MENU_OPTIONS_GAMEPAD_PROMPT_NSPRO = LocToken.Create("menu_options_gamepad_prompt_nspro");
        public static readonly LocToken MENU_OPTIONS_GAMEPAD_PROMPT_PS = LocToken.Create("menu_options_gamepad_prompt_ps");

        /// <summary>
        /// The controls screen separates the monster and human sets, and within each set the
        /// keyboard-and-mouse and gamepad sections, each with its own _LABEL key.
        /// </summary>
        public static readonly LocToken MENU_OPTIONS_CONTROLS_LABEL = LocToken.Create("menu_options_controls_label");
        public static readonly LocToken MENU_OPTIONS_MONSTER_CONTROLS = LocToken.Create("menu_options_monster_controls");
        public static readonly LocToken MENU_OPTIONS_HUMAN_CONTROLS = LocToken.Create("menu_options_human_controls");
        public static readonly LocToken MENU_OPTIONS_KEYBOARD_MOUSE_CONTROLS = LocToken.Create("menu_options_keyboard_mouse_controls");
        public static readonly LocToken MENU_OPTIONS_GAMEPAD_CONTROLS = LocToken.Create("menu_options_gamepad_controls");
        public static readonly LocToken MENU_OPTIONS_CONTROLS_GENERAL = LocToken.Create("menu_options_controls_general");
        public static readonly LocToken MENU_OPTIONS_CONTROLS_GENERAL_LABEL = LocToken.Create("menu_options_controls_general_label");
        public static readonly LocToken MENU_OPTIONS_CONTROLS_COMPATIBILITY = LocToken.Create("menu_options_controls_compatibility");
        /// <summary>
        /// Vibration has only three suffix variants: XBOX, NSWITCH and PS. A lookup that uses the
        /// NINTENDO or NSPRO suffix from the prompt keys above finds no vibration token here.
        /// </summary>
        public static readonly LocToken MENU_OPTIONS_VIBRATION_XBOX = LocToken.Create("menu_options_vibration_xbox");
        public static readonly LocToken MENU_OPTIONS_VIBRATION_NSWITCH = LocToken.Create("menu_options_vibration_nswitch");
        public static readonly LocToken MENU_OPTIONS_VIBRATION_PS = LocToken.Create("menu_options_vibration_ps");
        public static readonly LocToken MENU_OPTIONS_MONSTER_KB_LABEL = LocToken.Create("menu_options_monster_kb_label");
        public static readonly LocToken MENU_OPTIONS_HUMAN_KB_LABEL = LocToken.Create("menu_options_human_kb_label");
        public static readonly LocToken MENU_OPTIONS_GAMEPAD_SMOOTHING = LocToken.Create("menu_options_gamepad_smoothing");
        public static readonly LocToken MENU_OPTIONS_MONSTER_GAMEPAD_LABEL = LocToken.Create("menu_options_monster_gamepad_label");
        public static readonly LocToken MENU_OPTIONS_HUMAN_GAMEPAD_LABEL = LocToken.Create("menu_options_human_gamepad_label");

        /// <summary>
        /// Monster actions include GRAB, TENTACLE and the combined GRAB_TENTACLE as three
        /// independent keys. The combined label is its own string and is not built from the other
        /// two.
        /// </summary>
        public static readonly LocToken CONTROLS_MONSTER_MOVE = LocToken.Create("controls_monster_move");
        public static readonly LocToken CONTROLS_MONSTER_LOOK = LocToken.Create("controls_monster_look");
        public static readonly LocToken CONTROLS_MONSTER_OFFENSIVE = LocToken.Create("controls_monster_offensive");
        public static readonly LocToken CONTROLS_MONSTER_DEFENSIVE = LocToken.Create("controls_monster_defensive");
        public static readonly LocToken CONTROLS_MONSTER_INTERACT = LocToken.Create("controls_monster_interact");
        public static readonly LocToken CONTROLS_MONSTER_IMPERSONATION = LocToken.Create("controls_monster_impersonation");
        public static readonly LocToken CONTROLS_MONSTER_GRAB = LocToken.Create("controls_monster_grab");
        public static readonly LocToken CONTROLS_MONSTER_TENTACLE = LocToken.Create("controls_monster_tentacle");
        public static readonly LocToken CONTROLS_MONSTER_GRAB_TENTACLE = LocToken.Create("controls_monster_grab_tentacle");
        public static readonly LocToken CONTROLS_MONSTER_ROAR = LocToken.Create("controls_monster_roar");

        /// <summary>
        /// The human set likewise has a combined MOVE_CLIMB key beside the separate walk, run and
        /// climb keys, so the combined text must be translated on its own.
        /// </summary>
        public static readonly LocToken CONTROLS_HUMAN_MOVE_CLIMB = LocToken.Create("controls_human_move_climb");
        public static readonly LocToken CONTROLS_HUMAN_WALK_LEFT = LocToken.Create("controls_human_walk_left");
        public static readonly LocToken CONTROLS_HUMAN_WALK_RIGHT = LocToken.Create("controls_human_walk_right");
        public static readonly LocToken CONTROLS_HUMAN_RUN = LocToken.Create("controls_human_run");
        public static readonly LocToken CONTROLS_HUMAN_CLIMB_UP = LocToken.Create("controls_human_climb_up");
        public static readonly LocToken CONTROLS_HUMAN_CLIMB_DOWN = LocToken.Create("controls_human_climb_down");
        public static readonly LocToken CONTROLS_HUMAN_OFFENSIVE = LocToken.Create("controls_human_offensive");
        public static readonly LocToken CONTROLS_HUMAN_DEFENSIVE = LocToken.Create("controls_human_defensive");
        public static readonly LocToken CONTROLS_HUMAN_INTERACT = LocToken.Create("controls_human_interact");
        public static readonly LocToken CONTROLS_HUMAN_END_IMPERSONATION = LocToken.Create("controls_human_end_impersonation");
        public static readonly LocToken CONTROLS_HUMAN_LOOK = LocToken.Create("controls_human_look");

        /// <summary>
        /// The audio, video and gameplay option entries follow, each section led by its own _LABEL
        /// key. MENU_OPTIONS_DEBUG_INFO_ENABLED lacks the GAMEPLAY infix that the other gameplay
        /// entries carry, but its key still follows the lowercase-name rule.
        /// </summary>
        public static readonly LocToken MENU_OPTIONS_AUDIO_LABEL = LocToken.Create("menu_options_audio_label");
        public static readonly LocToken MENU_OPTIONS_AUDIO_SOUND_VOLUME = LocToken.Create("menu_options_audio_sound_volume");
        public static readonly LocToken MENU_OPTIONS_AUDIO_MUSIC_VOLUME = LocToken.Create("menu_options_audio_music_volume");
        public static readonly LocToken MENU_OPTIONS_AUDIO_DECOMPRESS_ON_LOAD = LocToken.Create("menu_options_audio_decompress_on_load");
        public static readonly LocToken MENU_OPTIONS_VIDEO_LABEL = LocToken.Create("menu_options_video_label");
        public static readonly LocToken MENU_OPTIONS_VIDEO_RESOLUTION = LocToken.Create("menu_options_video_resolution");
        public static readonly LocToken MENU_OPTIONS_VIDEO_FULLSCREEN = LocToken.Create("menu_options_video_fullscreen");
        public static readonly LocToken MENU_OPTIONS_VIDEO_FULLSCREEN_HW = LocToken.Create("menu_options_video_fullscreen_hw");
        public static readonly LocToken MENU_OPTIONS_VIDEO_VSYNC = LocToken.Create("menu_options_video_vsync");
        public static readonly LocToken MENU_OPTIONS_GAMEPLAY_LABEL = LocToken.Create("menu_options_gameplay_label");
        public static readonly LocToken MENU_OPTIONS_GAMEPLAY_HUD_ENABLED = LocToken.Create("menu_options_gameplay_hud_enabled");
        public static readonly LocToken MENU_OPTIONS_GAMEPLAY_LANGUAGE = LocToken.Create("menu_options_gameplay_language");
        public static readonly LocToken MENU_OPTIONS_DEBUG_INFO_ENABLED = LocToken.Create("menu_options_debug_info_enabled");

        /// <summary>
        /// The pause menu keys repeat several main menu actions, such as load game and options,
        /// under their own menu_pause_ keys, so pause texts can differ from the main menu texts.
        /// </summary>
        public static readonly LocToken MENU_PAUSE_LABEL = LocToken.Create("menu_pause_label");
        public static readonly LocToken MENU_PAUSE_RETURN = LocToken.Create("menu_pause_return");
        public static readonly LocToken MENU_PAUSE_TOGGLE_DEBUG = LocToken.Create("menu_pause_toggle_debug");
        public static readonly LocToken MENU_PAUSE_SAVE_LAST_CHECKPOINT = LocToken.Create("menu_pause_save_last_checkpoint");
        public static readonly LocToken MENU_PAUSE_LOAD_GAME = LocToken.Create("menu_pause_load_game");
        public static readonly LocToken MENU_PAUSE_OPTIONS = LocToken.Create("menu_pause_options");
        public static readonly LocToken MENU_PAUSE_EXIT_TO_MENU = LocToken.Create("menu_pause_exit_to_menu");

        /// <summary>
        /// Button captions for modal popups: OK, cancel, yes, no, apply and discard. Each caption
        /// is one token, and a popup that shows two buttons uses two of these.
        /// </summary>
        public static readonly LocToken MODAL_POPUP_OK = LocToken.Create("modal_popup_ok");
        public static readonly LocToken MODAL_POPUP_CANCEL = LocToken.Create("modal_popup_cancel");
        public static readonly LocToken MODAL_POPUP_YES = LocToken.Create("modal_popup_yes");
        public static readonly LocToken MODAL_POPUP_NO = LocToken.Create("modal_popup_no");
        public static readonly LocToken MODAL_POPUP_APPLY = LocToken.Create("modal_popup_apply");
        public static readonly LocToken MODAL_POPUP_DISCARD = LocToken.Create("modal_popup_discard");

        /// <summary>
        /// Load and save screens, plus the confirmation texts for loading, starting a new game and
        /// overwriting a save.
        /// </summary>
        public static readonly LocToken MENU_LOAD_LAST_CHECKPOINT = LocToken.Create("menu_load_last_checkpoint");
        public static readonly LocToken MENU_LOAD_LABEL = LocToken.Create("menu_load_label");
        public static readonly LocToken MENU_LOAD_BACK = LocToken.Create("menu_load_back");
        public static readonly LocToken POPUP_LOAD_ARE_YOU_SURE = LocToken.Create("popup_load_are_you_sure");
        public static readonly LocToken POPUP_NEW_GAME_ARE_YOU_SURE = LocToken.Create("popup_new_game_are_you_sure");
        public static readonly LocToken MENU_SAVE_LAST_CHECKPOINT = LocToken.Create("menu_save_last_checkpoint");
        public static readonly LocToken MENU_SAVE_BACK = LocToken.Create("menu_save_back");
        public static readonly LocToken POPUP_SAVE_OVERWRITE = LocToken.Create("popup_save_overwrite");

        /// <summary>
        /// Fixed labels for the checkpoint, backup and quicksave files, kept apart from the
        /// numbered slots below.
        /// </summary>
        public static readonly LocToken SAVEFILE_CHECKPOINT = LocToken.Create("savefile_checkpoint");
        public static readonly LocToken SAVEFILE_BACKUP = LocToken.Create("savefile_backup");
        public static readonly LocToken SAVEFILE_QUICKSAVE = LocToken.Create("savefile_quicksave");
        /// <summary>
        /// The slot labels are indexed from zero while their keys count from one: index 0 gives
        /// "savefile_save_1" and index 7 gives "savefile_save_8". The array has eight entries, so
        /// an index of 8 or more, or a negative index, throws IndexOutOfRangeException.
        /// </summary>
        public static readonly LocToken[] SAVEFILE_SAVE_SLOTS = new LocToken[]
        {
            LocToken.Create("savefile_save_1"),
            LocToken.Create("savefile_save_2"),
            LocToken.Create("savefile_save_3"),
            LocToken.Create("savefile_save_4"),
            LocToken.Create("savefile_save_5"),
            LocToken.Create("savefile_save_6"),
            LocToken.Create("savefile_save_7"),
            LocToken.Create("savefile_save_8"),
        };
        /// <summary>
        /// Placeholder keys for a slot with no save, a slot being worked on, and a save whose time
        /// is not known.
        /// </summary>
        public static readonly LocToken SAVEFILE_EMPTY = LocToken.Create("savefile_empty");
        public static readonly LocToken SAVEFILE_WORKING = LocToken.Create("savefile_working");
        public static readonly LocToken SAVEFILE_UNKNOWN_TIME = LocToken.Create("savefile_unknown_time");

        /// <summary>
        /// The single HUD key for the text shown when a button must be held.
        /// </summary>
        public static readonly LocToken HUD_BUTTON_HOLD = LocToken.Create("hud_button_hold");

        /// <summary>
        /// User and controller prompt keys: a disconnected controller, start game, the identified
        /// user and change user.
        /// </summary>
        public static readonly LocToken MENU_XBOX_CONTROLLER_DISCONNECTED = LocToken.Create("menu_xbox_controller_disconnected");
        public static readonly LocToken MENU_XBOX_START_GAME = LocToken.Create("menu_xbox_start_game");
        public static readonly LocToken MENU_XBOX_IDENTIFIED_USER = LocToken.Create("menu_xbox_identified_user");
        public static readonly LocToken MENU_XBOX_CHANGE_USER = LocToken.Create("menu_xbox_change_user");

        /// <summary>
        /// The single key for the containment unit counter text.
        /// </summary>
        public static readonly LocToken CONTAINMENT_UNITS_COUNT = LocToken.Create("containment_units_count");

        /// <summary>
        /// The purchase screen of the mobile build (PurchaseScreen.cs).
        /// </summary>
        public static readonly LocToken MENU_PURCHASE_MOBILE = LocToken.Create("menu_purchase_mobile");
        /// <summary>
        /// Purchase screen keys: the header, the DLC prompt, four buttons, and separate success and
        /// error messages for buying and for restoring.
        /// </summary>
        public static readonly LocToken PURCHASE_SCREEN_HEADER = LocToken.Create("purchase_screen_header");
        public static readonly LocToken PURCHASE_SCREEN_DLC_PROMPT = LocToken.Create("purchase_screen_dlc_prompt");
        public static readonly LocToken PURCHASE_SCREEN_BUY_BUTTON = LocToken.Create("purchase_screen_buy_button");
        public static readonly LocToken PURCHASE_SCREEN_LATER_BUTTON = LocToken.Create("purchase_screen_later_button");
        public static readonly LocToken PURCHASE_SCREEN_NO_THANKS_BUTTON = LocToken.Create("purchase_screen_no_thanks_button");
        public static readonly LocToken PURCHASE_SCREEN_RESTORE_BUTTON = LocToken.Create("purchase_screen_restore_button");
        public static readonly LocToken PURCHASE_SUCCESS_MESSAGE = LocToken.Create("purchase_success_message");
        public static readonly LocToken PURCHASE_ERROR_MESSAGE = LocToken.Create("purchase_error_message");
        public static readonly LocToken RESTORE_ERROR_MESSAGE = LocToken.Create("restore_error_message");
        /// <summary>
        /// The pre-purchase message is split into four numbered keys plus a start-demo key. Each
        /// part is a separate token, so the joining and ordering of the parts happen wherever they
        /// are shown.
        /// </summary>
        public static readonly LocToken PRE_PURCHASE_PART1 = LocToken.Create("pre_purchase_part1");
        public static readonly LocToken PRE_PURCHASE_PART2 = LocToken.Create("pre_purchase_part2");
        public static readonly LocToken PRE_PURCHASE_PART3 = LocToken.Create("pre_purchase_part3");
        public static readonly LocToken PRE_PURCHASE_PART4 = LocToken.Create("pre_purchase_part4");
        public static readonly LocToken PRE_PURCHASE_START_DEMO = LocToken.Create("pre_purchase_start_demo");
        /// <summary>
        /// Notification title and description keys. The description key string matches its field
        /// name letter for letter, so a translation entry must use "notification_decription"
        /// exactly.
        /// </summary>
        public static readonly LocToken NOTIFICATION_TITLE = LocToken.Create("notification_title");
        public static readonly LocToken NOTIFICATION_DECRIPTION = LocToken.Create("notification_decription");
    }
}
