/*
 * Plays one rumble effect on one gamepad over time. Play accepts or rejects a VibrationSetting by
 * priority, randomly jitters its timing and intensity, and stores the scaled curves with start and
 * end times. Update, called repeatedly, writes the current motor levels until endTime, then zeroes
 * the pad and marks the sweep completed. ComputeAll evaluates both motor curves and is shared by
 * Update and DrawDebug.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Graphics;
using vec2 = Microsoft.Xna.Framework.Vector2;
using vec3 = Microsoft.Xna.Framework.Vector3;

namespace Monster.Engine.Input
{
	public class VibrationSweep
	{
		public bool IsActive => !completed;

		private readonly EngineSystem engine;
		/// <summary>
		/// Priority of the last accepted setting; it persists after completion, but a completed
		/// sweep accepts any setting regardless.
		/// </summary>
		private int currentPriority = -1;
		/// <summary>
		/// State for EngineMath.SimpleRand, advanced in place by each jittered Play.
		/// </summary>
		private uint random;
		private double startTime = -9.223372036854775e+11, endTime = -9.223372036854775e+11;
		private bool completed = false;
		private bool lerp;
		private vec3 hiFreqCurve, lowFreqCurve;
		private vec2 hiFreqTiming, lowFreqTiming;
		/// <summary>
		/// Reciprocals of the two segment lengths per motor, cached by Play so that curve
		/// evaluation multiplies instead of dividing.
		/// </summary>
		private vec2 invHiFreqTiming, invLowFreqTiming;
		public int gamepad = -1;

		public VibrationSweep(EngineSystem engine)
		{
			this.engine = engine;
			this.random = EngineMath.ValidateSeed((uint)engine.timeTicks);
		}

		public void Play(int gamepad, VibrationSetting setting, float timeScaleDistribution, float intensityDistribution, float intensityMultiplier)
		{
			// A playing sweep is replaced only by an equal-or-higher priority, or strictly higher
			// when overtakeSamePriority is false; note lower numbers win. A finished sweep is
			// always replaced. A rejected request leaves the pad as it is.
			var okToOverwrite = (setting.priority <= currentPriority && setting.overtakeSamePriority) 
				                  || (setting.priority < currentPriority && !setting.overtakeSamePriority);

			if (!completed && !okToOverwrite)
				return;

			// The old pad is silenced before switching, so it does not keep its last level.
			if (this.gamepad != gamepad)
			{
				if (this.gamepad >= 0)
					GamePad.SetVibration(this.gamepad, 0, 0);

				this.gamepad = gamepad;
			}

			// A negative index only records that no pad is targeted; the effect is not started.
			if (gamepad < 0)
				return;

			float timingScale = 1;

			// The scaled random value feeds 2u − 1, spread around zero, so timingScale lies within
			// timeScaleDistribution of 1; for example, a distribution of 0.2 gives about 0.8 to
			// 1.2. A value of zero skips the draw and leaves the seed unchanged.
			if (timeScaleDistribution != 0)
			{
				EngineMath.SimpleRand(ref random);
				timingScale = 1 + timeScaleDistribution * (2 * (random * 2.3283064e-10f) - 1);
			}

			float intensity = 1;

			if (intensityDistribution != 0)
			{
				EngineMath.SimpleRand(ref random);
				intensity = 1 + intensityDistribution * (2 * (random * 2.3283064e-10f) - 1);
			}

			completed = false;
			// The multiplier applies on top of the jitter; results above 1 are capped later in
			// ComputeAll.
			intensity *= intensityMultiplier;
			lerp = setting.lerp;
			currentPriority = setting.priority;
			hiFreqCurve = setting.hiFreqCurve * intensity;
			lowFreqCurve = setting.lowFreqCurve * intensity;
			hiFreqTiming = setting.hiFreqTiming * timingScale;
			lowFreqTiming = setting.lowFreqTiming * timingScale;
			startTime = engine.time;
			// The effect lasts until the later of the two motor end times, and the shorter curve
			// outputs zero once past its own end.
			endTime = startTime + Math.Max(hiFreqTiming.Y, lowFreqTiming.Y);

			// Spans under 0.001 s use 1 in place of their reciprocal, which avoids dividing by
			// zero.
			invHiFreqTiming.X = Math.Abs(hiFreqTiming.X) < 0.001f ? 1 : 1 / hiFreqTiming.X;
			invHiFreqTiming.Y = Math.Abs(hiFreqTiming.Y - hiFreqTiming.X) < 0.001f ? 1 : 1 / (hiFreqTiming.Y - hiFreqTiming.X);
			invLowFreqTiming.X = Math.Abs(lowFreqTiming.X) < 0.001f ? 1 : 1 / lowFreqTiming.X;
			invLowFreqTiming.Y = Math.Abs(lowFreqTiming.Y - lowFreqTiming.X) < 0.001f ? 1 : 1 / (lowFreqTiming.Y - lowFreqTiming.X);
		}

		public void Update()
		{
			if (engine.time < endTime)
			{
				ComputeAll(out float hiFreq, out float lowFreq);
				// SetVibration takes the left motor then the right, so the low-frequency value
				// goes first.
				GamePad.SetVibration(gamepad, lowFreq, hiFreq);
			}
			else
			{
				GamePad.SetVibration(gamepad, 0, 0);
				// Only Update sets completed, so a sweep stays active until Update runs past
				// endTime.
				completed = true;
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void ComputeAll(out float hiFreqValue, out float lowFreqValue)
		{
			float seconds = (float)(engine.time - startTime);

			hiFreqValue = Math.Min(1, ComputeFreqCurve(lerp, seconds, ref hiFreqCurve, ref hiFreqTiming, ref invHiFreqTiming));
			lowFreqValue = Math.Min(1, ComputeFreqCurve(lerp, seconds, ref lowFreqCurve, ref lowFreqTiming, ref invLowFreqTiming));
		}

		/// <summary>
		/// Piecewise curve: from 0 to timing.X it runs freq.X to freq.Y, from timing.X to timing.Y
		/// it runs freq.Y to freq.Z, and after that it is 0; without lerp, each segment holds its
		/// start value. For example, freq (0, 1, 0), timing (0.1, 0.3) and seconds 0.2 fall in the
		/// second segment, giving 1 + (0 − 1) × (0.1 × 5) = 0.5.
		/// </summary>
		private static float ComputeFreqCurve(bool lerp, float seconds, ref vec3 freq, ref vec2 timing, ref vec2 invTiming)
		{
			float result = 0;

			if (seconds < timing.X)
				result = lerp ? freq.X + (freq.Y - freq.X) * (seconds * invTiming.X) : freq.X;
			else if (seconds < timing.Y)
				result = lerp ? freq.Y + (freq.Z - freq.Y) * ((seconds - timing.X) * invTiming.Y) : freq.Y;

			return result;
		}

		public void DrawDebug(BatchManager batches)
		{
			// The chart scale is 128 px per second across and 200 px for intensities 0 to 1, with
			// 1 at the top because y is (1 − value) × 200.
			const float CHART_MAX_X = 128;
			const float CHART_MAX_Y = 100 + 100;
			// The time cursor uses batches.time, while ComputeAll reads engine.time.
			float seconds = (float)(batches.time - startTime);
			var pixelBatch = batches.pixelBatch;

			ComputeAll(out float hiFreq, out float lowFreq);

			pixelBatch.PutLine(new vec2(0, (1 - hiFreqCurve.X) * CHART_MAX_Y), new vec2(hiFreqTiming.X * CHART_MAX_X, (1 - hiFreqCurve.Y) * CHART_MAX_Y), Color.Yellow);
			pixelBatch.PutLine(new vec2(hiFreqTiming.X * CHART_MAX_X, (1 - hiFreqCurve.Y) * CHART_MAX_Y), new vec2(hiFreqTiming.Y * CHART_MAX_X, (1 - hiFreqCurve.Z) * CHART_MAX_Y), Color.Yellow);

			pixelBatch.PutLine(new vec2(0, (1 - lowFreqCurve.X) * CHART_MAX_Y), new vec2(lowFreqTiming.X * CHART_MAX_X, (1 - lowFreqCurve.Y) * CHART_MAX_Y), Color.Lime);
			pixelBatch.PutLine(new vec2(lowFreqTiming.X * CHART_MAX_X, (1 - lowFreqCurve.Y) * CHART_MAX_Y), new vec2(lowFreqTiming.Y * CHART_MAX_X, (1 - lowFreqCurve.Z) * CHART_MAX_Y), Color.Lime);

			// Crosses mark each motor's current value on the cursor line drawn in red below.
			pixelBatch.PutCross(new vec2(seconds * CHART_MAX_X, (1 - hiFreq) * CHART_MAX_Y), Color.Yellow, 4);
			pixelBatch.PutCross(new vec2(seconds * CHART_MAX_X, (1 - lowFreq) * CHART_MAX_Y), Color.Lime, 4);

			pixelBatch.PutLine(new vec2(seconds * CHART_MAX_X, 0), new vec2(seconds * CHART_MAX_X, CHART_MAX_Y), Color.Red);
		}
	}
}
