/*
 * Holds all doors in one list and forwards each engine hook to them in insertion order: update,
 * background and foreground drawing, chamber activation and deactivation, and disposal. The
 * constructor registers the layers this system works in. Doors are saved as a reference list, and
 * loading needs no extra setup.
 */
using Monster.Engine;
using Monster.SaveState;
using Monster.Graphics;
using Monster.Scene;

using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    public class DoorSystem : ObjectSystem<Door>, ISaveable
    {
        protected readonly List<Door> entities = new List<Door>();
        protected override int EntitiesCount => entities.Count;

        /// <summary>
        /// Door bodies are drawn in BG1, and their foreground parts in FG2 under a separate
        /// DOOR_FOREGROUND order, so the two passes sort independently.
        /// </summary>
        public DoorSystem() : base(ObjectTypeOrder.DOOR, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.DOOR);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.DOOR);
            SetLayer(ObjectLayers.FG2, ObjectTypeOrder.DOOR_FOREGROUND);
        }

        public override void Add(Door obj) => entities.Add(obj);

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
                entities[i].Draw(batches);
        }
        public override void DrawForeground2(BatchManager batches)
        {
            for (int i = 0, cnt = entities.Count; i < cnt; i++)
                entities[i].DrawForeground(batches);
        }

        public override void OnChamberActivate()
        {
            for (int i = 0, cnt = entities.Count; i < cnt; i++)
                entities[i].OnChamberActivate();
        }

        public override void OnChamberDeactivate()
        {
            for (int i = 0, cnt = entities.Count; i < cnt; i++)
                entities[i].OnChamberDeactivate();
        }

        /// <summary>
        /// The system owns its doors: disposing it disposes each one.
        /// </summary>
        protected override void DisposeManaged()
        {
            for (int i = 0, cnt = entities.Count; i < cnt; i++)
                entities[i].Dispose();
        }

        /// <summary>
        /// Save model: the door list is stored as references and bound before initialization.
        /// </summary>
        public class Data : ObjectSystemData<DoorSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, DoorSystem system)
            { SaveData(instances, system); }

            public override void OnLoad(DataInstances instances, GameSystem game, DoorSystem system)
            {
                LoadData(instances, game, system);
            }
        }
    }
}
