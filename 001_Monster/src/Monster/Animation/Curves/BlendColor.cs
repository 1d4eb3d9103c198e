/*
 * Returns a color between min and max from the curve's PercentDone: under LOOP it runs from min to
 * max, otherwise from max to min, so 0.25 lands a quarter of the way from the starting end.
 */
using Microsoft.Xna.Framework;

namespace Monster.Animation.Curves
{
    /// <summary>
    /// Blends between two color values
    /// </summary>
    public class BlendColor : BlendType<Color>
    {
        public override Color Get(TimeCurveInfo timeCurveInfo)
        {
            if (updateMethod == UpdateMethod.LOOP)
            {
                return Color.Lerp(min, max, (float)timeCurveInfo.PercentDone);
            }
            else
            {
                return Color.Lerp(max, min, (float)timeCurveInfo.PercentDone);
            }
        }
    }
}
