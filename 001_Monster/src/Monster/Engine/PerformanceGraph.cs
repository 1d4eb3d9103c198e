using Microsoft.Xna.Framework;
using Monster.Graphics;

namespace Monster.Engine
{
    /// <summary>
    /// Bar graphs of the last frames' update, render and total times (seconds), oldest on the left.
    /// A bar of full height is 1/30 s; the line marks 1/60 s.
    /// </summary>
    public class PerformanceGraph
    {
        private const int samples = 120;
        private const int height = 24;
        private const double fullHeightTime = 1 / 30.0;

        private readonly double[] updateTimes = new double[samples];
        private readonly double[] renderTimes = new double[samples];
        private readonly double[] totalTimes = new double[samples];
        private int updateIndex, renderIndex, totalIndex;

        public PerformanceGraph(EngineSystem engine)
        {
        }

        public void SetUpdateTime(double time) => Add(updateTimes, ref updateIndex, time);
        public void SetRenderTime(double time) => Add(renderTimes, ref renderIndex, time);
        public void SetTotalTime(double time) => Add(totalTimes, ref totalIndex, time);

        /// <summary>
        /// Each returns the height it took, so the caller can move below it.
        /// </summary>
        public int PlotUpdateTime(BatchManager batches, int x, int y) => Plot(batches, updateTimes, updateIndex, x, y, Color.Yellow);
        public int PlotDrawTime(BatchManager batches, int x, int y) => Plot(batches, renderTimes, renderIndex, x, y, Color.CornflowerBlue);
        public int PlotTotalTime(BatchManager batches, int x, int y) => Plot(batches, totalTimes, totalIndex, x, y, Color.LimeGreen);

        private static void Add(double[] times, ref int index, double time)
        {
            times[index] = time;
            index = (index + 1) % samples;
        }

        /// <summary>
        /// index is the next slot to write, which holds the oldest value.
        /// </summary>
        private static int Plot(BatchManager batches, double[] times, int index, int x, int y, Color color)
        {
            batches.BeginPixel();
            var pixels = batches.pixelBatch;
            float bottom = y + height;
            for (int i = 0; i < samples; i++)
            {
                double time = times[(index + i) % samples];
                float barHeight = (float)System.Math.Min(height, time / fullHeightTime * height);
                pixels.PutLine(x + i, bottom, x + i, bottom - barHeight, color);
            }
            pixels.PutLine(x, bottom - height / 2, x + samples, bottom - height / 2, Color.Red);
            batches.EndPixel();
            return height + 2;
        }
    }
}
