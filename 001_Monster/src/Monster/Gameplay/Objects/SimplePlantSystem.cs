using System.Collections.Generic;
using Monster.Graphics;
using Monster.Scene;
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// A system that holds and updates all simple plant objects.
    /// </summary>
    public class SimplePlantSystem : ObjectSystem<SimplePlant>, ISaveable
    {
        #region Data Model
        /// <summary>
        /// A data model for saving and loading this game object.
        /// </summary>
        public class Data : ObjectSystemData<SimplePlantSystem>
        {
            /// <summary>
            /// Saved before initialization so the owned plant areas exist when the system is
            /// rebuilt on load.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 8)]
            public RefList entities;

            /// <summary>
            /// On save.
            /// Don't use this method directly. Instead, call InstantiateForSave() method.
            /// </summary>
            /// <param name="instances">Instances to use while saving.</param>
            /// <param name="system">The system to save.</param>
            public override void OnSave(DataInstances instances, SimplePlantSystem system)
            {
                SaveData(instances, system);
            }

            /// <summary>
            /// On load.
            /// Don't use this method directly. Instead, call InstantiateForLoad() method.
            /// </summary>
            /// <param name="instances">Instances to use while saving.</param>
            /// <param name="game">The context to load objects into.</param>
            /// <param name="system">The system to create when loading.</param>
            public override void OnLoad(DataInstances instances, GameSystem game, SimplePlantSystem system)
            {
                LoadData(instances, game, system);
            }
        }
        #endregion

        /// <summary>
        /// Order of insertion is the order of update and drawing; entries are never removed here.
        /// </summary>
        protected readonly List<SimplePlant> entities = new List<SimplePlant>();
        protected override int EntitiesCount => entities.Count;

        /// <summary>
        /// The same type order is used for the update layer and the first foreground layer.
        /// </summary>
        public SimplePlantSystem() : base(ObjectTypeOrder.SIMPLE_PLANT, 0u)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.SIMPLE_PLANT);
            // Plants draw in the first foreground pass, in front of the level.
            SetLayer(ObjectLayers.FG1, ObjectTypeOrder.SIMPLE_PLANT);
        }

        public override void Add(SimplePlant obj)
        {
            entities.Add(obj);
        }

        /// <summary>
        /// Nothing to rebuild; each plant area recreates its plants when loaded.
        /// </summary>
        public override void InitializeForLoad(GameSystem game)
        { }

        public override void Update()
        {
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].Update();
        }

        /// <summary>
        /// Each plant checks its own bounds against the camera before drawing.
        /// </summary>
        public override void DrawForeground1(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].Draw(batches);
        }
    }
}
