/*
 * Keeps the sticky bombs in a list and passes each update and two draw passes to them in the order
 * they were added. The level-background pass calls each bomb's DrawLevelBackground, and the first
 * foreground pass calls its Draw. Its load setup does nothing, and its Data model binds the entity
 * list as references.
 */
using System.Collections.Generic;

using FMOD.Studio;

using Microsoft.Xna.Framework;

using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Scene;
using static Monster.Scene.Level;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
  public class StickyBombSystem : ObjectSystem<StickyBomb>
  {
    protected override int EntitiesCount => entities.Count;
    public List<StickyBomb> entities = new List<StickyBomb>();
    /// <summary>
    /// The three layers set here match the three pass overrides below.
    /// </summary>
    public StickyBombSystem() : base(ObjectTypeOrder.STICKY_BOMB, 0)
    {
      SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.STICKY_BOMB);
      SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.STICKY_BOMB);
      SetLayer(ObjectLayers.FG1, ObjectTypeOrder.STICKY_BOMB);
    }

    public override void InitializeForLoad(GameSystem game)
    {
    }

    public override void Add(StickyBomb obj)
    {
      entities.Add(obj);
    }

    public override void Update()
    {
      for (int i = 0, l = entities.Count; i < l; i++) entities[i].Update();
    }
    public override void DrawLevelBackground(BatchManager batches)
    {
      for (int i = 0, l = entities.Count; i < l; i++) entities[i].DrawLevelBackground(batches);
    }
    public override void DrawForeground1(BatchManager batches)
    {
      for (int i = 0, l = entities.Count; i < l; i++) entities[i].Draw(batches);
    }

    public class Data : ObjectSystemData<StickyBombSystem>
    {
      [BindData()]
      public RefList entities;

      public override void OnSave(DataInstances instances, StickyBombSystem system) => SaveData(instances, system);
      public override void OnLoad(DataInstances instances, GameSystem game, StickyBombSystem system) => LoadData(instances, game, system);
    }
  }
}
