/*
 * Binding page for the monster, built for the one input type given at construction. Keyboard and
 * mouse gets a key binding item for each monster action. Gamepad gets three stick preset choices
 * (move, look, tentacle) followed by binding items for the button actions. Every binding item in a
 * branch is handed the same validator, which is cleared before the group is built. In gamepad mode
 * the connected vendor is recorded, and Update reloads the locale whenever the reported vendor
 * differs from it.
 */
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
	public class OptionsControlsMonster : OptionsSubmenu
	{
		/// <summary>
		/// Set once in the constructor; it chooses the branch in GenerateSettingsItems and is
		/// passed to each KeyBindingItem.
		/// </summary>
		private readonly InputType inputType;
		/// <summary>
		/// Written only by the gamepad branch and by Update, so on a keyboard page it holds its
		/// default until a differing vendor is first seen.
		/// </summary>
		private ControllerVendorCode gamepadVendor;
		private readonly KeyBindingConfigValidator kbValidator = new KeyBindingConfigValidator();
		private readonly KeyBindingConfigValidator gamepadValidator = new KeyBindingConfigValidator();

		public OptionsControlsMonster(AllConfigFieldValues fieldValues, UIStates states, UIManager manager, InputType inputType)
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
				AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_MONSTER_KB_LABEL));
				// Each keyboard binding below shares kbValidator, which starts empty after this
				// call.
				kbValidator.Clear();

				AddControlsConfig(UILocalization.CONTROLS_MONSTER_MOVE, settings.controlsKbMonsterMove, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_GRAB_TENTACLE, settings.controlsKbMonsterGrabTentacle, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_INTERACT, settings.controlsKbMonsterInteract, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_OFFENSIVE, settings.controlsKbMonsterOffensive, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_DEFENSIVE, settings.controlsKbMonsterDefensive, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_IMPERSONATION, settings.controlsKbMonsterImpersonation, kbValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_ROAR, settings.controlsKbMonsterRoar, kbValidator);
			}
			else 
			{
				AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_MONSTER_GAMEPAD_LABEL));
				// All three stick inputs draw from fieldValues.gamepadStickValues and are not
				// checked by gamepadValidator.
				AddChild(new SettingsItem<KeyCombinationValue>(manager, UILocalization.CONTROLS_MONSTER_MOVE, settings.controlsGamepadMonsterMove, fieldValues.gamepadStickValues, false, true));
				AddChild(new SettingsItem<KeyCombinationValue>(manager, UILocalization.CONTROLS_MONSTER_LOOK, settings.controlsGamepadMonsterLook, fieldValues.gamepadStickValues, false, true));
				AddChild(new SettingsItem<KeyCombinationValue>(manager, UILocalization.CONTROLS_MONSTER_TENTACLE, settings.controlsGamepadMonsterTentacle, fieldValues.gamepadStickValues, false, true));

				// The six button bindings that follow share gamepadValidator, which starts empty
				// after this call.
				gamepadValidator.Clear();
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_GRAB, settings.controlsGamepadMonsterGrab, gamepadValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_INTERACT, settings.controlsGamepadMonsterInteract, gamepadValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_OFFENSIVE, settings.controlsGamepadMonsterOffensive, gamepadValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_DEFENSIVE, settings.controlsGamepadMonsterDefensive, gamepadValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_IMPERSONATION, settings.controlsGamepadMonsterImpersonation, gamepadValidator);
				AddControlsConfig(UILocalization.CONTROLS_MONSTER_ROAR, settings.controlsGamepadMonsterRoar, gamepadValidator);

				// Recorded last, so Update compares against the vendor that was current when the
				// list was built.
				gamepadVendor = manager.Engine.Input.GamepadVendor;
			}
		}

		/// <summary>
		/// Returns what AddChild returns, typed as KeyBindingItem; the calls in this class ignore
		/// the result.
		/// </summary>
		private KeyBindingItem AddControlsConfig(LocToken token, KeyBindingField keyBinding, KeyBindingConfigValidator validator)
		{
			return AddChild(new KeyBindingItem(manager, token, inputType, keyBinding, validator));
		}

		public override void Update(InputState input)
		{
			base.Update(input);
			// Example: if a gamepad with a different vendor is connected, the field is updated and
			// ReloadLocale(true) runs once; later frames compare equal and skip the reload.
			if (gamepadVendor != manager.Engine.Input.GamepadVendor)
			{
				gamepadVendor = manager.Engine.Input.GamepadVendor;
				ReloadLocale(true);
			}
		}
	}
}
