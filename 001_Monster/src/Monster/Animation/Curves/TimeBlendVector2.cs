/*
 * Chooses the vector by frame type: ONE_FRAME or LAST_FRAME in cachedTimeCurveInfo returns max
 * unchanged, while every other type lets the base Get interpolate between min and max using
 * timeCurveInfo.
 */
using Microsoft.Xna.Framework;

namespace Monster.Animation.Curves
{
    /// <summary>
    /// Blends between two vector2 values based on time
    /// </summary>
    public class TimeBlendVector2 : TimeBlendType<Vector2>
    {
        public override Vector2 Get(TimeCurveInfo timeCurveInfo)
        {
            Vector2 result;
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
