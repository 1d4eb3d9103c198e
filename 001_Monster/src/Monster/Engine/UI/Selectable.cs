/*
 * Gives UI controls a selected state that moves between neighbours by direction input. A control
 * becomes selected when its OnAction event fires or when navigation arrives from a selected
 * neighbour. While selected, it maps ACTION_DOWN, ACTION and ACTION_UP to SetActive, PerformAction
 * and SetInactive. Update calls base.Update, then the action handling, then navigation. Every
 * change of IsSelected fires the protected event and a named "select" or "deselect" event, and
 * inside a container it updates that container's SelectedChild.
 */
using Monster.Sounds;

namespace Monster.Engine.UI
{
    public abstract class Selectable : UIControl
    {
        /// <summary>
        /// Navigation targets; null ends that direction. A disabled target is passed over by
        /// following its own link in the same direction.
        /// </summary>
        public Selectable leftSide;
        public Selectable upSide;
        public Selectable rightSide;
        public Selectable downSide;
        protected bool selected;

        protected event InternalEvent OnSelect;
        protected event InternalEvent OnDeselect;

        protected Selectable(UIManager manager) : base(manager)
        {
            // Any action on the control selects it unless it is disabled.
            OnAction += SelectableOnAction;
        }

        private void SelectableOnAction(InputState input)
        {
            if (isDisabled)
            {
                return;
            }

            IsSelected = true;
        }

        public bool IsSelected
        {
            get { return selected; }
            set
            {
                // Assigning the current value does nothing, so events fire only on a real change.
                // A disabled control can be deselected but not selected: selecting it leaves the
                // flag false and fires nothing.
                if (selected != value)
                {
                    if (!value || !isDisabled)
                    {
                        selected = value;

                        if (selected)
                        {
                            OnSelect?.Invoke(manager.Input);
                            Events.Raise("select", manager.Input);
                        }
                        else
                        {
                            // Active state is cleared before the deselect events run.
                            SetInactive();
                            OnDeselect?.Invoke(manager.Input);
                            Events.Raise("deselect", manager.Input);
                        }

                        if (parentContainer != null)
                        {
                            // Runs after every event; deselecting sets SelectedChild to null.
                            parentContainer.SelectedChild = selected ? this : null;
                        }
                    }
                }
            }
        }

        private void DoSelectableUpdate(InputState input)
        {
            if (parentContainer == null)
            {
                return;
            }

            // selected is read once here, so with several direction bits set each matching branch
            // runs, in the order left, up, right, down.
            if (selected && !parentContainer.SelectedInFrame)
            {
                if ((input.Navigation & UINavigation.LEFT) != 0 && leftSide != null)
                {
                    var selectable = leftSide;

                    // Example: A's left is disabled B, whose left is C, so LEFT from A selects C;
                    // if the walk reaches null, nothing is selected.
                    while (selectable != null)
                    {
                        if (selectable.isDisabled)
                        {
                            selectable = selectable.leftSide;
                            continue;
                        }

                        selectable.IsSelected = true;
                        break;
                    }
                }

                if ((input.Navigation & UINavigation.UP) != 0 && upSide != null)
                {
                    var selectable = upSide;

                    while (selectable != null)
                    {
                        if (selectable.isDisabled)
                        {
                            selectable = selectable.upSide;
                            continue;
                        }

                        selectable.IsSelected = true;
                        break;
                    }
                }

                if ((input.Navigation & UINavigation.RIGHT) != 0 && rightSide != null)
                {
                    var selectable = rightSide;

                    while (selectable != null)
                    {
                        if (selectable.isDisabled)
                        {
                            selectable = selectable.rightSide;
                            continue;
                        }

                        selectable.IsSelected = true;
                        break;
                    }
                }

                if ((input.Navigation & UINavigation.DOWN) != 0)
                {
                    var selectable = downSide;

                    while (selectable != null)
                    {
                        if (selectable.isDisabled)
                        {
                            selectable = selectable.downSide;
                            continue;
                        }

                        selectable.IsSelected = true;
                        break;
                    }
                }
            }
        }

        public override void Update(InputState input)
        {
            base.Update(input);

            if (selected)
            {

                // Tested in press, action, release order, so an ACTION that arrives together with
                // ACTION_DOWN is checked after SetActive has run.
                if ((input.Navigation & UINavigation.ACTION_DOWN) != 0)
                {
                    SetActive();
                }

                if (IsActive && (input.Navigation & UINavigation.ACTION) != 0)
                {
                    PerformAction();
                }

                if ((input.Navigation & UINavigation.ACTION_UP) != 0)
                {
                    SetInactive();
                }
            }

            // Runs for unselected controls too; it returns early without a parent container and
            // does nothing unless the control is selected.
            DoSelectableUpdate(input);
        }
    }
}
