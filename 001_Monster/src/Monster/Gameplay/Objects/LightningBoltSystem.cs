/*
 * Holds every LightningBolt in a list and forwards each frame's update and level-background
 * drawing to them in insertion order. Its constructor registers the system for the UPDATE and
 * LEVEL_BG layers. Bolts arrive through Add, and saved state restores the list through the nested
 * Data model.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using System.Collections.Generic;
using static Monster.Scene.ObjectLayers;
using static Monster.Scene.ObjectTypeOrder;

namespace Monster.Gameplay.Objects
{
    public class LightningBoltSystem : Scene.ObjectSystem<LightningBolt>, ISaveable
    {
        protected override int EntitiesCount => entities.Count;

        protected readonly List<LightningBolt> entities = new List<LightningBolt>();

        public LightningBoltSystem() : base(LIGHTNING_BOLT)
        {
            SetLayer(UPDATE, LIGHTNING_BOLT);
            SetLayer(LEVEL_BG, LIGHTNING_BOLT);
        }

        public override void Add(LightningBolt obj)
        {
            entities.Add(obj);
        }

        /// <summary>
        /// Nothing is set up here; each bolt performs its own load initialization.
        /// </summary>
        public override void InitializeForLoad(GameSystem game)
        {
            
        }

        public override void Update()
        {
            // The count is read once, so bolts added during the loop wait until the next frame.
            for (int i = 0, l = entities.Count; i < l; i++)
                entities[i].Update();
        }

        public override void DrawLevelBackground(BatchManager batches)
        {
            // Bolts draw on the level background layer, where they add their sky tint and light.
            for (int i = 0, l = entities.Count; i < l; i++)
                entities[i].Draw(batches);
        }

        /// <summary>
        /// Save model storing the system's bolt list as references.
        /// </summary>
        public class Data : DataModel<LightningBoltSystem>
        {
            [BindData(DataBindMode.PRE_INIT, inValue:8)]
            public RefList entities;

            public override void OnSave(DataInstances instances, LightningBoltSystem system) => SaveData(instances, system);
            public override void OnLoad(DataInstances instances, GameSystem game, LightningBoltSystem system) => LoadData(instances, game, system);
        }
    }
}
