/*
 * Builds the video options page: resolution, fullscreen, hardware fullscreen and vsync. Both on
 * entry and on every Update, the page keeps the hardware fullscreen item enabled only in
 * fullscreen and the resolution item enabled only outside it. Apply and discard run with settings
 * events suppressed, and a successful apply then pushes the resolution to the engine.
 */
using Monster.Engine.UI;
using Monster.Graphics;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
	public class OptionsVideo : OptionsSubmenu
	{
		private SettingsItem<DisplayResolution> resolution;
		private SettingsItem<bool> hwFullscreenItem;

		public OptionsVideo(AllConfigFieldValues fieldValues, UIStates states, UIManager manager)
		: base(fieldValues, states, manager) 
		{
			Layout = new Centered(this, 2, 0);
			GenerateItems();
		}

		protected override void GenerateSettingsItems()
		{
			AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_VIDEO_LABEL));
			resolution = AddChild(new SettingsItem<DisplayResolution>(manager, UILocalization.MENU_OPTIONS_VIDEO_RESOLUTION, settings.videoResolution, fieldValues.displayModeValues, false, false));
			AddChild(new SettingsItem<bool>(manager, UILocalization.MENU_OPTIONS_VIDEO_FULLSCREEN, settings.videoFullscreen, fieldValues.checkboxValues, false, true));
			hwFullscreenItem = AddChild(new SettingsItem<bool>(manager, UILocalization.MENU_OPTIONS_VIDEO_FULLSCREEN_HW, settings.videoIsFullscreenHw, fieldValues.checkboxValues, false, true));
			AddChild(new SettingsItem<bool>(manager, UILocalization.MENU_OPTIONS_VIDEO_VSYNC, settings.videoVsync, fieldValues.checkboxValues, false, true));

			Events.AddListener("navigate", OnNavigate);
		}

		private void OnNavigate(UIControl sender, UIEventArgs e)
		{
			// Example: with videoFullscreen true, hwFullscreenItem is enabled and resolution is
			// disabled; with it false, the reverse holds.
			hwFullscreenItem.IsDisabled = !settings.videoFullscreen.Value;
			resolution.IsDisabled = settings.videoFullscreen.Value;
		}

		protected override void ApplySettings()
		{
			// Events are suppressed only for the duration of Apply. SetResolutionFromSettings runs
			// after they are re-enabled, so it sees the saved values.
			settings.supressEvents = true;
			settings.Apply();
			settings.supressEvents = false;
			manager.Engine.SetResolutionFromSettings();
		}

		protected override void DiscardSettings()
		{
			settings.supressEvents = true;
			settings.Discard();
			// The base call discards again and refreshes every SettingsItem while events are still
			// suppressed.
			base.DiscardSettings();
			settings.supressEvents = false;
		}

		public override void Update(InputState input)
		{
			base.Update(input);
			// Repeats the enable rule every frame, so the items follow the fullscreen value as
			// soon as it changes.
			hwFullscreenItem.IsDisabled = !settings.videoFullscreen.Value;
			resolution.IsDisabled = settings.videoFullscreen.Value;
		}
	}
}
