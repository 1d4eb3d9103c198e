/*
 * Builds the audio options page: a heading, two integer volume entries that share one list of
 * choices, and a decompress-on-load checkbox, each bound to a field of the engine settings.
 */
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
	public class OptionsAudio : OptionsSubmenu
	{
		public OptionsAudio(AllConfigFieldValues fieldValues, UIStates states, UIManager manager)
		: base(fieldValues, states, manager)
		{
			Layout = new Centered(this, 2, 0);
			GenerateItems();
		}

		protected override void GenerateSettingsItems()
		{
			AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_AUDIO_LABEL));
			// Sound and music both draw their choices from fieldValues.volumeValues; the setting
			// field itself holds the chosen value.
			AddChild(new SettingsItem<int>(manager, UILocalization.MENU_OPTIONS_AUDIO_SOUND_VOLUME, settings.audioSoundVolume, fieldValues.volumeValues, true, false));
			AddChild(new SettingsItem<int>(manager, UILocalization.MENU_OPTIONS_AUDIO_MUSIC_VOLUME, settings.audioMusicVolume, fieldValues.volumeValues, true, false));
			AddChild(new SettingsItem<bool>(manager, UILocalization.MENU_OPTIONS_AUDIO_DECOMPRESS_ON_LOAD, settings.audioDecompressOnLoad, fieldValues.checkboxValues, false, true));
		}
	}
}
