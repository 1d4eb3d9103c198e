/*
 * Builds the gameplay options page: a heading, a HUD on/off checkbox and a language choice, each
 * bound to an engine settings field.
 */
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
	public class OptionsGameplay : OptionsSubmenu
	{
		public OptionsGameplay(AllConfigFieldValues fieldValues, UIStates states, UIManager manager)
		: base(fieldValues, states, manager)
		{
			Layout = new Centered(this, 2, 0);
			GenerateItems();
		}

		protected override void GenerateSettingsItems()
		{
			AddChild(new MenuLabel(manager, UILocalization.MENU_OPTIONS_GAMEPLAY_LABEL));
			AddChild(new SettingsItem<bool>(manager, UILocalization.MENU_OPTIONS_GAMEPLAY_HUD_ENABLED, settings.gameplayIsHudEnabled, fieldValues.checkboxValues, false, true));
			// The language entry is typed as string and takes its choices from
			// fieldValues.languageValues.
			AddChild(new SettingsItem<string>(manager, UILocalization.MENU_OPTIONS_GAMEPLAY_LANGUAGE, settings.language, fieldValues.languageValues, false, true));
		}

	}
}
