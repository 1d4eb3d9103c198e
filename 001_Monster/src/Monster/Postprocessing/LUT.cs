using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.HotReload;

namespace Monster.Postprocessing
{
    /// <summary>
    /// Colour grading through a lookup texture with a dither pattern against banding. The dither
    /// is tiled once per dither texel over the screen and moves with the camera, so it stays fixed
    /// to the world.
    /// </summary>
    public class LUT : PostprocessingEffect
    {
        private readonly HotReloadMonoAsset<Effect> effect;
        private EffectParameter lutParameter;
        private EffectParameter ditherParameter;
        private EffectParameter ditherScalerParameter;
        private EffectParameter ditherOffsetParameter;
        private HotReloadMonoAsset<Texture2D> lutTexture;
        private HotReloadMonoAsset<Texture2D> ditherTexture;
        private int pixelWidth = 1;
        private int pixelHeight = 1;
        private Point cameraOffset;

        public override bool IsActive { get; set; } = true;

        public LUT(EngineSystem system)
        {
            order = PostprocessingOrder.LUT;
            effect = system.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/LUT");
            effect.OnHotReload += OnHotReload;
            OnHotReload(effect);
        }

        /// <summary>
        /// A reloaded effect starts without values, so every parameter is set again.
        /// </summary>
        private void OnHotReload(HotReloadMonoAsset<Effect> asset)
        {
            lutParameter = asset.Asset.Parameters["LUTTexture"];
            ditherParameter = asset.Asset.Parameters["DitherTexture"];
            ditherScalerParameter = asset.Asset.Parameters["DitherScaler"];
            ditherOffsetParameter = asset.Asset.Parameters["DitherOffset"];
            UpdateTextures(null);
        }

        private void UpdateTextures(HotReloadMonoAsset<Texture2D> asset)
        {
            if (lutTexture != null)
                lutParameter.SetValue(lutTexture.Asset);
            if (ditherTexture != null)
            {
                Texture2D dither = ditherTexture.Asset;
                ditherParameter.SetValue(dither);
                // How often the dither repeats over the screen, e.g. 640x360 with an 8x8 dither
                // gives 80x45.
                ditherScalerParameter.SetValue(new Vector2((float)pixelWidth / dither.Width, (float)pixelHeight / dither.Height));
            }
        }

        public void SetTexture(HotReloadMonoAsset<Texture2D> texture)
        {
            lutTexture = texture;
            texture.OnHotReload += UpdateTextures;
            UpdateTextures(texture);
        }

        public void SetDitherTexture(HotReloadMonoAsset<Texture2D> texture)
        {
            ditherTexture = texture;
            texture.OnHotReload += UpdateTextures;
            UpdateTextures(texture);
        }

        public void SetPixelResolution(int pixelWidth, int pixelHeight)
        {
            this.pixelWidth = pixelWidth;
            this.pixelHeight = pixelHeight;
            UpdateTextures(null);
        }

        public void SetCameraOffset(Point cameraOffset)
        {
            this.cameraOffset = cameraOffset;
        }

        protected override void DisposeManaged()
        {
            effect.Dispose();
        }

        public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination)
        {
            if (ditherTexture != null)
            {
                Texture2D dither = ditherTexture.Asset;
                // Offset in dither texels, wrapped to the dither size.
                ditherOffsetParameter.SetValue(new Vector2(
                    (float)(((cameraOffset.X % dither.Width) + dither.Width) % dither.Width) / dither.Width,
                    (float)(((cameraOffset.Y % dither.Height) + dither.Height) % dither.Height) / dither.Height));
            }

            device.SetRenderTarget(destination);
            device.Clear(Color.Transparent);

            screenBatch.Begin(SpriteSortMode.Immediate, null, SamplerState.PointClamp, null, null, effect.Asset);
            // The lookup is filtered between its cells and the dither tiles; both are set after
            // Begin, which applies the batch's own sampler to slot 0 only.
            device.SamplerStates[1] = SamplerState.LinearClamp;
            device.SamplerStates[2] = SamplerState.PointWrap;
            screenBatch.Draw(source, bounds, Color.White);
            screenBatch.End();
            device.SamplerStates[1] = SamplerState.PointClamp;
            device.SamplerStates[2] = SamplerState.PointClamp;
        }
    }
}
