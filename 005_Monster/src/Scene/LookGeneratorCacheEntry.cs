/*
 * Groups all GenSpriteSheets cut from one texture: thirteen named sheets, four direction arrays of
 * pipe sheets, and one sheet per TileType value. ToBinary and FromBinary walk these in the same
 * fixed order with no field markers, so that call order, not the declaration order, is the stream
 * layout. EstimateSize combines a reflection pass over the named sheets with explicit loops over
 * the two arrays.
 */
using System.IO;
using System.Reflection;

namespace Monster.Scene;


// A collections of GenSpriteSheets describing all the textures and all the platforms of a set.
// This can be loaded instantly via the GeneratorTextureFiles.
//
// Basically for each texture, there's a single LookGeneratorCacheEntry.
//
// Note: this is the runtime format. Not the editor one.
public class LookGeneratorCacheEntry
{
    public GenSpriteSheet textureSprites = new GenSpriteSheet();
    public GenSpriteSheet ladderTopsSprites = new GenSpriteSheet();
    public GenSpriteSheet fenceSprites = new GenSpriteSheet();
    public GenSpriteSheet fence45lSprites = new GenSpriteSheet();
    public GenSpriteSheet fence45rSprites = new GenSpriteSheet();
    public GenSpriteSheet stairsSub45lSprites = new GenSpriteSheet();
    public GenSpriteSheet stairsSub45rSprites = new GenSpriteSheet();
    public GenSpriteSheet stairsSub27lSprites = new GenSpriteSheet();
    public GenSpriteSheet stairsSub27rSprites = new GenSpriteSheet();
    public GenSpriteSheet fence27laSprites = new GenSpriteSheet();
    public GenSpriteSheet fence27lbSprites = new GenSpriteSheet();
    public GenSpriteSheet fence27raSprites = new GenSpriteSheet();
    public GenSpriteSheet fence27rbSprites = new GenSpriteSheet();
    /// <summary>
    /// Four slots, one per direction in GeneratorTextureFile's order; the inner arrays stay null
    /// until AddTexture or FromBinary fills them, and ToBinary and EstimateSize need them all set.
    /// </summary>
    public GenSpriteSheet[][] pipeBlockSprites = new GenSpriteSheet[4][];
    /// <summary>
    /// One sheet per TileType value, indexed by its integer value, up to TileType.MAX, as in the
    /// loops in ToBinary, FromBinary and GeneratorTextureFile.AddTexture.
    /// </summary>
    public GenSpriteSheet[] platformTypes = new GenSpriteSheet[(int)TileType.MAX];

    /// <summary>
    /// Used by EstimateSize to find the public instance fields.
    /// </summary>
    public const BindingFlags publicBinding = BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy;

    /// <summary>
    /// Must match FromBinary's order exactly; moving any line here without moving its counterpart
    /// misreads every later sheet.
    /// </summary>
    public void ToBinary(BinaryWriter writer)
    {
        textureSprites.ToBinary(writer);
        ladderTopsSprites.ToBinary(writer);
        fenceSprites.ToBinary(writer);
        fence45lSprites.ToBinary(writer);
        fence45rSprites.ToBinary(writer);
        stairsSub45lSprites.ToBinary(writer);
        stairsSub45rSprites.ToBinary(writer);
        stairsSub27lSprites.ToBinary(writer);
        stairsSub27rSprites.ToBinary(writer);
        fence27laSprites.ToBinary(writer);
        fence27lbSprites.ToBinary(writer);
        fence27raSprites.ToBinary(writer);
        fence27rbSprites.ToBinary(writer);
        // The literal 4 matches the size of pipeBlockSprites.
        for (int i = 0; i < 4; ++i)
        {
            GenSpriteSheet[] pipes = pipeBlockSprites[i];
            // Pipe arrays carry their own length. Platform types have no count and rely on the
            // fixed TileType.MAX.
            writer.Write(pipes.Length);
            for (int j = 0; j < pipes.Length; ++j)
            {
                pipes[j].ToBinary(writer);
            }
        }
        // Every slot must be non-null here, as AddTexture and FromBinary leave it.
        for (int i = 0; i < (int)TileType.MAX; ++i)
        {
            platformTypes[i].ToBinary(writer);
        }
    }

    /// <summary>
    /// Replaces each default sheet of a fresh entry with one read from the stream, in ToBinary's
    /// order.
    /// </summary>
    public static LookGeneratorCacheEntry FromBinary(BinaryReader reader)
    {
        LookGeneratorCacheEntry entry = new LookGeneratorCacheEntry();
        entry.textureSprites = GenSpriteSheet.FromBinary(reader);
        entry.ladderTopsSprites = GenSpriteSheet.FromBinary(reader);
        entry.fenceSprites = GenSpriteSheet.FromBinary(reader);
        entry.fence45lSprites = GenSpriteSheet.FromBinary(reader);
        entry.fence45rSprites = GenSpriteSheet.FromBinary(reader);
        entry.stairsSub45lSprites = GenSpriteSheet.FromBinary(reader);
        entry.stairsSub45rSprites = GenSpriteSheet.FromBinary(reader);
        entry.stairsSub27lSprites = GenSpriteSheet.FromBinary(reader);
        entry.stairsSub27rSprites = GenSpriteSheet.FromBinary(reader);
        entry.fence27laSprites = GenSpriteSheet.FromBinary(reader);
        entry.fence27lbSprites = GenSpriteSheet.FromBinary(reader);
        entry.fence27raSprites = GenSpriteSheet.FromBinary(reader);
        entry.fence27rbSprites = GenSpriteSheet.FromBinary(reader);
        for (int i = 0; i < 4; ++i)
        {
            // The length comes from the stream, so pipe arrays of any size round-trip; AddTexture
            // makes 9 per direction.
            GenSpriteSheet[] pipes = new GenSpriteSheet[reader.ReadInt32()];
            for (int j = 0; j < pipes.Length; ++j)
            {
                pipes[j] = GenSpriteSheet.FromBinary(reader);
            }
            entry.pipeBlockSprites[i] = pipes;
        }
        // The reader must use the same TileType.MAX as the writer, since no count is stored.
        for (int i = 0; i < (int)TileType.MAX; ++i)
        {
            entry.platformTypes[i] = GenSpriteSheet.FromBinary(reader);
        }

        return entry;
    }

    /// <summary>
    /// Only fields whose type is exactly GenSpriteSheet match the reflection filter, which covers
    /// the thirteen named sheets and adds 8 bytes each; the two array fields are counted by the
    /// loops below without that extra 8.
    /// </summary>
    public long EstimateSize()
    {
        long size = 0;

        foreach (FieldInfo info in GetType().GetFields(publicBinding))
        {
            if (info.FieldType == typeof(GenSpriteSheet))
            {
                object? value = info.GetValue(this);
                if (value != null)
                {
                    size += ((GenSpriteSheet)value).EstimateSize();
                }
                size += 8;
            }
        }

        // These loops expect every array slot and inner array to be filled.
        for (int i = 0; i < platformTypes.Length; ++i) size += platformTypes[i].EstimateSize();
        for (int i = 0; i < pipeBlockSprites.Length; ++i)
            for (int j = 0; j < pipeBlockSprites[i].Length; ++j)
                size += pipeBlockSprites[i][j].EstimateSize();

        return size;
    }
}
