/*
 * Abstract non-interactive text control that draws a localized caption in a single style. The
 * caption follows the same token-to-translation rules as Button, and subclasses choose the style
 * through LoadStyles when a stylesheet is applied.
 */
using Monster.Graphics;
using Microsoft.Xna.Framework;

namespace Monster.Engine.UI.BasicControls
{
    public abstract class Label : UIControl
    {
        private string displayedCaption;
        
        /// <summary>
        /// Subclasses return the one style this label draws with through mainStyle.
        /// </summary>
        protected abstract void LoadStyles(Stylesheet stylesheet, out StyleDescription mainStyle);
        
        public LocToken CaptionID
        {
            get
            {
                return captionID;
            }
            set
            {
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
                displayedCaption = value;
                isLayoutDirty = true;
            }
        }
        
        private LocToken captionID = LocToken.EMPTY;

        protected Label(UIManager manager, LocToken captionID) : base(manager)
        {
            // The setter skips translation when the token equals the initial EMPTY, so the next
            // line translates unconditionally to give every label a caption.
            CaptionID = captionID;
            displayedCaption = manager.Engine.Localization.Translate(captionID);
        }

        public override void ReloadLocale(bool refreshNow)
        {
            displayedCaption = manager.Engine.Localization.Translate(captionID);
            base.ReloadLocale(refreshNow);
        }

        public override void OnDraw(BatchManager batches)
        {
            // Null-conditional so a label whose style has not been set yet draws nothing instead
            // of failing.
            Style?.Draw(absoluteRect, absoluteClientRect, batches);
            Style?.DrawText(displayedCaption, absoluteTextRect, batches);
        }

        public override void SetStylesheet(Stylesheet stylesheet)
        {
            LoadStyles(stylesheet, out StyleDescription mainStyle);
            Style = mainStyle;
        }
        
        protected override void ComputeCustomStyle(Rectangle parentClientRect)
        {
            Style.ComputeFontStyle(displayedCaption, ref textRect, clientRect);
        }
    }
}
