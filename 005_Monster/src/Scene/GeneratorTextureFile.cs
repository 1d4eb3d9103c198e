/*
 * Builds, stores and serializes per-texture sprite caches for the level generator. AddTexture cuts
 * a RawGeneratorTexture into GenSprites along named regions of a SpritesheetFile, fills a
 * LookGeneratorCacheEntry and files it under fillKeyword + "_" + texture name; Get rebuilds the
 * same key to find it. ToBinary writes the entry count, then each key string and entry in turn,
 * and FromBinary reads them back in that order into a new file.
 */
using Monster.Graphics;

namespace Monster.Scene;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.IO;


// Represents a whole set of sprites, with the generator features removed and converted to plain simple data.
//
// A GeneratorTextureFile holds a Dictionary<string, LookGeneratorCacheEntry>, with the keys being
// the fill keyword, an underscore, and the corresponding name of the RawGeneratorTexture.
//
// For example, here's how to load the test-color texture from the test set:
//      string set = "test";
//      string name = "test-color";
//      string key = set + "_" + name;
//      GeneratorTextureFile file; // from wherever.
//
//      // Load the texture from the given file.
//      LookGeneratorCacheEntry entry = file.Get(name, set);
//
// Once loaded, one can take one of these LookGeneratorCacheEntry instances, and use it to load a sprite, eg:
//      GenSpriteSheet sheet = entry.fenceSprites;
//      GenSprite sprite = sheet.sprites1x2[0];
public class GeneratorTextureFile
{
    /// <summary>
    /// Combined into pipe region names; their order fixes the slot layout inside each
    /// pipeBlockSprites direction array.
    /// </summary>
    static readonly string[] pipeDirections = { "_l", "_u", "_r", "_d" };
    static readonly string[] pipeTypes = { "_exit", "", "_entry" };
    static readonly string[] pipeSubTypes = { "_a_", "_", "_b_" };

    /// <summary>
    /// Keys are fillKeyword + "_" + texture name; AddTexture overwrites an existing key, while
    /// FromBinary uses Add, which throws on a duplicate key.
    /// </summary>
    readonly Dictionary<string, LookGeneratorCacheEntry> cache = new Dictionary<string, LookGeneratorCacheEntry>();

    public long EstimateSize()
    {
        // Starts with 8 bytes for the count, then adds 2 bytes per key character, as for .NET
        // UTF-16 strings, and 8 bytes per entry on top of the entry's own estimate; a null entry
        // adds just the 8.
        long size = 8;

        foreach (KeyValuePair<string, LookGeneratorCacheEntry> item in cache)
        {
            size += item.Key.Length * 2;
            size += (item.Value != null ? item.Value.EstimateSize() : 0) + 8;
        }

        return size;
    }

    /// <summary>
    /// Arguments come as texture then fillKeyword, the reverse of the key order; a missing key
    /// throws KeyNotFoundException.
    /// </summary>
    public LookGeneratorCacheEntry Get(string texture, string fillKeyword)
    {
        return cache[fillKeyword + "_" + texture];
    }

    public void ToBinary(BinaryWriter writer)
    {
        writer.Write(cache.Count);
        foreach (KeyValuePair<string, LookGeneratorCacheEntry> item in cache)
        {
            // Written with a length prefix, which ReadString in FromBinary expects.
            writer.Write(item.Key);
            item.Value.ToBinary(writer);
        }
    }

    public static GeneratorTextureFile FromBinary(BinaryReader reader)
    {
        GeneratorTextureFile file = new GeneratorTextureFile();

        int count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            string key = reader.ReadString();
            LookGeneratorCacheEntry entry = LookGeneratorCacheEntry.FromBinary(reader);

            file.cache.Add(key, entry);
        }

