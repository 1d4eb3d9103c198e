/*
 * Holds the power nodes in a public list and calls Update and Draw on every node in order for the
 * update and level-background passes. The constructor registers only those two layers, because
 * each node sends its lights to the lighting system from its own Draw. Data saves the list as
 * references.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;

namespace Monster.Gameplay.Objects
{
    public class PowerNodeSystem : ObjectSystem<PowerNode>
    {
        public List<PowerNode> entities = new List<PowerNode>();
        protected override int EntitiesCount => entities.Count;
        
        public PowerNodeSystem() : base(ObjectTypeOrder.POWER_NODE) {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.POWER_NODE);
            SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.POWER_NODE);
        }
        
        public override void InitializeForLoad(GameSystem game) {}
        
        public override void Add(PowerNode obj) 
        {
            entities.Add(obj);
        }
        
        public override void Update() 
        {
            // The count is cached, so nodes added mid-pass wait for the next one. Every node needs
            // this call for its charge cycle to advance.
            for (int i = 0, c = entities.Count; i != c; i++) entities[i].Update();
        }
        
        public override void DrawLevelBackground(BatchManager batches) 
        {
            for (int i = 0, c = entities.Count; i != c; i++) entities[i].Draw(batches);
        }
        
        
#region Save
        public class Data : ObjectSystemData<PowerNodeSystem>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 8)] public RefList entities;

            public override void OnSave(DataInstances instances, PowerNodeSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, PowerNodeSystem system)
            {
                LoadData(instances, game, system);
            }
        }
#endregion
    }
}
