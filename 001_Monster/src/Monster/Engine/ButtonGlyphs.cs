using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine.Input;
using Monster.Graphics;

namespace Monster.Engine
{
    /// <summary>
    /// One frame of a button glyph: indices into sprite of the left cap, the middle piece that is
    /// stretched under a label, and the right cap; -1 leaves a piece out. Indices wrap around the
    /// collection like every SpriteCollection index.
    /// </summary>
    public class GlyphSprite
    {
        public readonly SpriteCollection sprite;
        public readonly int left;
        public readonly int mid;
        public readonly int right;

        public GlyphSprite(SpriteCollection sprite, int left, int mid, int right)
        {
            this.sprite = sprite;
            this.left = left;
            this.mid = mid;
            this.right = right;
        }
    }

    /// <summary>
    /// How one key is shown: an animation (frame 0 released, the others pressed) and, for keys
    /// shown as a key cap, the key's name as a label.
    /// </summary>
    public class ButtonGlyphDefinition
    {
        public readonly GameKeyCode key;
        public readonly GlyphSprite[] animation;
        public readonly string suffix;
        public readonly ControllerVendorCode vendor;

        public ButtonGlyphDefinition(GameKeyCode key, GlyphSprite[] animation, string suffix, ControllerVendorCode vendor)
        {
            this.key = key;
            this.animation = animation;
            this.suffix = suffix;
            this.vendor = vendor;
        }

        /// <summary>
        /// Size of the first frame: left cap, label width (given out as textWidth) and right cap.
        /// </summary>
        public Vector2 Measure(SpriteFont font, out float textWidth)
        {
            GlyphSprite frame = animation[0];
            textWidth = string.IsNullOrEmpty(suffix) ? 0 : font.MeasureString(suffix).X;
            Sprite left = frame.sprite[frame.left];
            float width = left.Width + textWidth;
            if (frame.right >= 0)
                width += frame.sprite[frame.right].Width;
            return new Vector2(width, left.Height);
        }
    }

    /// <summary>
    /// Glyphs from the Buttons sprite sheet. Keyboard keys share one key cap with the key's name
    /// on it; mouse buttons use "mouse_&lt;key&gt;" and gamepad buttons "&lt;vendor&gt;_&lt;key&gt;"
    /// sprites (lower case, e.g. "xbox_pada"), and a key without a sprite has no glyph.
    /// </summary>
    public class ButtonGlyphs
    {
        private readonly SpriteCollection keyCap;
        private readonly Spritesheet sheet;
        private readonly Dictionary<(GameKeyCode, ControllerVendorCode), ButtonGlyphDefinition> glyphs = new Dictionary<(GameKeyCode, ControllerVendorCode), ButtonGlyphDefinition>();

        public ButtonGlyphs(EngineSystem engine)
        {
            keyCap = engine.Sprites["Buttons/keyboard_key"];
            engine.Sprites.TryGetSpritesheet("Buttons", out sheet);
        }

        public ButtonGlyphDefinition GetButtonGlyph(GameKeyCode key, ControllerVendorCode vendor)
        {
            if (key == GameKeyCode.None)
                return null;
            bool isKeyboard = (key & GameKeyCode._MASK) == GameKeyCode._KEYBOARD;
            bool isMouse = (key & GameKeyCode._MASK) == GameKeyCode._MOUSE || key == GameKeyCode.MouseMove;
            if (vendor == ControllerVendorCode.AUTO || isKeyboard || isMouse)
                vendor = ControllerVendorCode.XBOX;
            if (glyphs.TryGetValue((key, vendor), out var glyph))
                return glyph;

            if (isKeyboard)
            {
                // Frames 0-2 are the released cap, 3-5 the pressed one.
                glyph = new ButtonGlyphDefinition(key, new[] { new GlyphSprite(keyCap, 0, 1, 2), new GlyphSprite(keyCap, 3, 4, 5) }, KeyName(key), vendor);
            }
            else
            {
                string name = (isMouse ? "mouse" : vendor.ToString().ToLowerInvariant()) + "_" + key.ToString().ToLowerInvariant();
                if (sheet != null && sheet.ContainsTexture(name))
                {
                    SpriteCollection sprite = sheet[name];
                    glyph = new ButtonGlyphDefinition(key, new[] { new GlyphSprite(sprite, 0, -1, -1), new GlyphSprite(sprite, 1, -1, -1) }, null, vendor);
                }
            }
            glyphs.Add((key, vendor), glyph);
            return glyph;
        }

        /// <summary>
        /// Keyboard codes share MonoGame's Keys numbering; digit keys drop their "D", e.g. D1
        /// gives "1".
        /// </summary>
        private static string KeyName(GameKeyCode key)
        {
            string name = key.ToString();
            if (name.Length == 2 && name[0] == 'D' && char.IsDigit(name[1]))
                return name.Substring(1);
            return name.ToUpperInvariant();
        }
    }
}
