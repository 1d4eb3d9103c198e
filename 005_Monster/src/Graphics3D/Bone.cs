using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Monster.Graphics3D;

//
// One bone of an animated skeleton: its local transform, the absolute transform built from its
// parents, and the inverse bind pose that brings model-space vertices into the bone's space.
//
public class Bone
{
    public string name;
    public readonly List<Bone> children = new();
    /// <summary>
    /// Inverse of the absolute bind pose, so skinTransform * absoluteTransform is the identity
    /// while the bone rests in its bind pose.
    /// </summary>
    public Matrix skinTransform;
    public Matrix absoluteTransform;
    public Vector3 translation;
    private Matrix transform;

    public Matrix BindTransform { get; }
    public Bone Parent { get; }

    /// <summary>
    /// The parent's absolute transform must be known, so parents are built before their children.
    /// </summary>
    public Bone(string name, Matrix bindTransform, Bone parent)
    {
        this.name = name;
        BindTransform = bindTransform;
        Parent = parent;
        parent?.children.Add(this);
        SetCompleteTransform(bindTransform);
        ComputeAbsoluteTransform();
        skinTransform = Matrix.Invert(absoluteTransform);
    }

    /// <summary>
    /// Replaces the local transform. The absolute transform changes on the next
    /// ComputeAbsoluteTransform.
    /// </summary>
    public void SetCompleteTransform(Matrix complete)
    {
        transform = complete;
        translation = complete.Translation;
    }

    public void ComputeAbsoluteTransform()
    {
        absoluteTransform = Parent != null ? transform * Parent.absoluteTransform : transform;
    }
}
