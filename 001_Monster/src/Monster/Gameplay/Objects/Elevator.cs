/*
 * Moves a platform between two vertical floor heights, driven by a circuit state whose integer
 * value names the target floor. Initialize records the floor heights and then calls
 * InitializeForLoad, which loads sprites and builds the floor, ceiling and optional side collision
 * bodies, the light and the sound around the floor-0 position. Each Update advances a linear sweep
 * toward the target height and moves the bodies by their offset from floor 0. When the platform
 * arrives, Update starts any floor request queued from the circuit. Draw interpolates between the
 * previous and current height, and the nested Data class lists the fields that are saved and
 * restored.
 */
using System;
using Monster.Gameplay.Objects.Components;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Sounds;

using Xna = Microsoft.Xna.Framework;

using Monster.Common;
using Monster.Engine;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;

namespace Monster.Gameplay.Objects;

public class Elevator  : GameObject, ISaveable {
    /// <summary>
    /// Mirrors the elevator's private fields of the same names so they can be saved and loaded.
    /// </summary>
    public class Data : DataModel<Elevator> {
        [BindData]
        public float[] floors;

        [BindData]
        public float minFloor;

        [BindData]
        public float maxFloor;

        [BindData]
        public float oldPosition;

        [BindData]
        public float position;

        [BindData]
        public Xna.Vector2 basePosition;

        [BindData]
        public int currentFloor;

        [BindData]
        public int nextFloor;

        [BindData]
        public int queuedFloor;


        [BindData]
        public ElevatorConfig config;


        [BindData]
        public Ref state;

        [BindData(DataBindMode.POST_INIT)]
        public CopiedData.SweepFloat floorProgress;

        public override void OnSave(DataInstances instances, Elevator entity) => SaveData(instances, entity);

        public override void OnLoad(DataInstances instances, GameSystem game, Elevator entity) => LoadData(instances, game, entity);
    }

    private static readonly SoundPath actionParameter = (SoundPath)"action";

    private Xna.Vector2 basePosition;
    /// <summary>
    /// Fixed at two entries, so floor indexes passed to SetFloor or read from the circuit state
    /// must be 0 or 1.
    /// </summary>
    private readonly float[] floors = new float[2];
    /// <summary>
    /// These start at opposite infinities so the first SetFloor call replaces both; together they
    /// bound the rails drawn by DrawRail.
    /// </summary>
    private float minFloor = float.PositiveInfinity;
    private float maxFloor = float.NegativeInfinity;
    private int currentFloor, nextFloor, queuedFloor;
    private float oldPosition, position;
    private SweepFloat floorProgress;
    private Xna.Vector2 lightOffset;

    /// <summary>
    /// Set while the platform rests on its target floor, so the next Update places the bodies
    /// exactly with SetPosition instead of moving them step by step.
    /// </summary>
    private bool needsToCorrectPositions = true;

    private Sprite backgroundSprite, bottomSprite, topSprite, sideSprite, railTopSprite,
           railSprite, railBottomSprite;

    private SoundDescription elevatorSound;
    private SoundSource sound;

    private ElevatorConfig config;

    private GateBodies floor, ceiling, side;

    private GameSystem game;

    private Light ceilingLight;
    private LightHalo ceilingLightHalo;

    // Floor state
    private State state;
    
    /// <summary>
    /// Registers as a circuit object; CircuitNode below exposes the floor state to the circuit.
    /// </summary>
    public Elevator() : base(Interface.CIRCUIT_OBJECT) { }

