/*
 * Lists three pixel scaling modes, implicitly numbered 0 to 2.
 */
namespace Monster.Engine;

public enum PixelScalingMode
{
    CRISPY_PIXELS,
    STRETCHED_PIXELS,
    CRT_EFFECT,
}
