/*
 * Makes a rectangle of 32-unit cells hurt every hurtable body that overlaps it while the grid is
 * powered and its detection state keeps a timer running. InstakillGridSystem ORs the results of
 * all grid updates, so one shared looping sound plays while any grid is active and stops when none
 * is. While a grid is active, it runs its hurt pass once every 11 updates. Drawing always shows
 * the off sprites, and a powered grid adds pulsing armed or active sprites and lights on top.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;


namespace Monster.Gameplay.Objects
{
  public class InstakillGridSystem : ObjectSystem<InstakillGrid>, ISaveable
  {
    protected override int EntitiesCount => entities.Count;
    protected readonly List<InstakillGrid> entities = new List<InstakillGrid>();

    SoundDescription actionSound;
    /// <summary>
    /// A single source serves every grid, so several active grids still play only one loop.
    /// </summary>
    SoundSource actionSource;

    public InstakillGridSystem() : base(ObjectTypeOrder.INSTAKILL_GRID, 0)
    {
      SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.INSTAKILL_GRID);
      SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.INSTAKILL_GRID);
    }


    public override void InitializeForLoad(GameSystem game)
    {
      actionSource = new SoundSource(game.SoundSystem, game.AISoundSystem);
      actionSound = game.SoundSystem.FindSoundDescription("sounds/instakill_grid/grid_active");
    }

    public override void Add(InstakillGrid obj)
    {
      entities.Add(obj);
    }

    public override void Update()
    {
      bool shouldPlay = false;
      for (int i = 0, l = entities.Count; i < l; i++)
      {
        shouldPlay |= entities[i].Update();
      }

      actionSource.Update();

      if (shouldPlay)
      {
        // Starting the sound only when it is not already playing stops the loop from restarting
        // every frame.
        if (!actionSource.IsPlaying())
        {
          actionSource.PlaySound(actionSound);
        }
      }
      else
      {
        if (actionSource.IsPlaying())
        {
          actionSource.Stop();
        }
      }
    }

    public override void DrawLevelBackground(BatchManager batches)
    {
      for (int i = 0, l = entities.Count; i < l; i++) entities[i].Draw(batches);
    }

    public class Data : DataModel<InstakillGridSystem>
    {
      [BindData()]
      public RefList entities;

      public override void OnSave(DataInstances instances, InstakillGridSystem system) => SaveData(instances, system);
      public override void OnLoad(DataInstances instances, GameSystem game, InstakillGridSystem system) => LoadData(instances, game, system);
    }
  }

  public class InstakillGrid : GameObject, ISaveable
  {
    public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
    {
      InstakillGridSystem system = new InstakillGridSystem();
      system.InitializeForLoad(game);
      return system;
    }

    private Sprite spriteOff;
    private Sprite spriteArmed;
    private Sprite spriteAction;
    private SoundDescription electricDischarge;
    private AABB aabb;
    private State state;

    private State detectionState;
    private TimeTracker actionTime;

    private Light[] lights;

    /// <summary>
    /// (aX, aY) is the given position plus 16 on each axis. (bX, bY) is the exclusive end after the
    /// size is rounded up to whole 32-unit cells.
    /// </summary>
    int aX;
    int aY;
    int bX;
    int bY;

    int w;
    /// <summary>
    /// This counts the updates between hurt passes.
    /// </summary>
    int hurtAccumulator;

    public override CircuitNode CircuitNode => state;
    public CircuitNode DetectionState => detectionState;

    private List<Body> selectedBodies = new List<Body>(32);

    private GameSystem game;

    public InstakillGrid() : base(1024) { }

    public void InitializeForLoad(GameSystem game)
    {
      this.game = game;
      spriteOff = game.Engine.Sprites["Objects/grid_off"].Sprite;
      spriteArmed = game.Engine.Sprites["Objects/grid_armed"].Sprite;
      spriteAction = game.Engine.Sprites["Objects/grid_action"].Sprite;
      electricDischarge = game.SoundSystem.FindSoundDescription("sounds/weapons/electric_shock");

      aabb = default;

      // For example, position (100,200) with size (70,40) gives aX 116, aY 216, bX 212 and bY 280,
      // and a box at (100,200) that is 96 by 64.
      aabb.Update(new Rectangle(aX - 16, aY - 16, bX - aX, bY - aY));
      
      w = (bX - aX) / 32;
      int h = (bY - aY) / 32;

      // The array has (w+1)*(h+1) slots, but only the first w*h are filled, one per cell. Draw
      // walks exactly w*h cells in the same order, so it never reaches an empty slot; the example
      // above has 12 slots and uses 6.
      lights = new Light[(w + 1) * (h + 1)];
      int idx = 0;
      for (int y = 0; y < h; y++)
      {
        for (int x = 0; x < w; x++)
        {
          // Each light sits 16 units up and left of its cell's sprite position.
          lights[idx++] = new Light(game, game.Lighting,
            new Vector2(aX + x * 32 - 16, aY + y * 32 - 16),
            64, 16,
            Color.Red, false, 1f, 4,
            LightCreateMode.UPDATE_MESH_ON_INIT);
        }
      }

      actionTime = new TimeTracker(game.Engine, 0.1f);
    }

    public InstakillGrid Initialize(GameSystem game, Vector2 position, Vector2 size, bool isOn)
    {
      aX = (int)position.X + 16;
      aY = (int)position.Y + 16;
      bX = aX + (int)MathF.Ceiling(size.X / 32.0f) * 32;
      bY = aY + (int)MathF.Ceiling(size.Y / 32.0f) * 32;

      this.state = game.Circuit.State(isOn);
      this.detectionState = game.Circuit.State(false);

      this.InitializeForLoad(game);

      return this;
    }

    /// <summary>
    /// This returns whether the grid is active, which the system uses to drive the shared sound. An
    /// unpowered grid returns false and leaves its timer and counter untouched.
    /// </summary>
    public bool Update()
    {
      if (!state.IsOn)
      {
        return false;
      }
      if (detectionState.IsOn)
      {
        // Re-arming the timer on every update with detection on keeps the grid active until the
        // tracker finishes after detection stops.
        actionTime.Set();
      }
      if (!actionTime.IsFinished)
      {
        if (hurtAccumulator == 0)
        {
          // The shared buffer is cleared before the query, so anything left in it from before does
          // not matter.
          List<Body> bodies = game.mainThreadBuffers.bodies;

          var level = game.Level;
          var foreground = level.ForegroundLayer;

          bodies.Clear();
          game.Physics.QueryBucketUnique(aabb.GetBucketSpan(foreground.bucketsW, foreground.bucketsH), CollisionMask.DEAD | CollisionMask.PLAYER | CollisionMask.ENEMY | CollisionMask.RAGDOLL | CollisionMask.BREAKER, bodies);
          for (int i = 0, l = bodies.Count; i < l; i++)
          {
            var bod = bodies[i];
            var obj = bod.userData;
            if (bod.AABB.Overlaps(aabb))
            {
              if ((obj.interfaces & Interface.HURTABLE) == Interface.HURTABLE)
              {
                selectedBodies.Add(bod);
              }
            }
          }

          for (int i = 0, l = selectedBodies.Count; i < l; i++)
          {
            var bod = selectedBodies[i];
            var obj = bod.userData;
            if ((obj.interfaces & Interface.HURTABLE) == Interface.HURTABLE)
            {
              Vector2 pos = bod.center.Position;
              // Every selected body is hurt for 1000 with a random push of at most 0.5, applied at
              // its centre.
              obj._Hurtable_Hurt(HurtType.INSTAKILL_GRID, this, 1000, RandomExtensions.InsideUnitCircle(game.Random) * 0.5f, pos, bod);
            }
          }
          if (selectedBodies.Count > 0)
          {
            // With 7 bodies, all 7 are hurt, but only 4 random ones get a sound and a discharge.
            selectedBodies.Shuffle(game.Random);
            for (int i = 0, l = Math.Min(4, selectedBodies.Count); i < l; i++)
            {
              Vector2 pos = selectedBodies[i].center.Position;
              game.SoundSystem.PlayOneShot(pos, 1f, electricDischarge);
              game.AllParticles.SpawnDischarge(pos, pos + RandomExtensions.OnUnitCircle(game.Random) * 32, RandomExtensions.OnUnitCircle(game.Random), Vector2.Zero, 24, 0.2f, 1f, 0);
            }
          }
          // The list is reused, so it must be empty before the next pass.
          selectedBodies.Clear();
        }
        // The post-increment compares the old value, so the counter runs 0 to 10 before it wraps.
        // A hurt pass therefore happens once every 11 updates.
        if (hurtAccumulator++ == 10)
        {
          hurtAccumulator = 0;
        }
      }
      else
      {
        // The reset makes the next activation hurt on its first update.
        hurtAccumulator = 0;
      }
      return !actionTime.IsFinished;
    }

    public void Draw(BatchManager batches)
    {
      if (!game.Camera.IsVisible(aabb)) return;
      for (int y = aY; y < bY; y += 32)
      {
        for (int x = aX; x < bX; x += 32)
        {
          spriteOff.Draw(new Vector2(x, y), Color.White);
        }
      }
      if (state.IsOn)
      {
        if (!actionTime.IsFinished)
        {
          int cIdx = 0;
          for (int y = aY; y < bY; y += 32)
          {
            for (int x = aX; x < bX; x += 32)
            {
              // Alpha stays between 0.2 and 1.0, and x shifts the phase so the pulse ripples
              // across the columns.
              float a = 0.6f + EngineMath.QuickSin(batches.time * 20 + x * 0.2f) * 0.4f;
              spriteAction.Draw(new Vector2(x, y), Color.Lerp(Color.Transparent, Color.White, a));
              if (cIdx < lights.Length)
              {
                lights[cIdx].color = Color.Cyan;
                lights[cIdx].intensity = a * 0.3f;
                game.Lighting.DrawLight(lights[cIdx]);
                cIdx++;
              }
            }
          }
        }
        else
        {
          int cIdx = 0;
          for (int y = aY; y < bY; y += 32)
          {
            for (int x = aX; x < bX; x += 32)
            {
              // Negative sine values clamp to 0, so each column is dark for half of this slower
              // cycle.
              float a = Math.Max(0, EngineMath.QuickSin(batches.time * 2 + x * 0.2f));
              spriteArmed.Draw(new Vector2(x, y), Color.Lerp(Color.Transparent, Color.White, a));
              if (cIdx < lights.Length)
              {
                // Colour and intensity are set on every draw because the same lights serve both
                // modes.
                lights[cIdx].color = Color.Red;
                lights[cIdx].intensity = a * 0.2f;
                game.Lighting.DrawLight(lights[cIdx]);
                cIdx++;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Only the corners and states are saved. InitializeForLoad rebuilds the box, w, the lights and
    /// the timer from the corners, and hurtAccumulator is not saved.
    /// </summary>
    public class Data : DataModel<InstakillGrid>
    {
      [BindData(DataBindMode.PRE_INIT)]
      public int aX;
      [BindData(DataBindMode.PRE_INIT)]
      public int aY;
      [BindData(DataBindMode.PRE_INIT)]
      public int bX;
      [BindData(DataBindMode.PRE_INIT)]
      public int bY;
      [BindData(DataBindMode.PRE_INIT)]
      public Ref state;
      [BindData(DataBindMode.PRE_INIT)]
      public Ref detectionState;

      public override void OnSave(DataInstances instances, InstakillGrid entity) => SaveData(instances, entity);
      public override void OnLoad(DataInstances instances, GameSystem game, InstakillGrid entity) => LoadData(instances, game, entity);
    }
  }
}
