using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Graphics;

namespace Monster.Postprocessing
{
    /// <summary>
    /// Keeps the last frame while the game is paused or a camera transition runs. Turning it on
    /// asks for a screenshot, which CaptureScreenshotIfNeeded takes from the previous frame before
    /// the new one is started; as an effect it then shows the screenshot instead of the frame.
    /// </summary>
    public class ScreenFreezeEffect : PostprocessingEffect
    {
        private readonly EngineSystem engine;
        private RenderTarget2D screenshot;
        private bool isActive;
        private bool isCaptureNeeded;

        public ScreenFreezeEffect(EngineSystem engine)
        {
            order = PostprocessingOrder.PRE_UI;
            this.engine = engine;
            UpdateRenderTargetResolutions();
        }

        public override bool IsActive
        {
            get => isActive;
            set
            {
                // Each activation takes a fresh screenshot.
                if (value && !isActive)
                    isCaptureNeeded = true;
                isActive = value;
            }
        }

        public void UpdateRenderTargetResolutions()
        {
            int width = engine.PixelWidth;
            int height = engine.PixelHeight;
            if (screenshot == null || screenshot.Width != width || screenshot.Height != height)
            {
                screenshot?.Dispose();
                screenshot = new RenderTarget2D(engine.GraphicsDevice, width, height, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
            }
        }

        public void CaptureScreenshotIfNeeded()
        {
            var frame = engine.Screen.CurrentBuffer;
            if (!isCaptureNeeded || frame == null)
                return;
            isCaptureNeeded = false;
            var device = engine.GraphicsDevice;
            device.SetRenderTarget(screenshot);
            device.Clear(Color.Transparent);
            engine.Screen.DrawInactiveBuffer(frame, Point.Zero, Color.White);
            device.SetRenderTarget(null);
        }

        /// <summary>
        /// Draws the screenshot tinted over the current target.
        /// </summary>
        public void ManualRender(BatchManager batches, Color matrixColor)
        {
            batches.BeginSprite(SamplerState.PointClamp);
            batches.spriteBatch.Draw(screenshot, Vector2.Zero, matrixColor);
            batches.EndSprite();
        }

        protected override void DisposeManaged()
        {
            screenshot?.Dispose();
        }

        public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination)
        {
            device.SetRenderTarget(destination);
            device.Clear(Color.Transparent);
            screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp);
            screenBatch.Draw(screenshot, bounds, Color.White);
            screenBatch.End();
        }
    }
}
