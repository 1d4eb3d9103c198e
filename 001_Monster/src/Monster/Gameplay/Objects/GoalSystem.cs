/*
 * Keeps the level's goals in a list and forwards engine callbacks to each one in insertion order.
 * These are Update on the update layer, Draw on the level-background layer, and the
 * chamber-activation and post-load hooks. The nested Data class binds the list for save and load
 * through the base LoadData and SaveData helpers. Add links each goal back to this system before
 * storing it.
 */
using System.Collections.Generic;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;

namespace Monster.Gameplay.Objects
{
    public class GoalSystem : ObjectSystem<Goal>, ISaveable
    {       
        public class Data : ObjectSystemData<GoalSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList        entities;

            public override void OnLoad(DataInstances instances, Engine.GameSystem game, GoalSystem system)
            {
                LoadData(instances, game, system);
            }

            public override void OnSave(DataInstances instances, GoalSystem system)
            {
                SaveData(instances, system);
            }
        }        

        #region Properties

        protected override int EntitiesCount
        {
            get { return this.entities.Count; }
        }

        public int                      Count   { get { return this.entities.Count; } }

        public Goal this[int index]
        {
            get { return this.entities[index]; }
        }

        #endregion

        #region Fields

        private readonly List<Goal>             entities = new List<Goal>();

        #endregion

        #region Constructors

        /// <summary>
        /// The two SetLayer calls match the two per-frame overrides below, Update and
        /// DrawLevelBackground, both ordered by ObjectTypeOrder.GOAL.
        /// </summary>
        public GoalSystem() : base(ObjectTypeOrder.GOAL, 0u)
        {
            this.SetLayer(ObjectLayers.UPDATE,          ObjectTypeOrder.GOAL);
            this.SetLayer(ObjectLayers.LEVEL_BG,        ObjectTypeOrder.GOAL);
        }

        #endregion

        #region Methods

        public override void InitializeForLoad(Engine.GameSystem game)
        {
            
        }

        public override void Add(Goal obj)
        {
            // parentSystem is set before the goal joins the list, so the goal is already linked
            // when any loop below first reaches it.
            obj.parentSystem = this;
            this.entities.Add(obj);
        }
        
        public override void Update()
        {
            // The count is read once per pass, so a goal added during the loop is first visited on
            // the next pass.
            for (int i = 0, iMax = this.entities.Count; i < iMax; i++)
            {
                this.entities[i].Update();
            }
        }

        public override void DrawLevelBackground(BatchManager batches)
        {
            for (int i = 0, iMax = this.entities.Count; i < iMax; i++)
            {
                // The level-background pass calls each goal's own Draw.
                this.entities[i].Draw(batches);
            }
        }

        public override void OnChamberActivate()
        {
            for (int i = 0, iMax = this.entities.Count; i < iMax; i++)
            {
                this.entities[i].OnChamberActivate();
            }
        }

        public override void PostLevelLoad()
        {
            for (int i = 0, iMax = this.entities.Count; i < iMax; i++)
            {
                this.entities[i].PostLevelLoad();
            }
        }

        #endregion
    }
}