    public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0u) {
        ElevatorSystem system = new ElevatorSystem();
        system.InitializeForLoad(game);
        return system;
    }

    public Xna.Vector2 CurrentPosition => new Xna.Vector2(basePosition.X, position);

    public override CircuitNode CircuitNode => state;

    /// <summary>
    /// Rebuilds everything that is not saved: sprites, collision bodies, light, halo and sound. It
    /// reads basePosition, position and config, so those must be set first, as Initialize does by
    /// calling SetFloor before this.
    /// </summary>
    public void InitializeForLoad(GameSystem game) {
        this.game = game;
        backgroundSprite = game.Engine.Sprites["Objects/elevator_background"].Sprite;
        bottomSprite = game.Engine.Sprites["Objects/elevator_bottom"].Sprite;
        topSprite = game.Engine.Sprites["Objects/elevator_top"].Sprite;
        sideSprite = game.Engine.Sprites["Objects/elevator_side"].Sprite;
        railTopSprite = game.Engine.Sprites["Objects/elevator_rail_top"].Sprite;
        railSprite = game.Engine.Sprites["Objects/elevator_rail"].Sprite;
        railBottomSprite = game.Engine.Sprites["Objects/elevator_rail_bottom"].Sprite;

        // The ceiling body sits above the background and top sprites with a 4-unit gap, and the
        // floor body sits 4 units below the origin; both are centred horizontally.
        Xna.Vector2 ceilingPos = new Xna.Vector2(-topSprite.Width * 0.5f,
                -backgroundSprite.Height - topSprite.Height - 4f);
        Xna.Vector2 floorPos = new Xna.Vector2(-bottomSprite.Width * 0.5f, 4f);

        lightOffset = new Xna.Vector2(0, -52);

        ceilingLight = new Light(game, game.Lighting, CurrentPosition + lightOffset, 32f, 16f,
                new Xna.Color(1f, 0.2f, 0.2f), false, 0.5f, 63,
                LightCreateMode.UPDATE_MESH_ON_INIT);
        ceilingLightHalo = new LightHalo(game);

        // The sweep starts at the current height; Update changes floors by moving its target.
        floorProgress = new SweepFloat(game.Engine, position, 120);

        floor = new GateBodies(game, basePosition, (int)bottomSprite.Width, (int)bottomSprite.Height, floorPos,
                GateBodiesConfig.Default, this);

        ceiling = new GateBodies(game, basePosition, (int)topSprite.Width, (int)topSprite.Height,
                ceilingPos, GateBodiesConfig.Default, this);

        elevatorSound = game.SoundSystem.FindSoundDescription("sounds/environment/lift_1");
        sound = new SoundSource(game.SoundSystem, game.AISoundSystem);

        // Only a closed side gets a 16-wide body, spanning the full background height: at x 16 for
        // RIGHT_CLOSED, otherwise at x -32.
        if (config != ElevatorConfig.FULLY_OPEN) {
            Xna.Vector2 sidePos = new Xna.Vector2(config == ElevatorConfig.RIGHT_CLOSED ? 16 : -32,
                    -backgroundSprite.Height);
            side = new GateBodies(game, basePosition, 16, (int)backgroundSprite.Height, sidePos,
                    GateBodiesConfig.Default, this);
        } else {
            side = null;
        }
    }

    public Elevator Initialize(GameSystem game, int defaultFloor, ElevatorConfig config,
            Xna.Vector2[] floors) {

        nextFloor = currentFloor = defaultFloor;
        queuedFloor = -1;

        this.config = config;

        // The circuit state starts at the default floor, so the platform stays still until the
        // circuit changes that value.
        this.state = game.Circuit.State(defaultFloor);

        for (int i = 0; i < floors.Length; i++)
            SetFloor(i, floors[i]);

        InitializeForLoad(game);
        return this;
    }

    protected override void DisposeManaged() {
        sound.StopNow();
    }

    /// <summary>
    /// Floor 0 also fixes basePosition, which is the X of the shaft and the height that body
    /// offsets are measured from. If this floor is the current one, the platform is placed on it
    /// directly. Example: floors at y 300 and 100 with default floor 1 give basePosition.Y 300, min
    /// 100, max 300 and position 100.
    /// </summary>
    private void SetFloor(int floor, Xna.Vector2 floorPosition) {
        if (floor == 0)
            basePosition = floorPosition;
        floors[floor] = floorPosition.Y;
        minFloor = Math.Min(minFloor, floorPosition.Y);
        maxFloor = Math.Max(maxFloor, floorPosition.Y);
        
        if (currentFloor == floor)
            position = floors[currentFloor];
    }

    /// <summary>
    /// Runs once per tick. Only the arrival check consumes queued requests, so a new circuit value
    /// is picked up at the end of one tick and acted on in the next. Example: resting at floor 0
    /// with the circuit switching to 1, this tick sets queuedFloor to 1; on the next tick the
    /// arrival branch sets nextFloor to 1, retargets the sweep to floors[1] and starts the sound.
    /// </summary>
    public void Update() {
        oldPosition = position;
        floorProgress.ProcessLinearInUpdate();
        position = floorProgress.current;

        // Vertical displacement from floor 0, where the bodies were created.
        Xna.Vector2 offset = new Xna.Vector2(0, position - basePosition.Y);
        sound.Update(new Xna.Vector2(basePosition.X, position));

        // The exact float comparison depends on the sweep landing precisely on its target. This
        // branch also runs on every tick while the platform is parked, which keeps currentFloor in
        // step and re-snaps the bodies.
        if (position == floors[nextFloor]) {
            // The camera shakes only on the tick of arrival, when the height still changed.
            if (oldPosition != position)
                game.Camera.Shake(15, 0.2f);

            if (sound.IsPlaying())
                sound.SetParameter(actionParameter, 0);
            needsToCorrectPositions = true;
            currentFloor = nextFloor;
            if (queuedFloor != -1) {
                nextFloor = queuedFloor;
                queuedFloor = -1;
                floorProgress.target = floors[nextFloor];
                sound.PlaySound(elevatorSound);
                sound.SetParameter(actionParameter, 1);
            }
        }

        if (position != oldPosition) {
            floor.UpdatePosition(offset);
            ceiling.UpdatePosition(offset);
            side?.UpdatePosition(offset);
        }

        if (needsToCorrectPositions) {
            floor.SetPosition(offset);
            ceiling.SetPosition(offset);
            side?.SetPosition(offset);
            needsToCorrectPositions = false;
        }

        // A request is queued only if it differs from the floor being left, the floor being
        // approached and the floor already queued. While travelling, currentFloor is still the
        // departure floor, so a request for that floor is not queued.
        int floorFromLogic = (int)state.Value;
        if (floorFromLogic != nextFloor && floorFromLogic != currentFloor
                && floorFromLogic != queuedFloor)
            queuedFloor = floorFromLogic;

        ceilingLightHalo.Update(CurrentPosition + lightOffset, 1, this);
    }

    public void Draw(BatchManager batches) {
        // Blends the previous and current heights by the batch interpolation factor, so movement
        // looks smooth between updates.
        float currentY = Xna.MathHelper.Lerp(oldPosition, floorProgress.current, batches.lerp);
        Xna.Vector2 pos = new Xna.Vector2(basePosition.X, currentY);

        backgroundSprite.Draw(pos, Xna.Color.White);
        bottomSprite.Draw(pos, Xna.Color.White);
        topSprite.Draw(pos, Xna.Color.White);

        if (config != ElevatorConfig.FULLY_OPEN) {
            // The side sprite is drawn at -24 for LEFT_CLOSED and at 24 otherwise.
            sideSprite.Draw(pos + new Xna.Vector2(config == ElevatorConfig.LEFT_CLOSED ? -24 : 24, 0),
                    Xna.Color.White);
        }

        ceilingLight.Position = pos + lightOffset;
        game.Lighting.DrawLight(ceilingLight);
    }

    public void DrawRails(BatchManager batches) {
        // Draws two rails, 16 units either side of the shaft centre.
        DrawRail(batches, -16);
        DrawRail(batches, 16);
    }

    /// <summary>
    /// A rail runs from 64 units above the smallest floor Y down to the largest. Example: floors at
    /// 100 and 300 give a top of 36, a bottom of 300, and a chain of length 264 scaled by the rail
    /// sprite's InvWidth.
    /// </summary>
    private void DrawRail(BatchManager batches, float offsetX) {
        float topY = minFloor - 64, botY = maxFloor;

        Xna.Vector2 top = new Xna.Vector2(basePosition.X + offsetX, topY),
                    bot = new Xna.Vector2(basePosition.X + offsetX, botY);

        railTopSprite.Draw(top, Xna.Color.White);
        railSprite.DrawChain(top, Xna.Vector2.UnitY, Xna.Color.White, 0, (botY - topY)
                * railSprite.InvWidth);
        railBottomSprite.Draw(bot, Xna.Color.White);
    }

    public void DrawAdditive(BatchManager batches) {
        ceilingLightHalo.DrawAdditive(batches, ceilingLight.Position, ceilingLight.color);
    }
}
