/*
 * Reads a clip count and then that many AnimationClipData objects through ReadObject. ReadObject
 * dispatches to the registered reader for that type, which is AnimationClipDataReader here. The
 * resulting array is then wrapped in a SkeletalAnimation.
 */
using Microsoft.Xna.Framework.Content;
using Monster.Graphics3D;

namespace Monster.ContentReaders;

public class SkeletalAnimationReader : ContentTypeReader<SkeletalAnimation>
{
    protected override SkeletalAnimation Read(ContentReader input, SkeletalAnimation existingInstance)
    {
        int count = input.ReadInt32();
        var clips = new AnimationClipData[count];
        for (int i = 0; i < count; ++i)
        {
            clips[i] = input.ReadObject<AnimationClipData>();
        }

        return new SkeletalAnimation
        {
            clips = clips,
        };
    }
}
