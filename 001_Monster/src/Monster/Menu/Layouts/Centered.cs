/*
 * Layout that stacks visible children vertically, centred in the container's client height, with a
 * margin between them. It also links the selectable children into an up/down cycle.
 */
using System.Collections.Generic;

namespace Monster.Menu.Layouts
{
    public class Centered : Engine.UI.UILayout
    {
        readonly int margin;
        readonly int offset;
        public Centered(Engine.UI.UIContainer container, int margin = 2, int offset = 0) : base(container)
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
                    // A margin follows every visible child except the one at the final index.
                    if(i < l-1) height += margin;
                }
            }
            // Example: client height 100, visible heights 20 and 30, margin 2. The stack is 52 and
            // the start is (100 - 52) >> 1 = 24, so the children sit at 24 and 46, plus offset.
            int initialY = ((container.ClientRect.Height - height) >> 1) + offset;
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
            return Engine.UI.LayoutState.CLEAN;
        }

        Engine.UI.Selectable first, last;
        public override void ComputeSelectableRelations(List<Engine.UI.Selectable> selectableChildren)
        {
            Common.ComputeTopDownSelectableRelations(ref first, ref last, selectableChildren);
        }
    }
}
