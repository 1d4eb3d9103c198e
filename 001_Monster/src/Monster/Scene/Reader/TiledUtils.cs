/*
 * Converts a nine-character xAARRGGBB or seven-character xRRGGBB string, whose first character is
 * not checked, into a Color. It returns Transparent for null, for any other length, or for text
 * that is not hexadecimal.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;

namespace Monster.Scene.Reader
{
    public static class TiledUtils
    {
        public static Color ConvertFromTiledColor(string str)
        {
            if (str == null)
            {
                return Color.Transparent;
            }

            var sb = new StringBuilder(8);
            // The nine-character form has alpha first, so alpha is moved to the end to give
            // RRGGBBAA; the seven-character form gets ff appended, which makes it opaque.
            if (str.Length == 9)
            {
                for (var i = 3; i < str.Length; i++)
                {
                    sb.Append(str[i]);
                }
                sb.Append(str[1]);
                sb.Append(str[2]);
            }
            else if (str.Length == 7)
            {
                for (var i = 1; i < str.Length; i++)
                {
                    sb.Append(str[i]);
                }
                sb.Append("ff");
            }
            else
            {
                return Color.Transparent;
            }

            if (uint.TryParse(sb.ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
            {
                return new Color(SwapBytes(value));
            }

            return Color.Transparent;
        }

        /// <summary>
        /// Reverses the byte order because the packed Color value keeps red in its lowest byte:
        /// 0xFF000080 becomes 0x800000FF, which is red FF, green 00, blue 00 and alpha 80.
        /// </summary>
        private static uint SwapBytes(uint x)
        {
            x = (x >> 16) | (x << 16);
            return ((x & 0xFF00FF00) >> 8) | ((x & 0x00FF00FF) << 8);
        }
    }
}
