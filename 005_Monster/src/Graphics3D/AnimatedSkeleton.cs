using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;

namespace Monster.Graphics3D;

//
// Skeleton (that is, array of bone matrices) attached to a model.
//
// The skeleton is updated when computing an animation. This requires using the parent's updated transform,
// so the bones can never be traversed in an arbitrary order.
//
// An AnimatedSkeleton is meant to be disposable, and to be defined on a per-object basis.
//
public class AnimatedSkeleton
{
    /// <summary>
    /// Pass as meshIndex to draw or measure all meshes together.
    /// </summary>
    public const int ALL_MESHES_INDEX = -1;
    
    private readonly Dictionary<string, AnimatedBone> bonesLookup = new();

    private double duration;

    private readonly RiggedModel model;
    /// <summary>
    /// Final matrices sent to the shader, indexed by the slot order of model.skeleton.
    /// </summary>
    public readonly Matrix[] skeleton;
    public readonly Bone[] bones;
    private readonly AnimatedBone[] meshRoots;
    private readonly AnimatedBone[] animatedBones;

    /// <summary>
    /// Absolute time of the last PlayNewAnimation. The cross-clip blend is measured from it.
    /// </summary>
    public double animationStartTime;

    //
    // Animated wrapper around a bone, which computes its transform from the
    // keyframes of the current animation.
    //
    private class AnimatedBone
    {
        public readonly Bone bone;

        // Animation toggle
        private bool isAnimated;

        public AnimatedBone(Bone bone)
        {
            this.bone = bone;
            isAnimated = false;
            isFirstTime = true;
        }

        /// <summary>
        /// Returned for turned-off bones. NaN spreads through every product, so every vertex this
        /// bone skins ends up NaN.
        /// </summary>
        private static readonly Matrix nanMatrix = new()
        {
            M11 = float.NaN,
            M12 = float.NaN,
            M13 = float.NaN,
            M14 = float.NaN,
            M21 = float.NaN,
            M22 = float.NaN,
            M23 = float.NaN,
            M24 = float.NaN,
            M31 = float.NaN,
            M32 = float.NaN,
            M33 = float.NaN,
            M34 = float.NaN,
            M41 = float.NaN,
            M42 = float.NaN,
            M43 = float.NaN,
            M44 = float.NaN,
        };

        private bool isFirstTime;
        private int currentKeyframe;
        private int keyframesCount;
        private Quaternion previousRotation;
        private Quaternion currentRotation;
        /// <summary>
        /// Blend length, in the same units as timeFromStart. It is reset on every
        /// StartNewAnimation.
        /// </summary>
        private float transitionTime = 0.5f;
        private Vector3 previousTranslation;
        private Vector3 currentTranslation;
        private List<AnimationClipData.Keyframe> keyframes;
        public bool isTurnedOff;

