/*
 * Settings row for one key or button binding. Activating it opens the engine's key prompt, and a
 * finished prompt writes the new combination into the field. The shared validator then gives any
 * clashing field the old combination, and a "setting_change" event is raised. The row keeps a
 * cached copy of the field's value and compares it on every draw. A value changed from outside,
 * such as by the validator swapping it, is therefore picked up and run through the same change
 * path. The value is drawn as glyphs, right-aligned in the value area.
 */
using System;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Engine.UI.BasicControls;
using Monster.Engine.UI.Popups;
using Monster.Engine.Configuration;
using Monster.Graphics;
using Microsoft.Xna.Framework;

namespace Monster.Menu.Controls
{
    public class KeyBindingItem : SettingsItem
    {
        StyleDescription valueStyle, valueStyleRegular, valueStyleActive, valueStyleDisabled, valueStyleSelected;
        readonly KeyPromptCloseEvent keyPromptHandler;
        readonly KeyBindingField field;
        readonly KeyBindingConfigValidator validator;
        KeyCombinationValue currentValue;
        Rectangle valueRect;
        Rectangle absoluteValueRect;
        /// <summary>
        /// Registers the field with the validator at construction, so every row built with the same
        /// validator is checked against the others.
        /// </summary>
        public KeyBindingItem(UIManager manager, LocToken captionID, InputType inputType, KeyBindingField field, KeyBindingConfigValidator validator)
        : base(manager, captionID)
        {
            this.validator = validator;
            this.field = field;
            this.inputType = inputType;
            this.valueDisplay = new GlyphedString(manager.Engine, 3);
            OnAction += SettingsItemOnAction;
            keyPromptHandler = KeyPromptHandler;
            validator.AddField(field);
            UpdateValue();
        }

        public override void RestoreDefaults()
        {
            field.RestoreDefaults();
            UpdateValue();
        }

        /// <summary>
        /// Only a FINISHED prompt changes the binding; any other state leaves the field as it was.
        /// </summary>
        void KeyPromptHandler(KeyPromptState state, KeyCombinationValue keyCombination)
        {
            if(state == KeyPromptState.FINISHED)
            {
                field.Value = keyCombination;
                ChangeSetting();
            }
        }

        private void SettingsItemOnAction(InputState input)
        {
            manager.ShowKeyPrompt(CaptionID, inputType, manager.Engine.Input.GamepadVendor, keyPromptHandler);
        }
        /// <summary>
        /// oldValue must be read before UpdateValue replaces currentValue, because the validator
        /// gives that previous combination to a clashing field. Example: jump is Space and fire is
        /// X; setting jump to X makes fire Space.
        /// </summary>
        void ChangeSetting()
        {
            var oldValue = currentValue;
            UpdateValue();
            validator.Validate(oldValue, field);
            Events.Raise("setting_change", manager.Input);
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

        /// <summary>
        /// Rebuilds the glyphs with the current default font before the base reload runs.
        /// </summary>
        public override void ReloadLocale(bool refreshNow)
        {
            KeyBindingToGlyphedString();
            base.ReloadLocale(refreshNow);
        }
        public override void UpdateValue()
        {
            currentValue = field.Value;
            KeyBindingToGlyphedString();
            RefreshLayout();
        }

        readonly GlyphedString valueDisplay;
        readonly InputType inputType;
        /// <summary>
        /// Begin restarts the glyph string with the localization's default font, then the
        /// combination appends its glyphs to it.
        /// </summary>
        private void KeyBindingToGlyphedString()
        {
            valueDisplay.Begin(manager.Engine.Localization.DefaultFont);
            currentValue.AppendToGlyphedString(valueDisplay);
        }

        protected override void LoadStyles(Stylesheet stylesheet)
        {
            regularStyle = stylesheet.GetStyle("key_binding_item", manager.context);
            selectedStyle = stylesheet.GetStyle("key_binding_item_selected", manager.context);
            activeStyle = stylesheet.GetStyle("key_binding_item_active", manager.context);
            disabledStyle = stylesheet.GetStyle("key_binding_item_disabled", manager.context);
            soundStyle = stylesheet.GetSoundStyle("key_binding_item_sounds", manager.context);

            valueStyleRegular = stylesheet.GetStyle("key_binding_item_value", manager.context);
            valueStyleSelected = stylesheet.GetStyle("key_binding_item_value_selected", manager.context);
            valueStyleActive = stylesheet.GetStyle("key_binding_item_value_active", manager.context);
            valueStyleDisabled = stylesheet.GetStyle("key_binding_item_value_disabled", manager.context);
        }

        protected override void ComputeCustomRectangles()
        {
            this.absoluteValueRect = valueRect;
            this.absoluteValueRect.Location += this.absoluteClientRect.Location;
        }

        protected override void ComputeCustomStyle(Rectangle parentClientRect)
        {
            base.ComputeCustomStyle(parentClientRect);
            // The value rectangle is sized from an empty string; the drawn width comes from
            // valueDisplay's measurement instead.
            valueStyle.ComputeFontStyle("", ref valueRect, clientRect);
        }
        public override void OnDraw(BatchManager batches)
        {
            // A mismatch means the field changed without this row's prompt, for example because
            // the validator swapped in another row's old combination. ChangeSetting then rebuilds
            // the glyphs and validates again.
            if (!this.currentValue.Equals(field.Value)) ChangeSetting();
            base.OnDraw(batches);
            // Starts at the value area's right edge, 2 units down, then moves left by the measured
            // glyph width so the text ends at that edge.
            Vector2 pos = new Vector2(absoluteValueRect.X + absoluteValueRect.Width, absoluteValueRect.Y + 2);
            pos.X -= valueDisplay.Measurement.X;
            valueDisplay.DrawFrame(batches, pos, Color.White, 1);
        }

        public override void Update(InputState input)
        {
            base.Update(input);
        }
    }
}
