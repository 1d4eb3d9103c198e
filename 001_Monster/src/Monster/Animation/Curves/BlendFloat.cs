/*
 * Interpolates a float with MathHelper.Lerp, from min to max under LOOP and from max to min
 * otherwise; with min 2, max 10 and PercentDone 0.25 that gives 4 or 8.
 */
using System;
using Microsoft.Xna.Framework;

namespace Monster.Animation.Curves
{
    /// <summary>
    /// Blends between two float values
    /// </summary>
    public class BlendFloat : BlendType<float>
    {
        public override Single Get(TimeCurveInfo timeCurveInfo)
        {
            if (updateMethod == UpdateMethod.LOOP)
            {
                return MathHelper.Lerp(min, max, (float)timeCurveInfo.PercentDone);
            }
            else
            {
                return MathHelper.Lerp(max, min, (float)timeCurveInfo.PercentDone);
            }
        }
    }
}
