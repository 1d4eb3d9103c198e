/*
 * Abstract clickable control that shows a localized caption and switches between regular,
 * selected, active and disabled styles as the control's state changes. The constructor subscribes
 * private handlers to the base Selectable events, and each handler calls UpdateStyle so the drawn
 * style tracks the state. Subclasses supply the concrete style names through LoadStyles, which
 * SetStylesheet calls after clearing the old styles. Selection and activation may also play sounds
 * from the loaded sound style.
 */
using Monster.Graphics;

using Monster.Engine;
using Microsoft.Xna.Framework;

namespace Monster.Engine.UI.BasicControls
{
    public abstract class Button : Selectable
    {
        /// <summary>
        /// Subclasses fill these in LoadStyles; UpdateStyle chooses between the regular, selected,
        /// active and disabled styles.
        /// </summary>
        protected StyleDescription regularStyle;
        protected StyleDescription hoverStyle;
        protected StyleDescription selectedStyle;
        protected StyleDescription activeStyle;
        protected StyleDescription disabledStyle;
        protected SoundStyleDescription soundStyle;
        
        public bool isSelected;

        /// <summary>
        /// Text actually drawn; usually the translation of captionID, but DisplayedCaption can
        /// replace it until the next ReloadLocale.
        /// </summary>
        private string displayedCaption;

        protected abstract void LoadStyles(Stylesheet stylesheet);
        
        public LocToken CaptionID
        {
            get
            {
                return captionID;
            }
            set
            {
                // Retranslates and marks the layout dirty only when the token changes, so
                // assigning the same token again skips both.
                if (!captionID.Equals(value))
                {
                    captionID = value;
                    displayedCaption = manager.Engine.Localization.Translate(captionID);
                    isLayoutDirty = true;
                }
            }
        }

        public string DisplayedCaption
        {
            get => displayedCaption;
            set
            {
                // Sets text directly without touching captionID; a later ReloadLocale puts the
                // translated caption back.
                displayedCaption = value;
                isLayoutDirty = true;
            }
        }
        
        private LocToken captionID = LocToken.EMPTY;

        protected Button(UIManager manager, LocToken captionID, UIEventHandler action = null) : base(manager)
        {
            if (action != null)
            {
                // The handler is registered under the "action" event name; a null action leaves
                // the button with no listener.
                Events.AddListener("action", action);
            }

            this.captionID = captionID;
            displayedCaption = manager.Engine.Localization.Translate(captionID);
            
            OnDisabledChange += ButtonOnDisabledChange;
            OnMouseEnter += ButtonOnMouseEnter;
            OnMouseExit += ButtonOnMouseExit;
            OnActivate += ButtonOnActivate;
            OnDeactivate += ButtonOnDeactivate;
            OnSelect += ButtonOnSelect;
            OnDeselect += ButtonOnDeselect;
        }

        private void ButtonOnDisabledChange(InputState input)
        {
            UpdateStyle();
            SetLayoutDirty();
        }

        private void ButtonOnMouseEnter(InputState input)
        {
            // Hovering selects the button; leaving it only restyles and does not clear the
            // selection.
            IsSelected = true;
            UpdateStyle();
        }

        private void ButtonOnMouseExit(InputState input)
        {
            UpdateStyle();
        }

        private void ButtonOnActivate(InputState input)
        {
            // A disabled button still restyles on activation but plays no activation sound. The
            // select sound below has no disabled check.
            if (!isDisabled && soundStyle != null && soundStyle.onActivate != null)
            {
                manager.Engine.SoundSystem.PlayOneShot(Vector2.Zero, 1f, soundStyle.onActivate);
            }
            UpdateStyle();
        }

        private void ButtonOnSelect(InputState input)
        {
            if (soundStyle != null && soundStyle.onSelect != null)
            {
                manager.Engine.SoundSystem.PlayOneShot(Vector2.Zero, 1f, soundStyle.onSelect);
            }
            UpdateStyle();
        }

        protected void ButtonOnDeselect(InputState input)
        {
            UpdateStyle();
        }

        private void ButtonOnDeactivate(InputState input)
        {
            UpdateStyle();
        }

        public override void ReloadLocale(bool refreshNow)
        {
            displayedCaption = manager.Engine.Localization.Translate(captionID);
            base.ReloadLocale(refreshNow);
        }

        public override void SetStylesheet(Stylesheet stylesheet)
        {
            // Styles are cleared first, so any style a subclass's LoadStyles leaves out stays null
            // instead of keeping a style from the previous stylesheet.
            regularStyle = selectedStyle = activeStyle = disabledStyle = null;
            soundStyle = null;
            
            LoadStyles(stylesheet);
            
            UpdateStyle();
        }

        protected virtual void UpdateStyle()
        {
            // Priority is disabled, then active, then selected, then regular: a disabled button
            // keeps its disabled look even while hovered or pressed.
            if (isDisabled)
            {
                Style = disabledStyle;
            }
            else if (IsActive)
            {
                Style = activeStyle;
            }
            else if (IsSelected)
            {
                Style = selectedStyle;
            }
            else
            {
                Style = regularStyle;
            }
        }
        
        protected override void ComputeCustomStyle(Rectangle parentClientRect)
        {
            // Measures the current caption with the style's font to place textRect inside the
            // client rectangle, so caption changes must mark the layout dirty to take effect.
            Style.ComputeFontStyle(displayedCaption, ref textRect, clientRect);
        }

        public override void OnDraw(BatchManager batches)
        {
            // A null style, for example one a subclass never loaded, skips drawing both the frame
            // and the text.
            if (Style == null)
            {
                return;
            }
            
            Style.Draw(absoluteRect, absoluteClientRect, batches);
            Style.DrawText(displayedCaption, absoluteTextRect, batches);
        }
    }
}
