/*
 * Builds the menu and popup stylesheet by registering named BoxStyle entries, each pairing a box
 * rect, a text rect, a font token and two colours. The constructor first fetches the shared
 * background sprite, then builds three text placements, registers panels, items and popup labels
 * through Add and AddItem, and finally reloads the locale. AddItem expands one name into four
 * suffixed styles. At draw time each BoxStyle stretches the shared sprite over its rect, tinted by
 * its background colour, and draws text with its text colour.
 */
using System.Text;
using Microsoft.Xna.Framework;
using Monster.Graphics;

namespace Monster.Engine.UI
{
    /// <summary>
    /// The game's menu and popup styles. Panels and popups are boxes on the menu background
    /// sprite; items are rows whose vertical place the panel's layout decides, each in a
    /// regular, selected, active and disabled variant that differ in colour.
    /// </summary>
    public class GameUIStyle : Stylesheet
    {
        /// <summary>
        /// One registered style; every instance shares the stylesheet's background sprite and
        /// differs only in rects, font and the two colours.
        /// </summary>
        private class BoxStyle : StyleDescription
        {
            public Sprite background;
            public Color backgroundColor;
            public Color textColor;

            /// <summary>
            /// The background sprite is stretched over the whole rect.
            /// </summary>
            public override void Draw(Rectangle rect, Rectangle clientRect, BatchManager batches)
            {
                // Transparent backgrounds have alpha 0, so the regular and disabled item variants
                // and the transparent panels and labels draw no box at all.
                if (backgroundColor.A == 0)
                    return;
                // The draw position is offset by the pivot fraction of the size, e.g. a rect at
                // (10,20) sized (100,40) with pivot (0.5,0.5) is drawn at (60,40).
                Vector2 size = rect.Size.ToVector2();
                background.Draw(rect.Location.ToVector2() + size * background.FractionPivot, backgroundColor, size);
            }

            public override void DrawText(string str, Rectangle rect, BatchManager batches)
            {
                // Only the rect's top-left is used; its size plays no part in where the text goes.
                batches.DrawText(spriteFont, str, rect.Location.ToVector2(), textColor);
            }

            public override void DrawText(StringBuilder str, Rectangle rect, BatchManager batches)
            {
                // Same as the string overload, without converting the builder to a string first.
                batches.DrawText(spriteFont, str, rect.Location.ToVector2(), textColor);
            }
        }

        private static readonly Color regularColor = new Color(200, 200, 200);
        private static readonly Color selectedColor = Color.White;
        private static readonly Color activeColor = new Color(255, 220, 120);
        private static readonly Color disabledColor = new Color(90, 90, 90);
        /// <summary>
        /// Shared by the selected and active item variants, so those two differ only in text
        /// colour.
        /// </summary>
        private static readonly Color selectedBackground = new Color(120, 0, 0, 160);
        /// <summary>
        /// Background used by the menu panel and the popup labels.
        /// </summary>
        private static readonly Color panelBackground = new Color(0, 0, 0, 200);

        private readonly Sprite background;

