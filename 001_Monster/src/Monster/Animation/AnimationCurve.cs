/*
 * Maps a ref parameter, a random value and normalized time to a curve value.
 */
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Monster.Engine;

namespace Monster.Animation
{
    public abstract class AnimationCurve<S, T>
    {
        public abstract T GetValue(ref S p, float random, float normalizedTime);
    }
}
