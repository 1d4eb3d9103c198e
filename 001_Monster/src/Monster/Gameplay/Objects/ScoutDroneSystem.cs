/*
 * Keeps every ScoutDrone in a flat list. It updates each drone in the update layer, draws each one
 * in the first foreground layer and disposes them when the system is disposed of. Its Data model
 * saves the list as references. InitializeForLoad has nothing to rebuild.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
    public class ScoutDroneSystem : ObjectSystem<ScoutDrone>, ISaveable
    {
        protected readonly List<ScoutDrone> entities = new List<ScoutDrone>();

        protected override int EntitiesCount => entities.Count;
        public override void Add(ScoutDrone obj) => entities.Add(obj);

        public ScoutDroneSystem() : base(ObjectTypeOrder.SCOUT_DRONE, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.SCOUT_DRONE);
            SetLayer(ObjectLayers.FG1, ObjectTypeOrder.SCOUT_DRONE);
        }

        public override void InitializeForLoad(GameSystem game)
        {
        }

        public override void Update()
        {
            // The count is read once before the loop, so drones added during this pass are first
            // updated on the next frame.
            for (int i = 0, l = entities.Count; i < l; i++)
                entities[i].Update();
        }

        protected override void DisposeManaged()
        {
            for (int i = 0, l = entities.Count; i < l; i++)
                entities[i].Dispose();
        }

        public override void DrawForeground1(BatchManager batches)
        {
            for (int i = 0, l = entities.Count; i < l; i++)
                entities[i].Draw(batches);
        }

        public class Data : DataModel<ScoutDroneSystem>
        {
            /// <summary>
            /// Saves the drones as references so that other objects that hold them, such as a
            /// tank's drone list, resolve to the same instances.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, ScoutDroneSystem system) => SaveData(instances, system);
            public override void OnLoad(DataInstances instances, GameSystem game, ScoutDroneSystem system) => LoadData(instances, game, system);
        }
    }
}
