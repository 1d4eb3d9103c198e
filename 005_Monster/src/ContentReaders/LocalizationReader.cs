/*
 * Lets the content pipeline load a Localization by deferring to Localization.FromBinary.
 */
using Microsoft.Xna.Framework.Content;
using Monster.Engine;

namespace Monster.ContentReaders;

public class LocalizationReader : ContentTypeReader<Localization>
{
    protected override Localization Read(ContentReader input, Localization existingInstance)
    {
        return Localization.FromBinary(input);
    }
}
