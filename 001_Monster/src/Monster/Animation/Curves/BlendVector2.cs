using Microsoft.Xna.Framework;

namespace Monster.Animation.Curves
{
    /// <summary>
    /// Blends between two vector2 values
    /// </summary>
    public class BlendVector2 : BlendType<Vector2>
    {
        /// <summary>
        /// Blends both vector components at once with Vector2.Lerp, moving from min toward max
        /// under LOOP and from max toward min for any other update method.
        /// </summary>
        public override Vector2 Get(TimeCurveInfo timeCurveInfo)
        {
            if (updateMethod == UpdateMethod.LOOP)
            {
                return Vector2.Lerp(min, max, (float)timeCurveInfo.PercentDone);
            }
            else
            {
                return Vector2.Lerp(max, min, (float)timeCurveInfo.PercentDone);
            }
        }
    }
}
