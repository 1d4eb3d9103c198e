/*
 * Applies a full-screen shader pass whose strength follows a swept level value and whose centre is
 * a position made relative to the camera. The constructor loads a hot-reloaded effect and fetches
 * its parameter handles, and fetches them again whenever the asset reloads. Each Render advances
 * the sweep and uploads the level, the position and, when the output size changes, the screen
 * size. It then draws the source through the shader into the destination.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.HotReload;

namespace Monster.Postprocessing
{
    public class BirthEffect : PostprocessingEffect
    {
        private readonly SweepFloat level;
        private readonly HotReloadMonoAsset<Effect> effect;

        /// <summary>
        /// Raising the level takes effect at once because current jumps to the target; lowering
        /// only moves the target, leaving current for the ProcessLinear call in Render to carry
        /// down.
        /// </summary>
        public float Level
        {
            get => level.current;
            set
            {
                level.target = value;
                if (level.target > level.current)
                {
                    level.current = level.target;
                }
            }
        }

        private EffectParameter levelParameter;
        private EffectParameter positionParameter;
        private EffectParameter screenScalerParameter;

        private int screenWidth;
        private int screenHeight;
        private readonly GameSystem game;

        public Vector2 position;

        public BirthEffect(GameSystem game)
        {
            order = PostprocessingOrder.POST_LUT;
            this.game = game;

            effect = game.Engine.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/Birth");
            // Called directly so the parameter handles exist before the first Render, not only
            // after a reload.
            OnHotReload(effect);

            level = new SweepFloat(game.Engine, 0, 1);
            effect.OnHotReload += OnHotReload;
        }


        private void OnHotReload(HotReloadMonoAsset<Effect> effect)
        {
            levelParameter = effect.Asset.Parameters["Level"];
            positionParameter = effect.Asset.Parameters["Position"];
            screenScalerParameter = effect.Asset.Parameters["ScreenScaler"];
        }

        protected override void DisposeManaged() {
            effect.Dispose();
        }

        public override bool IsActive {
            // The pass counts as off when both current and target are at or below 0.01, and it
            // never runs in the editor.
            get => (level.current > 0.01f || level.target > 0.01f) && !game.Engine.IsEditor;
            set => level.Set(0);
        }

        public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds,
            RenderTarget2D source, RenderTarget2D destination)
        {
            // The screen size is uploaded only when it changes; the cached size starts at zero, so
            // the first Render with non-empty bounds uploads it.
            if (bounds.Width != screenWidth || bounds.Height != screenHeight)
            {
                screenWidth = bounds.Width;
                screenHeight = bounds.Height;
                screenScalerParameter.SetValue(new Vector2(screenWidth, screenHeight));
            }
            level.ProcessLinear();
            levelParameter.SetValue(level.current);

            positionParameter.SetValue(position - game.Camera.DisplayPosition.ToVector2());

            device.SetRenderTarget(destination);
            device.Clear(Color.Transparent);

            screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, effect.Asset);
            screenBatch.Draw(source, bounds, Color.White);
            screenBatch.End();
        }
    }
}
