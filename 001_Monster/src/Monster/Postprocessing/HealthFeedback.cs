/*
 * Tints the frame through the Hurt shader. Update eases a displayed level toward the requested
 * Level and pushes it, along with Dead and an Armor-based colour, into the shader. Changes
 * therefore show only after Update runs, and Render just draws with the parameters already set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.HotReload;

namespace Monster.Postprocessing;

public class HealthFeedback : PostprocessingEffect
{
    private float level;
    private float levelNow;
    private readonly HotReloadMonoAsset<Effect> effect;
    private readonly EffectParameter effectLevel;
    private readonly EffectParameter color;
    private readonly EffectParameter deadLevel;

    public float Level
    {
        get => level;
        set
        {
            // Before the new value is stored, levelNow is raised to at least the previous Level,
            // so a lower value eases down from that old peak; e.g. Level 0.8, levelNow 0.3, set
            // 0.2: levelNow becomes 0.8 and then eases toward 0.2.
            levelNow = Math.Max(levelNow, level);
            level = value;
        }
    }

    public float Dead { get; set; }

    public float Armor { get; set; }

    public HealthFeedback(EngineSystem system)
    {
        order = PostprocessingOrder.PRE_LUT;
        effect = system.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/Hurt");
        effectLevel = effect.Asset.Parameters["Level"];
        color = effect.Asset.Parameters["Color"];
        deadLevel = effect.Asset.Parameters["Dead"];
        Dead = 0;
        effectLevel.SetValue(level);
        deadLevel.SetValue(Dead);
    }

    protected override void DisposeManaged()
    {
        effect.Dispose();
    }

    public override bool IsActive
    {
        get => levelNow > 0.01f || Dead > 0.01f;
        // Any assignment ignores the value and clears both the displayed level and Dead.
        set
        {
            levelNow = 0;
            Dead = 0;
        }
    }

    public void Update()
    {
        // Moves 5% of the remaining gap per call; from 0 toward 1 it reads 0.05, then 0.0975.
        levelNow += (level - levelNow) * 0.05f;
        effectLevel.SetValue(levelNow);
        deadLevel.SetValue(Dead);
        // Armor 0 gives red (1,0,0), Armor 1 gives (1,0.5,0), and 0.5 gives (1,0.25,0).
        color.SetValue(Vector3.Lerp(new Vector3(1, 0, 0), new Vector3(1, 0.5f, 0), Armor));
    }

    public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination)
    {
        device.SetRenderTarget(destination);
        device.Clear(Color.Transparent);

        screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, effect.Asset);
        screenBatch.Draw(source, bounds, Color.White);
        screenBatch.End();
    }
}
