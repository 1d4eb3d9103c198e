using System.Collections.Generic;
using Monster.Graphics;
using Monster.Scene;
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// A system that holds and updates all rain splash objects.
    /// </summary>
    public class RainSplashesSystem : ObjectSystem<RainSplashes>, ISaveable
    {
        #region Data Model
        /// <summary>
        /// A data model for saving and loading this game object.
        /// </summary>
        public class Data : DataModel<RainSplashesSystem>
        {
            /// <summary>
            /// Saved before initialization so the list of owned splash areas exists when the system
            /// is rebuilt on load.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 8)]
            public RefList entities;

            /// <summary>
            /// On save.
            /// Don't use this method directly. Instead, call InstantiateForSave() method.
            /// </summary>
            /// <param name="instances">Instances to use while saving.</param>
            /// <param name="system">The system to save.</param>
            public override void OnSave(DataInstances instances, RainSplashesSystem system)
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
            public override void OnLoad(DataInstances instances, GameSystem game, RainSplashesSystem system)
            {
                LoadData(instances, game, system);
            }
        }
        #endregion

        /// <summary>
        /// Order of insertion is the order of update and drawing; entries are never removed here.
        /// </summary>
        protected readonly List<RainSplashes> entities = new List<RainSplashes>();
        protected override int EntitiesCount => entities.Count;

        /// <summary>
        /// The same type order is used for the update layer and the background layer so both passes
        /// run at the same slot.
        /// </summary>
        public RainSplashesSystem() : base(ObjectTypeOrder.RAIN_SPLASHES, 0u)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.RAIN_SPLASHES);
            // Splashes draw only in the second background pass, behind foreground objects.
            SetLayer(ObjectLayers.BG2, ObjectTypeOrder.RAIN_SPLASHES);
        }

        public override void Add(RainSplashes obj)
        {
            entities.Add(obj);
        }

        /// <summary>
        /// Nothing to rebuild; each splash area restores its own state when loaded.
        /// </summary>
        public override void InitializeForLoad(GameSystem game)
        { }

        public override void Update()
        {
            // The count is read once, so an area added during this loop is not updated until the
            // next frame.
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].Update();
        }

        /// <summary>
        /// Each area skips drawing itself when its bounds are off camera.
        /// </summary>
        public override void DrawBackground2(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].Draw(batches);
        }
    }
}
