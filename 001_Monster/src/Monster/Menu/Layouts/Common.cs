/*
 * Links visible selectables in list order, so each child's upSide is the one above it and its
 * downSide the one below. With two or more visible children, the last leads down to the first and
 * the first leads up to the last. Hidden children are skipped and their links left unchanged.
 */
using System.Collections.Generic;
using Monster.Engine.UI;

namespace Monster.Menu.Layouts
{
    public static class Common
    {
        public static void ComputeTopDownSelectableRelations(ref Selectable first, ref Selectable last, List<Selectable> selectableChildren)
        {
            first = null;
            last = null;
            if (selectableChildren.Count > 0)
            {
                for (int i = 0; i < selectableChildren.Count; i++)
                {
                    var child = selectableChildren[i];
                    if (child.IsVisible)
                    {
                        if (last != null)
                        {
                            last.downSide = child;
                            child.upSide = last;
                        }
                        last = child;
                        // Rewritten at each step so the final child points back to first. With one
                        // visible child, first is still null here, so that child's downSide stays
                        // null and its upSide is itself.
                        last.downSide = first;
                        if (first == null)
                            first = child;
                        first.upSide = last;
                    }
                }
            }
        }
    }
}
