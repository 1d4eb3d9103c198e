/*
 * Runs circuit-driven doors that block or open a passage. BlockDoorSystem keeps every door in a
 * list and, each frame, calls each door's Update on the update layer and its DrawLevelBackground
 * on the level background layer, in the order the doors were added. Each door watches its circuit
 * state. When the state turns on, the door removes its gate bodies, plays a sound and animates its
 * sprite frames toward 1; when the state turns off, it does the reverse. Position, size and the
 * state reference are saved, and they must be set before InitializeForLoad runs.
 */
using CarrionJson;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.Materials;

using Monster.Physics;
using Monster.Physics.Bodies;

using Monster.Animation;
using Monster.Sounds;

using Monster.Scene;

using Monster.Gameplay.Objects.Components;
using Monster.Gameplay.Logic.Nodes;

using Monster.Graphics;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
    public class BlockDoorSystem : ObjectSystem<BlockDoor>, ISaveable
    {
        /// <summary>
        /// Save model for the system: the bound list of door references is written and restored
        /// through the shared SaveData and LoadData helpers.
        /// </summary>
        public class Data : DataModel<BlockDoorSystem>
        {
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 8)] public RefList entities;

            public sealed override void OnSave(DataInstances instances, BlockDoorSystem entity) => SaveData(instances, entity);
            public sealed override void OnLoad(DataInstances instances, GameSystem game, BlockDoorSystem entity) => LoadData(instances, game, entity);
        }

        /// <summary>
        /// Doors in registration order; both per-frame loops walk it from front to back.
        /// </summary>
        protected readonly List<BlockDoor> entities = new List<BlockDoor>();
        protected override int EntitiesCount => entities.Count;

        public override void Add(BlockDoor obj)
        {
            entities.Add(obj);
        }
        
        public BlockDoorSystem()
            : base(ObjectTypeOrder.BLOCK_DOOR)
        {
            // Registers for the update and level background passes, which reach Update and
            // DrawLevelBackground below.
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.BLOCK_DOOR);
            SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.BLOCK_DOOR);
        }

        /// <summary>
        /// Empty, because the system keeps no game references of its own.
        /// </summary>
        public sealed override void InitializeForLoad(GameSystem game) {}

        public sealed override void Update()
        {
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].Update();
        }

        public sealed override void DrawLevelBackground(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; i++)
                entities[i].DrawLevelBackground(batches);
        }
    }

    public class BlockDoor : GameObject, ISaveable
    {
        public class Data : DataModel<BlockDoor>
        {
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 22)] public Vector2 position;
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 23)] public int width;
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 24)] public int height;
            [BindData(DataBindMode.PRE_INIT, saveMode = LevelObjectSaveMode.ANY, priority = 25)] public Ref state;

            public sealed override void OnSave(DataInstances instances, BlockDoor entity) => SaveData(instances, entity);
            public sealed override void OnLoad(DataInstances instances, GameSystem game, BlockDoor entity) => LoadData(instances, game, entity);
        }


        Vector2 position;
        int width, height;

        Vector2 tilePosition;
        float tile;

        Vector2 direction;

        bool oldState;
        SoundDescription activateSound;
        SoundDescription deactivateSound;

        GameSystem game;

        SpriteCollection sprites;

        Gameplay.Objects.Components.GateBodies gate;

        Logic.Nodes.State state;

        SweepFloat animation;

        public sealed override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new BlockDoorSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public sealed override Logic.CircuitNode CircuitNode => state;
        public sealed override MaterialType _Material_GetMaterial => MaterialType.METAL;

        public BlockDoor() : base(Interface.CIRCUIT_OBJECT | Interface.MATERIAL)
        {

        }

        /// <summary>
        /// Builds the runtime parts from position, width, height and state, which Initialize or
        /// loading must already have set. The longer side decides the orientation: the short side
        /// is forced to 32, and tile holds how many sprite widths fit along the long side. Example:
        /// width 128 and height 20 with a 32-wide sprite give a horizontal door with height 32 and
        /// tile 4. Equal sides take the vertical branch.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            
            var bodyConfig = Gameplay.Objects.Components.GateBodiesConfig.Default;
            // Gate bodies start inactive and are switched on below only when the state is off, so
            // an on state means an open door.
            bodyConfig.initiallyActive = false;

            sprites = game.Engine.Sprites["Objects/block_door"];

            if (width > height)
            {
                height = 32;
                tile = width / sprites[0].Width;
                direction = Vector2.UnitX;
                tilePosition = position + new Vector2(0.0f, sprites[0].Height / 2.0f);
            }
            else
            {
                width = 32;
                tile = height / sprites[0].Width;
                // Vertical chains run upward from the bottom edge, so the start point is offset by
                // the full height.
                direction = -Vector2.UnitY;
                tilePosition = position + new Vector2(sprites[0].Height / 2.0f, height);
            }
            
            activateSound = game.SoundSystem.FindSoundDescription(@"sounds/doors/block_door_activate");
            deactivateSound = game.SoundSystem.FindSoundDescription(@"sounds/doors/block_door_deactivate");

            gate = new Components.GateBodies(game, position, width, height, Vector2.Zero, bodyConfig, this);
            
            // Seeding oldState and the animation from the current state keeps Update from treating
            // the first frame as a change and playing a sound.
            oldState = state.IsOn;
            animation = new SweepFloat(game.Engine, state.Value, 5.0f);

            if (!state.IsOn) gate.Activate();
        }

        public BlockDoor Initialize(GameSystem game, Vector2 position, int width, int height, bool initState)
        {
            this.position = position;
            this.width = width;
            this.height = height;

            // The circuit state must exist before InitializeForLoad, which reads it.
            state = game.Circuit.State(initState);

            InitializeForLoad(game);
            return this;
        }

        protected sealed override void DisposeManaged()
        {
            gate.Dispose();
        }

        public void OnChamberActivate()
        {
            // Puts the animation at the end opposite the state's value; for example, a state value
            // of 1 sets current to 0.
            animation.current = 1.0f - state.Value;
        }

        public void Update()
        {
            // Acts only when the state changes. Turning on opens the door: the frames sweep toward
            // 1, the gate bodies are removed and the deactivate sound plays. Turning off closes
            // the door the opposite way.
            if (oldState != state.IsOn)
            {
                oldState = state.IsOn;

                if (oldState)
                {
                    animation.target = 1.0f;

                    gate.Deactivate();
                    game.SoundSystem.PlayOneShot(position, 1.0f, deactivateSound);
                }
                else
                {
                    animation.target = 0.0f;

                    gate.Activate();
                    game.SoundSystem.PlayOneShot(position, 1.0f, activateSound);
                }
            }
        }

        public void DrawLevelBackground(BatchManager batches)
        {
            // Advances the sweep once per draw at the rate given to SweepFloat. The frame index
            // scales current by the frame count and then clamps it: with 8 frames, 0.5 picks frame
            // 4, and 1.0 would give 8, which is clamped to 7.
            animation.ProcessLinear();
            var count = sprites.Count;
            var sprite = sprites[EngineMath.Clamp((int)(animation.current * count), 0, count - 1)];
            DrawBlocks(batches, sprite);
        }

        void DrawBlocks(BatchManager batches, Sprite sprite)
        {
            sprite.DrawChain(tilePosition, direction, Color.White, 0.0f, tile);
        }
    }
}
