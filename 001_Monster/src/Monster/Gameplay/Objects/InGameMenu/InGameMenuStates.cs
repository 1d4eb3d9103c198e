/*
 * Builds the in-game menu's state set, registering the main panel plus the load, save, options and
 * control, audio, video and gameplay settings panels under MenuStates keys, each sharing this
 * state set and the same UI manager. The settings panels also share one AllConfigFieldValues.
 * Initialization opens the main panel and selects its first control. Leaving the menu, through the
 * main panel's return_to_game event or a back navigation with a null state, disables the current
 * system's in-game menu and forces a garbage collection.
 */
using Monster.Engine.UI;
using Monster.Engine.Input;
using Monster.Menu;
using Monster.Menu.Panels;

namespace Monster.Gameplay.Objects.InGameMenu
{
	public class InGameMenuStates : UIStates
	{
		readonly Menu.Panels.InGameMenu mainMenu;
		readonly UIManager manager;
		public InGameMenuStates(AllConfigFieldValues fieldValues, UIManager manager)
		{
			this.manager = manager;
			this.stylesheet = new GameUIStyle(manager);
			
			mainMenu = new Menu.Panels.InGameMenu(this, manager);
			// The main panel raising return_to_game closes the menu through OnReturnToGame.
			mainMenu.Events.AddListener("return_to_game", OnReturnToGame);
			AddState(MenuStates.inGameMenu, mainMenu);
			
			AddState(MenuStates.loadGame, new LoadGame(this, manager));
			AddState(MenuStates.saveGame, new SaveGame(this, manager));
			AddState(MenuStates.options, new Options(this, manager));
			AddState(MenuStates.optionsControls, new OptionsControls(this, manager));
			
			AddState(MenuStates.optionsControlsGeneral, new OptionsControlsGeneral(fieldValues, this, manager));
			// The monster and human binding panels are each built twice, once per input type,
			// giving four separate states.
			AddState(MenuStates.optionsControlsMonsterKb, new OptionsControlsMonster(fieldValues, this, manager, InputType.KEYBOARD_AND_MOUSE));
			AddState(MenuStates.optionsControlsHumanKb, new OptionsControlsHuman(fieldValues, this, manager, InputType.KEYBOARD_AND_MOUSE));
			AddState(MenuStates.optionsControlsMonsterPad, new OptionsControlsMonster(fieldValues, this, manager, InputType.GAMEPAD));
			AddState(MenuStates.optionsControlsHumanPad, new OptionsControlsHuman(fieldValues, this, manager, InputType.GAMEPAD));
			
			AddState(MenuStates.optionsAudio, new OptionsAudio(fieldValues, this, manager));
			AddState(MenuStates.optionsVideo, new OptionsVideo(fieldValues, this, manager));
			AddState(MenuStates.optionsGameplay, new OptionsGameplay(fieldValues, this, manager));
		}
		
		public void OnReturnToGame(UIControl control, UIEventArgs args)
		{
			manager.Engine.CurrentSystem.InGameMenu.SetEnabled(false);
			manager.Engine.ForceGCCollect();
		}
		
		public override void OnNavigateBack(UIControl backState)
		{
			// Only a null backState closes the menu; any other value does nothing here. This path
			// also calls ExpectFPSHiccup, which OnReturnToGame does not.
			if (backState == null)
			{
				manager.Engine.CurrentSystem.InGameMenu.SetEnabled(false);
				manager.Engine.ForceGCCollect();
				manager.Engine.ExpectFPSHiccup();
			}
		}
		
		public override void OnInitialize()
		{
			// Navigation comes first so that SelectFirst acts on a panel that is already shown.
			Navigate(MenuStates.inGameMenu);
			mainMenu.SelectFirst();
		}
	}
}
