/*
 * Keeps every Minecart in a list and passes the update layer and the first background draw layer
 * on to each one, in the order they were added. The constructor registers the system on the UPDATE
 * and BG1 layers under the minecart type order. Its Data model saves the entity list as a RefList
 * bound before init in order 7, so the system's list is filled back when a game is loaded.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    public class MinecartSystem : ObjectSystem<Minecart>, ISaveable
    {
        public class Data : ObjectSystemData<MinecartSystem>
        {
            [BindData(DataBindMode.PRE_INIT, order: 7)]
            public RefList entities;

            public override void OnSave(DataInstances instances, MinecartSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, MinecartSystem system)
            {
                LoadData(instances, game, system);
            }
        }

        /// <summary>
        /// Filled only through Add, which does not check for duplicates.
        /// </summary>
        protected readonly List<Minecart> entities = new List<Minecart>();

        protected override int EntitiesCount => this.entities.Count;

        /// <summary>
        /// Without these SetLayer calls, Update and DrawBackground1 would never be called for this
        /// system.
        /// </summary>
        public MinecartSystem() : base(ObjectTypeOrder.MINECART)
        {
            this.SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.MINECART);
            this.SetLayer(ObjectLayers.BG1, ObjectTypeOrder.MINECART);
        }

        public override void Add(Minecart obj)
        {
            this.entities.Add(obj);
        }

        /// <summary>
        /// Holds no resources of its own, so there is nothing to set up on load.
        /// </summary>
        public override void InitializeForLoad(GameSystem game)
        {

        }

        public override void Update()
        {
            // The count is read once, so minecarts added during the loop wait for the next pass.
            for (int i = 0, count = this.entities.Count; i < count; i++)
            {
                this.entities[i].Update();
            }
        }

        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, count = this.entities.Count; i < count; i++)
            {
                this.entities[i].Draw(batches);
            }
        }
    }
}
