/*
 * Empty menu panel in the "menu_panel" style, with no children and no layout.
 */
using Monster.Engine.UI;
using Monster.Menu.Controls;

namespace Monster.Menu.Panels
{
	public class LevelMenu : MenuPanel
	{
		public LevelMenu(UIStates states, UIManager manager)
			: base(states, manager, "menu_panel")
		{
		}
	}
}
