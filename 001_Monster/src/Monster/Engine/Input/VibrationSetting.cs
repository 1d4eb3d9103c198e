/*
 * Immutable description of one rumble effect for VibrationSweep. It holds a priority (lower
 * numbers win), three intensity points and two time breakpoints in seconds per motor, plus flags
 * for same-priority overtaking and for interpolated versus stepped curves.
 */
using Microsoft.Xna.Framework;

namespace Monster.Engine.Input
{
	public class VibrationSetting
	{
		public readonly bool overtakeSamePriority;
		public readonly bool lerp;
		public readonly int priority;
		public readonly Vector3 hiFreqCurve;
		public readonly Vector3 lowFreqCurve;
		public readonly Vector2 hiFreqTiming;
		public readonly Vector2 lowFreqTiming;

		public VibrationSetting(int priority,
			Vector3 hiFreqCurve, Vector3 lowFreqCurve,
			Vector2 hiFreqTiming, Vector2 lowFreqTiming,
			bool overtakeSamePriority = true, bool lerp = true)
		{
			this.priority = priority;
			this.hiFreqCurve = hiFreqCurve;
			this.lowFreqCurve = lowFreqCurve;
			this.hiFreqTiming = hiFreqTiming;
			this.lowFreqTiming = lowFreqTiming;
			this.lerp = lerp;
			this.overtakeSamePriority = overtakeSamePriority;
		}
	}
}
