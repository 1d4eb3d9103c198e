/*
 * Moves a vector from start to end along squared normalized time, so motion begins slowly and
 * speeds up toward the end.
 */
using Microsoft.Xna.Framework;
using Monster.Animation;

namespace Monster.Gameplay.Objects
{
    public class DoorFallSlerp : AnimationCurve<AnimationState, Vector2>
    {
        Vector2 start;
        Vector2 end;

        public DoorFallSlerp(Vector2 start, Vector2 end)
        {
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// Squaring time means t=0.5 yields only a quarter of the way from start to end; p and
        /// random are ignored.
        /// </summary>
        public override Vector2 GetValue(ref AnimationState p, float random, float normalizedTime) => Vector2.Lerp(start, end, normalizedTime * normalizedTime);
    }
}
