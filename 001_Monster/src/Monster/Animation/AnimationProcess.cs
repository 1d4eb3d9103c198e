/*
 * Declares a void callback signature that receives an AnimationNode.
 */
namespace Monster.Animation;

public delegate void AnimationProcess(AnimationNode node);
