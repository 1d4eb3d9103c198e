/*
 * Lists two sprite curve directions, FORWARD and BACKWARD.
 */
using CarrionJson;

namespace Monster.Animation.Curves;

public enum SpriteCurveMode
{
    FORWARD,
    BACKWARD
}
