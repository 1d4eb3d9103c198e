/*
 * Submenu button styled from the stylesheet's "sub_menu_item" entries, one per state plus a sound
 * style, looked up in the manager's current context; the action and selection logic come from
 * Button.
 */
using Monster.Engine.UI;
using Monster.Engine.UI.BasicControls;

namespace Monster.Menu.Controls
{
    public class SubMenuItem : Button
    {
        public SubMenuItem(UIManager manager, Engine.LocToken caption, UIEventHandler action) : base(manager, caption, action)
        {
        }

        protected override void LoadStyles(Stylesheet stylesheet)
        {
            regularStyle = stylesheet.GetStyle("sub_menu_item", manager.context);
            selectedStyle = stylesheet.GetStyle("sub_menu_item_selected", manager.context);
            activeStyle = stylesheet.GetStyle("sub_menu_item_active", manager.context);
            disabledStyle = stylesheet.GetStyle("sub_menu_item_disabled", manager.context);
            soundStyle = stylesheet.GetSoundStyle("sub_menu_item_sounds", manager.context);
        }
    }
}
