/*
 * Keeps verlet objects in one list and forwards updates, first-background draws, and chamber
 * activation and deactivation to each of them in list order. The system registers only for the
 * update and first-background layers, and it needs no assets at load. Its save model stores the
 * list as references.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    public class VerletObjectSystem : ObjectSystem<VerletObject>, ISaveable
    {

        protected readonly List<VerletObject> entities = new List<VerletObject>();

        protected override int EntitiesCount
        {
            get
            {
                return entities.Count;
            }
        }
        public override void Add(VerletObject obj)
        {
            entities.Add(obj);
        }

        public VerletObjectSystem() : base(ObjectTypeOrder.VERLET, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.VERLET);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.VERLET);
        }

        public override void InitializeForLoad(GameSystem game)
        {

        }

        public override void Update()
        {
            // The count is read once, so an object added during this pass is first updated on the
            // next pass.
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].Update();
            }
        }

        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].Draw(batches);
            }
        }

        public override void OnChamberActivate()
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].OnChamberActivate();
            }
        }

        public override void OnChamberDeactivate()
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].OnChamberDeactivate();
            }
        }

        public class Data : ObjectSystemData<VerletObjectSystem>
        {
            /// <summary>
            /// Bound PRE_INIT, so the entity references are restored in the same early stage as the
            /// other objects' pre-init data.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, VerletObjectSystem system)
            {
                SaveData(instances, system);
            }
            public override void OnLoad(DataInstances instances, Engine.GameSystem game, VerletObjectSystem system)
            {
                LoadData(instances, game, system);
            }
        }
    }
}
