/*
 * Renders the game into a low-resolution pair of render targets, runs queued postprocessing passes
 * on them and scales the result onto the window. Per frame, Begin binds the first buffer, drawing
 * and SwitchBuffer or SwitchToExternalBuffer move currentBuffer, RenderPreUIPostprocessing and
 * RenderPostprocessing apply and then empty their effect queues, and End presents currentBuffer in
 * the chosen scaling mode. UpdatePixelResolution rebuilds the buffers and shader sizes, while
 * UpdateScale rebuilds the window rectangle and CRT intermediate targets. UpdateScale must run
 * after a resolution change, because UpdatePixelResolution leaves targetRect and the CRT targets
 * untouched.
 */
using System;
using System.Collections.Generic;
using Monster.Graphics;
using Monster.Postprocessing;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Monster.GameConsole;
namespace Monster.Engine
{
    public class LowResScreen : DisposableResource
    {
        /// <summary>
        /// The buffer the next drawing lands in. It is null before the first Begin and may also be
        /// an external target set by SwitchToExternalBuffer.
        /// </summary>
        public RenderTarget2D CurrentBuffer => currentBuffer;

        readonly GraphicsDevice device;
        readonly GameWindow window;
        /// <summary>
        /// Effect queues, one per PostprocessingOrder stage. They are filled by
        /// SchedulePostprocessingEffect and emptied once each queue has been rendered, so effects
        /// must be scheduled again every frame.
        /// </summary>
        readonly List<PostprocessingEffect> preUIEffects = new List<PostprocessingEffect>(4);
        readonly List<PostprocessingEffect> preLutEffects = new List<PostprocessingEffect>(4);
        readonly List<PostprocessingEffect> skillFeedbackEffects = new List<PostprocessingEffect>(4);
        readonly List<PostprocessingEffect> lutEffects =new List<PostprocessingEffect>(4);
        readonly List<PostprocessingEffect> postLutEffects =new List<PostprocessingEffect>(4);

        private PixelScalingMode scalingMode;

        private int pixelWidth;
        private int pixelHeight;
        private int pixelScale;
        /// <summary>
        /// Width divided by height of the low-res image, for example 320 / 180 ≈ 1.78. UpdateScale
        /// uses it to fit that aspect into the window.
        /// </summary>
        private double pixelRatio;
        private Rectangle screenRect;
        private Rectangle metaTargetRect;
        private Rectangle outTargetRect;
        /// <summary>
        /// Window-space rectangle the final image is drawn into, centred by UpdateScale.
        /// GetMousePosition inverts this mapping.
        /// </summary>
        private Rectangle targetRect;
        private Rectangle pixelRect;
        private RenderTarget2D metaTarget;
        private RenderTarget2D outTarget;
        private RenderTarget2D buffer1;
        private RenderTarget2D buffer2;
        private RenderTarget2D currentBuffer;

        private readonly SpriteBatch screenBatch;
        private readonly Effect pixelFilter;
        private readonly Effect ntscPreFilter;
        private readonly Effect ntscOutFilter;
        private readonly EffectParameter preTimeVariable;
        private readonly EffectParameter outTimeVariable;
        
        private readonly EngineSystem system;
        public LowResScreen(EngineSystem system)
        {
            this.system = system;
            device = system.GraphicsDevice;
            window = system.Window;
            screenBatch = new SpriteBatch(device);
            pixelFilter = system.Content.Load<Effect>("Effects/NearestNeighborSmoothing");
            ntscPreFilter = system.Content.Load<Effect>("Effects/CRT_1");
            ntscOutFilter = system.Content.Load<Effect>("Effects/CRT_2");
            // The Time parameters are looked up once so that End can set them without a dictionary
            // lookup each frame.
            preTimeVariable = ntscPreFilter.Parameters["Time"];
            outTimeVariable = ntscOutFilter.Parameters["Time"];
        }
        
