/*
 * Loads the multichannel variant effect with hot reloading and keeps handles to its
 * world-view-projection, texture and variant-texture parameters so callers can set them. The
 * handles are looked up once at construction and again whenever the effect reloads, so they always
 * belong to the effect currently held by the wrapper. SetupEffect writes only the variant texture;
 * the other two parameters are left to callers through the exposed properties. Disposing the
 * object disposes the watched asset.
 */
using Monster.Engine;
using Monster.HotReload;
using Microsoft.Xna.Framework.Graphics;

namespace Monster.Gameplay
{
    public class VariantEnemy : DisposableResource
    {
        private readonly HotReloadMonoAsset<Effect> multichannelEffectWrapper;
        public Effect MultichannelEffect => multichannelEffectWrapper.Asset;
        private EffectParameter multichannelMatrixParameter;
        public EffectParameter MultichannelMatrixParameter => multichannelMatrixParameter;
        private EffectParameter multichannelTextureParameter;
        public EffectParameter MultichannelTextureParameter => multichannelTextureParameter;
        private EffectParameter multichannelVariantTextureParameter;
        public EffectParameter MultichannelVariantTextureParameter => multichannelVariantTextureParameter;

        public VariantEnemy(GameSystem system)
        {
            multichannelEffectWrapper =
                system.Engine.HotReloadManager.LoadWatched<Effect>("Effects/Enemies/MultichannelVariant");
            multichannelEffectWrapper.OnHotReload += ReloadMultichannelEffect;
            // Called directly once so the parameter handles are filled before any reload event has
            // fired.
            ReloadMultichannelEffect(multichannelEffectWrapper);

        }

        private void ReloadMultichannelEffect(HotReloadMonoAsset<Effect> obj)
        {
            Effect effect = obj.Asset;

            // The matrix parameter is read by name from the Parameters collection, while both
            // textures go through GetTextureParameter.
            multichannelMatrixParameter = effect.Parameters["WorldViewProjection"];
            multichannelTextureParameter = effect.GetTextureParameter("Texture");
            multichannelVariantTextureParameter = effect.GetTextureParameter("Variant");
        }

        public void SetupEffect(Texture2D multichannelVariantTexture)
        {
            multichannelVariantTextureParameter.SetValue(multichannelVariantTexture);
        }

        protected override void DisposeManaged()
        {
            // Only the wrapper is disposed; the effect itself is reached through it.
            multichannelEffectWrapper.Dispose();
        }
    }
}
