
/*
 * Returns max for the ONE_FRAME and LAST_FRAME frame types, read from the cached curve info, and
 * otherwise takes the integer from the base Get(timeCurveInfo, min, max).
 */
namespace Monster.Animation.Curves
{
    /// <summary>
    /// Blends between two integer values based on time
    /// </summary>
    public class TimeBlendInt : TimeBlendType<int>
    {
        public override int Get(TimeCurveInfo timeCurveInfo)
        {
            int result;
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
