/*
 * Layout that places visible children one under another, starting at container.Y plus margin, each
 * margin units below the previous child's bottom. It links the selectable children in a top-down
 * cycle.
 */
using System.Collections.Generic;
using Monster.Engine.UI;

namespace Monster.Menu.Layouts
{
    public class TopDown : UILayout
    {
        readonly int margin;
        public TopDown(UIContainer container, int margin = 2) : base(container)
        {
            this.margin = margin;
        }
        int lastBottom;
        public override LayoutState ComputeLayout(List<UIControl> children)
        {

            var state = LayoutState.CLEAN;
            lastBottom = margin + container.Y;
            for (int i = 0; i < children.Count; i++)
            {
                var control = children[i];
                if (control.IsVisible)
                {
                    // Moving any child reports DIRTY; CLEAN means every child was already in
                    // place. Example: margin 2, container.Y 10 and heights of 20 give tops of 12
                    // and 34.
                    if (control.Y != lastBottom)
                    {
                        control.Y = lastBottom;
                        state = LayoutState.DIRTY;
                    }
                    lastBottom = control.Bottom + margin;
                }
            }
            return state;
        }
        Selectable first, last;
        public override void ComputeSelectableRelations(List<Selectable> selectableChildren)
        {
            Common.ComputeTopDownSelectableRelations(ref first, ref last, selectableChildren);
        }
    }
}
