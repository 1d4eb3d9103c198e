using System;
using System.Diagnostics;

namespace Monster.Engine
{
    /// <summary>
    /// Times a frame's update and render (in seconds) and, with the sub measurement, the physics,
    /// sound and gameplay parts inside them (in milliseconds). The frame rate is counted over each
    /// whole second.
    /// </summary>
    public class PerformanceMeter
    {
        private readonly Stopwatch stopwatch = new Stopwatch();
        private readonly Stopwatch subStopwatch = new Stopwatch();
        private readonly Stopwatch framerateStopwatch = Stopwatch.StartNew();
        private int frames;
        private static long allocationsStart;

        public double Framerate { get; private set; }
        public double UpdateTime { get; private set; }
        public double RenderTime { get; private set; }
        public double GameplayTime { get; private set; }
        public double SoundTime { get; private set; }
        public double PhysicsTime { get; private set; }

        public void CountFramerate()
        {
            frames++;
            if (framerateStopwatch.ElapsedTicks >= Stopwatch.Frequency)
            {
                Framerate = frames / framerateStopwatch.Elapsed.TotalSeconds;
                frames = 0;
                framerateStopwatch.Restart();
            }
        }

        public void StartMeasuring() => stopwatch.Restart();
        public void MeasureUpdate() => UpdateTime = stopwatch.Elapsed.TotalSeconds;
        public void MeasureRender() => RenderTime = stopwatch.Elapsed.TotalSeconds;

        public void SubStartMeasuring() => subStopwatch.Restart();
        public void SubMeasurePhysics() => PhysicsTime = subStopwatch.Elapsed.TotalMilliseconds;
        public void SubMeasureSound() => SoundTime = subStopwatch.Elapsed.TotalMilliseconds;
        public void SubMeasureGameplay() => GameplayTime = subStopwatch.Elapsed.TotalMilliseconds;

        /// <summary>
        /// Bytes allocated by the calling thread since StarMeasuringAllocations.
        /// </summary>
        public static void StarMeasuringAllocations() => allocationsStart = GC.GetAllocatedBytesForCurrentThread();
        public static long MeasureAllocations() => GC.GetAllocatedBytesForCurrentThread() - allocationsStart;
    }
}