        /// <summary>
        /// Returns true and the new size only when the best resolution differs from the current
        /// one, otherwise false with both outputs zero. The caller still has to run UpdateScale
        /// after a change.
        /// </summary>
        public bool MatchPixelResolution(int fullWidth, int fullHeight, out int w, out int h)
        {
            DisplayResolution resolution = EngineSystem.FindBestPixelResolution(fullWidth, fullHeight);
            int oldWidth = pixelWidth;
            int oldHeight = pixelHeight;
            pixelWidth = resolution.width;
            pixelHeight = resolution.height;

            if (oldWidth != pixelWidth || oldHeight != pixelHeight)
            {
                UpdatePixelResolution(pixelWidth, pixelHeight);
                w = pixelWidth;
                h = pixelHeight;
                return true;
            }
            w = 0;
            h = 0;
            return false;
        }

        public void UpdatePixelResolution(int pixelWidth, int pixelHeight)
        {
            this.pixelWidth = pixelWidth;
            this.pixelHeight = pixelHeight;
            // pixelRect and screenRect hold the same full-buffer rectangle. One is passed to
            // effects and the other is used for the internal blits.
            pixelRect = new Rectangle(0, 0, pixelWidth, pixelHeight);
            pixelRatio = (double) pixelWidth / pixelHeight;
            screenRect = new Rectangle(0, 0, pixelWidth, pixelHeight);
            
            // Old targets are released before reallocation. On the first call both are null, and
            // the null-conditional call skips them.
            buffer1?.Dispose();
            buffer2?.Dispose();

            // PreserveContents keeps a buffer's pixels when another target is bound in between,
            // which the ping-pong between buffer1 and buffer2 depends on.
            buffer1 = new RenderTarget2D(device, pixelWidth, pixelHeight, false, SurfaceFormat.Color, DepthFormat.Depth24, 0, RenderTargetUsage.PreserveContents);
            buffer2 = new RenderTarget2D(device, pixelWidth, pixelHeight, false, SurfaceFormat.Color, DepthFormat.Depth24, 0, RenderTargetUsage.PreserveContents);
            
            pixelFilter.Parameters["PixelSize"].SetValue(new Vector2(pixelWidth, pixelHeight));
            pixelFilter.Parameters["InvPixelSize"].SetValue(new Vector2(1.0f/pixelWidth, 1.0f/pixelHeight));

            ntscPreFilter.Parameters["PixelSize"].SetValue(new Vector2(0.5f / pixelWidth, 2.0f / pixelHeight));
            ntscOutFilter.Parameters["PixelSize"].SetValue(new Vector2(0.4f / pixelWidth, 2.0f / pixelHeight));
        }

        public int PixelWidth => pixelWidth;

        public int PixelHeight => pixelHeight;

        /// <summary>
        /// Origin at the top left, with y growing downwards, in low-res pixel units.
        /// </summary>
        public Matrix OrthographicMatrix => Matrix.CreateOrthographicOffCenter(0, pixelWidth, pixelHeight, 0, -1, 1);

        public PixelScalingMode ScalingMode
        {
            get { return scalingMode;  }
            set
            {
                // Changing the mode logs it and immediately rebuilds targetRect and the CRT
                // targets for that mode.
                Out.Log(ConColor.Get(ConsoleColor.Cyan)+"⢰Screen filter mode:"+ConColor.Get(ConsoleColor.Green), value);
                scalingMode = value;
                UpdateScale();
            }
        }

        public void SchedulePostprocessingEffect(PostprocessingEffect effect)
        {
            // Inactive effects are dropped. An order value not listed in the switch is ignored
            // without an error.
            if(!effect.IsActive)
                return;
            
            switch (effect.order)
            {
                case PostprocessingOrder.PRE_UI:
                    preUIEffects.Add(effect);
                    break;
                case PostprocessingOrder.SKILL_FEEDBACK:
                    skillFeedbackEffects.Add(effect);
                    break;
                case PostprocessingOrder.PRE_LUT:
                    preLutEffects.Add(effect);
                    break;
                case PostprocessingOrder.LUT:
                    lutEffects.Add(effect);
                    break;
                case PostprocessingOrder.POST_LUT:
                    postLutEffects.Add(effect);
                    break;
            }
        }

