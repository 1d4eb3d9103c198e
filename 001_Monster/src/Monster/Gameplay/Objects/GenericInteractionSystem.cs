/*
 * Holds every generic interaction and forwards update, level-background drawing and foreground
 * drawing to each one in list order.
 */
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;

namespace Monster.Gameplay.Objects;

public class GenericInteractionSystem  : ObjectSystem<GenericInteraction>, ISaveable {
    public class Data : DataModel<GenericInteractionSystem> {
        [BindData]
        public RefList entities;

        public override void OnSave(DataInstances instances, GenericInteractionSystem system) => SaveData(instances, system);

        public override void OnLoad(DataInstances instances, GameSystem game, GenericInteractionSystem system) => LoadData(instances, game, system);
    }

    protected readonly List<GenericInteraction> entities = new List<GenericInteraction>();

    private GameSystem game;

    protected override int EntitiesCount => entities.Count;

    public override void Add(GenericInteraction obj) => entities.Add(obj);

    /// <summary>
    /// The FG2 layer is registered under its own GENERIC_INTERACTION_ZOOMED_IN order value rather
    /// than GENERIC_INTERACTION.
    /// </summary>
    public GenericInteractionSystem() : base(ObjectTypeOrder.GENERIC_INTERACTION, 0u) {
        SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.GENERIC_INTERACTION);
        SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.GENERIC_INTERACTION);
        SetLayer(ObjectLayers.FG2, ObjectTypeOrder.GENERIC_INTERACTION_ZOOMED_IN);
    }

    public override void InitializeForLoad(GameSystem game) {
        this.game = game;
    }

    public override void Update() {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].Update();
    }

    public override void DrawLevelBackground(BatchManager batches) {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].Draw(batches);
    }

    /// <summary>
    /// The FG2 pass calls each entity's DrawForeground, while the level background pass calls Draw.
    /// </summary>
    public override void DrawForeground2(BatchManager batches) {
        for (int i = 0, count = entities.Count; i < count; i++)
            entities[i].DrawForeground(batches);
    }
}
