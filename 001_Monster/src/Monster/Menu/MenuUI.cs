/*
 * Builds the menu state machine by registering one panel per MenuStates key, passing the shared
 * UIManager and, for settings panels, the config field values. Keyboard and gamepad control
 * screens reuse the same panel classes and differ only by InputType. On initialization it opens
 * the main menu, and MenuWorld installs this object once the theme's intro completes.
 */
using Monster.Engine.UI;
using Monster.Menu.Panels;

namespace Monster.Menu
{
    public class MenuUI : UIStates
    {
        /// <summary>
        /// Kept so IsMainMenu can compare the current state with this instance.
        /// </summary>
        readonly MainMenu mainMenu;

        public MenuUI(
            AllConfigFieldValues fieldValues,
            UIManager manager)
        {
            mainMenu = new MainMenu(this, manager);
            AddState(MenuStates.mainMenu, mainMenu);
            AddState(MenuStates.levelMenu, new LevelMenu(this, manager));
            AddState(MenuStates.options, new Options(this, manager));
            AddState(MenuStates.optionsControls, new OptionsControls(this, manager));
            AddState(MenuStates.optionsControlsGeneral, new OptionsControlsGeneral(fieldValues, this, manager));
            AddState(MenuStates.optionsControlsMonsterKb, new OptionsControlsMonster(fieldValues, this, manager, Engine.Input.InputType.KEYBOARD_AND_MOUSE));
            AddState(MenuStates.optionsControlsHumanKb, new OptionsControlsHuman(fieldValues, this, manager, Engine.Input.InputType.KEYBOARD_AND_MOUSE));
            AddState(MenuStates.optionsControlsMonsterPad, new OptionsControlsMonster(fieldValues, this, manager, Engine.Input.InputType.GAMEPAD));
            AddState(MenuStates.optionsControlsHumanPad, new OptionsControlsHuman(fieldValues, this, manager, Engine.Input.InputType.GAMEPAD));
            AddState(MenuStates.optionsAudio, new OptionsAudio(fieldValues, this, manager));
            AddState(MenuStates.optionsVideo, new OptionsVideo(fieldValues, this, manager));
            AddState(MenuStates.optionsGameplay, new OptionsGameplay(fieldValues, this, manager));
            AddState(MenuStates.loadGame, new LoadGame(this, manager));
        }

        public bool IsMainMenu => State == mainMenu;

        public override void OnInitialize()
        {
            Navigate(MenuStates.mainMenu);
        }

        /// <summary>
        /// Going back needs no extra handling here.
        /// </summary>
        public override void OnNavigateBack(UIControl backState)
        {

        }
    }
}
