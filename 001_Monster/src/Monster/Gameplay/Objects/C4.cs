/*
 * Destroys the foreground tiles inside a polygon when a circuit state switches on, and draws the
 * charge until then. C4System keeps every charge in a list and passes update, chamber activation
 * and background drawing to each one in the order they were added. Each C4 compares its circuit
 * state with the last value it saw. A rising edge calls ExplodeLevel, and inside Update it also
 * calls StartExplosionAnimation. ExplodeLevel turns the tiles under the polygon into per-row runs,
 * removes them and rebuilds the collision buckets they touched.
 */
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
using static Monster.Scene.Level;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
  public class C4System : ObjectSystem<C4>, ISaveable
  {
    protected override int EntitiesCount => entities.Count;
    protected readonly List<C4> entities = new List<C4>();

    public C4System() : base(ObjectTypeOrder.C4, 0)
    {
      SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.C4);
      SetLayer(ObjectLayers.BG1, ObjectTypeOrder.C4);
    }


    public override void InitializeForLoad(GameSystem game)
    {
    }

    public override void Add(C4 obj)
    {
      entities.Add(obj);
    }

    public override void Update()
    {
      for (int i = 0, l = entities.Count; i < l; i++) entities[i].Update();
    }

    public override void OnChamberActivate()
    {
      for (int i = 0, l = entities.Count; i < l; i++) entities[i].OnChamberActivate();
    }

    public override void DrawBackground1(BatchManager batches)
    {
      for (int i = 0, l = entities.Count; i < l; i++) entities[i].Draw(batches);
    }

    public class Data : DataModel<C4System>
    {
      [BindData()]
      public RefList entities;

      public override void OnSave(DataInstances instances, C4System system) => SaveData(instances, system);
      public override void OnLoad(DataInstances instances, GameSystem game, C4System system) => LoadData(instances, game, system);
    }
  }

  public class C4 : GameObject, ISaveable
  {
    /// <summary>
    /// Each call builds a new, empty C4System and runs its InitializeForLoad, which does nothing.
    /// </summary>
    public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
    {
      C4System system = new C4System();
      system.InitializeForLoad(game);
      return system;
    }

    public Vector2 Position => position;

    private GameSystem game;

    private Sprite c4Sprite;

    private Sprite explosionSplat;

    private SoundDescription armingSound, mountingSound;
    private SoundDescription explosionSound;

    private Vector2 direction;
    private Vector2 position;
    private Vector2[] polygon;
    /// <summary>
    /// This is the last circuit value seen. Comparing it with state.IsOn turns a level signal into
    /// a one-time trigger.
    /// </summary>
    private bool previousState;

    private State state;

    private Light alarmLight;
    /// <summary>
    /// This counts 0 to 63 while the charge is untriggered. Draw adds the alarm light only for
    /// values 0 to 15, so the light shows for 16 of every 64 updates.
    /// </summary>
    private int blinkFrames = 0;

    public override CircuitNode CircuitNode => state;
    /// <summary>
    /// This picks the last mask passed to Physics.Explode: 0 when true and CollisionMask.DEAD when
    /// false.
    /// </summary>
    public bool isLethal = true;

    private readonly List<CollisionBucket> bucketsToRebuild = new List<CollisionBucket>(32);
    private readonly List<TileToRemove> tilesToRemove = new List<TileToRemove>(128);

    public C4() : base(1024) { }

    /// <summary>
    /// This loads sprites and sounds by path and creates the alarm light at the current position.
    /// It must therefore run after position is final, which is why Initialize calls it last.
    /// </summary>
    public void InitializeForLoad(GameSystem game)
    {
      this.game = game;
      this.c4Sprite = game.Engine.Sprites["Objects/c4_charge"].Sprite;
      this.explosionSound = game.SoundSystem.FindSoundDescription("sounds/demolition/explosion");
      this.explosionSplat = game.Engine.Sprites["Objects/explosion_splat"].Sprite;
      this.armingSound = game.SoundSystem.FindSoundDescription("sounds/environment/c4_arming");
      this.mountingSound = game.SoundSystem.FindSoundDescription("sounds/environment/c4_mount");

      this.alarmLight = new Light(game, game.Lighting, position, 64, 16, new Color(1f, 0.1f, 0.1f), false, 0.5f, 6, LightCreateMode.UPDATE_MESH_ON_INIT);
    }


    /// <summary>
    /// When isPolyRelative is true, the points are offsets from position and are shifted in place
    /// to absolute values, which changes the caller's array. When it is false, the points are
    /// absolute and the first one becomes the position. For example, position (0,0) with relative
    /// points (0,-8) and (16,-8) gives a mean offset of (8,-8), so direction becomes about
    /// (0.71,-0.71).
    /// </summary>
    public C4 Initialize(GameSystem game, bool initTriggered, Vector2 position, Vector2[] inputPolygon, bool isPolyRelative = true)
    {
      // Seeding with the initial value means a charge created already triggered sees no edge, so
      // it never explodes.
      previousState = initTriggered;
      this.state = game.Circuit.State(initTriggered);

      this.position = position;
      this.polygon = inputPolygon;
      if (polygon.Length > 0 && !isPolyRelative)
      {
        this.position = polygon[0];
      }

      for (int i = 0; i < polygon.Length; i++)
      {
        // Each point is summed before it is shifted, so both modes add up offsets from position.
        direction += polygon[i];
        if (!isPolyRelative) direction -= this.position;
        else polygon[i] += this.position;
      }
      direction = (direction / polygon.Length).SafeNormalize();

      this.InitializeForLoad(game);

      return this;
    }

    public void Arm() => game.SoundSystem.PlayOneShot(position, 1f, armingSound);
    public void MountWire() => game.SoundSystem.PlayOneShot(position, 1f, mountingSound);


    /// <summary>
    /// This uses the same edge test as Update but only removes tiles, with no particles, sound,
    /// splat, shake or physics blast. It also consumes the edge, so the next Update sees no change.
    /// </summary>
    public void OnChamberActivate()
    {
      if (previousState != state.IsOn)
      {
        previousState = state.IsOn;

        if (previousState == true)
        {
          ExplodeLevel();
        }
      }
    }

    public void Update()
    {
      if (previousState != state.IsOn)
      {
        previousState = state.IsOn;

        if (previousState == true)
        {
          ExplodeLevel();
          StartExplosionAnimation();
        }
      }

      if (!previousState)
      {
        blinkFrames++;
        if (blinkFrames == 64) blinkFrames = 0;
      }
    }

    /// <summary>
    /// The splat is stamped centred on the charge, dark in the background layer and white in the
    /// foreground layer.
    /// </summary>
    private void StartExplosionAnimation()
    {
      game.AllParticles.Rubble.Explode(position, 30, 3.7f, Vector2.Zero, 1.0f, 1.0f);
      game.AllParticles.Smoke.Explode(position, 60, 2f, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f), 1.0f, 1.0f);
      game.AllParticles.Sparks.Explode(position, 200, 10.2f, Vector2.Zero, 1.0f, 1.0f);

      game.AISoundSystem.PlayOneShot(position, 1f, 1f, explosionSound, AISoundType.TERRIFYING);
      Vector2 drawPos = position - explosionSplat.Rect.size * 0.5f;
      game.Level.BackgroundLayer.DrawSprite(explosionSplat, drawPos, new Color(0.2f, 0.2f, 0.2f), SpriteLayerDrawMode.MASK_BY_ALPHA);
      game.Level.ForegroundLayer.DrawSprite(explosionSplat, drawPos, Color.White, SpriteLayerDrawMode.MASK_BY_ALPHA);

      game.Camera.Shake(100, 2f);

      game.Physics.Explode(position, 10f, 350f, CollisionMask.ALL, isLethal ? 0 : CollisionMask.DEAD);
    }

    /// <summary>
    /// Each tile from min up to, but not including, max of the polygon's bounding box is tested at
    /// its tile position. A row yields at most one run, which starts at the first inside tile and
    /// grows by one for each later inside tile in that row. Buckets that hold inside tiles are
    /// queued for rebuilding.
    /// </summary>
    private void ExplodeLevel()
    {
      AABB bb = new AABB();
      bb.Clear();
      for (int i = 0; i < polygon.Length; i++)
      {
        var p = polygon[i];
        bb.UpdateIteration(p.X, p.Y);
      }

      var level = game.Level;
      Layer foreground = level.ForegroundLayer;
      var min = foreground.GetTilePosition(new Vector2(bb.minX, bb.minY));
      var max = foreground.GetTilePosition(new Vector2(bb.maxX, bb.maxY));
      tilesToRemove.Clear();
      bucketsToRebuild.Clear();
      int width = foreground.TotalArea.Width;
      // Tile coordinates shifted by tilesPerBucketBits give bucket coordinates, flattened row by
      // row with bucketsW. For example, with 8 tiles per bucket and bucketsW 10, tile (13,20)
      // falls in bucket 1 + 10*2 = 21.
      int bPos = (min.X >> Level.tilesPerBucketBits) + foreground.bucketsW * (min.Y >> Level.tilesPerBucketBits);

      // This is not reset per row, so only consecutive repeats of a bucket are skipped.
      int lastBPos = -1;
      // This is the row-major index of (min.X, min.Y). It moves by 1 per column and by width per
      // row.
      int i0 = min.X + width * min.Y;

      for (int y = min.Y; y < max.Y; y++)
      {
        bool notSkipping = false;
        TileToRemove current = default;

        int x = min.X;
        int i = i0;
        int bPosCurrent = bPos;

        while (x < max.X)
        {
          var pos = foreground.GetPositionFromTile(new Point(x, y));
          var inside = EngineMath.IsPointInPoly(pos, polygon);
          if (inside)
          {
            if (!notSkipping)
            {
              current = new TileToRemove
              {
                index = i,
                x = x,
                y = y,
                width = 1
              };
              notSkipping = true;
            }
            else
            {
              current.width++;
            }

            if (lastBPos != bPosCurrent)
            {
              bucketsToRebuild.Add(foreground.GetBucketByIndex(bPosCurrent));
              lastBPos = bPosCurrent;
            }
          }

          x++;
          i++;
          // After the increment, an x that is a multiple of tilesPerBucket starts a new bucket
          // column; with 8 tiles per bucket, x reaching 16 does this.
          bPosCurrent += (x & (Level.tilesPerBucket - 1)) == 0 ? 1 : 0;
        }
        if (notSkipping)
        {
          tilesToRemove.Add(current);
        }

        i0 += width;
        // The same test applied to y+1 jumps a whole row of buckets.
        bPos += ((y + 1) & (Level.tilesPerBucket - 1)) == 0 ? foreground.bucketsW : 0;
      }

      game.Camera.CurrentChamber.forceUpdateAllShadowcasters = true;
      game.Camera.CurrentChamber.forceUpdateAABB = bb;
      // let's not forget to remove the explosion wall
      level.RemoveForegroundTiles(min.X, min.Y, tilesToRemove);
      // This runs after the removal so the buckets are rebuilt without the removed tiles.
      foreground.RebuildCollisionBuckets(bucketsToRebuild);
    }

    public void Draw(BatchManager batches)
    {
      if (state.IsOn) return;
      this.c4Sprite.DrawRotated(position, direction, Color.White);

      if (blinkFrames <= 15) game.Lighting.DrawLight(alarmLight);
    }

    /// <summary>
    /// Sprites, sounds, the light and blinkFrames are not saved; InitializeForLoad recreates the
    /// first three.
    /// </summary>
    public class Data : DataModel<C4>
    {
      [BindData(DataBindMode.PRE_INIT)]
      public Vector2 position;
      [BindData(DataBindMode.PRE_INIT)]
      public Vector2 direction;
      [BindData(DataBindMode.PRE_INIT)]
      public Vector2[] polygon;
      [BindData(DataBindMode.PRE_INIT)]
      public bool previousState;
      [BindData(DataBindMode.PRE_INIT)]
      public bool isLethal;
      [BindData(DataBindMode.PRE_INIT)]
      public Ref state;

      public override void OnSave(DataInstances instances, C4 entity) => SaveData(instances, entity);
      public override void OnLoad(DataInstances instances, GameSystem game, C4 entity) => LoadData(instances, game, entity);
    }
  }
}
