/*
 * Fixed 60 Hz update timing in 100-nanosecond ticks, ten million per second.
 */
namespace Monster;
public static class TimeConstants {
	public const uint framesPerSecond = 60;

	public const double ticksToSeconds = 0.1 / 1000000.0;
	public const float ticksToSecondsFloat = (float)ticksToSeconds;
	public const long secondsToTicks = 10000000L;

	public const double updateDeltaTime = 1.0 / framesPerSecond;
	public const long neverTicks = long.MinValue;
	public const double never = neverTicks * ticksToSeconds;

	/// <summary>
	/// 10000 ticks above never, which is one millisecond.
	/// </summary>
	public const long minTimeTicks = neverTicks + 10000;
	public const double minTime = minTimeTicks * ticksToSeconds;

	/// <summary>
	/// 1/60 s times ten million truncates to 166666 ticks.
	/// </summary>
	public const long updateDeltaTicks = (long)(updateDeltaTime * secondsToTicks);
}
