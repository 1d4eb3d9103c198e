using System.Collections.Generic;
using System.IO;

namespace Monster.Scene;


// A GenSpriteSheet is basically just a collection of GenSprite instances with some more organization to it:
// we use a handful of lists to categorize the sprites according to their dimensions.
//
// Note: this is the runtime format. Not the editor one.
//
// Note 2: "spritesheet" is a misnomer at this point, as it doesn't even contain the spritesheet image anymore.
public class GenSpriteSheet : List<GenSprite>
{
    /// <summary>
    /// Every sprite is also in the base list. These lists hold struct copies, sharing the same
    /// pixel array, sorted by exact size of 16 or 32 px per side. Other sizes appear in none of
    /// them.
    /// </summary>
    public List<GenSprite> sprites1x1 = new List<GenSprite>();
    public List<GenSprite> sprites1x2 = new List<GenSprite>();
    public List<GenSprite> sprites2x1 = new List<GenSprite>();
    public List<GenSprite> sprites2x2 = new List<GenSprite>();

    /// <summary>
    /// This order is the file format: base list, then 1x1, 1x2, 2x1, 2x2. FromBinary reads in the
    /// same order.
    /// </summary>
    public void ToBinary(BinaryWriter writer)
    {
        WriteSprites(writer, this);
        WriteSprites(writer, sprites1x1);
        WriteSprites(writer, sprites1x2);
        WriteSprites(writer, sprites2x1);
        WriteSprites(writer, sprites2x2);
    }

    public static GenSpriteSheet FromBinary(BinaryReader reader)
    {
        GenSpriteSheet sheet = new GenSpriteSheet();
        ReadSprites(reader, sheet);
        ReadSprites(reader, sheet.sprites1x1);
        ReadSprites(reader, sheet.sprites1x2);
        ReadSprites(reader, sheet.sprites2x1);
        ReadSprites(reader, sheet.sprites2x2);
        return sheet;
    }

    private static void WriteSprites(BinaryWriter writer, List<GenSprite> sprites)
    {
        writer.Write(sprites.Count);
        for (int i = 0, c = sprites.Count; i < c; ++i)
        {
            sprites[i].ToBinary(writer);
        }
    }

    /// <summary>
    /// Clears first, so reading into a non-empty list replaces its contents instead of appending.
    /// </summary>
    private static void ReadSprites(BinaryReader reader, List<GenSprite> sprites)
    {
        sprites.Clear();
        int count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            sprites.Add(GenSprite.FromBinary(reader));
        }
    }

    /// <summary>
    /// Counts only the four size lists, with 8 bytes each plus their sprites.
    /// </summary>
    public long EstimateSize()
    {
        long size = 0;
        size += 8;
        for (int i = 0, c = sprites1x1.Count; i < c; ++i) size += sprites1x1[i].EstimateSize();
        size += 8;
        for (int i = 0, c = sprites1x2.Count; i < c; ++i) size += sprites1x2[i].EstimateSize();
        size += 8;
        for (int i = 0, c = sprites2x1.Count; i < c; ++i) size += sprites2x1[i].EstimateSize();
        size += 8;
        for (int i = 0, c = sprites2x2.Count; i < c; ++i) size += sprites2x2[i].EstimateSize();
        return size;
    }
}
