/*
 * Draws the frame through the Pseudo3D shader with point sampling and wrap addressing.
 * SetCameraPosition and SetAmount write straight into the shader parameters, so their values apply
 * at the next Render. The parameter handles are looked up again on each hot reload.
 */
using Monster.HotReload;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Monster.Postprocessing;

public class LensFlare : PostprocessingEffect
{
    private readonly HotReloadMonoAsset<Effect> effect;
    private EffectParameter cameraParameter;
    private EffectParameter amountParameter;
    private readonly EngineSystem system;

    public LensFlare(EngineSystem system)
    {
        this.system = system;
        this.effect = system.HotReloadManager.LoadWatched<Effect>("Effects/Pseudo3D");
        effect.OnHotReload += EffectReload;
        // Active from construction; IsActive is a plain property, so it changes only when a caller
        // assigns it.
        IsActive = true;
        cameraParameter = effect.Asset.Parameters["CameraPosition"];
        amountParameter = effect.Asset.Parameters["Amount"];
    }

    protected override void DisposeManaged()
    {
        effect.Dispose();
    }

    /// <summary>
    /// Refreshes the cached handles from the reloaded asset so SetCameraPosition and SetAmount
    /// write to it.
    /// </summary>
    private void EffectReload(HotReloadMonoAsset<Effect> obj)
    {
        cameraParameter = effect.Asset.Parameters["CameraPosition"];
        amountParameter = effect.Asset.Parameters["Amount"];
    }

    public void SetCameraPosition(Vector2 camera)
    {
        cameraParameter.SetValue(camera);
    }

    public void SetAmount(float t)
    {
        amountParameter.SetValue(t);
    }

    public override bool IsActive { get; set; }

    public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination)
    {
        device.SetRenderTarget(destination);
        device.Clear(Color.Transparent);

        screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointWrap, null, null, effect.Asset);
        screenBatch.Draw(source, bounds, Color.White);
        screenBatch.End();
    }
}
