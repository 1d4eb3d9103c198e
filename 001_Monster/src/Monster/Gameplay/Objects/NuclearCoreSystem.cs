/*
 * Keeps the live NuclearCore objects in a list with an initial capacity of 10, updates them, and
 * draws them on the second background layer and the additive layer. Update removes any core that
 * is consumed after its own update, so it stops being drawn that same frame. Add ignores a core
 * already in the list, and RemoveImmediately takes one out outside the update pass. Its Data model
 * saves the list as a RefList bound before init in order 8.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using System;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    public class NuclearCoreSystem : ObjectSystem<NuclearCore>
    {
        public class Data : ObjectSystemData<NuclearCoreSystem>
        {
            [BindData(DataBindMode.PRE_INIT, order: 8)]
            public RefList entities;

            public override void OnSave(DataInstances instances, NuclearCoreSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, NuclearCoreSystem system)
            {
                LoadData(instances, game, system);
            }
        }
        private readonly List<NuclearCore> entities = new List<NuclearCore>(10);
        protected override int EntitiesCount => this.entities.Count;
        public NuclearCoreSystem() : base(ObjectTypeOrder.NUCLEAR_CORE)
        {
            this.SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.NUCLEAR_CORE);
            this.SetLayer(ObjectLayers.BG2, ObjectTypeOrder.NUCLEAR_CORE);
            this.SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.NUCLEAR_CORE);
        }
        public override void InitializeForLoad(GameSystem game)
        {

        }
        public override void Update()
        {
            // The index only moves forward when a core is kept. Removing one shifts the next into
            // the same slot: in [A, B, C] with B consumed, B is removed at i = 1, C moves to 1,
            // count drops to 2, and C is checked next.
            for (int i = 0, count = this.entities.Count; i < count;)
            {
                this.entities[i].Update();

                if(this.entities[i].IsConsumed)
                {
                    this.entities.RemoveAt(i);
                    count--;
                }
                else
                {
                    i++;
                }
            }
        }

        public override void DrawBackground2(BatchManager batches)
        {
            for (int i = 0, count = this.entities.Count; i < count; i++)
            {
                this.entities[i].Draw(batches);
            }
        }

        public override void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, count = this.entities.Count; i < count; i++)
            {
                this.entities[i].DrawAdditive(batches);
            }
        }

        /// <summary>
        /// Removes the core straight away instead of waiting for the IsConsumed check in Update.
        /// </summary>
        public void RemoveImmediately(NuclearCore obj)
        {
            this.entities.Remove(obj);
        }

        public override void Add(NuclearCore obj)
        {
            // The IndexOf check keeps a core from being listed twice, which would update and draw
            // it twice.
            if(this.entities.IndexOf(obj) == -1)
                this.entities.Add(obj);
        }
    }
}
