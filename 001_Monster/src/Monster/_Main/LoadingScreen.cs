using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;

namespace Monster._Main
{
    /// <summary>
    /// One step of a loading process: the text to show and how many dots follow it. A step
    /// without text keeps the text shown before.
    /// </summary>
    public readonly struct LoadingProgress
    {
        public readonly string text;
        public readonly int dots;

        public LoadingProgress(string text, int dots = 0)
        {
            this.text = text;
            this.dots = dots;
        }
    }

    /// <summary>
    /// Runs a loading process one step per frame and shows its text on black at the bottom of
    /// the screen, drawn in game pixels. Nothing is shown until LoadResources has run, which the
    /// process calls once the font is loaded.
    /// </summary>
    public class LoadingScreen : DisposableResource
    {
        private const int bottomMargin = 16;

        private readonly EngineSystem engine;
        private IEnumerator<LoadingProgress> process;
        private LoadingProgress progress;
        private string textWithDots;
        private SpriteBatch batch;
        private SpriteFont font;

        public bool IsFinished { get; private set; }

        public LoadingScreen(EngineSystem engine)
        {
            this.engine = engine;
        }

        public void Start(IEnumerator<LoadingProgress> process)
        {
            this.process = process;
            IsFinished = false;
        }

        public void LoadResources()
        {
            batch ??= new SpriteBatch(engine.GraphicsDevice);
            ReloadLocalizedResources();
        }

        /// <summary>
        /// The font follows the language.
        /// </summary>
        public void ReloadLocalizedResources()
        {
            font = engine.Localization?.DefaultFont;
        }

        public void Update(GameTime gameTime)
        {
            if (IsFinished || process == null)
                return;
            if (!process.MoveNext())
            {
                IsFinished = true;
                process = null;
                return;
            }
            var next = process.Current;
            if (next.text != null && (next.text != progress.text || next.dots != progress.dots))
            {
                progress = next;
                textWithDots = progress.text + new string('.', progress.dots);
            }
        }

        public void Draw(GameTime gameTime)
        {
            var device = engine.GraphicsDevice;
            device.SetRenderTarget(null);
            device.Clear(Color.Black);
            if (batch == null || font == null || progress.text == null)
                return;

            var viewport = device.Viewport;
            int scale = engine.PixelHeight > 0 ? Math.Max(1, viewport.Height / engine.PixelHeight) : 1;
            // Measured without the dots, so the text stays put while they animate.
            var size = font.MeasureString(progress.text);
            var position = new Vector2((int)((viewport.Width / scale - size.X) / 2), (int)(viewport.Height / scale - size.Y - bottomMargin));
            batch.Begin(samplerState: SamplerState.PointClamp, transformMatrix: Matrix.CreateScale(scale));
            batch.DrawString(font, textWithDots, position, Color.White);
            batch.End();
        }

        protected override void DisposeManaged()
        {
            batch?.Dispose();
        }
    }
}
