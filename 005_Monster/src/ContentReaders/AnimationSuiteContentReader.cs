/*
 * Builds an AnimationSuite from three blocks read in a fixed order. First come a texture's width
 * and height as 16-bit values and its length-prefixed raw pixel bytes. Next is a length-prefixed
 * serialized spritesheet, parsed from memory. Last is a counted list of entries, each holding a
 * name, a one-byte framerate and a transition flag.
 */
using CarrionJson;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Monster.Graphics;

namespace Monster.ContentReaders;

public class AnimationSuiteContentReader : ContentTypeReader<AnimationSuite>
{
    protected override AnimationSuite Read(ContentReader input, AnimationSuite existingInstance)
    {
        // C# evaluates arguments left to right, so width is read before height.
        var tex = new Texture2D(input.GetGraphicsDevice(), input.ReadInt16(), input.ReadInt16());
        int count = input.ReadInt32();
        var data = new byte[count];
        input.Read(data, 0, count);
        tex.SetData(data);

        count = input.ReadInt32();
        data = new byte[count];
        input.Read(data, 0, count);
        var file = SpritesheetFile.LoadFromMemory(data);

        count = input.ReadInt32();
        // AnimationSuiteEntry is a struct, so entries[i].field writes straight into the array
        // slot.
        var entries = new AnimationSuiteEntry[count];
        for (int i = 0; i < entries.Length; ++i)
        {
            entries[i].name = input.ReadString();
            entries[i].framerate = input.ReadByte();
            entries[i].isTransition = input.ReadBoolean();
        }

        return new AnimationSuite(tex, file, entries);
    }

    private readonly JsonSerializer serializer = new JsonSerializer(JsonOptions.NONE);
}
