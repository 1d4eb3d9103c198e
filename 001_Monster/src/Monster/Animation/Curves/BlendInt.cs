using Microsoft.Xna.Framework;

namespace Monster.Animation.Curves
{
    /// <summary>
    /// Blends between two int values
    /// </summary>
    public class BlendInt : BlendType<int>
    {
        /// <summary>
        /// Interpolates in float and then truncates toward zero, so min 0, max 5 and PercentDone
        /// 0.3 give 1.5 and then 1; methods other than LOOP run from max down to min.
        /// </summary>
        public override int Get(TimeCurveInfo timeCurveInfo)
        {
            if (updateMethod == UpdateMethod.LOOP)
            {
                return (int)MathHelper.Lerp(min, max, (float)timeCurveInfo.PercentDone);
            }
            else
            {
                return (int)MathHelper.Lerp(max, min, (float)timeCurveInfo.PercentDone);
            }
        }
    }
}
