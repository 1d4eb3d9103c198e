/*
 * Save model for the level summary system: its only bound field is the entity reference list, and
 * OnSave and OnLoad pass the system to SaveData and LoadData.
 */
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
    partial class LevelSummarySystem : ISaveable
    {
        public class Data : DataModel<LevelSummarySystem>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 8)]
            public RefList entities = null;

            public override void OnSave(DataInstances instances, LevelSummarySystem system) => SaveData(instances, system);
            public override void OnLoad(DataInstances instances, GameSystem game, LevelSummarySystem system) => LoadData(instances, game, system);
        }
    }
}
