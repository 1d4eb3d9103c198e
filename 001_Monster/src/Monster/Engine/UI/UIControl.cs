/*
 * Base UI element. It holds its rect in parent-client coordinates plus absolute copies for hit
 * testing and drawing. It turns mouse input into enter, move, down, click, up and exit
 * notifications, and raises each one both as a protected C# event and as a named bubbling event
 * through UIEventSystem. Geometry setters only mark the layout dirty; RefreshLayout then
 * recomputes the rects from the style and updates the clipped VisibleRect. Parents must be laid
 * out and display-updated before their children, because both steps read the parent's rectangles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Graphics;

namespace Monster.Engine.UI
{
    public abstract class UIControl : IEquatable<UIControl>
    {
        protected UIManager manager;
        protected UIContainer parentContainer;
        private StyleDescription style;
        /// <summary>
        /// rect is relative to the parent's client rect, clientRect to rect, and textRect to
        /// clientRect; the absolute fields hold screen positions.
        /// </summary>
        protected Rectangle rect;
        protected Rectangle absoluteRect;
        protected Rectangle clientRect;
        protected Rectangle absoluteClientRect;
        protected Rectangle textRect;
        protected Rectangle absoluteTextRect;
        protected bool isDisabled;
        /// <summary>
        /// True from a press inside this control until the next button release anywhere, so a click
        /// needs both the press and the release here.
        /// </summary>
        private bool wasMouseDown;

        protected event InternalEvent OnDisabledChange;
        protected event InternalEvent OnMouseMove;
        protected event InternalEvent OnMouseEnter;
        protected event InternalEvent OnMouseExit;
        protected event InternalEvent OnMouseDown;
        protected event InternalEvent OnMouseUp;
        protected event InternalEvent OnClick;
        protected event InternalEvent OnAltClick;
        protected event InternalEvent OnActivate;
        protected event InternalEvent OnDeactivate;
        protected event InternalEvent OnAction;
        protected event InternalEvent OnAltAction;

        public abstract void SetStylesheet(Stylesheet stylesheet);

        public bool IsClipping { get; protected set; }
        public Rectangle VisibleRect { get; private set; }
        public Rectangle ClientRect { get { return clientRect; } }
        public Rectangle Rect { get { return rect; } }
        public Rectangle TextRect { get { return textRect; } }
        protected bool isLayoutDirty = true;
        private bool isVisible = true;

        public bool IsDisabled
        {
            get
            {
                return isDisabled;
            }
            set
            {
                if (value != isDisabled)
                {
                    isDisabled = value;
                    // Listeners fire only on an actual change, and they receive the manager's
                    // current input.
                    OnDisabledChange?.Invoke(manager.Input);
                }
            }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                if (value != isVisible)
                {
                    isVisible = value;

                    // The parent skips invisible children in layout and drawing, so it is marked
                    // dirty to lay out again.
                    if (parentContainer != null)
                    {
                        parentContainer.SetLayoutDirty();
                    }
                }
            }
        }

        public bool IsMouseIn { get; private set; }
        public bool IsActive { get; private set; }

        public StyleDescription Style
        {
            get { return style; }
            set
            {
                if (style != value)
                {
                    style = value;
                    isLayoutDirty = true;
                }
            }
        }

        public UIContainer Parent
        {
            get { return parentContainer; }
            set
            {
                if (parentContainer != value)
                {
                    // Leaving a parent clears that parent's selection first, so a detached control
                    // is never the old parent's SelectedChild.
                    if (parentContainer != null && parentContainer.SelectedChild == this)
                    {
                        parentContainer.SelectedChild = null;
                    }

                    parentContainer = value;
                }
            }
        }

        public UIEventSystem Events { get; private set; }

        protected UIControl(UIManager manager)
        {
            this.manager = manager;
            Events = new UIEventSystem(manager, this);
        }

        public virtual void UpdateDisplayRect()
        {
            if (parentContainer != null)
            {
                // Clipping nests: the visible area is limited to the parent's visible area, so a
                // parent must update before its children.
                VisibleRect = absoluteRect.GetIntersection(parentContainer.VisibleRect);
            }
            else
            {
                VisibleRect = absoluteRect;
            }
        }

        public virtual void ReloadLocale(bool refreshNow)
        {
            if (refreshNow)
            {
                RefreshLayout();
            }
            else
            {
                SetLayoutDirty();
            }
        }

        public void SetLayoutDirty()
        {
            isLayoutDirty = true;
        }

        public int Width
        {
            get
            {
                return rect.Width;
            }
            set
            {
                if (rect.Width != value)
                {
                    isLayoutDirty = true;
                    rect.Width = value;
                }
            }
        }

        public int Height
        {
            get
            {
                return rect.Height;
            }
            set
            {
                if (rect.Height != value)
                {
                    isLayoutDirty = true;
                    rect.Height = value;
                }
            }
        }

        public int X
        {
            get
            {
                return rect.X;
            }
            set
            {
                if (rect.X != value)
                {
                    isLayoutDirty = true;
                    rect.X = value;
                }
            }
        }

        public int Y
        {
            get
            {
                return rect.Y;
            }
            set
            {
                if (rect.Y != value)
                {
                    isLayoutDirty = true;
                    rect.Y = value;
                }
            }
        }

        public int Right
        {
            get
            {
                return rect.Right;
            }
            set
            {
                if (rect.Right != value)
                {
                    isLayoutDirty = true;
                    // Right and Bottom keep X and Y fixed and change the size; with X at 10,
                    // setting Right to 50 gives a Width of 40.
                    rect.Width = value - rect.X;
                }
            }
        }

        public int Bottom
        {
            get
            {
                return rect.Bottom;
            }
            set
            {
                if (rect.Bottom != value)
                {
                    isLayoutDirty = true;
                    rect.Height = value - rect.Y;
                }
            }
        }

        public virtual void Update(InputState input)
        {
            var visibleRect = VisibleRect;
            bool isInside = false;
            bool useInput = false;

            // A fully clipped control takes no mouse input, yet the release and exit handling
            // below still runs, so a pending press or hover still ends.
            if (visibleRect.Width != 0 && visibleRect.Height != 0)
            {
                if (input.IsMouseUsed)
                {
                    // While another control is dragging, only that control reacts to the mouse.
                    if (input.Dragging == null || input.Dragging == this)
                    {
                        isInside = visibleRect.Contains(input.MousePosition);

                        if (isInside)
                        {
                            HandleMouseEnter(input);
                            HandleMouseMove(input);
                            HandleMouseDown(input);
                            // The click is handled before mouse-up in the same frame, because
                            // HandleMouseUp clears the wasMouseDown flag that HandleMouseClick
                            // depends on.
                            HandleMouseClick(input);

                            useInput = true;
                        }
                    }
                }
            }

            HandleMouseUp(input);
            HandleMouseExit(input, isInside);

            if (useInput)
            {
                // Capturing after handling lets this control react fully, while controls updated
                // later in the frame see the mouse as captured and skip their handlers.
                input.IsMouseCaptured = true;
            }
        }

        public virtual void UpdateLayout()
        {
            if (isLayoutDirty)
            {
                RefreshLayout();
            }
        }

        protected void RefreshLayout()
        {
            // Without a style, the rects keep whatever values the geometry setters gave them; only
            // the visible rect is refreshed.
            if (style != null)
            {
                ComputeStyle();
            }

            UpdateDisplayRect();
            isLayoutDirty = false;
        }

        private void HandleMouseMove(InputState input)
        {
            if (input.IsMouseUpdated && !input.IsMouseCaptured)
            {
                OnMouseMove?.Invoke(input);
                Events.Raise("mouse_move", input);
            }
        }

        private void HandleMouseEnter(InputState input)
        {
            // Enter fires once per hover, guarded by IsMouseIn, and not at all if the mouse is
            // already captured.
            if (!IsMouseIn && !input.IsMouseCaptured)
            {
                IsMouseIn = true;

                OnMouseEnter?.Invoke(input);
                Events.Raise("mouse_enter", input);
            }
        }

        private void HandleMouseExit(InputState input, bool detectInside)
        {
            if (IsMouseIn)
            {
                // Exit fires when the mouse leaves, when the control is fully clipped, or when
                // another control captured the mouse earlier this frame.
                if (!detectInside || input.IsMouseCaptured)
                {
                    IsMouseIn = false;

                    OnMouseExit?.Invoke(input);
                    Events.Raise("mouse_exit", input);
                }
            }
        }

        private void HandleMouseDown(InputState input)
        {
            if (input.IsMouseClickDown && !input.IsMouseCaptured)
            {
                wasMouseDown = true;
                // Pressing makes this control the drag target, so other controls ignore the mouse
                // while it holds that role.
                input.Dragging = this;

                SetActive();
                OnMouseDown?.Invoke(input);
                Events.Raise("mouse_down", input);
            }
        }

        private void HandleMouseClick(InputState input)
        {
            if (input.IsMouseClickUp && !input.IsMouseCaptured && wasMouseDown)
            {
                OnClick?.Invoke(input);
                Events.Raise("click", input);

                // A click runs the action only when the press also started on this control.
                PerformAction();
                SetInactive();
            }

            // Unlike the main click, the alt click does not need a press that began on this
            // control.
            if (input.IsAltMouseClickUp && !input.IsMouseCaptured)
            {
                OnAltClick?.Invoke(input);
                Events.Raise("alt_click", input);

                PerformAltAction();
                SetInactive();
            }
        }

        private void HandleMouseUp(InputState input)
        {
            // Runs even when the pointer is outside or clipped, so releasing anywhere ends the
            // press and deactivates the control.
            if (wasMouseDown && input.IsMouseClickUp)
            {
                wasMouseDown = false;

                OnMouseUp?.Invoke(input);
                Events.Raise("mouse_up", input);
                SetInactive();
            }
        }

        private UIControl GetSender(ref UIControl sender)
        {
            if (sender == null)
            {
                sender = this;
            }

            return sender;
        }

        protected void SetActive()
        {
            // Activation is edge-triggered: repeated calls raise set_active only on the first
            // change.
            if (!IsActive)
            {
                IsActive = true;
                OnActivate?.Invoke(manager.Input);
                Events.Raise("set_active", manager.Input);
            }
        }

        protected void SetInactive()
        {
            if (IsActive)
            {
                IsActive = false;
                OnDeactivate?.Invoke(manager.Input);
                Events.Raise("set_inactive", manager.Input);
            }
        }

        protected void PerformAction()
        {
            // Disabled controls still get click and activation notifications, but they get no
            // action events.
            if (isDisabled)
            {
                return;
            }

            OnAction?.Invoke(manager.Input);
            // The bubbling event is flagged as performed, which lets ancestors tell real actions
            // apart from plain mouse events.
            Events.Raise("action", manager.Input, true);
        }

        protected void PerformAltAction()
        {
            if (isDisabled)
            {
                return;
            }

            OnAltAction?.Invoke(manager.Input);
            Events.Raise("alt_action", manager.Input, true);
        }

        public virtual void Draw()
        {
            var visibleRect = VisibleRect;

            // Fully clipped controls are not queued for drawing.
            if (visibleRect.Width != 0 && visibleRect.Height != 0)
            {
                manager.PostponeDraw(this);
            }
        }

        public abstract void OnDraw(BatchManager batches);

        private void ComputeStyle()
        {
            // Relative placement uses the parent's clientRect, which is itself relative to the
            // parent's rect; the screen rect is used at the root.
            var parentClientRect = parentContainer != null ? parentContainer.clientRect : manager.ScreenRect;

            style.ComputeStyle(ref rect, ref clientRect, parentClientRect);
            ComputeCustomStyle(parentClientRect);

            // Absolute positions chain through the parent's absolute client rect. With a parent
            // client area at 100,50 and rect at 10,5, absoluteRect starts at 110,55, and a
            // clientRect at 4,4 then starts at 114,59.
            parentClientRect = parentContainer != null ? parentContainer.absoluteClientRect : manager.ScreenRect;

            absoluteRect = rect;
            absoluteRect.Location += parentClientRect.Location;

            absoluteClientRect = clientRect;
            absoluteClientRect.Location += absoluteRect.Location;

            // textRect is not computed here; the offset applies to whatever value it already
            // holds.
            absoluteTextRect = textRect;
            absoluteTextRect.Location += absoluteClientRect.Location;

            // Subclass hook that runs once every absolute rectangle is known.
            ComputeCustomRectangles();
        }

        protected virtual void ComputeCustomStyle(Rectangle parentClientRect)
        {
        }

        protected virtual void ComputeCustomRectangles()
        {
        }

        public bool Equals(UIControl other)
        {
            // Reference comparison, since UIControl declares no == operator.
            return other == this;
        }

        protected delegate void InternalEvent(InputState input);
    }
}
