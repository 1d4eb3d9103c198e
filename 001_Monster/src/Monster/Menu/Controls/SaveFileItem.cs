/*
 * Button for one save slot, showing a caption and a date line. SetSave fills both from a save
 * file's info. SetEmpty and SetInitializing instead show a placeholder caption and a translated
 * unknown-time date. Each of these marks the layout dirty so the date rectangle is sized again.
 * The date has its own style set, switched with the button's state in UpdateStyle, and is drawn
 * after the base button.
 */
using Monster.Engine.UI;
using Monster.Engine.UI.BasicControls;
using Monster.SaveState;
using Monster.Graphics;
using Microsoft.Xna.Framework;

namespace Monster.Menu.Controls
{
    public class SaveFileItem : Button
    {
        StyleDescription dateStyle, dateStyleRegular, dateStyleActive, dateStyleDisabled, dateStyleSelected;
        Rectangle dateRect;
        Rectangle absoluteDateRect;
        /// <summary>
        /// True until SetSave accepts a save; the save panel checks it to decide whether to ask
        /// before overwriting.
        /// </summary>
        public bool IsEmpty { get; private set; } = true;
        public readonly SaveStateType type;
        public readonly int number;
        /// <summary>
        /// Blank until one of the setters runs, so a fresh item shows no date.
        /// </summary>
        string date = "";
        public SaveFileItem(UIManager manager, UIEventHandler action, SaveStateType type, int number)
        : base(manager, Engine.LocToken.EMPTY, action)
        {
            this.type = type;
            this.number = number;
        }
        protected override void LoadStyles(Stylesheet stylesheet)
        {
            regularStyle = stylesheet.GetStyle("save_item", manager.context);
            selectedStyle = stylesheet.GetStyle("save_item_selected", manager.context);
            activeStyle = stylesheet.GetStyle("save_item_active", manager.context);
            disabledStyle = stylesheet.GetStyle("save_item_disabled", manager.context);
            soundStyle = stylesheet.GetSoundStyle("save_item_sounds", manager.context);

            dateStyleRegular = stylesheet.GetStyle("save_item_date", manager.context);
            dateStyleSelected = stylesheet.GetStyle("save_item_date_selected", manager.context);
            dateStyleActive = stylesheet.GetStyle("save_item_date_active", manager.context);
            dateStyleDisabled = stylesheet.GetStyle("save_item_date_disabled", manager.context);

        }
        public void SetEmpty()
        {
            IsEmpty = true;
            CaptionID = UILocalization.SAVEFILE_EMPTY;
            date = manager.Engine.Localization.Translate(UILocalization.SAVEFILE_UNKNOWN_TIME);
            SetLayoutDirty();
        }
        /// <summary>
        /// Shows the same placeholder date as SetEmpty but a "working" caption, and also counts as
        /// empty.
        /// </summary>
        public void SetInitializing()
        {
            IsEmpty = true;
            CaptionID = UILocalization.SAVEFILE_WORKING;
            date = manager.Engine.Localization.Translate(UILocalization.SAVEFILE_UNKNOWN_TIME);
            SetLayoutDirty();
        }
        /// <summary>
        /// A real date is built from the header once in SetSave, so only the placeholder is
        /// translated again on a locale change.
        /// </summary>
        public override void ReloadLocale(bool refreshNow)
        {
            if (IsEmpty)
            {
                date = manager.Engine.Localization.Translate(UILocalization.SAVEFILE_UNKNOWN_TIME);
            }
            base.ReloadLocale(refreshNow);
        }
        /// <summary>
        /// Disabled takes precedence over active, and active over selected.
        /// </summary>
        protected override void UpdateStyle()
        {
            base.UpdateStyle();
            if (isDisabled)
            {
                dateStyle = dateStyleDisabled;
            }
            else if (IsActive)
            {
                dateStyle = dateStyleActive;
            }
            else if (IsSelected)
            {
                dateStyle = dateStyleSelected;
            }
            else
            {
                dateStyle = dateStyleRegular;
            }
        }

        /// <summary>
        /// Empty info, or info of a different save type than this slot, makes the item empty.
        /// Otherwise the caption follows the type: manual saves index SAVEFILE_SAVE_SLOTS by
        /// info.number, so info numbered 2 gives the third slot token. Unmatched types fall back to
        /// the checkpoint caption.
        /// </summary>
        public void SetSave(SaveFileInfo info)
        {
            if (info.isEmpty)
            {
                SetEmpty();
                return;
            }
            if (info.type != type)
            {
                SetEmpty();
                return;
            }
            IsEmpty = false;
            switch (type)
            {
                case SaveStateType.QUICK_SAVE:
                {
                    CaptionID = UILocalization.SAVEFILE_QUICKSAVE;
                    break;
                }
                case SaveStateType.BACKUP:
                {
                    CaptionID = UILocalization.SAVEFILE_BACKUP;
                    break;
                }
                case SaveStateType.SAVE:
                {
                    CaptionID = UILocalization.SAVEFILE_SAVE_SLOTS[info.number];
                    break;
                }
                default:
                {
                    CaptionID = UILocalization.SAVEFILE_CHECKPOINT;
                    break;
                }
            }

            // Short date and short time joined by a space, both formatted with the current
            // culture.
            date = info.header.date.ToShortDateString() + " " + info.header.date.ToShortTimeString();

            SetLayoutDirty();
        }

        protected override void ComputeCustomRectangles()
        {
            absoluteDateRect = dateRect;
            absoluteDateRect.Location += absoluteClientRect.Location;
        }

        protected override void ComputeCustomStyle(Rectangle parentClientRect)
        {
            base.ComputeCustomStyle(parentClientRect);
            // Measures the date text into dateRect relative to the client area;
            // ComputeCustomRectangles then shifts it by the absolute client origin.
            dateStyle.ComputeFontStyle(date, ref dateRect, clientRect);
        }

        public override void OnDraw(BatchManager batches)
        {
            base.OnDraw(batches);
            dateStyle.DrawText(date, absoluteDateRect, batches);
        }
    }
}
