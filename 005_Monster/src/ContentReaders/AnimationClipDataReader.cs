/*
 * Reads one animation clip in a fixed order: the clip's name and duration, then a bone count, and
 * for each bone its name and a keyframe count followed by that many keyframes. Each read must
 * match the writer's layout exactly, or every later value shifts.
 */
using Microsoft.Xna.Framework.Content;
using Monster.Graphics3D;

namespace Monster.ContentReaders;

public class AnimationClipDataReader : ContentTypeReader<AnimationClipData>
{
    protected override AnimationClipData Read(ContentReader input, AnimationClipData existingInstance)
    {
        AnimationClipData newObject = new AnimationClipData
        {
            name = input.ReadString(),
            duration = input.ReadDouble(),
        };
        var bones = input.ReadInt32();
        for (int i = 0; i < bones; ++i)
        {
            var bone = new AnimationClipData.BoneReference();
            newObject.bones.Add(bone);

            bone.name = input.ReadString();
            var keyframes = input.ReadInt32();
            for (int j = 0; j < keyframes; ++j)
            {
                // Object initializers run in the order they are written, so time, then rotation,
                // then translation are read from the stream in that order.
                var keyframe = new AnimationClipData.Keyframe
                {
                    time = input.ReadDouble(),
                    rotation = input.ReadQuaternion(),
                    translation = input.ReadVector3(),
                };

                bone.keyframes.Add(keyframe);
            }
        }

        return newObject;
    }
}
