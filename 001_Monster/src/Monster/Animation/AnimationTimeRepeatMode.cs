/*
 * Lists two modes for animation time, REPEAT and CLAMP.
 */
using CarrionJson;

namespace Monster.Animation;

public enum AnimationTimeRepeatMode
{
    REPEAT,
    CLAMP
}
