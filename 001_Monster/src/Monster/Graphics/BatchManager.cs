using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;

namespace Monster.Graphics
{
    /// <summary>
    /// The batches everything is drawn through, the camera and timing of the frame being drawn,
    /// and the matrix that maps world pixels to the current render target. Sprites, lines and
    /// text may be open at once; whenever one of them is flushed, the batches below it are
    /// flushed first, so within one sublayer sprites lie under lines and lines under text.
    /// </summary>
    public class BatchManager : DisposableResource
    {
        /// <summary>
        /// Every batch clips to the viewport set by SetViewport through the scissor test.
        /// </summary>
        public static readonly RasterizerState cullNoneScissorTestRasterizerState = new RasterizerState
        {
            CullMode = CullMode.None,
            ScissorTestEnable = true
        };
        public static readonly RasterizerState cullNoneRasterizerState = new RasterizerState
        {
            CullMode = CullMode.None
        };

        /// <summary>
        /// Fraction of the next fixed update already elapsed, for interpolating positions.
        /// </summary>
        public float lerp;
        public double time;
        public TimeSpan deltaTime;

        public readonly BatchLayerManager layers;
        public readonly FastSpriteBatch fastSpriteBatch;
        public readonly PixelBatch pixelBatch;
        /// <summary>
        /// Plain MonoGame batch for screen-space textures, opened with BeginSprite.
        /// </summary>
        public readonly SpriteBatch spriteBatch;
        public readonly int textID;

        private readonly GraphicsDevice device;
        private readonly SpriteBatch textBatch;
        private BlendState textBlendState;
        private bool isTextActive;
        private bool isSpriteActive;
        private BlendState spriteBlendState;
        private SamplerState spriteSamplerState;
        private Effect spriteEffect;

        private Point cameraPosition;
        private Matrix matrix = Matrix.Identity;

        public BatchManager(EngineSystem engine)
        {
            device = engine.GraphicsDevice;
            layers = new BatchLayerManager();
            fastSpriteBatch = new FastSpriteBatch(engine, layers);
            pixelBatch = new PixelBatch(engine, layers);
            textID = layers.GenerateBatchID();
            spriteBatch = new SpriteBatch(device);
            textBatch = new SpriteBatch(device);
        }

        public Matrix Matrix => matrix;
        /// <summary>
        /// World position of the render target's top-left pixel.
        /// </summary>
        public Point BatchCameraPosition => cameraPosition;

        public float GetSpriteDepth() => layers.GetDepth(fastSpriteBatch.BatchID);

        public void UpdateRenderData(Camera camera, float lerp, double time, TimeSpan deltaTime)
        {
            UpdateRenderData(camera.DisplayPosition, lerp, time, deltaTime);
        }

        public void UpdateRenderData(Point cameraPosition, float lerp, double time, TimeSpan deltaTime)
        {
            this.cameraPosition = cameraPosition;
            this.lerp = lerp;
            this.time = time;
            this.deltaTime = deltaTime;
        }

        /// <summary>
        /// Rebuilds the matrix for the bound render target: world pixels minus the camera
        /// position, with depth passed through unchanged.
        /// </summary>
        public void UpdateRenderTargetMatrix()
        {
            var target = device.Viewport;
            matrix = Matrix.CreateTranslation(-cameraPosition.X, -cameraPosition.Y, 0)
                * Matrix.CreateOrthographicOffCenter(0, target.Width, target.Height, 0, BatchConstants.minMatrixDepth, BatchConstants.maxMatrixDepth);
        }

        /// <summary>
        /// Clips all following drawing to rect, in render target pixels. What is queued so far is
        /// drawn first with the old clip.
        /// </summary>
        public void SetViewport(Rectangle rect)
        {
            FlushActive(int.MaxValue);
            device.ScissorRectangle = rect;
        }

        /// <summary>
        /// Draws everything queued in the open batches; later drawing lands in front of it.
        /// </summary>
        public void ForceFlush()
        {
            FlushActive(int.MaxValue);
            layers.NextSublayer();
        }

