/*
 * Declares the save models for the laser beam system and for each beam. Each Data class lists
 * fields tagged with BindData, and OnSave and OnLoad hand the live object to SaveData and
 * LoadData. The system binds only its entity list, as references. A beam binds direction, emitter
 * and receiver positions, normal, crossed flag and circuit node, which are the values
 * InitializeForLoad reads to rebuild sprites, lights and bounds.
 */
using Monster.Engine;
using Monster.SaveState;
using Monster.Scene;
using Monster.Gameplay.Logic;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects
{
    partial class LaserBeamSystem : ISaveable
    {
        public class Data : ObjectSystemData<LaserBeamSystem>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 8)]
            public RefList entities = null;

            public override void OnSave(DataInstances instances, LaserBeamSystem system) => SaveData(instances, system);
            public override void OnLoad(DataInstances instances, GameSystem game, LaserBeamSystem system) => LoadData(instances, game, system);
        }
    }

    partial class LaserBeam : GameObject, ISaveable
    {
        public class Data : DataModel<LaserBeam>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 22)]
            public int direction = 0;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 23)]
            public Vector2 emitterPosition = Vector2.Zero;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 24)]
            public Vector2 receiverPosition = Vector2.Zero;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 25)]
            public Vector2 normal = Vector2.Zero;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 27)]
            public bool wasCrossed = false;

            /// <summary>
            /// The beam's circuit filter is stored as a reference, so it stays linked to the same
            /// node elsewhere in the circuit.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 29)]
            public Ref deviceNode = default;

            /// <summary>
            /// The cooldown tracker is the only beam field bound POST_INIT; all the others are
            /// PRE_INIT.
            /// </summary>
            [BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY, 31)]
            public CopiedData.TimeTracker stateSwitchCooldown = null;

            public override void OnSave(DataInstances instances, LaserBeam laserBeam) => SaveData(instances, laserBeam);
            public override void OnLoad(DataInstances instances, GameSystem game, LaserBeam laserBeam) => LoadData(instances, game, laserBeam);
        }
    }
}
