/*
 * Pairs a rigged model with a skeletal animation in two read-only fields.
 */
using Microsoft.Xna.Framework;

namespace Monster.Graphics3D;

//
// Bundled model + skeleton.
//
public class AnimatedModel
{
    public readonly RiggedModel model;
    public readonly SkeletalAnimation skeletalAnimation;
}
