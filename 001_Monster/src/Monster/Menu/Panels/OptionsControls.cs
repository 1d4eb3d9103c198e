/*
 * Controls hub page that edits no settings itself. It lists navigation entries under headings, and
 * each entry leads to the general page or to the monster or human binding page for keyboard and
 * mouse or for gamepad.
 */
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
	public class OptionsControls : MenuPanel
	{
		public OptionsControls(UIStates states, UIManager manager)
		: base(states, manager, "menu_panel")
		{
			AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_CONTROLS_LABEL));
			AddChild(new MenuItem(manager, UILocalization.MENU_OPTIONS_CONTROLS_GENERAL, states.CreateNavigate(MenuStates.optionsControlsGeneral)));

			// A label with the empty token acts as a blank spacer row between the groups.
			AddChild(new MenuLabel(manager, LocToken.EMPTY));
			AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_KEYBOARD_MOUSE_CONTROLS));
			AddChild(new MenuItem(manager, UILocalization.MENU_OPTIONS_MONSTER_CONTROLS, states.CreateNavigate(MenuStates.optionsControlsMonsterKb)));
			AddChild(new MenuItem(manager, UILocalization.MENU_OPTIONS_HUMAN_CONTROLS, states.CreateNavigate(MenuStates.optionsControlsHumanKb)));

			AddChild(new MenuLabel(manager, LocToken.EMPTY));
			AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_GAMEPAD_CONTROLS));
			// The gamepad group reuses the monster and human tokens from the keyboard group; only
			// the target state differs.
			AddChild(new MenuItem(manager, UILocalization.MENU_OPTIONS_MONSTER_CONTROLS, states.CreateNavigate(MenuStates.optionsControlsMonsterPad)));
			AddChild(new MenuItem(manager, UILocalization.MENU_OPTIONS_HUMAN_CONTROLS, states.CreateNavigate(MenuStates.optionsControlsHumanPad)));

			AddChild(new MenuLabel(manager, LocToken.EMPTY));
			// Back leaves through states.CreateBack rather than naming a target state.
			AddChild(new MenuItem(manager, UILocalization.MENU_OPTIONS_BACK, states.CreateBack()));
			Layout = new Centered(this, 2, 0);
		}

	}
}
