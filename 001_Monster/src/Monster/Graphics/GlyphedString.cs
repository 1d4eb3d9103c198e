/*
 * Lays out a run of text pieces and animated button glyphs, looked up per game key and gamepad
 * vendor, then draws them at one position. Begin picks the font and clears everything; each Append
 * records a Part at the running currentOffset and grows Measurement and the current lineHeight. A
 * newline moves the offset down by the tallest element on the line so far. Draw and DrawFrame
 * issue every glyph's sprites first and then all text, so glyph labels and text are drawn after
 * the glyph backgrounds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using Monster;
using Monster.Engine;
using Monster.Engine.Input;

namespace Monster.Graphics
{
    public class GlyphedString
    {
        /// <summary>
        /// One laid-out element: text parts have text set, and glyph parts have text null and glyph
        /// set. offset is relative to the string's draw position.
        /// </summary>
        public struct Part
        {
            public string text;
            /// <summary>
            /// Full measured width of the glyph from glyph.Measure, used to center its suffix
            /// label.
            /// </summary>
            public float glyphWidth;
            /// <summary>
            /// Width of the glyph's suffix label (the out value of Measure); it stretches the
            /// middle sprite and places the right cap.
            /// </summary>
            public float textWidth;
            public ButtonGlyphDefinition glyph;
            public Vector2 offset;

            /// <summary>
            /// Does the animation count as over.
            /// </summary>
            /// <param name="position">The true position to draw the glyph at. Do not include offset!</param>
            public bool DrawGlyph(Vector2 position, Color color, ulong animFrame)
            {
                GlyphSprite[] animation = glyph.animation;
                // Wraps the shared frame counter onto this glyph's animation, e.g. 3 frames and
                // animFrame 7 give frame 1.
                ulong frame = animFrame % (ulong)animation.Length;
                GlyphSprite animPart = animation[frame];

                Vector2 drawPos = position + offset;
                Sprite spr = animPart.sprite[animPart.left];
                spr.Draw(drawPos, color);

                // The middle piece is drawn only when the frame defines one and there is suffix
                // text; it starts after the left cap and is stretched to textWidth.
                if (animPart.mid >= 0 && !String.IsNullOrEmpty(glyph.suffix))
                {
                    drawPos.X += spr.Width;
                    spr = animPart.sprite[animPart.mid];
                    spr.Draw(drawPos, color, new Vector2(textWidth, spr.Height));
                }
                if (animPart.right >= 0)
                {
                    // The right cap advances by textWidth from wherever drawPos is now, which is
                    // still the left cap's position when the middle piece was skipped.
                    drawPos.X += textWidth;
                    spr = animPart.sprite[animPart.right];
                    spr.Draw(drawPos, color);
                }
                // Reports true for every frame except the first.
                return frame != 0;
            }

            public void DrawText(BatchManager batches, SpriteFont font, Vector2 position, Color color, ulong animFrame)
            {
                // Text parts draw their string; glyph parts draw their suffix instead, and glyph
                // parts without a suffix draw nothing here.
                if (!String.IsNullOrEmpty(text))
                {
                    batches.DrawText(font, text, position + offset, color);
                } 
                else if (this.glyph != null && !String.IsNullOrEmpty(glyph.suffix))
                {
                    Vector2 glyphTextPos = position + offset;
                    // Centers the label inside the glyph, truncated to whole pixels, e.g.
                    // glyphWidth 30 and textWidth 15 give a shift of 7.
                    glyphTextPos.X += (int)((glyphWidth - textWidth) * 0.5f);
                    ulong frame = animFrame % (ulong)glyph.animation.Length;
                    // The label sits 1 pixel higher, 2 on frame 0, and uses the caller's color
                    // only on frame 0 and black otherwise, so it moves and recolors with the
                    // animation.
                    glyphTextPos.Y -= 1;
                    if (frame == 0)
                        glyphTextPos.Y -= 1;
                    batches.DrawText(font, glyph.suffix, glyphTextPos, frame == 0 ? color : Color.Black);
                }
            }
        }

        /// <summary>
        /// Floor for the height of lines holding text; glyph-only lines are not raised to it.
        /// </summary>
        private const float minLineHeight = 16;
        public const int RECOMMENDED_LENGTH = 0x10;
        /// <summary>
        /// Tallest element on the current line so far; reset to 0 when a line ends.
        /// </summary>
        private float lineHeight;
        private readonly List<Part> parts;
        private Vector2 currentOffset = Vector2.Zero;
        private Vector2 measurement = Vector2.Zero;
        private SpriteFont font;
        private readonly EngineSystem engine;

        public Vector2 Measurement { get => measurement; }

        public GlyphedString(EngineSystem engine, int capacity = RECOMMENDED_LENGTH)
        {
            this.parts = new List<Part>(capacity);
            this.engine = engine;
        }

        /// <summary>
        /// Must run before any Append, because Append measures with this font; it also discards the
        /// previous layout.
        /// </summary>
        public GlyphedString Begin(SpriteFont font = null)
        {
            if (font == null)
                this.font = engine.Localization.DefaultFont;
            else
                this.font = font;
            parts.Clear();
            currentOffset = Vector2.Zero;
            measurement = Vector2.Zero;
            return this;
        }

        public GlyphedString AppendParseNL(string text)
        {
            // Every segment except the last ends its line, e.g. "a\nb" becomes Append("a", true)
            // then Append("b", false); a trailing '\n' leaves an empty last segment.
            var split = text.Split('\n');
            for (int i = 0; i < split.Length; i++)
            {
                Append(split[i], i != split.Length-1);
            }
            return this;
        }

        public GlyphedString Append(string line, bool newline = false)
        {
            Vector2 s = font.MeasureString(line);

            // The bounding size grows to cover this piece placed at the current offset.
            measurement.X = MathF.Max(measurement.X, currentOffset.X + s.X);
            measurement.Y = MathF.Max(measurement.Y, currentOffset.Y + s.Y);
            lineHeight = MathF.Max(minLineHeight, MathF.Max(lineHeight, s.Y));

            parts.Add(new Part() { offset = currentOffset, text = line });

            if (newline)
            {
                currentOffset.X = 0;
                // The line advances by the tallest element on it, including this piece.
                currentOffset.Y += lineHeight;
                lineHeight = 0;
            }
            else
            {
                currentOffset.X += s.X;
            }
            return this;
        }

        public GlyphedString Append(GameKeyCode key)
        {
            // An unknown key is shown as the literal text "???" rather than a glyph.
            if (key == GameKeyCode._UNKNOWN)
            {
                Append("???");
                return this;
            }

            var cg = engine.ButtonGlyphs;
            ButtonGlyphDefinition glyph = cg.GetButtonGlyph(key, engine.Input.GamepadVendor);
            // When no glyph exists for this key and vendor, nothing is added and the offset is
            // unchanged.
            if (glyph == null)
                return this;
            Vector2 s = glyph.Measure(font, out float textW);
            // Line height uses the first animation frame's sprite height plus 2 pixels; the width
            // comes from Measure.
            float glyphHeight = glyph.animation[0].sprite.Sprite.Height + 2;

            parts.Add(new Part() { glyph = glyph, textWidth = textW, glyphWidth = s.X, offset = currentOffset });
            currentOffset.X += s.X;
            lineHeight = MathF.Max(lineHeight, glyphHeight);
            measurement.X = MathF.Max(measurement.X, currentOffset.X);
            measurement.Y = MathF.Max(measurement.Y, currentOffset.Y + lineHeight);

            return this;
        }

        public void Draw(BatchManager batches, Vector2 position, Color color)
        {
            // Shifting by 4 advances the glyph animation one frame per 16 physics frames.
            ulong frame = engine.CurrentPhysicsFrame >> 4;
            DrawFrame(batches, position.ReturnRound(), color, frame);
        }

        public void DrawFrame(BatchManager batches, Vector2 position, Color color, ulong animation = 0)
        {
            // Rounded again because DrawFrame can also be called directly with fractional
            // positions.
            position = position.ReturnRound();
            for (int i = 0, len = parts.Count; i < len; i++)
            {
                Part part = parts[i];
                // A null text marks a glyph part; this first pass issues all glyph sprite draws
                // before the text pass.
                if (part.text == null)
                    part.DrawGlyph(position, color, animation);
            }
            for (int i = 0, len = parts.Count; i < len; i++)
            {
                parts[i].DrawText(batches, font, position, color, animation);
            }
        }
    }
}
