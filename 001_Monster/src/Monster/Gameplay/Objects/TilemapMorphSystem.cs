/*
 * Holds TilemapMorph objects in a list and forwards the engine's update, draw and chamber
 * callbacks to each of them in the order they were added. The constructor enrolls the system on
 * four object layers, all with the same type order. Background drawing is wrapped in its own batch
 * layer, while the additive pass draws each entity's debug output. The nested Data class carries
 * the entity list through save and load.
 */
using Monster.Graphics;
using Monster.SaveState;
using Monster.Engine;
using System.Collections.Generic;
using Monster.Scene;

namespace Monster.Gameplay.Objects
{
    public class TilemapMorphSystem : ObjectSystem<TilemapMorph>, ISaveable
    {
        /// <summary>
        /// Nothing in this class removes entries, so the list only grows and keeps insertion order.
        /// </summary>
        protected readonly List<TilemapMorph> entities = new List<TilemapMorph>();

        protected override int EntitiesCount => entities.Count;

        public TilemapMorphSystem() : base(ObjectTypeOrder.TILEMAP_MORPH, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.TILEMAP_MORPH);
            SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.TILEMAP_MORPH);
            SetLayer(ObjectLayers.FG2, ObjectTypeOrder.TILEMAP_MORPH);
            SetLayer(ObjectLayers.LIGHT_MASK, ObjectTypeOrder.TILEMAP_MORPH);
        }

        public override void Add(TilemapMorph obj) 
        { 
            // Duplicates are not checked, so adding the same morph twice makes it update and draw
            // twice.
            entities.Add(obj); 
        }

        public override void InitializeForLoad(GameSystem game)
        {
        }

        public override void Update()
        {
            // The count is read once, so morphs added during this loop are first updated on the
            // next call.
            for (int i = 0, count = entities.Count; i < count; ++i)
                 entities[i].Update();
        }

        public override void DrawLevelBackground(BatchManager batches)
        {
            // Every morph's background draw lands in BACKGROUND_1, and EndLayer must follow to
            // close the layer opened here.
            batches.layers.BeginLayer(BatchLayer.BACKGROUND_1);
            for (int i = 0, count = entities.Count; i < count; ++i)
                entities[i].DrawBackground(batches);
            batches.layers.EndLayer();
        }

        public override void DrawForeground2(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
                entities[i].Draw(batches);
        }

        public override void DrawLightMask(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
                entities[i].DrawLightMask(batches);
        }

        /// <summary>
        /// The additive pass is used only for each morph's DrawDebug output.
        /// </summary>
        public override void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
                entities[i].DrawDebug(batches);
        }

        public class Data : ObjectSystemData<TilemapMorphSystem>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 10)]
            public RefList entities;

            /// <summary>
            /// Both hooks pass straight to the base helpers, which handle the bound entities field.
            /// </summary>
            public override void OnSave(DataInstances instances, TilemapMorphSystem system) { SaveData(instances, system); }
            public override void OnLoad(DataInstances instances, GameSystem game, TilemapMorphSystem system) { LoadData(instances, game, system); }
        }

        public override void OnChamberActivate()
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
                entities[i].OnChamberActivate();
        }
        
        public override void OnChamberDeactivate()
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
                entities[i].OnChamberDeactivate();
        }
    }
}
