using Monster.Engine.UI.BasicControls;

using Monster.Graphics;
using Monster.Menu.Layouts;

namespace Monster.Engine.UI.Popups
{
    /// <summary>
    /// Popup message label with separate information, error and question styles, switched by
    /// SetStyleType.
    /// </summary>
    public class PopupLabel : Label
    {
        private StyleDescription errorStyle;
        private StyleDescription infoStyle;
        private StyleDescription questionStyle;

        public PopupLabel(UIManager manager, LocToken caption) : base(manager, caption)
        {
            // Runs before any stylesheet is applied, when the three style fields are still null,
            // so Style starts null and the base OnDraw draws nothing until SetStylesheet runs.
            SetStyleType(PopupType.INFORMATION);
        }

        public void SetStyleType(PopupType type)
        {
            // Any type other than the three listed leaves the current style in place.
            switch (type)
            {
                case PopupType.INFORMATION:
                {
                    Style = infoStyle;
                    break;
                }
                case PopupType.ERROR:
                {
                    Style = errorStyle;
                    break;
                }
                case PopupType.QUESTION:
                {
                    Style = questionStyle;
                    break;
                }
            }
        }

        protected override void LoadStyles(Stylesheet stylesheet, out StyleDescription mainStyle)
        {
            infoStyle = stylesheet.GetStyle("info_popup_label", manager.context);
            errorStyle = stylesheet.GetStyle("error_popup_label", manager.context);
            questionStyle = stylesheet.GetStyle("question_popup_label", manager.context);
            // A freshly applied stylesheet shows the information style until the next SetStyleType
            // call.
            mainStyle = infoStyle;
        }
    }
}
