/*
 * Holds every exit sign and forwards update, level-background drawing and additive drawing to each
 * one. It refreshes the signs' lit flags only when the level's count of opened goals changes, so
 * goal state is not queried on every tick.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;

namespace Monster.Gameplay.Objects;

public class ExitSignSystem  : ObjectSystem<ExitSign>, ISaveable {
    public class Data : DataModel<ExitSignSystem> {
        [BindData]
        public RefList entities;

        public override void OnSave(DataInstances instances, ExitSignSystem system) => SaveData(instances, system);

        public override void OnLoad(DataInstances instances, GameSystem game, ExitSignSystem system) => LoadData(instances, game, system);
    }

    protected readonly List<ExitSign> entities = new List<ExitSign>();

    private GameSystem game;

    /// <summary>
    /// Last seen value of GoalsOpened. It starts at 0, so the signs are first queried only when the
    /// count first becomes something other than 0.
    /// </summary>
    private int totalGoalsActivated;

    protected override int EntitiesCount => entities.Count;

    public override void Add(ExitSign obj) => entities.Add(obj);

    /// <summary>
    /// Registers for the update, level background and additive layers, matching the three overrides
    /// below.
    /// </summary>
    public ExitSignSystem() : base(ObjectTypeOrder.EXIT_SIGN, 0u) {
        SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.EXIT_SIGN);
        SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.EXIT_SIGN);
        SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.EXIT_SIGN);
    }

    public override void InitializeForLoad(GameSystem game) {
        this.game = game;
    }

    public override void Update() {
        // The flags are refreshed before each sign's Update, so a sign that has just been lit
        // updates its halo on the same tick.
        if (totalGoalsActivated != game.Level.GoalsOpened) {
            totalGoalsActivated = game.Level.GoalsOpened;
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].UpdateState();
        }
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].Update();
    }

    public override void DrawLevelBackground(BatchManager batches) {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].Draw(batches);
    }

    public override void DrawAdditive(BatchManager batches) {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].DrawAdditive(batches);
    }
}
