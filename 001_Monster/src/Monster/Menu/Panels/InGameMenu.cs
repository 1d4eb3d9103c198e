/*
 * Pause menu panel offering resume, save to last checkpoint, load, options and exit to the main
 * menu, stacked by a centered layout. SelectFirst must be called on open: it selects the first
 * selectable item and disables saving while no last checkpoint exists. Resume only raises the
 * return_to_game event, so whatever listens to the panel's events does the actual unpausing.
 */
using Monster.Common;
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Gameplay;
using Monster.Graphics;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
	public class InGameMenu : MenuPanel
	{
		public readonly MainMenuItem saveButton;

		public InGameMenu(UIStates states, UIManager manager)
			: base(states, manager, "menu_panel")
		{
			AddChild(new MenuLabel(manager, UILocalization.MENU_PAUSE_LABEL));
			AddChild<MainMenuItem>(new MainMenuItem(manager, UILocalization.MENU_PAUSE_RETURN, Return));
			// Kept as a field so SelectFirst can enable or disable it each time the menu opens.
			saveButton = AddChild(new MainMenuItem(manager, UILocalization.MENU_PAUSE_SAVE_LAST_CHECKPOINT, states.CreateNavigate(MenuStates.saveGame)));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_PAUSE_LOAD_GAME, states.CreateNavigate(MenuStates.loadGame)));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_PAUSE_OPTIONS, states.CreateNavigate(MenuStates.options)));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_PAUSE_EXIT_TO_MENU, Exit));
			Layout = new Centered(this, 2);
		}

		public void SelectFirst()
		{
			selectableChildren[0].IsSelected = true;
			saveButton.IsDisabled = manager.Engine.Save.LastCheckpoint == null;
		}

		private void ToggleDebug(UIControl sender, UIEventArgs args)
		{
			manager.Engine.SetDebugInfo(!manager.Engine.isDebugInfo);
			manager.Engine.SetGraphVisible(manager.Engine.isDebugInfo);
		}

		private void Return(UIControl sender, UIEventArgs args)
		{
			Events.Raise("return_to_game", null);
		}

		private void Exit(UIControl sender, UIEventArgs args)
		{
			// Leaves the game world for the main menu without saving.
			manager.Engine.LoadMenu();
		}
	}
}
