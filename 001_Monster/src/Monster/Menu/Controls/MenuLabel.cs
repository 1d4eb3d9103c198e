/*
 * Menu text label whose single style is the stylesheet's "menu_label" entry in the manager's
 * current context.
 */
using Monster.Engine.UI;
using Microsoft.Xna.Framework;
using Monster.Graphics;
using Monster.Engine.UI.BasicControls;

namespace Monster.Menu.Controls
{
    public class MenuLabel : Label
    {
        public MenuLabel(UIManager manager, Engine.LocToken caption) : base(manager, caption)
        {
        }

        protected override void LoadStyles(Stylesheet stylesheet, out StyleDescription mainStyle)
        {
            mainStyle = stylesheet.GetStyle("menu_label", manager.context);
        }
    }
}