        //
        // Computes the model transform resulting from the animation.
        //
        public Matrix Compute(double loopTime, double timeFromStart)
        {
            // Off bones also skip refreshing their absolute transform.
            if (isTurnedOff)
            {
                return nanMatrix;
            }

            // Handle sub-assemblies which don't have keyframes.
            if (!isAnimated)
            {
                bone.ComputeAbsoluteTransform();
                return bone.skinTransform * bone.absoluteTransform;
            }

            AnimationClipData.Keyframe frameA = keyframes[currentKeyframe];
            // frameB is clamped to the last keyframe, so with one keyframe, or at the end, frameA
            // and frameB are the same object.
            AnimationClipData.Keyframe frameB = keyframes[Math.Min(keyframesCount - 1, currentKeyframe + 1)];

            // currentKeyframe persists between calls, so the search starts where the last frame
            // left off. Stepping back happens only for positive loopTime.
            while (loopTime < frameA.time && currentKeyframe > 0)
            {
                if (loopTime > 0)
                {
                    currentKeyframe--;
                    frameA = keyframes[currentKeyframe];
                    frameB = keyframes[Math.Min(keyframesCount - 1, currentKeyframe + 1)];
                }
                else
                {
                    break;
                }
            }

            // Steps forward past finished frames. When time advances a little per call this is
            // usually zero or one step.
            while (loopTime > frameB.time && currentKeyframe < keyframesCount - 1)
            {
                currentKeyframe++;
                frameA = keyframes[currentKeyframe];
                frameB = keyframes[Math.Min(keyframesCount - 1, currentKeyframe + 1)];
            }

            // Interpolation needs two distinct frames and time past frameA. This also avoids
            // dividing by zero. Otherwise frameB's pose is held. For example frames at 0 and 1
            // with loopTime 0.25 give weight 0.25.
            if (frameA != frameB && loopTime >= frameA.time)
            {
                float blendWeight = (float)((loopTime - frameA.time) / (frameB.time - frameA.time));
                currentRotation = Quaternion.Slerp(frameA.rotation, frameB.rotation, blendWeight);
                currentTranslation = Vector3.Lerp(frameA.translation, frameB.translation, blendWeight);
            }
            else
            {
                currentRotation = frameB.rotation;
                currentTranslation = frameB.translation;
            }
            
            // Eases in from the pose held when the clip started. For example transitionTime 0.5
            // with 0.1 elapsed gives weight 0.2. Negative elapsed time clamps to 0.
            if (timeFromStart < transitionTime)
            {
                float blendWeight = Math.Max(0.0f, (float)(timeFromStart / transitionTime));
                currentRotation = Quaternion.Slerp(previousRotation, currentRotation, blendWeight);
                currentTranslation = Vector3.Lerp(previousTranslation, currentTranslation, blendWeight);
            }

            // Compute the absolute transform of this bone.
            Matrix newTransform = Matrix.CreateFromQuaternion(currentRotation);
            newTransform.Translation = currentTranslation;
            // The local transform must be set before the absolute one is rebuilt from the parent.
            bone.SetCompleteTransform(newTransform);
            bone.ComputeAbsoluteTransform();

            return bone.skinTransform * bone.absoluteTransform;
        }

        //
        // Switches to the keyframes of the given clip bone, blending from the current pose.
        //
        public void StartNewAnimation(AnimationClipData.BoneReference clipBone, float transitionTime)
        {
            // The very first clip starts without blending, because there is no earlier pose to
            // blend from.
            if (isFirstTime)
            {
                this.transitionTime = 0.0f;
                isFirstTime = false;
            }
            else
            {
                this.transitionTime = transitionTime;
            }

            keyframes = clipBone.keyframes;
            // A clip bone with no keyframes falls back to the model's rest transform in Compute.
            isAnimated = keyframes.Count > 0;
            keyframesCount = keyframes.Count;

            // The last computed pose becomes the blend start. The keyframe search restarts from 0.
            previousRotation = currentRotation;
            previousTranslation = currentTranslation;
            currentKeyframe = 0;
        }

        public void DisableAnimation()
        {
            isAnimated = false;
        }
    }

    /// <summary>
    /// A parent must come before its children in Bones. Otherwise bones[parent] is still null and
    /// the child is built as a root.
    /// </summary>
    public AnimatedSkeleton(RiggedModel model)
    {
        this.model = model;
        Model baseModel = model.UnderlyingModel;

        // Inits the bone hierarchy.
        bones = new Bone[baseModel.Bones.Count];
        animatedBones = new AnimatedBone[bones.Length];
        // Skeleton transforms (final transforms sent to the vertex shader)
        skeleton = new Matrix[bones.Length];

        // Meshes.
        meshRoots = new AnimatedBone[baseModel.Meshes.Count + 1];
        for (int i = 0; i < bones.Length; ++i)
        {
            ModelBone baseBone = model.UnderlyingModel.Bones[i];
            Bone parent = baseBone.Parent != null ? bones[baseBone.Parent.Index] : null;
            Bone b = new Bone(baseBone.Name, baseBone.Transform, parent);
            AnimatedBone ab = new AnimatedBone(b);
            // Bone names must be unique, since Dictionary.Add throws on a repeat.
            bonesLookup.Add(b.name, ab);
            bones[i] = b;

            skeleton[i] = Matrix.Identity;
            animatedBones[i] = ab;
        }
    }
    
