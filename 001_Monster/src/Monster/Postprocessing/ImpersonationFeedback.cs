/*
 * Draws a shader effect around a world position, passing the shader Level, Distance, the position
 * relative to the camera's display position, and the screen size. The Level and Distance setters
 * only set targets. Each Render advances them, Level linearly and Distance through
 * ProcessAsymptotic, before uploading, so their motion is tied to how often Render runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.HotReload;

namespace Monster.Postprocessing;

public class ImpersonationFeedback : PostprocessingEffect
{
    private readonly SweepFloat level;
    private readonly SweepFloat distance;
    private readonly HotReloadMonoAsset<Effect> effect;
    private EffectParameter levelParameter;
    private EffectParameter positionParameter;
    private EffectParameter distanceParameter;
    private EffectParameter screenScalerParameter;
    private int screenWidth;
    private int screenHeight;
    /// <summary>
    /// World position of the effect; Render subtracts the camera's DisplayPosition before sending
    /// it.
    /// </summary>
    public Vector2 position;
    private readonly GameSystem game;

    public float Level
    {
        get => level.current;
        set => level.target = value;
    }

    public float Distance
    {
        get => distance.current;
        set => distance.target = value;
    }

    /// <summary>
    /// Unlike the Distance setter, this jumps straight to the value with no sweep.
    /// </summary>
    public void ResetDistance(float distance)
    {
        this.distance.Set(distance);
    }

    public ImpersonationFeedback(GameSystem game)
    {
        order = PostprocessingOrder.SKILL_FEEDBACK;
        this.game = game;
        effect = game.Engine.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/Impersonation");
        // Filled once here so the parameters exist before the first Render; the subscription below
        // refreshes them after each reload.
        OnHotReload(effect);
        level = new SweepFloat(game.Engine, 0, 1f);
        distance = new SweepFloat(game.Engine, 0, 2.5f);
        effect.OnHotReload += OnHotReload;
    }

    private void OnHotReload(HotReloadMonoAsset<Effect> effect)
    {
        levelParameter = effect.Asset.Parameters["Level"];
        positionParameter = effect.Asset.Parameters["Position"];
        distanceParameter = effect.Asset.Parameters["Distance"];
        screenScalerParameter = effect.Asset.Parameters["ScreenScaler"];
    }

    protected override void DisposeManaged()
    {
        effect.Dispose();
    }

    public override bool IsActive
    {
        get => level.current > 0.01f || level.target > 0.01f;
        set => level.Set(0);
    }

    public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination)
    {
        // ScreenScaler is uploaded only when the bounds size changes; the stored sizes start at 0,
        // so the first Render with non-empty bounds always sends it.
        if (bounds.Width != screenWidth || bounds.Height != screenHeight)
        {
            screenWidth = bounds.Width;
            screenHeight = bounds.Height;
            screenScalerParameter.SetValue(new Vector2(screenWidth, screenHeight));
        }

        level.ProcessLinear();
        if (game.Engine.isRecordMode)
        {
            // Applied after processing, so 0 is what the shader receives this frame in record
            // mode.
            level.Set(0f);
        }

        distance.ProcessAsymptotic();

        levelParameter.SetValue(level.current);
        distanceParameter.SetValue(distance.current);
        positionParameter.SetValue(position - game.Camera.DisplayPosition.ToVector2());

        device.SetRenderTarget(destination);
        device.Clear(Color.Transparent);

        screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, effect.Asset);
        screenBatch.Draw(source, bounds, Color.White);
        screenBatch.End();
    }
}