        return file;
    }

    public void AddTexture(RawGeneratorTexture texture, SpritesheetFile spritesheet, string fillKeyword)
    {
        // Built exactly as Get builds it, so an entry added here is found with the same texture
        // name and keyword.
        string key = fillKeyword + "_" + texture.name;
        LookGeneratorCacheEntry entry = new LookGeneratorCacheEntry();
        // Each call collects regions named pattern + 0, pattern + 1 and so on, e.g.
        // "test_fence_0", "test_fence_1", stopping at the first missing index.
        IterateCollection(texture, entry.textureSprites, spritesheet, fillKeyword + "_textures_");
        IterateCollection(texture, entry.ladderTopsSprites, spritesheet, fillKeyword + "_ladder_top_");
        IterateCollection(texture, entry.fenceSprites, spritesheet, fillKeyword + "_fence_");
        IterateCollection(texture, entry.fence45lSprites, spritesheet, fillKeyword + "_fence_45_l_");
        IterateCollection(texture, entry.fence45rSprites, spritesheet, fillKeyword + "_fence_45_r_");
        IterateCollection(texture, entry.stairsSub45lSprites, spritesheet, fillKeyword + "_stairs_sub_45_l_");
        IterateCollection(texture, entry.stairsSub45rSprites, spritesheet, fillKeyword + "_stairs_sub_45_r_");
        IterateCollection(texture, entry.fence27laSprites, spritesheet, fillKeyword + "_fence_27_l_a_");
        IterateCollection(texture, entry.fence27lbSprites, spritesheet, fillKeyword + "_fence_27_l_b_");
        IterateCollection(texture, entry.fence27raSprites, spritesheet, fillKeyword + "_fence_27_r_a_");
        IterateCollection(texture, entry.fence27rbSprites, spritesheet, fillKeyword + "_fence_27_r_b_");
        IterateCollection(texture, entry.stairsSub27lSprites, spritesheet, fillKeyword + "_stairs_sub_27_l_");
        IterateCollection(texture, entry.stairsSub27rSprites, spritesheet, fillKeyword + "_stairs_sub_27_r_");
        // Each of the 4 directions gets 3 x 3 = 9 sheets; slot jc = 3k + j, and its name uses
        // pipeTypes[j] and pipeSubTypes[k]. For example, direction 0 with k=0, j=1 gives
        // "test_pipe_block" + "" + "_l" + "_a_" = "test_pipe_block_l_a_".
        for (int i = 0; i < pipeDirections.Length; ++i)
        {
            int jc = 0;
            entry.pipeBlockSprites[i] = new GenSpriteSheet[pipeTypes.Length * pipeSubTypes.Length];
            for (int k = 0; k < pipeTypes.Length; ++k)
            {
                for (int j = 0; j < pipeSubTypes.Length; ++j)
                {
                    entry.pipeBlockSprites[i][jc] = new GenSpriteSheet();
                    IterateCollection(
                        texture,
                        entry.pipeBlockSprites[i][jc++],
                        spritesheet,
                        fillKeyword + "_pipe_block" + pipeTypes[j] + pipeDirections[i] + pipeSubTypes[k]
                    );
                }
            }
        }

        // One sheet for each TileType value below MAX, whose region names use the lower-cased enum
        // name followed by an underscore and an index.
        for (int i = 0, c = (int)TileType.MAX; i < c; ++i)
        {
            entry.platformTypes[i] = new GenSpriteSheet();
            TileType type = (TileType)i;
            IterateCollection(texture, entry.platformTypes[i], spritesheet, fillKeyword + "_platforms_" + type.ToString().ToLowerInvariant() + "_");
        }

        // Stored only after every collection is cut, so an exception thrown above leaves the cache
        // unchanged.
        cache[key] = entry;
    }

    /// <summary>
    /// Copies a sprite rectangle out of the row-major texture data one row at a time, advancing the
    /// source by the texture width. For example, on a 256-wide texture, rect (32,16,16,16) starts
    /// at 32 + 256*16 = 4128 and copies 16 colors per row. The float coordinates are truncated to
    /// int first.
    /// </summary>
    private static Color[] SampleTexture(RawGeneratorTexture texture, SpriteRect rect)
    {
        Rectangle rectangle = new Rectangle((int)rect.x, (int)rect.y, (int)rect.w, (int)rect.h);
        if (!texture.IsWithinBounds(rectangle))
        {
            // {1}x{2} are the position and {3}x{4} are the size of the sprite.
            throw new Exception(string.Format("The sprite ({1}x{2}, {3}x{4}) is not contained within the texture '{0}'.", texture.name, rect.x, rect.y, rect.w, rect.h));
        }

        Color[] result = new Color[rectangle.Width * rectangle.Height];
        int from = rectangle.X + texture.w * rectangle.Y;
        int to = 0;
        for (int i = 0, count = rectangle.Height; i < count; ++i)
        {
            Array.Copy(texture.data, from, result, to, rectangle.Width);
            from += texture.w;
            to += rectangle.Width;
        }

        return result;
    }

    /// <summary>
    /// Walks the numbered regions of one pattern and adds every cell of each region to the sheet,
    /// also filing 16- and 32-pixel sprites into its size lists.
    /// </summary>
    private static void IterateCollection(RawGeneratorTexture texture, GenSpriteSheet sprites, SpritesheetFile tileSprites, string pattern)
    {
        int index = 0;
        string loop = pattern + index;
        while (tileSprites.spriteByNames.ContainsKey(loop))
        {
            ArrangedSpritesFile arranged = tileSprites.spriteByNames[loop];
            // ^ basically each ArrangedSpritesFile corresponds to one "collection" of sprites (a row or a column).
            SpriteRect rect = arranged.rect;

            // The cell size is the region size divided by its column and row counts, e.g. a 64x16
            // region with 4x1 cells gives 16x16; this size, not each sprite's own rect, sets width
            // and height.
            int w = (int)rect.w / arranged.colsRows.x;
            int h = (int)rect.h / arranged.colsRows.y;

            foreach (SingleSpriteFile sprite in arranged)
            {
                GenSprite newSprite = new GenSprite();
                newSprite.data = SampleTexture(texture, sprite.rect);
                newSprite.material = sprite.material;
                newSprite.width = w;
                newSprite.height = h;
                newSprite.ComputeSizeBits();
                // A non-power-of-two cell aborts the whole AddTexture call.
                if(!newSprite.IsValid())
                {
                    throw new Exception(string.Format("Sprite '{0}' in texture '{1}' has non-power-of-two dimensions.", loop, texture.name));
                }

                // Every sprite goes into the main list; because GenSprite is a struct, the size
                // lists below get copies that share the same Color array.
                sprites.Add(newSprite);

                // Only the four 16/32-pixel combinations are sorted into size lists; any other
                // size, such as 8x8, appears only in the main list.
                if (w == 16 && h == 16) sprites.sprites1x1.Add(newSprite);
                if (w == 16 && h == 32) sprites.sprites1x2.Add(newSprite);
                if (w == 32 && h == 16) sprites.sprites2x1.Add(newSprite);
                if (w == 32 && h == 32) sprites.sprites2x2.Add(newSprite);
            }

            // A gap in numbering ends the walk, so regions after a missing index are ignored.
            index += 1;
            loop = pattern + index;
        }
    }
}
