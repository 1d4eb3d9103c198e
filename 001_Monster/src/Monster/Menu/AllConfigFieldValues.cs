/*
 * Builds the fixed sets of choices that configuration fields offer, so a menu can step through
 * them and show a localized label for each one. The constructor fills each list with value/label
 * pairs and then calls Done. The resolution list is read from the graphics adapter's supported
 * modes, and the language list from the engine's localization. The two gamepad stick lists are
 * created here rather than inline because they need the engine's input object.
 */
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.Input;
using Monster.Graphics;

namespace Monster.Menu
{
    public class AllConfigFieldValues
    {
        public readonly ConfigurationFieldRange volumeValues = new ConfigurationFieldRange(0, 100, 1);
        public readonly ConfigurationFieldRange vibrationValues = new ConfigurationFieldRange(0, 4, 1);
        public readonly ConfigurationFieldValueList<DisplayResolution> displayModeValues = new ConfigurationFieldValueList<DisplayResolution>(Comparers.displayResolutionComparer);
        public readonly ConfigurationFieldValueList<bool> checkboxValues = new ConfigurationFieldValueList<bool>(Comparers.boolComparer);
        public readonly ConfigurationFieldValueList<string> languageValues = new ConfigurationFieldValueList<string>(Comparers.stringComparer);
        public readonly ConfigurationFieldValueList<int> gamepadVendors = new ConfigurationFieldValueList<int>(Comparers.intComparer);
        /// <summary>
        /// These have no inline initializer because construction needs engine.Input; as readonly
        /// fields they can only be assigned in the constructor.
        /// </summary>
        public readonly GamepadConfigurationFieldValueList<KeyCombinationValue> gamepadStickValues;
        public readonly GamepadConfigurationFieldValueList<KeyCombinationValue> gamepadDpadOrStickValues;

        public AllConfigFieldValues(EngineSystem engine)
        {
            checkboxValues
                .AddToken(true, LocToken.Create("menu_options_enabled"))
                .AddToken(false, LocToken.Create("menu_options_disabled"))
                .Done();

            DisplayModeCollection resolutions = engine.GraphicsDevice.Adapter.SupportedDisplayModes;
            // This is a sentinel size: any adapter mode that reports -1 x -1 is dropped from the
            // list.
            DisplayResolution wrongRes = new DisplayResolution(-1, -1);
            foreach (DisplayMode res in resolutions)
            {
                DisplayResolution newRes = new DisplayResolution(res.Width, res.Height);
                // Only modes in the Color surface format are listed, each labelled with a literal
                // text of its size rather than a localization key.
                if (res.Format == SurfaceFormat.Color && !wrongRes.Equals(newRes))
                    displayModeValues.AddToken(newRes, LocToken.CreateLiteral(newRes.ToString()));
            }

            // The desktop entry is added after the loop, so it follows every adapter mode in the
            // list.
            displayModeValues
                .AddToken(DisplayResolution.desktop, LocToken.Create("menu_options_video_desktop_resolution"))
                .Done();

            // The label key comes from the lowercased language name; for example, "EN" gives
            // "language_en".
            foreach (string lang in engine.Localization)
                languageValues.AddToken(lang, LocToken.Create("language_" + lang.ToLower()));
            languageValues.Done();

            // Vendors are stored as integer codes 0 to 4, and -1 is the automatic choice, added
            // last.
            gamepadVendors.AddToken(0, LocToken.Create("menu_options_controls_brand_xbox"))
                .AddToken(1, LocToken.Create("menu_options_controls_brand_playstation"))
                .AddToken(2, LocToken.Create("menu_options_controls_brand_nintendo"))
                .AddToken(3, LocToken.Create("menu_options_controls_brand_nswitch"))
                .AddToken(4, LocToken.Create("menu_options_controls_brand_nswitch_pro"))
                .AddToken(-1, LocToken.Create("menu_options_controls_brand_auto"))
                .Done();


            // Unlike the other lists, these entries take plain string keys instead of LocToken
            // objects.
            gamepadStickValues = new GamepadConfigurationFieldValueList<KeyCombinationValue>(engine.Input, Comparers.keyCombinationValueComparer)
                .AddToken(new KeyCombinationValue(GameKeyCode.LeftStickMove, GameKeyCode.None), "analog2d_left_stick")
                .AddToken(new KeyCombinationValue(GameKeyCode.RightStickMove, GameKeyCode.None), "analog2d_right_stick")
                .Done();

            gamepadDpadOrStickValues = new GamepadConfigurationFieldValueList<KeyCombinationValue>(engine.Input, Comparers.keyCombinationValueComparer)
                .AddToken(new KeyCombinationValue(GameKeyCode.DPadMove, GameKeyCode.None), "analog2d_dpad")
                .AddToken(new KeyCombinationValue(GameKeyCode.LeftStickMove, GameKeyCode.None), "analog2d_left_stick")
                .AddToken(new KeyCombinationValue(GameKeyCode.RightStickMove, GameKeyCode.None), "analog2d_right_stick")
                .Done();
        }
    }
}
