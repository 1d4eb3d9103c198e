/*
 * Container for a menu screen that draws its named style behind its children and keeps one child
 * selected. It listens for child "select" events to remember the last selected control. Once the
 * layout is clean and nothing is selected, it reselects that control, or the first selectable
 * child if none was remembered.
 */
using Monster.Engine.UI;
using Microsoft.Xna.Framework;
using Monster.Graphics;

namespace Monster.Menu.Controls
{
    public class MenuPanel : UIContainer
    {
        private readonly string styleName;

        protected UIStates states;
        public bool isHovered, isSelected;

        Selectable lastSelected;
        protected Selectable LastSelected
        {
            get { return lastSelected; }
        }
        public MenuPanel(UIStates states, UIManager manager, string styleName = "menu_panel") : base(manager)
        {
            this.states = states;
            this.styleName = styleName;
            Events.AddListener("select", OnChildSelect);
        }
        /// <summary>
        /// A sender that is not a Selectable sets lastSelected to null, so the next fallback goes
        /// to the first selectable child.
        /// </summary>
        void OnChildSelect(UIControl sender, UIEventArgs args)
        {
            lastSelected = sender as Selectable;
        }
        public override void SetStylesheet(Stylesheet stylesheet)
        {
            base.SetStylesheet(stylesheet);
            Style = stylesheet.GetStyle(styleName, manager.context);
        }
        public override void Update(InputState input)
        {
            base.Update(input);
            if(!isLayoutDirty)
            {
                if (selectedChild == null)
                {
                    if (lastSelected != null)
                    {
                        lastSelected.IsSelected = true;
                    }
                    else
                    {
                        if(selectableChildren.Count > 0)
                        {
                            lastSelected = selectableChildren[0];
                            lastSelected.IsSelected = true;
                        }
                    }
                }
            }
        }

        public override void OnDraw(BatchManager batches)
        {
            // With no style set, neither the panel nor its children are drawn.
            if (Style != null)
            {
                Style.Draw(absoluteRect, absoluteClientRect, batches);
                base.OnDraw(batches);

            } 
        }
    }
}
