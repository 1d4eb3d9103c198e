/*
 * Two curves move a door between two offsets. Both share ComputeDoorSlerp: a smooth step covers
 * 90% of the path, then a slow linear crawl covers the last 10%. DoorSlerp plays that shape
 * forward and finishes early. InvDoorSlerp waits first and plays a mirrored shape, so its crawl
 * comes first.
 */
using Microsoft.Xna.Framework;
using Monster.Animation;

namespace Monster.Gameplay.Objects
{
    public class DoorSlerp : AnimationCurve<AnimationState, Vector2>
    {
        private Vector2 start;
        private Vector2 end;
        private readonly float invScale;

        public const float lerpCoef = 0.9f;
        public const float slowClosingThreshold = 0.5f;
        public const float invSlowClosingThreshold = 2f;
        public const float invSlowClosingScale = 0.20000005f;

        public DoorSlerp(Vector2 start, Vector2 end, float delay = 0f)
        {
            this.start = start;
            this.end = end;
            // With delay 0.5 the factor is 2, so the curve reaches end at half time and the clamp
            // holds it there. delay must stay below 1.
            this.invScale = 1f / (1f - delay);
        }

        public override Vector2 GetValue(ref AnimationState p, float random, float normalizedTime)
        {
            normalizedTime = MathHelper.Clamp(normalizedTime * invScale, 0f, 1f);

            return Vector2.Lerp(start, end, ComputeDoorSlerp(normalizedTime));
        }

        /// <summary>
        /// Time normalized between 0f and 1f.
        /// </summary>
        public static float ComputeDoorSlerp(float input)
        {
            // Both branches give 0.9 at input 0.5. The slow branch rises 0.2 per unit, so input 1
            // gives 0.9 + 0.5 × 0.2 = 1.
            if (input >= slowClosingThreshold)
                return lerpCoef + (input - slowClosingThreshold) * invSlowClosingScale;
            else
                return MathHelper.SmoothStep(0f, 1f, input * 2f) * 0.9f;
        }
    }

    public class InvDoorSlerp : AnimationCurve<AnimationState, Vector2>
    {
        private Vector2 start;
        private Vector2 end;
        private readonly float delay;
        private readonly float invScale;

        public InvDoorSlerp(Vector2 start, Vector2 end, float delay = 0f)
        {
            this.start = start;
            this.end = end;
            this.delay = delay;
            this.invScale = 1f / (1f - delay);
        }

        public override Vector2 GetValue(ref AnimationState p, float random, float normalizedTime)
        {
            normalizedTime = MathHelper.Clamp((normalizedTime - delay) * invScale, 0f, 1f);

            // Mirroring input and output puts the crawl first. With delay 0.5, time 0.75 maps to
            // 0.5 and yields 1 − 0.9 = 0.1.
            return Vector2.Lerp(start, end, 1f - DoorSlerp.ComputeDoorSlerp(1f - normalizedTime));
        }
    }
}
