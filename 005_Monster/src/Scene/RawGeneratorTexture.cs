/*
 * Holds a named image as a flat row-major Color array of width w and height h, and checks whether
 * a rectangle lies fully inside it.
 */
using Microsoft.Xna.Framework;

namespace Monster.Scene;

public class RawGeneratorTexture
{
    public readonly string name;
    public readonly Color[] data;
    public readonly int w;
    public readonly int h;

    public RawGeneratorTexture(string name, Color[] data, int w, int h)
    {
        this.name = name;
        this.data = data;
        this.w = w;
        this.h = h;
    }

    /// <summary>
    /// Right and Bottom are exclusive edges, so a rectangle ending exactly at w or h still passes.
    /// </summary>
    public bool IsWithinBounds(Rectangle rect)
    {
        return rect.Left >= 0 && rect.Right <= w && rect.Top >= 0 && rect.Bottom <= h;
    }
}
