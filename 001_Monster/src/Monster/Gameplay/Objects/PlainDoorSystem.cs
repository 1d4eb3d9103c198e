/*
 * Keeps the list of PlainDoor objects and, in list order, forwards the per-frame update, the first
 * background draw and the second foreground draw to each door. The door list is the only state it
 * saves, as references.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public class PlainDoorSystem : ObjectSystem<PlainDoor>, ISaveable
    {
        protected readonly System.Collections.Generic.List<PlainDoor> entities = new System.Collections.Generic.List<PlainDoor>();

        protected override int EntitiesCount { get { return entities.Count; } }

        #region Init

        public PlainDoorSystem()
            : base(ObjectTypeOrder.PLAIN_DOOR, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.PLAIN_DOOR);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.PLAIN_DOOR);
            // The FG2 entry uses its own PLAIN_DOOR_FOREGROUND order, unlike the other two layers;
            // DrawForeground2 below serves it by calling each door's DrawForeground.
            SetLayer(ObjectLayers.FG2, ObjectTypeOrder.PLAIN_DOOR_FOREGROUND);
        }

        public override void InitializeForLoad(GameSystem game)
        {
            
        }

        public override void Add(PlainDoor obj)
        {
            entities.Add(obj);
        }

        #endregion
        #region Update

        public override void Update()
        {
            // The count is captured before looping, so doors added during the pass wait until the
            // next frame.
            for (int i = 0, e = entities.Count; i < e; ++i) entities[i].Update();
        }

        #endregion
        #region Draw

        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, e = entities.Count; i < e; ++i) entities[i].Draw(batches);
        }

        public override void DrawForeground2(BatchManager batches)
        {
            for (int i = 0, e = entities.Count; i < e; ++i) entities[i].DrawForeground(batches);
        }

        #endregion

        #region Save/Load
        /// <summary>
        /// Derives from ObjectSystemData rather than the DataModel the palm systems use; only the
        /// entity reference list is bound, PRE_INIT.
        /// </summary>
        public class Data : ObjectSystemData<PlainDoorSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, PlainDoorSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, PlainDoorSystem system)
            {
                LoadData(instances, game, system);
            }
        }
        #endregion
    }
}
