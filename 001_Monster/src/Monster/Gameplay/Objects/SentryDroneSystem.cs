/*
 * Keeps a list of sentry drones and drives them each frame: Add appends a drone, Update ticks
 * every drone, and the two draw passes render each drone into the enemy batches and then the
 * additive batches. The nested Data model saves and loads the system through the shared SaveData
 * and LoadData helpers.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;

namespace Monster.Gameplay.Objects
{
    public class SentryDroneSystem : ObjectSystem<SentryDrone>
    {
        /// <summary>
        /// Every pass below walks this list front to back, so drones run and draw in the order they
        /// were added.
        /// </summary>
        public List<SentryDrone> entities = new List<SentryDrone>();

        public class Data : DataModel<SentryDroneSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, SentryDroneSystem system)
            {
                SaveData(instances, system);
            }
            public override void OnLoad(DataInstances instances, GameSystem game, SentryDroneSystem system)
            {
                LoadData(instances, game, system);
            }
        }


        public override void InitializeForLoad(GameSystem game)
        {
            
        }

        protected override int EntitiesCount => entities.Count;

        /// <summary>
        /// Joins the update, enemies and additive layers, each at the sentry-drone order, to match
        /// the three per-frame passes below.
        /// </summary>
        public SentryDroneSystem() : base(ObjectTypeOrder.SENTRY_DRONE, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.SENTRY_DRONE);
            SetLayer(ObjectLayers.ENEMIES, ObjectTypeOrder.SENTRY_DRONE);
            SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.SENTRY_DRONE);
        }

        public override void Add(SentryDrone obj)
        {
            entities.Add(obj);
        }

        public override void Update()
        {
            // The count is read once before the loop, so a drone added during this loop is first
            // updated on the next call.
            for(int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].Update();
            }
        }

        public override void DrawEnemies(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].Draw(batches);
            }
        }

        public override void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].DrawAdditive(batches);
            }
        }
    }
}
