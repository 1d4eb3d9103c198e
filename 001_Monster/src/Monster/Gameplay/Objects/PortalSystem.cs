/*
 * Keeps every Portal in one list and forwards the update, level background, second custom
 * foreground and additive passes to each one in list order. The constructor registers the system
 * for exactly those four layers, and the foreground slot uses its own PORTAL_FOREGROUND order. The
 * nested Data class saves the list as references.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using Monster.Common;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Engine;
using Monster.Sounds;
using Monster.Graphics;
using Monster.Gameplay.Logic.Nodes;

namespace Monster.Gameplay.Objects
{
    public class PortalSystem : ObjectSystem<Portal>, ISaveable
    {
        /// <summary>
        /// Add appends without checking for duplicates, so a portal added twice is updated and
        /// drawn twice.
        /// </summary>
        protected readonly List<Portal> entities = new List<Portal>();
        protected override int EntitiesCount => entities.Count;

        public override void Add(Portal obj)
        {
            entities.Add(obj);
        }


        public PortalSystem() : base(ObjectTypeOrder.PORTAL) {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.PORTAL);
            SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.PORTAL);
            SetLayer(ObjectLayers.CUSTOM_FG2, ObjectTypeOrder.PORTAL_FOREGROUND);
            SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.PORTAL);
        }

        public override void InitializeForLoad(GameSystem game)
        {
        }

        public override void Update()
        {
            // The count is read once before the loop, so portals added during a pass are only
            // visited in the next one.
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].Update();
            }
        }

        public override void DrawLevelBackground(BatchManager batches) {
            for (int i = 0, c = entities.Count; i < c; i++) {
                entities[i].Draw(batches);
            }
        }

        public override void DrawCustomEffectForeground2(BatchManager batches) {
            // This begin/end pair brackets all foreground draws; only automatic portals actually
            // draw inside it.
            batches.BeginFastSpritePixel();
            for (int i = 0, c = entities.Count; i < c; i++) {
                entities[i].DrawForeground(batches);
            }
            batches.EndFastSpritePixel();
        }

        public override void DrawAdditive(BatchManager batches) {
            for (int i = 0, c = entities.Count; i < c; i++) {
                entities[i].DrawAdditive(batches);
            }
        }

#region Save
        public class Data : ObjectSystemData<PortalSystem>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 8)]
            public RefList entities;

            public override void OnSave(DataInstances instances, PortalSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, PortalSystem system)
            {
                LoadData(instances, game, system);
            }
        }
#endregion
    }
}
