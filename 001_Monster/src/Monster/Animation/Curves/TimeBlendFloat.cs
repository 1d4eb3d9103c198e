/*
 * For a float, a one-frame or last-frame state pins the result to max, so the end value comes out
 * exactly; any other frame type defers to the base Get with min and max.
 */
using System;

namespace Monster.Animation.Curves
{
    /// <summary>
    /// Blends between two float values based on time
    /// </summary>
    public class TimeBlendFloat : TimeBlendType<Single>
    {
        public override Single Get(TimeCurveInfo timeCurveInfo)
        {
            Single result;
            if (cachedTimeCurveInfo.FrameTimeInfo == CurrentFrameType.ONE_FRAME || cachedTimeCurveInfo.FrameTimeInfo == CurrentFrameType.LAST_FRAME)
            {
                result = max;
            }
            else
            {
                result = Get(timeCurveInfo, min, max);
            }
            return result;
        }
    }
}