    public int GetMeshIndex(string name)
    {
        return model.GetMeshIndex(name);
    }
    
    //
    // Turns a bone and its children off. Off bones will have their transforms
    // overloaded with a NaN matrix, which will prevent them from being rendered.
    //
    public void TurnBoneOff(string name)
    {
        // Unknown names are ignored. Children are found by name, so their names must be unique
        // too.
        if (bonesLookup.TryGetValue(name, out AnimatedBone ab))
        {
            ab.isTurnedOff = true;
            for (int i = 0; i < ab.bone.children.Count; ++i)
            {
                TurnBoneOff(ab.bone.children[i].name);
            }
        }
    }

    /// <summary>
    /// Every bone is reset to non-animated first, so bones absent from the clip fall back to their
    /// rest pose. Clip bones unknown to the model are skipped.
    /// </summary>
    public void PlayNewAnimation(AnimationClipData clip, double startTime, float transitionTime)
    {
        for (int i = 0, c = animatedBones.Length; i < c; ++i)
        {
            animatedBones[i].DisableAnimation();
            animatedBones[i].bone.ComputeAbsoluteTransform();
        }

        animationStartTime = startTime;
        duration = clip.duration;
        for (int i = 0, c = clip.bones.Count; i < c; ++i)
        {
            AnimationClipData.BoneReference clipBone = clip.bones[i];
            if (bonesLookup.TryGetValue(clipBone.name, out AnimatedBone ab))
            {
                ab.StartNewAnimation(clipBone, transitionTime);
            }
        }
    }

    //
    // Computes the axis-aligned bounding box of the model, in the 
    // local space of the component.
    //
    // Uses the current animation (needs computeAnimation called first).
    //
    // Allows to extract all the points used for computing the AABB.
    //
    public AABB ComputeAnimationAABB(int meshIndex, Matrix projection, Vector3 position, Quaternion rotation, List<Vector2> points = null)
    {
        model.ComputeWorldViewProjection(position, rotation);
        // model.WorldView is read only after ComputeWorldViewProjection has refreshed it for this
        // position and rotation.
        Matrix worldViewProjection = model.WorldView * projection;
        if (meshIndex == ALL_MESHES_INDEX)
        {
            return model.ComputeAnimationAABB(worldViewProjection, skeleton, points);
        }
        return model.ComputeAnimationAABB(meshIndex, worldViewProjection, skeleton, points);
    }

    //
    // Computes the skeleton transforms for the current frame.
    //
    public void ComputeAnimation(double loopTime, double absoluteTime)
    {
        // model.skeleton maps each shader slot to a bone index. Its order is the traversal order
        // used, so parents must come first.
        int[] indices = model.skeleton;
        // Drives only the blend between clips. loopTime drives keyframe selection.
        double timeFromStart = absoluteTime - animationStartTime;
        for (int i = 0, c = indices.Length; i < c; ++i)
        {
            skeleton[i] = animatedBones[indices[i]].Compute(loopTime, timeFromStart);
        }
    }

    public void Draw(int meshIndex, Matrix projection, Vector3 position, Quaternion rotation, Color color)
    {
        if (meshIndex == ALL_MESHES_INDEX)
        {
            model.Draw(position, rotation, projection, color, skeleton);
        }
        else
        {
            model.Draw(meshIndex, position, rotation, projection, color, skeleton);
        }
    }
    
    /// <summary>
    /// Sets local transforms only. Absolute transforms and skeleton change on the next compute.
    /// </summary>
    public void ResetBones()
    {
        for (int i = 0; i < bones.Length; ++i)
        {
            bones[i].SetCompleteTransform(Matrix.Identity);
        }
    }
}
