/*
 * Names each menu screen with a string key. MenuUI passes these keys to AddState when it registers
 * panels and to Navigate when it opens the main menu, so a screen is reached by the same string it
 * was registered under. Each key is a static readonly field shared by every use.
 */
namespace Monster.Menu
{
    public static class MenuStates
    {
        public static readonly string mainMenu = "main_menu";
        public static readonly string levelMenu = "levelMenu";
        public static readonly string options = "options";
        public static readonly string optionsControls = "options_controls";
        public static readonly string optionsControlsGeneral = "options_controls_general";
        public static readonly string optionsControlsMonsterKb = "options_controls_monster_kb";
        public static readonly string optionsControlsHumanKb = "options_controls_human_kb";
        public static readonly string optionsControlsMonsterPad = "options_controls_monster_pad";
        public static readonly string optionsControlsHumanPad = "options_controls_human_pad";
        public static readonly string optionsVideo = "options_video";
        public static readonly string optionsAudio = "options_audio";
        public static readonly string optionsGameplay = "options_gameplay";
        public static readonly string loadGame = "load_game";
        public static readonly string saveGame = "save_game";
        public static readonly string inGameMenu = "in_game_menu";
    }
}
