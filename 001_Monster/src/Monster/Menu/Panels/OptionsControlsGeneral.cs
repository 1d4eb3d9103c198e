/*
 * Page for general controller settings: vibration strength, gamepad smoothing and vendor
 * compatibility. While the page is shown, it listens to the vibration setting and plays a test
 * vibration each time that value changes. The listener is attached when the base class reports
 * navigation into the page. It is detached when the base class lets the user leave.
 */
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
	public class OptionsControlsGeneral : OptionsSubmenu
	{
		/// <summary>
		/// Kept in a field so the same delegate instance is added in OnNavigateInto and removed in
		/// OnNavigateAway.
		/// </summary>
		private readonly OnConfigurationChanged<int> controllerVibrationDelegate;

		public OptionsControlsGeneral(AllConfigFieldValues fieldValues, UIStates states, UIManager manager)
		: base(fieldValues, states, manager) 
		{
			Layout = new Centered(this, 2, 0);
			controllerVibrationDelegate = ControllerVibration_OnChanged;
			GenerateItems();
		}

		protected override void OnNavigateInto()
		{
			manager.Engine.Settings.controllerVibration.OnChanged += controllerVibrationDelegate;
		}

		protected override void OnNavigateAway()
		{
			manager.Engine.Settings.controllerVibration.OnChanged -= controllerVibrationDelegate;
		}

		private void ControllerVibration_OnChanged(ConfigurationField<int> field)
		{
			manager.Engine.Input.PlayVibration(VibrationCurves.test, 0f, 0f, 1f);
		}

		protected override void GenerateSettingsItems()
		{
			AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_CONTROLS_GENERAL_LABEL));

			LocToken vibrationName = UILocalization.MENU_OPTIONS_VIBRATION_XBOX;

			AddChild(new SettingsItem<int>(manager, vibrationName, settings.controllerVibration, fieldValues.vibrationValues, true, false));
			// Smoothing takes its choices from the volume list rather than from a list of its own.
			AddChild(new SettingsItem<int>(manager, UILocalization.MENU_OPTIONS_GAMEPAD_SMOOTHING, settings.controllerSmoothing, fieldValues.volumeValues, false, false));
			AddChild(new SettingsItem<int>(manager, UILocalization.MENU_OPTIONS_CONTROLS_COMPATIBILITY, settings.controllerVendor, fieldValues.gamepadVendors, false, true));
		}

	}
}
