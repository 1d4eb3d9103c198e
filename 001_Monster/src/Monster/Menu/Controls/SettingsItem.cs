/*
 * A settings row pairs a configuration field with a list of allowed values and shows the
 * translated label of the entry matching the field's value. Stepping writes the neighbouring
 * entry's value into the field, refreshes the label and raises "setting_change". On every update
 * the row compares the field with the value it last showed, so changes made elsewhere reach the
 * label. The untyped base lets menus restore defaults or refresh every row without knowing T.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine.Configuration;
using Monster.Engine.UI;
using Monster.Engine.UI.BasicControls;
using Monster.Graphics;

namespace Monster.Menu.Controls
{
    public abstract class SettingsItem : Button
    {
        public abstract void RestoreDefaults();
        public abstract void UpdateValue();
        /// <summary>
        /// Passes a null action; subclasses attach their own OnAction handler instead.
        /// </summary>
        protected SettingsItem(UIManager manager, Engine.LocToken captionID) : base(manager, captionID, null)
        {
        }
    }

    /// <summary>
    /// Settings row showing a field's value from a value list. Left and right step through the
    /// list and the action steps forward. A live row raises the field's change event at once, so
    /// a volume or vibration is heard or felt before Apply; a cycling row wraps past either end.
    /// </summary>
    public class SettingsItem<T> : SettingsItem where T : IEquatable<T>
    {
        StyleDescription valueStyle, valueStyleRegular, valueStyleActive, valueStyleDisabled, valueStyleSelected;
        readonly ConfigurationField<T> field;
        readonly ConfigurationFieldValues<T> values;
        readonly bool live, cycle;
        /// <summary>
        /// Entry of values matched to the field's value; its token gives the label, and Step moves
        /// from it.
        /// </summary>
        ConfigurationFieldValues<T>.Value current;
        /// <summary>
        /// Field value as of the last UpdateValue, used to notice changes made outside this row.
        /// </summary>
        T shownValue;
        string valueText = "";
        Rectangle valueRect;
        Rectangle absoluteValueRect;

        public SettingsItem(UIManager manager, Engine.LocToken captionID, ConfigurationField<T> field, ConfigurationFieldValues<T> values, bool live, bool cycle)
        : base(manager, captionID)
        {
            this.field = field;
            this.values = values;
            this.live = live;
            this.cycle = cycle;
            OnAction += input => Step(true);
            UpdateValue();
        }

        /// <summary>
        /// Live rows raise the field event before the row refreshes, so the restored default takes
        /// effect at once, as a step does.
        /// </summary>
        public override void RestoreDefaults()
        {
            field.RestoreDefaults();
            if (live) field.RaiseEvent();
            UpdateValue();
        }

        /// <summary>
        /// RefreshLayout runs only when the translated text changes, so a repeated update with the
        /// same label does not redo the layout.
        /// </summary>
        public override void UpdateValue()
        {
            shownValue = field.Value;
            current = values.Match(shownValue);
            string text = manager.Engine.Localization.Translate(current.token);
            if (text != valueText)
            {
                valueText = text;
                RefreshLayout();
            }
        }

        /// <summary>
        /// Next and Previous return false at the ends of the list. A non-cycling row then ignores
        /// the step, and a cycling one wraps. Example: with values Off, Low, High and High current,
        /// forward gives Off, and back from Off gives High.
        /// </summary>
        void Step(bool forward)
        {
            ConfigurationFieldValues<T>.Value next;
            if (!(forward ? values.Next(current, out next) : values.Previous(current, out next)))
            {
                if (!cycle) return;
                next = forward ? values.First() : values.Last();
            }
            field.Value = next.value;
            if (live) field.RaiseEvent();
            UpdateValue();
            Events.Raise("setting_change", manager.Input);
        }

        public override void Update(InputState input)
        {
            base.Update(input);
            if (IsSelected && !isDisabled)
            {
                // Left wins if both directions are reported in the same frame.
                if ((input.Navigation & UINavigation.LEFT) != 0) Step(false);
                else if ((input.Navigation & UINavigation.RIGHT) != 0) Step(true);
            }
            // Follows changes made elsewhere (discard, console) and a new gamepad brand's labels.
            if (values.NeedsUpdate || !shownValue.Equals(field.Value)) UpdateValue();
        }

        /// <summary>
        /// Only the text is replaced and current is kept, so the row shows the same entry in the
        /// new language.
        /// </summary>
        public override void ReloadLocale(bool refreshNow)
        {
            valueText = manager.Engine.Localization.Translate(current.token);
            base.ReloadLocale(refreshNow);
        }

        protected override void UpdateStyle()
        {
            base.UpdateStyle();
            if (isDisabled)
            {
                valueStyle = valueStyleDisabled;
            }
            else if (IsActive)
            {
                valueStyle = valueStyleActive;
            }
            else if (IsSelected)
            {
                valueStyle = valueStyleSelected;
            }
            else
            {
                valueStyle = valueStyleRegular;
            }
        }

        protected override void LoadStyles(Stylesheet stylesheet)
        {
            regularStyle = stylesheet.GetStyle("settings_item", manager.context);
            selectedStyle = stylesheet.GetStyle("settings_item_selected", manager.context);
            activeStyle = stylesheet.GetStyle("settings_item_active", manager.context);
            disabledStyle = stylesheet.GetStyle("settings_item_disabled", manager.context);
            soundStyle = stylesheet.GetSoundStyle("settings_item_sounds", manager.context);

            valueStyleRegular = stylesheet.GetStyle("settings_item_value", manager.context);
            valueStyleSelected = stylesheet.GetStyle("settings_item_value_selected", manager.context);
            valueStyleActive = stylesheet.GetStyle("settings_item_value_active", manager.context);
            valueStyleDisabled = stylesheet.GetStyle("settings_item_value_disabled", manager.context);
        }

        protected override void ComputeCustomRectangles()
        {
            absoluteValueRect = valueRect;
            absoluteValueRect.Location += absoluteClientRect.Location;
        }

        protected override void ComputeCustomStyle(Rectangle parentClientRect)
        {
            base.ComputeCustomStyle(parentClientRect);
            valueStyle.ComputeFontStyle(valueText, ref valueRect, clientRect);
        }

        public override void OnDraw(BatchManager batches)
        {
            base.OnDraw(batches);
            // Skips the value text while no value style has been assigned.
            valueStyle?.DrawText(valueText, absoluteValueRect, batches);
        }
    }
}
