/*
 * Stores one sprite as a flat row-major Color array plus its size, power-of-two exponents and
 * material, and serializes it to and from a binary stream. ToBinary writes width, height, one
 * material byte, then width*height packed 32-bit colors; FromBinary reads the same order back. The
 * exponents are not stored, so FromBinary recomputes them from the size.
 */
using Monster.Engine.Materials;

namespace Monster.Scene;
using Microsoft.Xna.Framework;
using System.IO;

// A basic sprite, in RGBA8888 pixel format.
//
// Note: this is in the runtime format.
public struct GenSprite
{
    public Color[] data;
    public int width;
    public int height;
    /// <summary>
    /// Floor of log2 of width and height, set by ComputeSizeBits; IsValid compares 1 shifted by
    /// these against the real size.
    /// </summary>
    public int widthBits;
    public int heightBits;

    public MaterialType material;

    public void ToBinary(BinaryWriter writer)
    {
        writer.Write(width);
        writer.Write(height);
        writer.Write((byte)material);

        // Exactly width*height colors are written whatever the array length: missing entries
        // become zero words and extra entries are dropped, so FromBinary always finds the count it
        // expects.
        int count = width * height;
        for (int i = 0; i < count; i++)
        {
            if (i < data.Length)
            {
                writer.Write(data[i].PackedValue);
            }
            else
            {
                writer.Write((uint)0);
            }
        }
    }

    public static GenSprite FromBinary(BinaryReader reader)
    {
        GenSprite tex = new GenSprite();
        tex.width = reader.ReadInt32();
        tex.height = reader.ReadInt32();
        tex.material = (MaterialType)reader.ReadByte();

        // Exponents are derived here because the stream holds only width and height.
        tex.ComputeSizeBits();

        int count = tex.width * tex.height;
        tex.data = new Color[count];
        for (int i = 0; i < count; ++i)
        {
            tex.data[i] = new Color(reader.ReadUInt32());
        }

        return tex;
    }

    /// <summary>
    /// True only for power-of-two sizes: width 16 gives bits 4 and 1&lt;&lt;4 = 16, while width 24
    /// also gives bits 4 but 16 != 24; width 0 gives bits 0 and 1 != 0, so it fails too.
    /// </summary>
    public bool IsValid()
    {
        return ((1 << widthBits) == width) && ((1 << heightBits) == height);
    }

    /// <summary>
    /// Four bytes per color plus 16 bytes of header, e.g. a 16x16 sprite gives (4 + 256) * 4 =
    /// 1040.
    /// </summary>
    public long EstimateSize()
    {
        return (4 + data.Length) * 4;
    }

    public void ComputeSizeBits()
    {
        widthBits = IntLog2(width);
        heightBits = IntLog2(height);
    }

    /// <summary>
    /// Counts right shifts until the value reaches zero, giving floor(log2): 1 gives 0, 16 gives 4,
    /// 31 gives 4; 0 gives 0 and negatives give -1.
    /// </summary>
    static int IntLog2(int value)
    {
        if (value < 0) return -1;

        int num = 0;
        while ((value = value >> 1) > 0)
        {
            ++num;
        }

        return num;
    }
}
