/*
 * Layout strategy bound to one container, which calls ComputeLayout and then
 * ComputeSelectableRelations, repeating while ComputeLayout returns DIRTY.
 */
using System.Collections.Generic;

namespace Monster.Engine.UI
{
    public abstract class UILayout
    {
        protected UIContainer container;

        public UILayout(UIContainer container)
        {
            this.container = container;
        }

        public abstract LayoutState ComputeLayout(List<UIControl> children);

        public abstract void ComputeSelectableRelations(List<Selectable> selectableChildren);
    }
}
