/*
 * Menu button styled from the stylesheet's "menu_item" entries for each state and its sound style,
 * all looked up in the manager's context; otherwise it acts as the base Button.
 */
using Monster.Engine.UI;
using Monster.Engine.UI.BasicControls;

namespace Monster.Menu.Controls
{
    public class MenuItem : Button
    {
        public MenuItem(UIManager manager, Engine.LocToken caption, UIEventHandler action) : base(manager, caption, action)
        {
        }

        protected override void LoadStyles(Stylesheet stylesheet)
        {
            regularStyle = stylesheet.GetStyle("menu_item", manager.context);
            selectedStyle = stylesheet.GetStyle("menu_item_selected", manager.context);
            activeStyle = stylesheet.GetStyle("menu_item_active", manager.context);
            disabledStyle = stylesheet.GetStyle("menu_item_disabled", manager.context);
            soundStyle = stylesheet.GetSoundStyle("menu_item_sounds", manager.context);
        }
    }
}
