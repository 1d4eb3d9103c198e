/*
 * Collects colored line segments into a fixed vertex array and draws them as a LineList with an
 * effect loaded from content. Begin uploads the transform and marks the batch active; PutLine and
 * its wrappers (pixels, crosses, rectangle outlines) write two vertices per line at the depth the
 * layer manager reports for this batch's ID. When the buffer holds 500 lines it is drawn and
 * emptied in the middle of the batch, and End or Flush draws the rest. Assert helpers enforce
 * Begin/End pairing, and ValidateFrameEnd throws if a batch is still open.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;

namespace Monster.Graphics
{
    /// <summary>
    /// Specialized batcher for generic primitives.
    /// </summary>
    public class PixelBatch
    {
        /// <summary>
        /// Shared static rasterizer state from BatchManager, applied on every sub-batch draw.
        /// </summary>
        static readonly RasterizerState rasterizerState = BatchManager.cullNoneScissorTestRasterizerState;
        /// <summary>
        /// Public and read at each sub-batch draw, so a change affects the next flush and not lines
        /// already drawn.
        /// </summary>
        public DepthStencilState depthStencilState = DepthStencilState.Default;

        /// <summary>
        /// Capacity counted in lines; the vertex array holds two vertices per line.
        /// </summary>
        private const int pointBufferSize = 500;
        private readonly GraphicsDevice graphicsDevice;
        private readonly Effect pointEffect;
        private readonly EffectParameter matrix;
        private readonly VertexPositionColor[] points;
        private readonly BatchLayerManager layers;
        /// <summary>
        /// Number of buffered lines, not vertices.
        /// </summary>
        private int buffCount;
        private bool isBatchActive;

        private readonly int batchID;

        public PixelBatch(EngineSystem engine, BatchLayerManager layers)
        {
            this.layers = layers;
            // The ID is obtained once and used to query the layer depth on every PutLine.
            this.batchID = layers.GenerateBatchID();

            graphicsDevice = engine.GraphicsDevice;
            pointEffect = engine.Content.Load<Effect>("Effects/BasicEffect");
            matrix = pointEffect.Parameters["WorldViewProjection"];
            points = new VertexPositionColor[pointBufferSize * 2];
        }

        public void PutPixel(Vector2 p, Color c)
        {
            PutPixel(p.X, p.Y, c);
        }
        public void PutPixel(Point p, Color c)
        {
            PutPixel(p.X, p.Y, c);
        }
        /// <summary>
        /// A pixel is a one-unit diagonal line from (x, y) to (x + 1, y + 1).
        /// </summary>
        public void PutPixel(float x, float y, Color c)
        {
            PutLine(x, y, x + 1, y + 1, c, c);
        }

        public void PutLine(Vector2 a, Vector2 b, Color c)
        {
            PutLine(a.X, a.Y, b.X, b.Y, c, c);
        }
        public void PutLine(Vector2 a, Vector2 b, Color c1, Color c2)
        {
            PutLine(a.X, a.Y, b.X, b.Y, c1, c2);
        }
        public void PutLine(Point a, Point b, Color c)
        {
            PutLine(a.X, a.Y, b.X, b.Y, c, c);
        }
        public void PutLine(Point a, Point b, Color c1, Color c2)
        {
            PutLine(a.X, a.Y, b.X, b.Y, c1, c2);
        }
        public void PutLine(float x, float y, float x2, float y2, Color c)
        {
            PutLine(x, y, x2, y2, c, c);
        }
        public void PutCross(Vector2 position, Color c, float size = 4)
        {
            PutCross(position.X, position.Y, c, size);
        }
        public void PutCross(float x, float y, Color c, float size = 4)
        {
            // Two diagonals each spanning size, e.g. size 4 reaches 2 units on each side of the
            // center.
            var s = size * 0.5f;
            this.PutLine(x - s, y - s, x + s, y + s, c, c);
            this.PutLine(x - s, y + s, x + s, y - s, c, c);
        }
        public void PutRect(FloatRect r, Color a)
        {
            PutRect(r.position.X, r.position.Y, r.size.X, r.size.Y, a, a, a, a);
        }
        public void PutRect(FloatRect r, Color a, Color b, Color c, Color d)
        {
            PutRect(r.position.X, r.position.Y, r.size.X, r.size.Y, a, b, c, d);
        }
        public void PutRect(AABB r, Color a)
        {
            PutRect(r.minX, r.minY, r.Width, r.Height, a, a, a, a);
        }
        public void PutRect(Rectangle r, Color a)
        {
            PutRect(r.X, r.Y, r.Width, r.Height, a, a, a, a);
        }
        public void PutRect(Rectangle r, Color a, Color b, Color c, Color d)
        {
            PutRect(r.X, r.Y, r.Width, r.Height, a, b, c, d);
        }
        public void PutRect(float x, float y, float w, float h, Color a)
        {
            PutRect(x, y, w, h, a, a, a, a);
        }
        /// <summary>
        /// Outlines the rectangle with its corners colored a, b, c, d in order top-left, top-right,
        /// bottom-right, bottom-left, with colors interpolated along each edge. The left and top
        /// edges sit at x + 1 and y + 1 and the right and bottom at x + w and y + h, so x = 0 and w
        /// = 10 give edges at 1 and 10.
        /// </summary>
        public void PutRect(float x, float y, float w, float h, Color a, Color b, Color c, Color d)
        {
            PutLine(x + 1, y + 1, x + w, y + 1, a, b);
            PutLine(x + w, y + 1, x + w, y + h, b, c);
            PutLine(x + w, y + h, x + 1, y + h, c, d);
            PutLine(x + 1, y + h, x + 1, y, d, a);
        }
        public void DrawFrame(Rectangle r, Color c)
        {
            PutRect(r, c);
        }
        public void PutLine(float x, float y, float x2, float y2, Color c1, Color c2)
        {
            // A full buffer is drawn and emptied before this line is written, so PutLine never
            // overruns the array.
            if (buffCount == pointBufferSize)
            {
                EndSubBatch();
            }
            // Vertex index is twice the line count, e.g. buffCount 3 writes vertices 6 and 7 and
            // leaves buffCount at 4.
            int i = buffCount++ << 1;
            // Depth is read per line, so a layer depth change partway through a batch applies to
            // the lines added after it.
            float depth = this.layers.GetDepth(batchID);
            points[i].Color = c1;
            points[i++].Position = new Vector3(x, y, depth);
            points[i].Color = c2;
            points[i].Position = new Vector3(x2, y2, depth);
        }

        public void Begin(Matrix mat)
        {
            AssertNotActive();
            this.isBatchActive = true;
            // The matrix is adjusted in place by EngineMath.GLHalfTexelOffset before being
            // uploaded to the effect.
            EngineMath.GLHalfTexelOffset(ref mat);
            this.matrix.SetValue(mat);
            // Discards any lines left in the buffer from before Begin.
            this.buffCount = 0;
        }

        private void EndSubBatch()
        {
            // With no buffered lines nothing is drawn and device state is left untouched.
            if (this.buffCount == 0)
                return;

            EffectTechnique technique = this.pointEffect.CurrentTechnique;
            int num = technique.Passes.Count;

            // Rasterizer, sampler and depth states are set on every flush, replacing whatever
            // other drawing left on the device.
            graphicsDevice.RasterizerState = rasterizerState;
            graphicsDevice.SamplerStates[0] = SamplerState.PointClamp;
            graphicsDevice.DepthStencilState = depthStencilState;
            for (int i = 0; i < num; ++i)
            {
                technique.Passes[i].Apply();
                // For a LineList the primitive count equals the number of buffered lines.
                graphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, points, 0, buffCount);
            }

            buffCount = 0;
        }

        public void End()
        {
            AssertActive();
            // Draws the remaining lines before the batch is marked inactive; throws if Begin was
            // not called.
            EndSubBatch();
            isBatchActive = false;
        }

        public void Flush()
        {
            AssertActive();
            // Draws pending lines but keeps the batch active, so more lines can follow before End.
            EndSubBatch();
        }

        public bool IsActive { get => isBatchActive; }

        public int BatchID => batchID;

        public void ValidateFrameEnd()
        {
            if (isBatchActive)
                throw new Exception("PixelBatch: please call End() before the end of the frame.");
        }

        private void AssertActive()
        {
            if (!isBatchActive)
                throw new Exception("PixelBatch: please call Begin() before calling End().");
        }
        private void AssertNotActive()
        {
            if (isBatchActive)
                throw new Exception("PixelBatch: please call End() before calling Begin().");
        }
    }
}
