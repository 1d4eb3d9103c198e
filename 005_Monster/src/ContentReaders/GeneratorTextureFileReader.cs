/*
 * Hands the raw content stream to GeneratorTextureFile.FromBinary, which defines the whole on-disk
 * layout.
 */
using Microsoft.Xna.Framework.Content;
using Monster.Scene;

namespace Monster.ContentReaders;

public class GeneratorTextureFileReader : ContentTypeReader<GeneratorTextureFile>
{
    protected override GeneratorTextureFile Read(ContentReader input, GeneratorTextureFile existingInstance)
    {
        return GeneratorTextureFile.FromBinary(input);
    }
}
