/*
 * Holds every flood gate and forwards update, two drawing passes, and chamber activation and
 * deactivation to each gate in list order. The level-background layer calls each gate's
 * DrawLevelBackground, while the background-1 layer calls its Draw.
 */
using System.Collections.Generic;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;

namespace Monster.Gameplay.Objects;

public class FloodGateSystem  : ObjectSystem<FloodGate>, ISaveable {
    /// <summary>
    /// Unlike the other systems' data models, this one derives from ObjectSystemData; only the
    /// entity list is bound here.
    /// </summary>
    public class Data : ObjectSystemData<FloodGateSystem> {
        [BindData]
        public RefList entities;

        public override void OnSave(DataInstances instances, FloodGateSystem system) => SaveData(instances, system);

        public override void OnLoad(DataInstances instances, GameSystem game, FloodGateSystem system) => LoadData(instances, game, system);
    }

    protected readonly List<FloodGate> entities = new List<FloodGate>();

    protected override int EntitiesCount => entities.Count;

    public override void Add(FloodGate obj) => entities.Add(obj);

    /// <summary>
    /// Registers for the update, level background and background-1 layers, all under the flood gate
    /// order.
    /// </summary>
    public FloodGateSystem() : base(ObjectTypeOrder.FLOODGATE, 0u) {
        SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.FLOODGATE);
        SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.FLOODGATE);
        SetLayer(ObjectLayers.BG1, ObjectTypeOrder.FLOODGATE);
    }

    /// <summary>
    /// Needs nothing from the game, since this system keeps no reference to it.
    /// </summary>
    public override void InitializeForLoad(GameSystem game) {
        // noop
    }

    public override void Update() {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].Update();
    }

    public override void DrawLevelBackground(BatchManager batches) {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].DrawLevelBackground(batches);
    }

    public override void DrawBackground1(BatchManager batches) {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].Draw(batches);
    }

    /// <summary>
    /// Chamber activation and deactivation reach each gate in list order.
    /// </summary>
    public override void OnChamberActivate() {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].OnChamberActivate();
    }

    public override void OnChamberDeactivate() {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].OnChamberDeactivate();
    }
}
