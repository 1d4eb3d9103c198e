/*
 * Holds the keyframes of one animation clip: a name, a duration, and for each named bone a list of
 * keyframes, each storing a time, a rotation and a translation. AnimatedSkeleton matches each
 * BoneReference to a model bone by name and interpolates between consecutive keyframes of that
 * list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Monster.Graphics3D;

//
// Keyframes data. Loaded from dedicated JSON file.
//
public class AnimationClipData
{
    /// <summary>
    /// One pose sample of a bone, stored as a rotation and translation rather than a full matrix,
    /// so poses can be slerped and lerped directly.
    /// </summary>
    public class Keyframe
    {
        public double time;
        public Quaternion rotation;
        public Vector3 translation;

        /// <summary>
        /// Setting normalizes the three basis axes first so any scale is stripped before the
        /// quaternion is extracted, which expects a pure rotation; that scale is lost, and reading
        /// back gives rotation followed by translation only.
        /// </summary>
        public Matrix Transform
        {
            set
            {
                Matrix newTransform = value;
                newTransform.Right = Vector3.Normalize(newTransform.Right);
                newTransform.Up = Vector3.Normalize(newTransform.Up);
                newTransform.Backward = Vector3.Normalize(newTransform.Backward);
                rotation = Quaternion.CreateFromRotationMatrix(newTransform);
                translation = newTransform.Translation;
            }
            get
            {
                return Matrix.CreateFromQuaternion(rotation) * Matrix.CreateTranslation(translation);
            }
        }

        // Internal quaternion is _different_, so the components need to be shifted.
        private static Quaternion Shift(Quaternion rotation)
        {
            float tmp = rotation.X;
            rotation.X = rotation.Y;
            rotation.Y = rotation.Z;
            rotation.Z = rotation.W;
            rotation.W = tmp;
            return rotation;
        }
    }

    /// <summary>
    /// AnimatedSkeleton steps through these keyframes by index and compares their times with the
    /// loop time, so they are expected in ascending time order.
    /// </summary>
    public class BoneReference
    {
        public string name = "";
        public readonly List<Keyframe> keyframes = new();
    }

    public string name;
    /// <summary>
    /// Copied into the skeleton when PlayNewAnimation starts this clip.
    /// </summary>
    public double duration;
    public readonly List<BoneReference> bones = new();
}