        /// <summary>
        /// Flushes the open batches whose ID is below maxID, lowest first.
        /// </summary>
        private void FlushActive(int maxID)
        {
            if (fastSpriteBatch.IsActive && fastSpriteBatch.BatchID < maxID)
                fastSpriteBatch.Flush();
            if (pixelBatch.IsActive && pixelBatch.BatchID < maxID)
                pixelBatch.Flush();
            if (isTextActive && textID < maxID)
            {
                textBatch.End();
                BeginTextBatch();
            }
            if (isSpriteActive)
            {
                spriteBatch.End();
                BeginSpriteBatch();
            }
        }

        /// <summary>
        /// Called at the start of every frame and before drawing into another target.
        /// </summary>
        public void CleanUp()
        {
            layers.CleanUp();
        }

        public void ValidateFrameEnd()
        {
            fastSpriteBatch.ValidateFrameEnd();
            pixelBatch.ValidateFrameEnd();
            if (isTextActive || isSpriteActive)
                throw new Exception("BatchManager: please call EndText() and EndSprite() before the end of the frame.");
        }

        public void BeginText(BlendState blendState = null)
        {
            if (isTextActive)
                throw new Exception("BatchManager: please call EndText() before calling BeginText().");
            isTextActive = true;
            textBlendState = blendState;
            BeginTextBatch();
        }

        private void BeginTextBatch()
        {
            textBatch.Begin(SpriteSortMode.Deferred, textBlendState, SamplerState.PointClamp, DepthStencilState.Default, cullNoneScissorTestRasterizerState, null,
                Matrix.CreateTranslation(-cameraPosition.X, -cameraPosition.Y, 0));
        }

        public void EndText()
        {
            FlushActive(textID);
            textBatch.End();
            isTextActive = false;
            layers.NextSublayer();
        }

        public void DrawText(SpriteFont font, string text, Vector2 position, Color color)
        {
            textBatch.DrawString(font, text, position, color, 0, Vector2.Zero, 1, SpriteEffects.None, layers.GetDepth(textID));
        }

        public void DrawText(SpriteFont font, StringBuilder text, Vector2 position, Color color)
        {
            textBatch.DrawString(font, text, position, color, 0, Vector2.Zero, 1, SpriteEffects.None, layers.GetDepth(textID));
        }

        /// <summary>
        /// Opens spriteBatch for drawing in render target pixels; it tests depth but writes none.
        /// </summary>
        public void BeginSprite(SamplerState samplerState, Effect effect = null, BlendState blendState = null)
        {
            if (isSpriteActive)
                throw new Exception("BatchManager: please call EndSprite() before calling BeginSprite().");
            isSpriteActive = true;
            spriteSamplerState = samplerState;
            spriteEffect = effect;
            spriteBlendState = blendState;
            BeginSpriteBatch();
        }

        private void BeginSpriteBatch()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, spriteBlendState, spriteSamplerState, DepthStencilState.DepthRead, cullNoneScissorTestRasterizerState, spriteEffect);
        }

        public void EndSprite()
        {
            spriteBatch.End();
            isSpriteActive = false;
            spriteEffect = null;
            layers.NextSublayer();
        }

        protected override void DisposeManaged()
        {
            spriteBatch.Dispose();
            textBatch.Dispose();
        }

        public void BeginFastSprite()
        {
            fastSpriteBatch.Begin(matrix);
        }

        public void BeginFastSprite(Effect effect, EffectParameter matrixParameter, EffectParameter textureParameter)
        {
            fastSpriteBatch.Begin(matrix, effect, matrixParameter, textureParameter);
        }

        public void EndFastSprite()
        {
            fastSpriteBatch.End();
            layers.NextSublayer();
        }

        public void BeginPixel()
        {
            pixelBatch.Begin(matrix);
        }

        public void EndPixel()
        {
            FlushActive(pixelBatch.BatchID);
            pixelBatch.End();
            layers.NextSublayer();
        }

        public void BeginFastSpritePixel()
        {
            fastSpriteBatch.Begin(matrix);
            pixelBatch.Begin(matrix);
        }

        public void BeginFastSpritePixel(Effect effect, EffectParameter matrixParameter, EffectParameter textureParameter)
        {
            fastSpriteBatch.Begin(matrix, effect, matrixParameter, textureParameter);
            pixelBatch.Begin(matrix);
        }

        public void EndFastSpritePixel()
        {
            fastSpriteBatch.End();
            pixelBatch.End();
            layers.NextSublayer();
        }
    }
}
