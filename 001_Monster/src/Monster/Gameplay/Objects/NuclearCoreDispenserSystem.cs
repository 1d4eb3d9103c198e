/*
 * Keeps every NuclearCoreDispenser in a list and passes four layers on to each one in order:
 * update, the first background layer as Draw, the first foreground layer as DrawForeground, and
 * the additive layer as DrawAdditive. The constructor registers the system on exactly those four
 * layers under the dispenser type order. Its Data model saves the entity list as a RefList bound
 * before init in order 8. Add appends without a duplicate check, and InitializeForLoad has nothing
 * to set up.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    public class NuclearCoreDispenserSystem : ObjectSystem<NuclearCoreDispenser>
    {
        public class Data : ObjectSystemData<NuclearCoreDispenserSystem>
        {
            [BindData(DataBindMode.PRE_INIT, order: 8)]
            public RefList entities;
            public override void OnSave(DataInstances instances, NuclearCoreDispenserSystem system)
            {
                SaveData(instances, system);
            }
            public override void OnLoad(DataInstances instances, GameSystem game, NuclearCoreDispenserSystem system)
            {
                LoadData(instances, game, system);
            }
        }
        /// <summary>
        /// Each dispenser here is updated and drawn once per pass for each registered layer.
        /// </summary>
        private readonly List<NuclearCoreDispenser> entities = new List<NuclearCoreDispenser>();
        protected override int EntitiesCount => this.entities.Count;

        public NuclearCoreDispenserSystem() : base(ObjectTypeOrder.NUCLEAR_CORE_DISPENSER)
        {
            this.SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.NUCLEAR_CORE_DISPENSER);
            this.SetLayer(ObjectLayers.BG1, ObjectTypeOrder.NUCLEAR_CORE_DISPENSER);
            this.SetLayer(ObjectLayers.FG1, ObjectTypeOrder.NUCLEAR_CORE_DISPENSER);
            this.SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.NUCLEAR_CORE_DISPENSER);
        }
        public override void InitializeForLoad(GameSystem game)
        {

        }
        public override void Update()
        {
            // The count is read once, so dispensers added during the loop wait until the next
            // pass.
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

        /// <summary>
        /// The dispenser draws on two depth layers, so its foreground parts cover objects drawn
        /// between BG1 and FG1.
        /// </summary>
        public override void DrawForeground1(BatchManager batches)
        {
            for (int i = 0, count = this.entities.Count; i < count; i++)
            {
                this.entities[i].DrawForeground(batches);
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
        /// Adding the same dispenser twice would update and draw it twice per frame.
        /// </summary>
        public override void Add(NuclearCoreDispenser obj)
        {
            this.entities.Add(obj);
        }
    }
}
