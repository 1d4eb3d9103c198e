/*
 * Yields max outright when the cached frame type is ONE_FRAME or LAST_FRAME, and otherwise hands
 * min, max and the passed curve info to the base three-argument Get.
 */
using Microsoft.Xna.Framework;

namespace Monster.Animation.Curves
{
    /// <summary>
    /// Blends between two colors based on time
    /// </summary>
    public class TimeBlendColor : TimeBlendType<Color>
    {
        public override Color Get(TimeCurveInfo timeCurveInfo)
        {
            Color result;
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
