/*
 * Holds every UpgradeContainer in a single list and forwards post-load setup, per-frame updates
 * and background drawing to each one in list order. Its Data class saves that list as references.
 */
using System.Collections.Generic;

using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public class UpgradeContainerSystem : ObjectSystem<UpgradeContainer>, ISaveable
    {
        /// <summary>
        /// Registers on the UPDATE and BG1 layers, which call Update and DrawBackground1.
        /// </summary>
        public UpgradeContainerSystem() : base(ObjectTypeOrder.UPGRADE_CONTAINER, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.UPGRADE_CONTAINER);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.UPGRADE_CONTAINER);
        }

        /// <summary>
        /// Builds nothing; the system's state is only the bound entities list.
        /// </summary>
        public override void InitializeForLoad(GameSystem game)
        {
        }

        public class Data : ObjectSystemData<UpgradeContainerSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, UpgradeContainerSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, UpgradeContainerSystem system)
            {
                LoadData(instances, game, system);
            }
        }

        protected override int EntitiesCount => entities.Count;
        public override void PostLevelLoad()
        {
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].PostLevelLoad();
        }

        public override void Update()
        {
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].Update();
        }

        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].Draw(batches);
        }

        /// <summary>
        /// Appends without checking for duplicates, so adding a jar twice would update and draw it
        /// twice per frame.
        /// </summary>
        public override void Add(UpgradeContainer obj)
        {
            entities.Add(obj);
        }

        protected readonly List<UpgradeContainer> entities = new List<UpgradeContainer>();
    }
}
