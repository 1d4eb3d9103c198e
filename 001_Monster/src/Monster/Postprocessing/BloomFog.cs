/*
 * Builds a bloom from the rendered scene and composites it with fog, light and the original scene
 * in a second shader. Render first brings three private render targets up to date, at full, half
 * and quarter of the engine's pixel size. It blurs the source down through them and back up to
 * full size, then draws the full-size result through the post shader into the destination. Both
 * shaders are hot-reloaded and their parameter handles are read again on reload, and the targets
 * are disposed with the effect.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.HotReload;

namespace Monster.Postprocessing
{
    public class BloomFog : PostprocessingEffect
    {
        public override bool IsActive { get; set; } = true;

        private readonly EngineSystem engine;
        private readonly HotReloadMonoAsset<Effect> bloom;
        private readonly HotReloadMonoAsset<Effect> bloomPost;
        private EffectParameter invTexel = null;
        private EffectParameter fogTex = null;
        private EffectParameter lightTex = null;
        private EffectParameter screenTex = null;
        private RenderTarget2D bloomLevel1 = null;
        private RenderTarget2D bloomLevel2 = null;
        private RenderTarget2D bloomLevel3 = null;
        private int width;
        private int height;

        public BloomFog(EngineSystem engine)
        {
            order = PostprocessingOrder.PRE_UI;
            this.engine = engine;

            bloomPost = engine.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/BloomFogPost");
            bloomPost.OnHotReload += EternalFog_OnHotReload;
            fogTex = bloomPost.Asset.GetTextureParameter("FogTexture");
            lightTex = bloomPost.Asset.GetTextureParameter("LightTexture");
            screenTex = bloomPost.Asset.GetTextureParameter("ScreenTexture");

            bloom = engine.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/BloomFog");
            bloom.OnHotReload += Bloom_OnHotReload;
            invTexel = bloom.Asset.Parameters["InvTexel"];

            UpdateRenderTargetResolutions();
        }

        private void FogTexture_OnHotReload(HotReloadMonoAsset<Texture2D> asset) 
            => fogTex?.SetValue(asset.Asset);

        /// <summary>
        /// Parameter handles belong to one Effect instance, so after a reload they are read again
        /// from the new asset; otherwise Render would keep setting values on the old effect.
        /// </summary>
        private void EternalFog_OnHotReload(HotReloadMonoAsset<Effect> asset)
        {
            fogTex = asset.Asset.GetTextureParameter("FogTexture");
            lightTex = asset.Asset.GetTextureParameter("LightTexture");
            screenTex = asset.Asset.GetTextureParameter("ScreenTexture");
        }

        private void Bloom_OnHotReload(HotReloadMonoAsset<Effect> asset) 
            => invTexel = asset.Asset.Parameters["InvTexel"];

        protected override void DisposeManaged()
        {
            bloomPost.Dispose();
            bloom.Dispose();
            bloomLevel1?.Dispose();
            bloomLevel2?.Dispose();
            bloomLevel3?.Dispose();
        }

        /// <summary>
        /// Targets are recreated only when the engine's pixel size differs from the cached one, and
        /// the old ones are disposed first. For a 320x180 screen the levels are 320x180, 160x90 and
        /// 80x45; odd sizes round down, so a width of 321 gives 160 and 80.
        /// </summary>
        private void UpdateRenderTargetResolutions()
        {
            var screenWidth = engine.PixelWidth;
            var screenHeight = engine.PixelHeight;
            if (width != screenWidth || height != screenHeight)
            {
                width = screenWidth;
                height = screenHeight;

                bloomLevel1?.Dispose();
                bloomLevel2?.Dispose();
                bloomLevel3?.Dispose();

                bloomLevel1 = new RenderTarget2D(engine.GraphicsDevice, width, height, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
                bloomLevel2 = new RenderTarget2D(engine.GraphicsDevice, width >> 1, height >> 1, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
                bloomLevel3 = new RenderTarget2D(engine.GraphicsDevice, width >> 2, height >> 2, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
            }
        }

        /// <summary>
        /// Render assigns engine.LightMap to the same parameter on each frame, replacing this
        /// value.
        /// </summary>
        public void SetLightTexture(Texture2D texture)
        {
            lightTex.SetValue(texture);
        }

        public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination)
        {
            var shader = bloom.Asset;

            UpdateRenderTargetResolutions();
            // Five passes run in turn: source to full, full to half, half to quarter, then quarter
            // back to half and half to full. Each samples the previous result with linear
            // filtering, and afterwards bloomLevel1 holds the blurred image drawn below.
            ApplyBloom(device, screenBatch, source, bloomLevel1, shader, bloomLevel1);
            ApplyBloom(device, screenBatch, bloomLevel1, bloomLevel2, shader, bloomLevel2);
            ApplyBloom(device, screenBatch, bloomLevel2, bloomLevel3, shader, bloomLevel3);
            ApplyBloom(device, screenBatch, bloomLevel3, bloomLevel2, shader, bloomLevel2);
            ApplyBloom(device, screenBatch, bloomLevel2, bloomLevel1, shader, bloomLevel1);

            device.SetRenderTarget(destination);
            // Only depth is cleared here; colour is cleared further down, and only in the camera
            // branch.
            device.Clear(ClearOptions.DepthBuffer, Vector4.Zero, device.Viewport.MaxDepth, 0);
            fogTex.SetValue(engine.FullScreenFogBuffer);
            screenTex.SetValue(source);
            lightTex.SetValue(engine.LightMap);

            // Immediate sorting makes SpriteBatch apply its state at Begin, so the sampler states
            // for slots 1 to 3 set right after it stay in effect for the draw; slot 3 uses point
            // sampling.
            screenBatch.Begin(SpriteSortMode.Immediate, null, SamplerState.LinearWrap, null, null, bloomPost.Asset);
            device.SamplerStates[1] = SamplerState.LinearWrap;
            device.SamplerStates[2] = SamplerState.LinearWrap;
            device.SamplerStates[3] = SamplerState.PointWrap;
            if (engine.CurrentSystem.Camera != null)
            {
                // The destination is cleared to black, and bloomLevel1 is drawn with its origin at
                // the centre and its location shifted by the same half size, so with zero rotation
                // it covers bounds. For bounds of 320x180 at (0,0), the location (160,90) minus
                // the origin (160,90) puts the top-left corner at (0,0).
                var rect = bounds;
                var position = new Vector2(bounds.Width / 2, bounds.Height / 2);
                rect.Location += position.ToPoint();
                device.Clear(Color.Black);
                screenBatch.Draw(bloomLevel1, rect, bounds, Color.White, 0, position, SpriteEffects.None, 0);
            }
            else
            {
                screenBatch.Draw(bloomLevel1, bounds, Color.White);
            }

            screenBatch.End();
            UnbindSourceTexture(device);
        }

        /// <summary>
        /// Clears the screen texture parameter and texture slot 3 so the source render target is
        /// not left bound as a texture after the pass.
        /// </summary>
        private void UnbindSourceTexture(GraphicsDevice device)
        {
            screenTex.SetValue((Texture2D)null);
            device.Textures[3] = null;
        }

        private void ApplyBloom(GraphicsDevice device, SpriteBatch screenBatch, RenderTarget2D source, RenderTarget2D destination, Effect bloomShader, RenderTarget2D dimTarget)
        {
            device.SetRenderTarget(destination);
            device.Clear(Color.Transparent);

            // The texel size comes from dimTarget, which every call passes as the destination
            // itself; for a 160x90 half-size target it is (1/160, 1/90).
            invTexel.SetValue(new Vector2(1f / dimTarget.Width, 1f / dimTarget.Height));


            screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.LinearWrap, null, null, bloomShader);
            screenBatch.Draw(source, new Rectangle(0, 0, destination.Width, destination.Height), Color.White);
            screenBatch.End();
        }
    }
}
