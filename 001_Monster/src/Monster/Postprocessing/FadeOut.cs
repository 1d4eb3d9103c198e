/*
 * Draws the frame through a fade shader whose Level is a SweepFloat moved toward a target by
 * Update calls. Render blends between the level before and after the last Update using
 * engine.Batches.lerp. While the engine is loading, Render uses the current value directly
 * instead.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.HotReload;

namespace Monster.Postprocessing;

public class FadeOut : PostprocessingEffect
{
    private readonly HotReloadMonoAsset<Effect> effect;
    private readonly EffectParameter effectLevel;
    private readonly EngineSystem engine;
    private readonly SweepFloat level;
    /// <summary>
    /// Level before the most recent Update; Render interpolates from here.
    /// </summary>
    private float oldLevel = 1;

    public float Level
    {
        get => level.current;
        set
        {
            // Clamped to 0–1, and oldLevel is synced so the next Render does not interpolate from
            // the previous value.
            level.Set(MathHelper.Clamp(value, 0, 1));
            oldLevel = level.current;
        }
    }

    public void SetTarget(float target)
    {
        level.target = target;
    }

    public FadeOut(EngineSystem system)
    {
        engine = system;
        order = PostprocessingOrder.POST_LUT;
        effect = system.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/FadeOut");
        level = new SweepFloat(system, 0, 5f);
        effectLevel = effect.Asset.Parameters["Level"];
    }

    protected override void DisposeManaged()
    {
        effect.Dispose();
    }

    public override bool IsActive
    {
        get => level.current > 0 || level.target > 0;
        set => level.Set(0);
    }

    public bool IsMax => level.current >= 1 && level.target >= 1;
    /// <summary>
    /// True while a fade back down to 0 is still under way.
    /// </summary>
    public bool IsFadingOut => level.current > 0 && level.target == 0;

    public void Update()
    {
        oldLevel = level.current;
        level.ProcessLinearInUpdate();
    }

    public void Update(GameTime time)
    {
        oldLevel = level.current;
        level.ProcessLinear(time);
    }

    public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination)
    {
        device.SetRenderTarget(destination);
        device.Clear(Color.Transparent);

        if (engine.IsLoading)
        {
            effectLevel.SetValue(level.current);
        }
        else
        {
            // For example, old 0.4, current 0.6 and lerp 0.5 send 0.5 to the shader.
            effectLevel.SetValue(MathHelper.Lerp(oldLevel, level.current, engine.Batches.lerp));
        }

        screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, effect.Asset);
        screenBatch.Draw(source, bounds, Color.White);
        screenBatch.End();
    }
}
