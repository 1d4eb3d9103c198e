/*
 * Declares a callback on AnimationState and an entry pairing it with a progress value.
 */
namespace Monster.Animation;

public delegate void AnimationEvent(AnimationState node);

public struct AnimationEventEntry
{
    public double progress;
    public AnimationEvent eventHandler;
}
