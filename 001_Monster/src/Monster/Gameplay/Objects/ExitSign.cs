/*
 * Draws a wall sign tied to one level goal: lit, with a green light and halo, once that goal is
 * open, and unlit otherwise. Its lit flag changes only when UpdateState is called, and
 * InitializeForLoad builds the culling box, the light and the halo from the saved position.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Xna = Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects;

public class ExitSign : GameObject, ISaveable {
    public class Data : DataModel<ExitSign> {
        [BindData]
        public ExitSignType type;

        [BindData]
        public Xna.Vector2 position;

        [BindData]
        public uint goalId;

        public override void OnSave(DataInstances instances, ExitSign entity) => SaveData(instances, entity);

        public override void OnLoad(DataInstances instances, GameSystem game, ExitSign entity) => LoadData(instances, game, entity);
    }

    private SpriteCollection backgroundSprites;
    private SpriteCollection litSprites;
    private ExitSignType type;
    private Xna.Vector2 position;
    private uint goalId;

    private LightHalo halo;
    private Light light;

    /// <summary>
    /// True when the goal is open; only UpdateState changes it.
    /// </summary>
    private bool state;

    private AABB aabb;

    private GameSystem game;

    public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0u) {
        ExitSignSystem system = new ExitSignSystem();
        system.InitializeForLoad(game);
        return system;
    }

    /// <summary>
    /// Needs position to be set already, because the culling box and the light are placed from it.
    /// </summary>
    public void InitializeForLoad(GameSystem game) {
        this.game = game;
        backgroundSprites = game.Engine.Sprites["Objects/exit_signs"];
        litSprites = game.Engine.Sprites["Objects/exit_signs_lit"];
        aabb = new AABB();
        aabb.Update(position, 16);

        light = game.Lighting.CreateLight(position, 48, 32, new Xna.Color(120, 255, 120),
                false, 0.5f, 6);
        halo = new LightHalo(game);
    }

    public ExitSign Initialize(GameSystem game, Xna.Vector2 position, ExitSignType type,
            uint goalId) {
        this.position = position;
        this.type = type;
        this.goalId = goalId;
        InitializeForLoad(game);
        return this;
    }

    public void UpdateState() => state = game.Level.GetGoalState(goalId);

    public void Update() {
        if (state)
            halo.Update(position, 0.8f);
    }

    /// <summary>
    /// Drawing is skipped when the 16-sized box around the position is off camera. The type value
    /// indexes both sprite collections, so the lit and unlit variants must be stored in the same
    /// order.
    /// </summary>
    public void Draw(BatchManager batches) {
        if (!game.Camera.IsVisible(aabb))
            return;

        if (state) {
            litSprites[(int)type].Draw(position, Xna.Color.White);
        } else {
            backgroundSprites[(int)type].Draw(position, Xna.Color.White);
        }
    }

    /// <summary>
    /// Only a lit sign adds its halo and light.
    /// </summary>
    public void DrawAdditive(BatchManager batches) {
        if (state) {
            halo.DrawAdditive(batches, position, new Xna.Color(64, 255, 64));
            game.Lighting.DrawLight(light);
        }
    }
}
