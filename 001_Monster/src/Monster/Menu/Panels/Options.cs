/*
 * Options hub panel: a title label, entries that navigate to the controls, video, audio and
 * gameplay sub-panels, and a back item that returns to the previous state. The items are stacked
 * by a centered layout, the same way as the other menu panels.
 */
using Monster.Engine.UI;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
	public class Options : MenuPanel
	{
		public Options(UIStates states, UIManager manager)
			: base(states, manager, "menu_panel")
		{
			AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_LABEL));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_OPTIONS_CONTROLS, states.CreateNavigate(MenuStates.optionsControls)));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_OPTIONS_VIDEO, states.CreateNavigate(MenuStates.optionsVideo)));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_OPTIONS_AUDIO, states.CreateNavigate(MenuStates.optionsAudio)));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_OPTIONS_GAMEPLAY, states.CreateNavigate(MenuStates.optionsGameplay)));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_OPTIONS_BACK, states.CreateBack()));
			Layout = new Centered(this, 2);
		}
	}
}
