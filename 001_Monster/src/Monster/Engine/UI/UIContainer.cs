/*
 * Control that owns an ordered list of children and an optional layout, and drives them through
 * each phase. Children draw in list order but receive input in reverse order, so the last-added
 * child sees the mouse first and can capture it before its siblings and the container itself.
 * Layout resolves the container before its children, because child rects are placed inside the
 * parent's client rect, and it repeats while the layout reports that it is still dirty.
 */
using System.Collections.Generic;
using Monster.Graphics;

namespace Monster.Engine.UI
{
    public abstract class UIContainer : UIControl
    {
        private UILayout layout;
        protected Selectable selectedChild;
        protected readonly List<UIControl> children = new List<UIControl>();
        /// <summary>
        /// Subset of children that are Selectable, kept in step by AddChild and RemoveChild and
        /// passed to the layout for selection relations.
        /// </summary>
        protected readonly List<Selectable> selectableChildren = new List<Selectable>();

        protected UIContainer(UIManager manager) : base(manager) { }

        public UILayout Layout
        {
            get { return layout; }
            set
            {
                if (layout != value)
                {
                    layout = value;

                    // Clearing the layout does not mark the container dirty; only assigning one
                    // does.
                    if (layout != null)
                    {
                        isLayoutDirty = true;
                    }
                }
            }
        }

        public Selectable SelectedChild
        {
            get
            {
                return selectedChild;
            }
            set
            {
                if (selectedChild != value)
                {
                    // Reset at the start of every Update, so it reports whether the selection
                    // changed during the current frame.
                    SelectedInFrame = true;

                    if (selectedChild != null)
                    {
                        selectedChild.IsSelected = false;
                    }

                    if (selectedChild == null || value == null || selectedChild.Parent != this)
                    {
                        selectedChild = value;

                        if (selectedChild != null)
                        {
                            selectedChild.IsSelected = true;
                        }
                    }
                }
            }
        }

        public bool SelectedInFrame { get; private set; }

        public virtual bool OnBeforeNavigateBack()
        {
            return true;
        }

        public virtual bool OnBeforeNavigate(string nextState)
        {
            return true;
        }

        public override void UpdateDisplayRect()
        {
            base.UpdateDisplayRect();

            // Runs after the base call, so each child clips against this container's freshly
            // updated VisibleRect.
            for (int i = 0; i < children.Count; ++i)
            {
                var child = children[i];

                if (child.IsVisible)
                {
                    child.UpdateDisplayRect();
                }
            }
        }

        public override void ReloadLocale(bool refreshNow)
        {
            if (refreshNow)
            {
                UpdateLayout();
            }

            base.ReloadLocale(refreshNow);

            for (int i = 0; i < children.Count; ++i)
            {
                children[i].ReloadLocale(refreshNow);
            }
        }

        public override void SetStylesheet(Stylesheet stylesheet)
        {
            // Only children receive the stylesheet; the container's own Style is left as it is.
            for (int i = 0; i < children.Count; ++i)
            {
                children[i].SetStylesheet(stylesheet);
            }
        }

        public T AddChild<T>(T control) where T : UIControl
        {
            children.Add(control);
            // Setting Parent first clears any selection the control held in a previous parent.
            control.Parent = this;

            if (control is Selectable selectable)
            {
                selectableChildren.Add(selectable);
            }

            isLayoutDirty = true;

            return control;
        }

        public void RemoveChild(UIControl control)
        {
            children.Remove(control);
            // Clearing Parent also drops this container's selection if the removed control was the
            // selected one.
            control.Parent = null;

            if (control is Selectable selectable)
            {
                selectableChildren.Remove(selectable);
            }

            isLayoutDirty = true;
        }

        public override void Update(InputState input)
        {
            SelectedInFrame = false;

            // Reverse order gives the topmost children, drawn last, the first claim on the mouse;
            // the container's own input handling runs after all of them.
            for (int i = children.Count - 1; i >= 0; --i)
            {
                var child = children[i];

                if (child.IsVisible)
                {
                    child.Update(input);
                }
            }

            base.Update(input);
        }

        public override void UpdateLayout()
        {
            if (isLayoutDirty)
            {
                RefreshLayout();

                bool relayout = false;
                // Allows up to five passes: the first, plus four retries while ComputeLayout keeps
                // returning DIRTY.
                int tryCount = 4;

                do
                {
                    for (int i = 0; i < children.Count; ++i)
                    {
                        var child = children[i];

                        if (child.IsVisible)
                        {
                            // Children are forced dirty so that each pass recomputes them against
                            // the current state.
                            child.SetLayoutDirty();
                            child.UpdateLayout();
                        }
                    }

                    if (layout != null)
                    {
                        relayout = layout.ComputeLayout(children) == LayoutState.DIRTY;
                        layout.ComputeSelectableRelations(selectableChildren);
                    }

                    if (!relayout)
                    {
                        break;
                    }
                }
                while (tryCount-- > 0);

                // If the layout is still dirty after the last pass, the flag stays set and the
                // next UpdateLayout tries again.
                isLayoutDirty = relayout;
            }
        }

        public override void Draw()
        {
            base.Draw();

            for (int i = 0; i < children.Count; ++i)
            {
                var child = children[i];

                if (child.IsVisible)
                {
                    child.Draw();
                }
            }
        }

        public override void OnDraw(BatchManager batches)
        {
            // A container without a style draws nothing itself but still flushes the batches.
            Style?.Draw(absoluteRect, absoluteClientRect, batches);
            batches.ForceFlush();
        }
    }
}
