/*
 * Builds a SpritesheetFile straight from the content stream, passing the asset name along with the
 * reader.
 */
using Microsoft.Xna.Framework.Content;
using Monster.Graphics;

namespace Monster.ContentReaders;

public class SpritesheetFileReader : ContentTypeReader<SpritesheetFile>
{
    protected override SpritesheetFile Read(ContentReader input, SpritesheetFile existingInstance)
    {
        return new SpritesheetFile(input, input.AssetName);
    }
}
