/*
 * Binding page for the human character, built for the one input type given at construction. For
 * keyboard and mouse, it adds one key binding item per action. For gamepad, it first offers preset
 * choices for move-and-climb and look, then adds binding items for the button actions. All binding
 * items in one branch share a validator that is cleared before they are built. In gamepad mode the
 * page records the gamepad vendor and reloads its locale whenever Update sees a different vendor.
 */
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
	public class OptionsControlsHuman : OptionsSubmenu
	{
		/// <summary>
		/// Fixed at construction; it picks the branch of GenerateSettingsItems and is passed on to
		/// every KeyBindingItem.
		/// </summary>
		private readonly InputType inputType;
		/// <summary>
		/// Assigned only in the gamepad branch, so in keyboard mode it keeps its default until
		/// Update first sees a vendor that differs from it.
		/// </summary>
		private ControllerVendorCode gamepadVendor;
		private readonly KeyBindingConfigValidator kbValidator = new KeyBindingConfigValidator();
		private readonly KeyBindingConfigValidator gamepadValidator = new KeyBindingConfigValidator();

		public OptionsControlsHuman(AllConfigFieldValues fieldValues, UIStates states, UIManager manager, InputType inputType)
		: base(fieldValues, states, manager) 
		{
			this.inputType = inputType;
			Layout = new Centered(this, 2, 0);
			GenerateItems();
		}

		protected override void GenerateSettingsItems()
		{
			if (inputType == InputType.KEYBOARD_AND_MOUSE)
			{
				AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_HUMAN_KB_LABEL));
				// Clearing first means the validator starts empty for the group of bindings added
				// below.
				kbValidator.Clear();

				AddControlsConfig(UILocalization.CONTROLS_HUMAN_WALK_LEFT, settings.controlsKbHumanMoveLeft, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_WALK_RIGHT, settings.controlsKbHumanMoveRight, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_CLIMB_UP, settings.controlsKbHumanMoveUp, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_CLIMB_DOWN, settings.controlsKbHumanMoveDown, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_RUN, settings.controlsKbHumanRun, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_INTERACT, settings.controlsKbHumanInteract, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_OFFENSIVE, settings.controlsKbHumanOffensive, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_DEFENSIVE, settings.controlsKbHumanDefensive, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_END_IMPERSONATION, settings.controlsKbHumanEndImpersonation, kbValidator);
			}
			else 
			{
				AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_HUMAN_GAMEPAD_LABEL));
				// Move-and-climb and look are picked from fieldValues lists instead of being bound
				// key by key, so they do not pass through gamepadValidator.
				AddChild(new SettingsItem<KeyCombinationValue>(manager, UILocalization.CONTROLS_HUMAN_MOVE_CLIMB, settings.controlsGamepadHumanMoveClimb, fieldValues.gamepadDpadOrStickValues, false, true));
				AddChild(new SettingsItem<KeyCombinationValue>(manager, UILocalization.CONTROLS_HUMAN_LOOK, settings.controlsGamepadHumanLook, fieldValues.gamepadStickValues, false, true));

				gamepadValidator.Clear();
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_RUN, settings.controlsGamepadHumanRun, gamepadValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_INTERACT, settings.controlsGamepadHumanInteract, gamepadValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_OFFENSIVE, settings.controlsGamepadHumanOffensive, gamepadValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_DEFENSIVE, settings.controlsGamepadHumanDefensive, gamepadValidator);
				AddControlsConfig(UILocalization.CONTROLS_HUMAN_END_IMPERSONATION, settings.controlsGamepadHumanEndImpersonation, gamepadValidator);

				// Recorded after the items are built, so the first Update compares equal and does
				// not reload.
				gamepadVendor = manager.Engine.Input.GamepadVendor;
			}
		}


		private KeyBindingItem AddControlsConfig(LocToken token, KeyBindingField keyBinding, KeyBindingConfigValidator validator)
		{
			return AddChild(new KeyBindingItem(manager, token, inputType, keyBinding, validator));
		}

		public override void Update(InputState input)
		{
			base.Update(input);
			// Example: when GamepadVendor switches to a different value, the field takes the new
			// value and ReloadLocale(true) runs once; later frames compare equal and skip it.
			if (gamepadVendor != manager.Engine.Input.GamepadVendor)
			{
				gamepadVendor = manager.Engine.Input.GamepadVendor;
				ReloadLocale(true);
			}
		}
	}
}
