/*
 * Renders a moving, multi-layer Voronoi pattern over the screen and fades it in and out through a
 * second shader. Six sets of eight cell sites live in normalized 0–1 screen space. Each Render
 * first advances every set through ProcessCells. It then runs six ping-pong passes of the Cells
 * shader between two screen-sized render targets, one pass per set. Finally it draws the source
 * through the CellsPost shader with the accumulated texture bound. The fade level and the
 * animation amount are SweepFloat values advanced once per Render, while RandomizeCells and
 * RandomizeTargets choose whether sites wander, gather on a ring or seek fixed targets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.HotReload;
using Monster.Sounds;
using System;

namespace Monster.Postprocessing;

public class CellsEffect : PostprocessingEffect
{
    /// <summary>
    /// Fade amount read by IsActive and sent to the post shader as Level; FadeTo sweeps it, while
    /// the Level setter jumps it.
    /// </summary>
    private readonly SweepFloat level;
    /// <summary>
    /// Blend between free wandering and the ring layout in ProcessCells; it is also sent to the
    /// post shader as Animation.
    /// </summary>
    private readonly SweepFloat cellsAnimation;
    private readonly HotReloadMonoAsset<Effect> effect;
    private readonly HotReloadMonoAsset<Effect> effectPost;
    private readonly SoundDescription cellsFadeSound;
    private EffectParameter initColorParameter;
    private EffectParameter ratioParameter;
    private EffectParameter postRatioParameter;
    private EffectParameter levelParameter;
    private EffectParameter animationParameter;
    private EffectParameter cellsParameter;
    private EffectParameter voronoiTextureParameter;
    /// <summary>
    /// Last pixel size the targets were built for; starting at 0 makes the constructor's first
    /// UpdateRenderTargetResolutions call allocate them.
    /// </summary>
    private int width;
    private int height;
    public RenderTarget2D cells1;
    public RenderTarget2D cells2;
    public Vector2 position;
    private readonly EngineSystem engine;
    /// <summary>
    /// When true, ProcessCells pulls sites toward the pTargetCells arrays; RandomizeTargets sets it
    /// and RandomizeCells clears it.
    /// </summary>
    private bool areTargetsSet;
    /// <summary>
    /// Physics frame seen by the previous Render, so the velocity perturbation in ProcessCells runs
    /// at most once per physics frame even if Render runs more often.
    /// </summary>
    private ulong oldFrame;
    /// <summary>
    /// Sites per set; each ComputeVoronoi pass uploads this many positions.
    /// </summary>
    private const int maxCells = 8;
    public float Level
    {
        get => level.current;
        set
        {
            // Setting both fields makes the change immediate, with no sweep.
            level.target = value;
            level.current = level.target;
        }
    }

    public void FadeTo(float target, float speed)
    {
        // The fade sound plays only when the target actually changes, so repeated calls with the
        // same target stay silent.
        if (target != level.target)
        {
            engine.SoundSystem.PlayOneShot(Vector2.Zero, 1f, cellsFadeSound);
        }

        level.target = target;
        level.sweepSpeed = speed;
    }

    public void SetAnimation(float current)
    {
        cellsAnimation.Set(current);
    }

    /// <summary>
    /// Only stores the goal and speed; Render moves cellsAnimation toward them each frame.
    /// </summary>
    public void AnimateCells(float target, float speed)
    {
        cellsAnimation.target = target;
        cellsAnimation.sweepSpeed = speed;
    }

    /// <summary>
    /// Six layers of site positions in 0–1 space, one array per ComputeVoronoi pass; the
    /// pTargetCells and pVelocities arrays with the same number and index belong to the same site.
    /// </summary>
    private readonly Vector2[] pCells1 = new Vector2[maxCells];
    private readonly Vector2[] pCells2 = new Vector2[maxCells];
    private readonly Vector2[] pCells3 = new Vector2[maxCells];
    private readonly Vector2[] pCells4 = new Vector2[maxCells];
    private readonly Vector2[] pCells5 = new Vector2[maxCells];
    private readonly Vector2[] pCells6 = new Vector2[maxCells];
    private readonly Vector2[] pTargetCells1 = new Vector2[maxCells];
    private readonly Vector2[] pTargetCells2 = new Vector2[maxCells];
    private readonly Vector2[] pTargetCells3 = new Vector2[maxCells];
    private readonly Vector2[] pTargetCells4 = new Vector2[maxCells];
    private readonly Vector2[] pTargetCells5 = new Vector2[maxCells];
    private readonly Vector2[] pTargetCells6 = new Vector2[maxCells];
    private readonly Vector2[] pVelocities1 = new Vector2[maxCells];

    private readonly Vector2[] pVelocities2 = new Vector2[maxCells];
    private readonly Vector2[] pVelocities3 = new Vector2[maxCells];
    private readonly Vector2[] pVelocities4 = new Vector2[maxCells];
    private readonly Vector2[] pVelocities5 = new Vector2[maxCells];

    private readonly Vector2[] pVelocities6 = new Vector2[maxCells];

    public CellsEffect(EngineSystem engine)
    {
        order = PostprocessingOrder.PRE_UI;
        this.engine = engine;
        effect = engine.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/Cells");
        // The parameter lookups must happen before UpdateRenderTargetResolutions below, which
        // writes the Ratio parameters of both shaders.
        OnHotReload(effect);
        effectPost = engine.HotReloadManager.LoadWatched<Effect>("Effects/Postprocessing/CellsPost");
        OnPostHotReload(effectPost);
        cellsFadeSound = engine.SoundSystem.FindSoundDescription("sounds/sequence_entrance/fading");
        level = new SweepFloat(engine, 0, 0.2f);
        cellsAnimation = new SweepFloat(engine, 0, 0.2f);
        // After a reload the cached EffectParameter handles are looked up again from the reloaded
        // asset.
        effect.OnHotReload += OnHotReload;
        effectPost.OnHotReload += OnPostHotReload;
        UpdateRenderTargetResolutions();
    }

    /// <summary>
    /// Called every Render, so a resolution change reallocates both targets and refreshes the
    /// aspect ratios; nothing happens while the size stays the same.
    /// </summary>
    private void UpdateRenderTargetResolutions()
    {
        var pixelWidth = engine.PixelWidth;
        var pixelHeight = engine.PixelHeight;

        if (width != pixelWidth || height != pixelHeight)
        {
            width = pixelWidth;
            height = pixelHeight;
            // For example, 1920×1080 gives 1.777… to the Cells shader and 0.5625 to the post
            // shader.
            ratioParameter.SetValue((float)pixelWidth / pixelHeight);
            postRatioParameter.SetValue((float)pixelHeight / pixelWidth);
            cells1?.Dispose();
            cells2?.Dispose();
            cells1 = new RenderTarget2D(engine.GraphicsDevice, width, height, false, SurfaceFormat.Color,
                DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
            cells2 = new RenderTarget2D(engine.GraphicsDevice, width, height, false, SurfaceFormat.Color,
                DepthFormat.None, 0, RenderTargetUsage.PreserveContents);
        }
    }

    private void OnHotReload(HotReloadMonoAsset<Effect> effect)
    {
        cellsParameter = effect.Asset.Parameters["Cells"];
        ratioParameter = effect.Asset.Parameters["Ratio"];
        initColorParameter = effect.Asset.Parameters["InitColor"];
    }

    private void OnPostHotReload(HotReloadMonoAsset<Effect> effect)
    {
        levelParameter = effect.Asset.Parameters["Level"];
        postRatioParameter = effect.Asset.Parameters["Ratio"];
        animationParameter = effect.Asset.Parameters["Animation"];
        voronoiTextureParameter = effect.Asset.GetTextureParameter("VoronoiTexture");
    }

    protected override void DisposeManaged()
    {
        effect.Dispose();
        effectPost.Dispose();
        cells1?.Dispose();
        cells2?.Dispose();
    }

    public override bool IsActive
    {
        // Active while either the current or the target level exceeds 0.01, so a fade-in renders
        // at once and a fade-out renders until it nearly reaches zero; it is never active in the
        // editor.
        get => (level.current > 0.01f || level.target > 0.01f) && !engine.IsEditor;
        // The assigned value is ignored; any assignment resets the level to 0 through Set.
        set => level.Set(0);
    }

    /// <summary>
    /// Scatters every site uniformly over the 0–1 square, gives each a random.OnUnitCircle()
    /// velocity scaled by 0.1, and clears areTargetsSet so ProcessCells goes back to free or ring
    /// motion.
    /// </summary>
    public void RandomizeCells(EngineRandom random)
    {
        areTargetsSet = false;
        for (var i = 0; i < maxCells; i++)
        {
            pCells1[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pCells2[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pCells3[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pCells4[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pCells5[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pCells6[i] = new Vector2(random.NextFloat(), random.NextFloat());

            pVelocities1[i] = random.OnUnitCircle() * 0.1f;
            pVelocities2[i] = random.OnUnitCircle() * 0.1f;
            pVelocities3[i] = random.OnUnitCircle() * 0.1f;
            pVelocities4[i] = random.OnUnitCircle() * 0.1f;
            pVelocities5[i] = random.OnUnitCircle() * 0.1f;
            pVelocities6[i] = random.OnUnitCircle() * 0.1f;
        }
    }

    /// <summary>
    /// Picks new random goal positions and turns on target seeking; current positions and
    /// velocities are kept, so sites travel from wherever they are.
    /// </summary>
    public void RandomizeTargets(EngineRandom random)
    {
        areTargetsSet = true;
        for (var i = 0; i < maxCells; i++)
        {
            pTargetCells1[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pTargetCells2[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pTargetCells3[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pTargetCells4[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pTargetCells5[i] = new Vector2(random.NextFloat(), random.NextFloat());
            pTargetCells6[i] = new Vector2(random.NextFloat(), random.NextFloat());
        }
    }

    public override void Render(GraphicsDevice device, SpriteBatch screenBatch, Rectangle bounds, RenderTarget2D source, RenderTarget2D destination)
    {
        UpdateRenderTargetResolutions();

        // scaledDeltaTimeTicks is treated as 100-nanosecond ticks, so 166,667 ticks become about
        // 0.0167 seconds.
        var delta = (float)(engine.scaledDeltaTimeTicks * 1e-7);
        // Each set gets its own offset (0, 8, … 40), which shifts its ring angle and radius in
        // ProcessCells.
        ProcessCells(0, pCells1, pTargetCells1, pVelocities1, delta);
        ProcessCells(8, pCells2, pTargetCells2, pVelocities2, delta);
        ProcessCells(16, pCells3, pTargetCells3, pVelocities3, delta);
        ProcessCells(24, pCells4, pTargetCells4, pVelocities4, delta);
        ProcessCells(32, pCells5, pTargetCells5, pVelocities5, delta);
        ProcessCells(40, pCells6, pTargetCells6, pVelocities6, delta);
        // Updated only after all six sets, so every set sees the same physics-frame change and all
        // of them get the perturbation.
        oldFrame = engine.CurrentPhysicsFrame;

        level.ProcessLinear();
        levelParameter.SetValue(level.current);
        cellsAnimation.ProcessLinear();
        animationParameter.SetValue(cellsAnimation.current);

        // cells1 is cleared so the first pass reads black; that pass also gets initColor 1, and
        // the other five get 0.
        device.SetRenderTarget(cells1);
        device.Clear(Color.Black);

        // Passes alternate between the two targets, each reading the previous result and adding
        // one set of sites; after six passes the final result is in cells1, which is why cells1 is
        // bound below.
        ComputeVoronoi(1, device, screenBatch, cells1, cells2, pCells1);
        ComputeVoronoi(0, device, screenBatch, cells2, cells1, pCells2);
        ComputeVoronoi(0, device, screenBatch, cells1, cells2, pCells3);
        ComputeVoronoi(0, device, screenBatch, cells2, cells1, pCells4);
        ComputeVoronoi(0, device, screenBatch, cells1, cells2, pCells5);
        ComputeVoronoi(0, device, screenBatch, cells2, cells1, pCells6);

        device.SetRenderTarget(destination);
        device.Clear(Color.Transparent);

        voronoiTextureParameter.SetValue(cells1);

        screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, effectPost.Asset);
        screenBatch.Draw(source, bounds, Color.White);
        screenBatch.End();
    }

    /// <summary>
    /// Advances one set of sites by delta seconds. Velocity gets a spring pull toward a target,
    /// with explicit targets taking priority over the ring. The site then moves and its velocity is
    /// damped. Once per new physics frame the velocity direction is swung by a time-based rotation.
    /// Sites leaving the 0–1 square are clamped to the edge with that velocity component reversed.
    /// </summary>
    private void ProcessCells(int offset, Vector2[] cells, Vector2[] targetCells, Vector2[] velocities, float delta)
    {
        for (var i = 0; i < maxCells; ++i)
        {
            var cell = cells[i];
            var velocity = velocities[i];
            if (areTargetsSet)
            {
                var target = targetCells[i];
                // The gain is capped at 1, so a long frame never adds more than the full remaining
                // distance to the velocity.
                velocity += (target - cell) * Math.Min(1, 6 * delta);
            }
            else if (cellsAnimation.current > 0)
            {
                // Example: offset 8 and i 0 give angle 2π·2.4/8 = 0.6π and radius 0.47 + 0.02 =
                // 0.49 around the centre; from offset 16 the radius exceeds 0.5, so some targets
                // fall past the edges.
                var angle = (2 * (i + offset * 0.3f) * MathF.PI) / maxCells;
                var target = new Vector2(0.5f, 0.5f) + new Vector2(EngineMath.QuickCos(angle), EngineMath.QuickSin(angle)) * (0.47f + 0.0025f * offset);
                velocity += (target - cell) * Math.Min(1, 4 * delta);
            }

            cell += velocity * delta;
            // At delta 0.0167 the velocity keeps about 96.7% per step; at a delta of 0.5 or more
            // it drops to zero.
            velocity -= velocity * Math.Min(1, delta * 2);

            if (oldFrame != engine.CurrentPhysicsFrame)
            {
                // For sine outputs in −1..1, variation stays between 0.15 and 0.35.
                var variation = 0.25f + 0.1f * EngineMath.QuickSin((i * 5 + engine.time) * 0.2f);
                // The lerp weight is 1 − 0.9·animation: at animation 0 the velocity is replaced by
                // the rotated direction at length 0.1, and at animation 1 only 10% of it is
                // blended in, so the ring pull dominates.
                velocity = Vector2.Lerp(velocity, velocity.ComplexMul(new Vector2(0.5f, EngineMath.QuickSin((i * 11 + engine.time) * 0.1f) * variation).SafeNormalize()).SafeNormalize() * 0.1f, 1 - cellsAnimation.current * 0.9f);
            }

            // Bounce: clamp back into range and reverse that axis so the site heads inward.
            if (cell.X is < 0 or > 1)
            {
                cell.X = EngineMath.Clamp(cell.X, 0, 1);
                velocity.X *= -1;
            }

            if (cell.Y is < 0 or > 1)
            {
                cell.Y = EngineMath.Clamp(cell.Y, 0, 1);
                velocity.Y *= -1;
            }

            // Vector2 is a struct, so the modified local copies must be written back into the
            // arrays.
            velocities[i] = velocity;
            cells[i] = cell;
        }
    }

    /// <summary>
    /// One shader pass: uploads eight sites and the init flag, then draws source stretched over the
    /// whole destination with the Cells shader. Sampler slot 1 is linear for the pass and is set
    /// back to PointClamp afterwards for later draws.
    /// </summary>
    private void ComputeVoronoi(float initColor, GraphicsDevice device, SpriteBatch screenBatch, RenderTarget2D source, RenderTarget2D destination, Vector2[] cells)
    {
        cellsParameter.SetValue(cells);
        initColorParameter.SetValue(initColor);
        device.SamplerStates[1] = SamplerState.LinearClamp;
        device.SetRenderTarget(destination);
        device.Clear(Color.Black);
        screenBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.LinearClamp, null, null, effect.Asset);
        screenBatch.Draw(source, new Rectangle(0, 0, destination.Width, destination.Height), Color.White);
        screenBatch.End();
        device.SamplerStates[1] = SamplerState.PointClamp;
    }
}
