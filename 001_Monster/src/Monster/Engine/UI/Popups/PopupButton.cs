/*
 * Button used in modal popups, loading its regular, selected, active and disabled styles and its
 * sounds from the popup_button entries of the stylesheet.
 */
using Monster.Engine.UI.BasicControls;
using Monster.Graphics;

namespace Monster.Engine.UI.Popups
{
    public class PopupButton : Button
    {
        public PopupButton(UIManager manager, LocToken caption, UIEventHandler action) : base(manager, caption, action)
        {
            
        }

        protected override void LoadStyles(Stylesheet stylesheet)
        {
            regularStyle = stylesheet.GetStyle("popup_button", manager.context);
            selectedStyle = stylesheet.GetStyle("popup_button_selected", manager.context);
            activeStyle = stylesheet.GetStyle("popup_button_active", manager.context);
            disabledStyle = stylesheet.GetStyle("popup_button_disabled", manager.context);
            soundStyle = stylesheet.GetSoundStyle("popup_button_sounds", manager.context);
        }
    }
}
