using Monster.Engine.Input;
using Monster.Engine.UI.BasicControls;
using Monster.Graphics;

namespace Monster.Engine.UI.Popups
{
    /// <summary>
    /// Label for the key-binding prompt whose style is chosen by the role given at construction.
    /// </summary>
    public class KeyPopupLabel : Label
    {
        private readonly KeyPopupLabelType type;

        public KeyPopupLabel(UIManager manager, LocToken caption, KeyPopupLabelType type) : base(manager, caption)
        {
            this.type = type;
        }

        protected override void LoadStyles(Stylesheet stylesheet, out StyleDescription mainStyle)
        {
            // ACTION_LABEL and KEY_LABEL have their own style names; MAIN_LABEL and any other
            // value use the main label style.
            switch (type)
            {
                case KeyPopupLabelType.ACTION_LABEL:
                {
                    mainStyle = stylesheet.GetStyle("key_popup_action_label", manager.context);
                    break;
                }
                case KeyPopupLabelType.KEY_LABEL:
                {
                    mainStyle = stylesheet.GetStyle("key_popup_key_label", manager.context);
                    break;
                }
                default:
                {
                    mainStyle = stylesheet.GetStyle("key_popup_main_label", manager.context);
                    break;
                }
            }
        }
    }
}
