/*
 * Main menu button whose look and sounds come from the stylesheet's "main_menu_item" entries, one
 * style per state (regular, selected, active, disabled) plus a sound style; its behaviour is the
 * base Button's.
 */
using Monster.Engine.UI;
using Monster.Engine.UI.BasicControls;

namespace Monster.Menu.Controls
{
    public class MainMenuItem : Button
    {
        public MainMenuItem(UIManager manager, Engine.LocToken caption, UIEventHandler action) : base(manager, caption, action)
        {
        }

        /// <summary>
        /// Each state's style is looked up in the manager's current context.
        /// </summary>
        protected override void LoadStyles(Stylesheet stylesheet)
        {
            regularStyle = stylesheet.GetStyle("main_menu_item", manager.context);
            selectedStyle = stylesheet.GetStyle("main_menu_item_selected", manager.context);
            activeStyle = stylesheet.GetStyle("main_menu_item_active", manager.context);
            disabledStyle = stylesheet.GetStyle("main_menu_item_disabled", manager.context);
            soundStyle = stylesheet.GetSoundStyle("main_menu_item_sounds", manager.context);
        }
    }
}