        public GameUIStyle(UIManager manager) : base(manager)
        {
            // Must be fetched before any Add call, since Add copies this field into each style;
            // later it would still be null there.
            background = manager.Engine.Sprites["Menu/menu_background"].Sprite;
            // Centred text with no margin.
            var center = Text(AlignMode.CENTER, 0);
            // The 4-pixel margin keeps left- and right-aligned text off the row edges.
            var left = Text(AlignMode.LEFT | AlignMode.CENTER_VERTICAL, 4);
            var right = Text(AlignMode.RIGHT | AlignMode.CENTER_VERTICAL, 4);

            Add("main_menu_panel", Full(0), center, FontLocalization.FONT_MENU_LARGE, regularColor, Color.Transparent);
            // The only style given a client rect other than the Full(0) default: an 8-pixel inset
            // on every side.
            Add("menu_panel", StyleRect.CreateCenter(360, 280), center, FontLocalization.FONT_MENU_LARGE, regularColor, panelBackground, Full(8));
            // A darkened full-screen layer behind popups, with alpha 160.
            Add("popup_overlay", Full(0), center, FontLocalization.FONT_DEFAULT, regularColor, new Color(0, 0, 0, 160));

            Add("menu_label", Row(18), center, FontLocalization.FONT_MENU_LARGE, activeColor, Color.Transparent);
            AddItem("main_menu_item", Column(160, 16), center, FontLocalization.FONT_MENU_LARGE);
            AddItem("menu_item", Row(14), center, FontLocalization.FONT_DEFAULT);
            AddItem("sub_menu_item", Row(12), left, FontLocalization.FONT_DEFAULT);
            AddItem("save_item", Row(24), left, FontLocalization.FONT_DEFAULT);
            // Same height as save_item, but right-aligned in a smaller font; the key binding and
            // settings value styles are paired with their items in the same way.
            AddItem("save_item_date", Row(24), right, FontLocalization.FONT_SMALL);
            AddItem("key_binding_item", Row(12), left, FontLocalization.FONT_DEFAULT);
            AddItem("key_binding_item_value", Row(12), right, FontLocalization.FONT_DEFAULT);
            AddItem("settings_item", Row(12), left, FontLocalization.FONT_DEFAULT);
            AddItem("settings_item_value", Row(12), right, FontLocalization.FONT_DEFAULT);
            AddItem("popup_button", Column(100, 14), center, FontLocalization.FONT_DEFAULT);

            // The info, question and error labels share size and background; only the error label
            // changes its text colour.
            Add("info_popup_label", Column(300, 40), center, FontLocalization.FONT_DEFAULT, regularColor, panelBackground);
            Add("question_popup_label", Column(300, 40), center, FontLocalization.FONT_DEFAULT, regularColor, panelBackground);
            Add("error_popup_label", Column(300, 40), center, FontLocalization.FONT_DEFAULT, new Color(255, 80, 80), panelBackground);
            Add("key_popup_main_label", Column(300, 16), center, FontLocalization.FONT_DEFAULT, regularColor, panelBackground);
            Add("key_popup_action_label", Column(300, 16), center, FontLocalization.FONT_DEFAULT, activeColor, panelBackground);
            Add("key_popup_key_label", Column(300, 16), center, FontLocalization.FONT_MENU_LARGE, selectedColor, panelBackground);

            // Fonts are looked up here as well, so the stylesheet can draw before the next locale
            // change.
            ReloadLocale();
        }

        private static StyleValue Pixels(float value) => StyleValue.Create(value, StyleUnit.PIXELS);

        /// <summary>
        /// The same padding on all four sides, in pixels.
        /// </summary>
        private static StyleRect Full(float padding) => StyleRect.CreateFullClient(padding, padding, padding, padding, StyleUnit.PIXELS);

        /// <summary>
        /// Full width of the parent; the layout sets the vertical place.
        /// </summary>
        private static StyleRect Row(float height) => new StyleRect
        {
            align = AlignMode.LEFT | AlignMode.RIGHT,
            left = Pixels(0),
            right = Pixels(0),
            top = Pixels(0),
            bottom = Pixels(0),
            width = Pixels(0),
            height = Pixels(height)
        };

        /// <summary>
        /// Fixed size centred across the parent; the layout sets the vertical place.
        /// </summary>
        private static StyleRect Column(float width, float height) => new StyleRect
        {
            align = AlignMode.CENTER_HORIZONTAL,
            left = Pixels(0),
            right = Pixels(0),
            top = Pixels(0),
            bottom = Pixels(0),
            width = Pixels(width),
            height = Pixels(height)
        };

        /// <summary>
        /// The text keeps its measured size and is placed by align with margin at the sides.
        /// </summary>
        private static StyleRect Text(AlignMode align, float margin) => new StyleRect
        {
            align = align,
            left = Pixels(margin),
            right = Pixels(margin),
            top = Pixels(0),
            bottom = Pixels(0),
            width = StyleValue.Create(0, StyleUnit.UNDEFINED),
            height = StyleValue.Create(0, StyleUnit.UNDEFINED)
        };

        /// <summary>
        /// clientRect is optional and falls back to Full(0), the full rect with no inset.
        /// </summary>
        private void Add(string name, StyleRect rect, StyleRect textRect, LocToken font, Color textColor, Color backgroundColor, StyleRect clientRect = null)
        {
            // The name is passed straight to AddStyle; reusing a name depends on how AddStyle
            // treats duplicates.
            AddStyle(name, new BoxStyle
            {
                rect = rect,
                clientRect = clientRect ?? Full(0),
                textRect = textRect,
                font = font,
                background = background,
                backgroundColor = backgroundColor,
                textColor = textColor
            });
        }

        /// <summary>
        /// Registers four styles per name, e.g. "menu_item", "menu_item_selected",
        /// "menu_item_active" and "menu_item_disabled", all with the same rects and font.
        /// </summary>
        private void AddItem(string name, StyleRect rect, StyleRect textRect, LocToken font)
        {
            // The regular and disabled variants keep a transparent background, so only the
            // selected and active variants show the highlight box.
            Add(name, rect, textRect, font, regularColor, Color.Transparent);
            Add(name + "_selected", rect, textRect, font, selectedColor, selectedBackground);
            Add(name + "_active", rect, textRect, font, activeColor, selectedBackground);
            Add(name + "_disabled", rect, textRect, font, disabledColor, Color.Transparent);
        }
    }
}
