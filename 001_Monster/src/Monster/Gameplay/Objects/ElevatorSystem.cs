/*
 * Keeps all elevators in one list and forwards the update and three draw passes to each in
 * insertion order: rails in BG1, the elevators themselves in BG2, and an additive pass. Elevators
 * are saved as a reference list, and loading needs no extra setup.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;

namespace Monster.Gameplay.Objects
{
    public class ElevatorSystem : ObjectSystem<Elevator>, ISaveable
    {
        protected readonly List<Elevator> entities = new List<Elevator>();
        protected override int EntitiesCount => entities.Count;

        /// <summary>
        /// Rails are registered in BG1 under their own ELEVATOR_RAILS order, apart from the BG2 and
        /// additive passes that use ELEVATOR.
        /// </summary>
        public ElevatorSystem() : base(ObjectTypeOrder.ELEVATOR, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.ELEVATOR);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.ELEVATOR_RAILS);
            SetLayer(ObjectLayers.BG2, ObjectTypeOrder.ELEVATOR);
            SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.ELEVATOR);
        }

        public override void Add(Elevator obj) => entities.Add(obj);
        
        public override void InitializeForLoad(GameSystem game)
        {
            // data is self-contained
        }

        public override void Update()
        {
            for (int i = 0, cnt = entities.Count; i < cnt; i++)
                entities[i].Update();
        }

        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, cnt = entities.Count; i < cnt; i++)
                entities[i].DrawRails(batches);
        }
        public override void DrawBackground2(BatchManager batches)
        {
            for (int i = 0, cnt = entities.Count; i < cnt; i++)
                entities[i].Draw(batches);
        }

        public override void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, cnt = entities.Count; i < cnt; i++)
                entities[i].DrawAdditive(batches);
        }

        /// <summary>
        /// Save model: the elevator list is stored as references and bound before initialization.
        /// </summary>
        public class Data : ObjectSystemData<ElevatorSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, ElevatorSystem system)
            { SaveData(instances, system); }

            public override void OnLoad(DataInstances instances, GameSystem game, ElevatorSystem system)
            {
                LoadData(instances, game, system);
            }
        }
    }
}
