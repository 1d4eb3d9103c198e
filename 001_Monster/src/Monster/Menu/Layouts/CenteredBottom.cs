/*
 * Stacks visible children like the centred layout, but the stack ends 12 units above the bottom of
 * the container's client area, shifted by offset. Selectable children are linked top to bottom in
 * a cycle.
 */
using Monster.Graphics;
using System.Collections.Generic;

namespace Monster.Menu.Layouts
{
    public class CenteredBottom : Engine.UI.UILayout
    {
        readonly int margin;
        readonly int offset;
        public CenteredBottom(Engine.UI.UIContainer container, int margin = 2, int offset = 0) : base(container)
        {
            this.offset = offset;
            this.margin = margin;
        }
        public override Engine.UI.LayoutState ComputeLayout(List<Engine.UI.UIControl> children)
        {
            var height = 0;
            // Calculate margins.
            for (int i = 0, l = children.Count; i < l; i++)
            {
                var control = children[i];
                if (control.IsVisible)
                {
                    height += control.Height;
                    if(i < l-1) height += margin;
                }
            }
            // Example: client height 100, visible heights 20 and 30, margin 2. The stack is 52 and
            // the start is 100 - 52 - 12 = 36, so the children sit at 36 and 58 and the last ends
            // at 88.
            int initialY = container.ClientRect.Height - height - 12 + offset;
            height = 0;
            for (int i = 0, l = children.Count; i < l; i++)
            {
                var control = children[i];
                if (control.IsVisible)
                {
                    control.Y = initialY + height;
                    height += control.Height + margin;
                    control.UpdateLayout();
                }
            }
            // Positions are set in a single pass, so the layout is always reported clean.
            return Engine.UI.LayoutState.CLEAN;
        }


        Engine.UI.Selectable first, last;
        public override void ComputeSelectableRelations(List<Engine.UI.Selectable> selectableChildren)
        {
            Common.ComputeTopDownSelectableRelations(ref first, ref last, selectableChildren);
        }
    }
}
