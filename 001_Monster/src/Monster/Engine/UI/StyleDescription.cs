/*
 * Base for visual styles: it holds relative rect templates and a font token, resolves the font
 * through localization, and turns the templates into pixel rectangles. ReloadLocale must run
 * before ComputeFontStyle, because measuring uses the resolved sprite font. Drawing is left to
 * subclasses.
 */
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Graphics;

namespace Monster.Engine.UI
{
    public abstract class StyleDescription
    {
        public StylesheetContext context = StylesheetContext.ANY;
        public StyleRect rect;
        public StyleRect clientRect;
        public StyleRect textRect;
        public LocToken font;
        protected SpriteFont spriteFont;

        /// <summary>
        /// Scratch copy reused by ComputeTextRect, so filling in measured sizes never changes the
        /// configured textRect template.
        /// </summary>
        private readonly StyleRect tmpTextRect = new StyleRect();

        public abstract void Draw(Rectangle rect, Rectangle clientRect, BatchManager batches);

        public abstract void DrawText(string str, Rectangle rect, BatchManager batches);

        public abstract void DrawText(StringBuilder str, Rectangle rect, BatchManager batches);

        public void ReloadLocale(Localization localization)
        {
            spriteFont = localization.GetFont(font);
        }

        public void ComputeStyle(ref Rectangle rect, ref Rectangle clientRect, Rectangle parentClientRect)
        {
            // The client rect is computed inside the rect just computed, so its position is
            // relative to rect, not to the parent.
            this.rect.ComputeRect(ref rect, parentClientRect);
            this.clientRect.ComputeRect(ref clientRect, rect);
        }

        public void ComputeFontStyle(string str, ref Rectangle textRect, Rectangle clientRect)
        {
            var measurement = spriteFont.MeasureString(str);
            textRect = ComputeTextRect(textRect, clientRect, measurement);
        }

        public void ComputeFontStyle(StringBuilder str, ref Rectangle textRect, Rectangle clientRect)
        {
            var measurement = spriteFont.MeasureString(str);
            textRect = ComputeTextRect(textRect, clientRect, measurement);
        }

        private Rectangle ComputeTextRect(Rectangle textRect, Rectangle clientRect, Vector2 measurement)
        {
            tmpTextRect.CopyFrom(this.textRect);

            // An undefined text width or height falls back to the measured string size before
            // ComputeRect resolves it against clientRect; a 42 by 16 measurement with both
            // undefined yields a 42 by 16 text size.
            if (tmpTextRect.width.Unit == StyleUnit.UNDEFINED)
            {
                tmpTextRect.width = StyleValue.Create(measurement.X);
            }

            if (tmpTextRect.height.Unit == StyleUnit.UNDEFINED)
            {
                tmpTextRect.height = StyleValue.Create(measurement.Y);
            }

            tmpTextRect.ComputeRect(ref textRect, clientRect);

            return textRect;
        }
    }
}
