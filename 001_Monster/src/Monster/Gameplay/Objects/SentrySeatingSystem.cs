/*
 * Keeps every sentry seating object in one list and passes each frame's update, first-background
 * draw and additive draw to them in the order they were added. The constructor registers the
 * system on the update, first background and additive layers, all under the sentry seating order
 * value. The nested Data class saves and loads the system through the base data helpers.
 */
using System.Collections.Generic;
using Monster.Scene;
using Monster.Graphics;
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
    public class SentrySeatingSystem : ObjectSystem<SentrySeating>
    {
        /// <summary>
        /// Always equal to the current list size, so it grows as objects are added.
        /// </summary>
        protected override int EntitiesCount => entities.Count;

        public List<SentrySeating> entities = new List<SentrySeating>();

        public SentrySeatingSystem()
            : base(ObjectTypeOrder.SENTRY_SEATING, 0u)
        {
            base.SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.SENTRY_SEATING);
            base.SetLayer(ObjectLayers.BG1, ObjectTypeOrder.SENTRY_SEATING);
            base.SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.SENTRY_SEATING);
        }

        /// <summary>
        /// Nothing needs preparing before a load.
        /// </summary>
        public override void InitializeForLoad(GameSystem game)
        {
            
        }

        public override void Add(SentrySeating obj)
        {
            this.entities.Add(obj);
        }

        public override void Update()
        {
            // The length is read once, so objects added during this pass are first updated on the
            // next call.
            for (int i = 0, length = this.entities.Count; i < length; ++i)
            {
                this.entities[i].Update();
            }
        }

        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, length = this.entities.Count; i < length; ++i)
            {
                this.entities[i].Draw(batches);
            }
        }

        public override void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, length = this.entities.Count; i < length; ++i)
            {
                this.entities[i].DrawAdditive(batches);
            }
        }

        public class Data : ObjectSystemData<SentrySeatingSystem>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 9)]
            public RefList entities;
            public override void OnSave(DataInstances instances, SentrySeatingSystem system)
            {
                this.SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, SentrySeatingSystem system)
            {
                this.LoadData(instances, game, system);
            }
        }
    }
}