        /// <summary>
        /// Assumes UpdatePixelResolution has run at least once, since buffer1 and buffer2 are
        /// disposed without a null check.
        /// </summary>
        protected override void DisposeManaged()
        {
            buffer1.Dispose();
            buffer2.Dispose();
            metaTarget?.Dispose();
            outTarget?.Dispose();
            screenBatch.Dispose();
            pixelFilter.Dispose();
            ntscPreFilter.Dispose();
            ntscOutFilter.Dispose();
        }

        #region Rendering methods

        public void RenderLight()
        {
            
        }
        
        public void Begin()
        {
            // Clearing first makes SwitchBuffer always choose buffer1 at the start of a frame.
            currentBuffer = null;
            SwitchBuffer();
        }

        public void SwitchBuffer()
        {
            // Any other current buffer, including null or an external target, leads back to
            // buffer1. Every switch clears the newly bound target to transparent.
            if (currentBuffer == buffer1)
                currentBuffer = buffer2;
            else
                currentBuffer = buffer1;
            RestoreRenderTarget();
        }
        
        public void SwitchToExternalBuffer(RenderTarget2D target)
        {
            currentBuffer = target;
            RestoreRenderTarget();
        }

        /// <summary>
        /// The offset rectangle is passed in the source position of SpriteBatch.Draw. Its region,
        /// moved by -offset, is stretched over the full screenRect, so the content appears shifted
        /// by +offset. Point sampling keeps pixels sharp, and a null effect, blend state or matrix
        /// uses SpriteBatch defaults.
        /// </summary>
        public void DrawInactiveBuffer(RenderTarget2D buffer, Point offset, Color color, Effect effect = null, BlendState blending = null, Matrix? mat = null, bool debug = false)
        {
            Rectangle src = screenRect, dest = screenRect;
            dest.Location -= offset;
            screenBatch.Begin(SpriteSortMode.Immediate, blending, SamplerState.PointClamp, null, null, effect, mat);
            screenBatch.Draw(buffer, src, dest, color);
            screenBatch.End();
        }

        /// <summary>
        /// Shorthand with white tint and no effect. The shadowInput argument becomes the blend
        /// state.
        /// </summary>
        public void DrawInactiveBuffer(RenderTarget2D buffer, Point offset = default, Color? color = null, BlendState shadowInput = null)
        {
            DrawInactiveBuffer(buffer, offset, color ?? Color.White, null, shadowInput);
        }

        public void RestoreRenderTarget()
        {
            device.SetRenderTarget(currentBuffer);
            device.Clear(Color.Transparent);
        }
        
        /// <summary>
        /// Copying onto the buffer that is also the source is skipped, because a render target
        /// cannot be sampled while it is bound for output. Afterwards targetTexture stays bound,
        /// not currentBuffer.
        /// </summary>
        public void RenderScreenPart(RenderTarget2D targetTexture, Effect effect)
        {
            if(targetTexture == currentBuffer)
                return;
            device.SetRenderTarget(targetTexture);
            device.Clear(Color.Transparent);
            RenderScreenPart(effect, screenRect, screenRect);
        }

        public void RenderScreenPart(Effect effect, Rectangle source, Rectangle destination)
        {
            screenBatch.Begin(SpriteSortMode.Immediate, null, SamplerState.PointClamp, null, null, effect);
            screenBatch.Draw(currentBuffer, destination, source, Color.White);
            screenBatch.End();
        }

        public void RenderPreUIPostprocessing()
        {
            // The scratch target is whichever internal buffer is not current. Passing
            // currentBuffer by ref lets the queued passes leave the field pointing at the last
            // written buffer, which is then rebound.
            RenderTarget2D tmp = currentBuffer == buffer1 ? buffer2 : buffer1;
            RenderPostprocessing(preUIEffects, pixelRect, ref currentBuffer, ref tmp);
            RenderPostprocessing(skillFeedbackEffects, pixelRect, ref currentBuffer, ref tmp);
            device.SetRenderTarget(currentBuffer);
        }

