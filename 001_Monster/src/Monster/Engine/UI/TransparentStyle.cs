/*
 * A style that inherits all layout and font computation but draws nothing; Stylesheet returns it
 * when no style matches.
 */
using System.Text;
using Microsoft.Xna.Framework;
using Monster.Graphics;

namespace Monster.Engine.UI
{
    public class TransparentStyle : StyleDescription
    {
        public override void Draw(Rectangle rect, Rectangle clientRect, BatchManager batches)
        {
        }

        public override void DrawText(string str, Rectangle textRect, BatchManager batches)
        {
        }

        public override void DrawText(StringBuilder str, Rectangle textRect, BatchManager batches)
        {
        }
    }
}