        public void RenderPostprocessing()
        {
            // The three stages run in the fixed order pre-LUT, LUT and post-LUT, sharing one
            // ping-pong pair so that each stage reads the previous stage's result.
            RenderTarget2D tmp = currentBuffer == buffer1 ? buffer2 : buffer1;
            RenderPostprocessing(preLutEffects, pixelRect, ref currentBuffer, ref tmp);
            RenderPostprocessing(lutEffects, pixelRect, ref currentBuffer, ref tmp);
            RenderPostprocessing(postLutEffects, pixelRect, ref currentBuffer, ref tmp);
            device.SetRenderTarget(currentBuffer);
        }
        
        public void End()
        {
            // Time advances in steps of 0.5, 50 steps per unit of system.time. For example, 1.234
            // gives Math.Floor(61.7) = 61, then 30.5.
            preTimeVariable.SetValue((float)(Math.Floor(system.time * 50) * 0.5));
            switch (scalingMode)
            {
                case PixelScalingMode.STRETCHED_PIXELS:
                {
                    device.SetRenderTarget(null);
                    // When the target height is an exact multiple of the buffer height, plain
                    // point sampling is used, for example 1080 % 180 == 0. Otherwise the smoothing
                    // shader with linear sampling hides uneven pixel rows.
                    if(targetRect.Height % pixelHeight == 0)
                        screenBatch.Begin(SpriteSortMode.Immediate, null, SamplerState.PointClamp);
                    else
                        screenBatch.Begin(SpriteSortMode.Immediate, null, SamplerState.LinearClamp, null, null, pixelFilter);
                    screenBatch.Draw(currentBuffer, targetRect, Color.White);
                    screenBatch.End();
                    break;
                }
                case PixelScalingMode.CRISPY_PIXELS:
                {
                    device.SetRenderTarget(null);
                    screenBatch.Begin(SpriteSortMode.Immediate, null, SamplerState.PointClamp);
                    screenBatch.Draw(currentBuffer, targetRect, Color.White);
                    screenBatch.End();
                    break;
                }
                case PixelScalingMode.CRT_EFFECT:
                {
                    // CRT output runs in three passes. The first filters at game resolution into
                    // metaTarget. The second writes at up to twice that
                    // resolution. The third stretches linearly to the window.
                    device.SetRenderTarget(metaTarget);
                    screenBatch.Begin(SpriteSortMode.Immediate, null, SamplerState.LinearClamp, null, null, ntscPreFilter);
                    screenBatch.Draw(currentBuffer, metaTargetRect, Color.White);
                    screenBatch.End();
                    
                    device.SetRenderTarget(outTarget);
                    screenBatch.Begin(SpriteSortMode.Immediate, null, SamplerState.LinearClamp, null, null, ntscOutFilter);
                    screenBatch.Draw(metaTarget, outTargetRect, Color.White);
                    screenBatch.End();
                    
                    device.SetRenderTarget(null);
                    screenBatch.Begin(SpriteSortMode.Immediate, null, SamplerState.LinearClamp);
                    screenBatch.Draw(outTarget, targetRect, Color.White);
                    screenBatch.End();
                    break;
                }
            }

        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RenderPostprocessing(List<PostprocessingEffect> effects, Rectangle pixelRect, ref RenderTarget2D finalTarget, ref RenderTarget2D tmpFinalTarget)
        {
            // Each effect receives both targets, and the two references are then swapped. With two
            // effects starting at buffer1, finalTarget goes to buffer2 and then back to buffer1.
            // The list is cleared so an effect runs only once per scheduling.
            for (int i = 0, len = effects.Count; i < len; i++)
            {
                effects[i].Render(device, screenBatch, pixelRect, finalTarget, tmpFinalTarget);
                EngineMath.Swap(ref finalTarget, ref tmpFinalTarget);
            }
            effects.Clear();
        }

        /// <summary>
        /// Empties the queues without rendering. skillFeedbackEffects is not touched here.
        /// </summary>
        public void ClearPostprocessing()
        {
            preUIEffects.Clear();
            preLutEffects.Clear();
            lutEffects.Clear();
            postLutEffects.Clear();
        }
        #endregion

        public void UpdateScale()
        {
            // The CRT targets are rebuilt on every call and stay null in the other modes.
            metaTarget?.Dispose();
            outTarget?.Dispose();

            int winWidth = system.GraphicsDevice.PresentationParameters.BackBufferWidth;
            int winHeight = system.GraphicsDevice.PresentationParameters.BackBufferHeight;
            int imageWidth = winWidth;
            int imageHeight = winHeight;
            int origWidth;
            int origHeight;
            // Finds whether width or height limits the fitted image. For a 1600×1200 window and
            // 320×180 pixels, 1600 < 1200 × 1.78, so the width limits it. The image becomes 1600 ×
            // Math.Ceiling(1600 / 1.78) = 900, and origWH is 1600 / 320 = 5.
            if (imageWidth < imageHeight * pixelRatio)
            {
                origWidth = winWidth;
                origHeight = pixelWidth;
                imageHeight = (int)Math.Ceiling(imageWidth / pixelRatio);
            }
            else
            {
                origWidth = winHeight;
                origHeight = pixelHeight;
                imageWidth = (int)Math.Ceiling(imageHeight * pixelRatio);
            }
            double origWH = (double)origWidth / origHeight;

            // Integer scale for crisp pixels, never below 1 even when the window is smaller than
            // the buffer.
            pixelScale = Math.Max(1, (int)Math.Floor(origWH));

            switch (scalingMode)
            {
                case PixelScalingMode.CRT_EFFECT:
                    metaTargetRect = new Rectangle(0, 0, pixelWidth, pixelHeight);
                    // Not Rgba1010102: MonoGame's DesktopGL makes it an integer texture (GL_RGB10_A2UI)
                    // that GL refuses to create, so nothing could be drawn into it.
                    metaTarget = new RenderTarget2D(device, metaTargetRect.Width, metaTargetRect.Height, false, SurfaceFormat.Color, DepthFormat.None);
                    // The second CRT pass is capped at twice the buffer size or the fitted image,
                    // whichever is smaller. In the example above this is 640×360.
                    outTargetRect = new Rectangle(0, 0, Math.Min(pixelWidth * 2, imageWidth), Math.Min(pixelHeight * 2, imageHeight));
                    outTarget = new RenderTarget2D(device, outTargetRect.Width, outTargetRect.Height, false, SurfaceFormat.Color, DepthFormat.None);
                    break;
                case PixelScalingMode.STRETCHED_PIXELS:
                    outTarget = null;
                    metaTarget = null;
                    // Stretched mode always fills the window height and derives the width from the
                    // aspect. It can be wider than the window and then gets a negative left
                    // offset.
                    imageWidth = (winHeight) * pixelWidth / pixelHeight;
                    imageHeight = winHeight;
                    break;
                case PixelScalingMode.CRISPY_PIXELS:
                    outTarget = null;
                    metaTarget = null;
                    // Crisp mode uses the whole-number scale, 5 in the example, giving 1600×900.
                    imageWidth = pixelWidth * pixelScale;
                    imageHeight = pixelHeight * pixelScale;
                    break;
            }
            
            // Centres the image. In the crisp example, (1200 - 900) / 2 gives a top edge of 150.
            targetRect = new Rectangle((winWidth - imageWidth) / 2, (winHeight - imageHeight) / 2, imageWidth, imageHeight);
            
            pixelFilter.Parameters["ScreenSize"].SetValue(new Vector2(targetRect.Width, targetRect.Height));
        }
        
        public Point GetMousePosition()
        {
            MouseState mouse = Mouse.GetState();
            // Maps window coordinates back to buffer pixels. With targetRect (0,150,1600,900) and
            // a 320×180 buffer, mouse (800,600) gives (160,90). Positions outside targetRect give
            // values outside the buffer range, and integer division truncates toward zero.
            int x = (mouse.X - targetRect.Left) * pixelWidth / targetRect.Width;
            int y = (mouse.Y - targetRect.Top) * pixelHeight / targetRect.Height;
            return new Point(x, y);
        }
    }
}
