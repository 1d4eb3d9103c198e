using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Animation;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.SaveState;
using Monster.Sounds;
using Monster.Common;

namespace Monster.Gameplay.Objects
{
    public class Door : GameObject, ISaveable
    {
        public class Data: DataModel<Door>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Ref chamber;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref state;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref operating;
            [BindData(DataBindMode.PRE_INIT)]
            public float openingTimeScaler;
            [BindData(DataBindMode.PRE_INIT)]
            public float closingTimeScaler;

            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 doorPosition;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 doorOpenedOffset;

            [BindData(DataBindMode.PRE_INIT)]
            public DoorMode mode;

            public override void OnSave(DataInstances instances, Door door)
            {
                SaveData(instances, door);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, Door door)
            {
                LoadData(instances, game, door);
            }
        }

        static float ComputeDoorSlerpDT(float input) => (DoorSlerp.ComputeDoorSlerp(input + 0.001f) - DoorSlerp.ComputeDoorSlerp(input - 0.001f)) * 2000f;

        void CreateAnimation(float openingTime = 1f, float closingTime = 1f)
        {
            doorOpenedOffset = doorOpenedOffsets[(int)mode];

            opened = new AnimationNode(game)
#if DEBUG
                .SetDebugName("Opened")
#endif
                .AddSkin(lockLeft.Sprite, null, new Animation.Curves.Constant<Vector2>(-lockOpenOffset))
                .AddSkin(lockRight.Sprite, null, new Animation.Curves.Constant<Vector2>(lockOpenOffset))
                .AddSkin(doorMain, null, new Animation.Curves.Constant<Vector2>(doorOpenedOffset));

            closed = new AnimationNode(game)
#if DEBUG
                .SetDebugName("Closed")
#endif
                .AddSkin(lockLeft[(int)Skin.IDLE], null, null)
                .AddSkin(lockRight[(int)Skin.IDLE], null, null)
                .AddSkin(doorMain, null, null);

            AnimationConnection.Condition closingEndCondition;
            AnimationConnection.Condition openingEndCondition;

            closing = CreateLockClosingAnimation(out closingEndCondition, closingTime);
            opening = CreateLockOpeningAnimation(out openingEndCondition, openingTime);

            closing.AddConnection(AnimationConnection.ProceedTo(closed, closingEndCondition));
            opening.AddConnection(AnimationConnection.ProceedTo(opened, openingEndCondition));

            lockAnimation = new AnimationSystem(game, closed);
#if DEBUG
            lockAnimation.SetDebugName("Lock");
#endif
            engineAnimation = new AnimationNode(game,
                correctDuration:0.25f
                )
                .AddSkin(engine, null, null)
                .AddSkinReversed(engine, null, null);

        }

        private AnimationSystem CreateLockClosingAnimation(out AnimationConnection.Condition endCondition, float time)
        {
            const float mainMinTime = 0.2f;

            AnimationCurve<AnimationState, Vector2> curve;
            if (time < 1f)
                curve = new DoorFallSlerp(doorOpenedOffset, Vector2.Zero);
            else
                curve = new DoorSlerp(doorOpenedOffset, Vector2.Zero);
            

            doorClosing = new AnimationNode(game, correctDuration: 4f * time)
#if DEBUG
                .SetDebugName("Main")
#endif
                .AddSkin(lockLeft.Sprite, null, new Animation.Curves.Constant<Vector2>(-lockOpenOffset))
                .AddSkin(lockRight.Sprite, null, new Animation.Curves.Constant<Vector2>(lockOpenOffset))
                .AddSkin(doorMain, null, curve);
            if (time < 1f)
                doorClosing.SetProcess(FallCloseProcess);
            else
                doorClosing.SetProcess(AnimationFinish);

            float dt = MathF.Max(mainMinTime, 0.5f * time);
            AnimationNode persistent = new AnimationNode(game, correctDuration: dt)
#if DEBUG
                .SetDebugName("Closing")
#endif
                .AddSkin(lockLeft.Sprite, null, new Animation.Curves.LerpVector2(-lockOpenOffset, Vector2.Zero))
                .AddSkin(lockRight.Sprite, null, new Animation.Curves.LerpVector2(lockOpenOffset, Vector2.Zero))
                .AddSkin(doorMain, null, null);
            AnimationNode persistent2 = new AnimationNode(game, correctDuration:dt)
#if DEBUG
                .SetDebugName("Closing2")
#endif
                .AddSkinReversed(lockLeft, null, null)
                .AddSkinReversed(lockRight, null, null)
                .AddSkin(doorMain, null, null);

            return AnimationSystem.CreateForwardChainSystem(game, out endCondition, doorClosing, persistent, persistent2);
        }

        private AnimationSystem CreateLockOpeningAnimation(out AnimationConnection.Condition endCondition, float time)
        {
            const float mainMinTime = 0.2f;

            float holdDt = MathF.Max(mainMinTime, 0.5f * time);
            AnimationNode holding = new AnimationNode(game, correctDuration: holdDt)
#if DEBUG
                .SetDebugName("Holding")
#endif
                .AddSkin(lockLeft, null, null)
                .AddSkin(lockRight, null, null)
                .AddSkin(doorMain, null, null);

            if (time < 1f)
            {
                doorOpening = new AnimationNode(game, correctDuration: 4f * time)
#if DEBUG
                    .SetDebugName("Opening")
#endif
                    .AddSkin(lockLeft.Sprite, null, new Animation.Curves.LerpVector2(Vector2.Zero, -lockOpenOffset))
                    .AddSkin(lockRight.Sprite, null, new Animation.Curves.LerpVector2(Vector2.Zero, lockOpenOffset))
                    .AddSkin(doorMain, null, new DoorFallSlerp(Vector2.Zero, doorOpenedOffset));
                doorOpening.SetProcess(FallOpenProcess);

                return AnimationSystem.CreateForwardChainSystem(game, out endCondition, holding, doorOpening);
            }

            AnimationNode holding2 = new AnimationNode(game, correctDuration: holdDt)
#if DEBUG
                .SetDebugName("Holding")
#endif
                .AddSkin(lockLeft.Sprite, null, new Animation.Curves.LerpVector2(Vector2.Zero, -lockOpenOffset))
                .AddSkin(lockRight.Sprite, null, new Animation.Curves.LerpVector2(Vector2.Zero, lockOpenOffset))
                .AddSkin(doorMain, null, null);

            doorOpening = new AnimationNode(game, correctDuration:4f * time)
#if DEBUG
                .SetDebugName("Opening")
#endif
                .AddSkin(lockLeft.Sprite, null, new Animation.Curves.Constant<Vector2>(-lockOpenOffset))
                .AddSkin(lockRight.Sprite, null, new Animation.Curves.Constant<Vector2>(lockOpenOffset))
                .AddSkin(doorMain, null, new DoorSlerp(Vector2.Zero, doorOpenedOffset));
            doorOpening.SetProcess(AnimationFinish);

            return AnimationSystem.CreateForwardChainSystem(game, out endCondition, holding, holding2, doorOpening);
        }

        void AnimationFinish(AnimationNode node)
        {
            if (node.isNewCycle && node.cycles >= 1)
            {
                openSoundSource.SetParameter(actionParam, 0f);
                operating.SetState(0f);
            }
        }

        void FallCloseProcess(AnimationNode node)
        {
            if (node.isNewCycle && node.cycles >= 1)
            {
                Vector2 origin = sheathPosition;
                game.AllParticles.Smoke.Explode(origin, 5, 0.8f, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f));
                game.AllParticles.Sparks.Explode(origin, 15, 4f);
                game.Camera.Shake(80f, 0.2f);
                operating.SetState(0f);
                openSoundSource.SetParameter(actionParam, 0f);
            }
        }

        void FallOpenProcess(AnimationNode node)
        {
            if (node.isNewCycle && node.cycles >= 1)
            {
                Vector2 origin = platePosition + doorPlate.Rect.size * 0.5f;
                game.AllParticles.Smoke.Explode(origin, 5, 0.8f, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f));
                game.Camera.Shake(80f, 0.2f);
                operating.SetState(0f);
                openSoundSource.SetParameter(actionParam, 0f);
            }
        }

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            DoorSystem doorSystem = new DoorSystem();
            doorSystem.InitializeForLoad(game);
            return doorSystem;
        }

        /// <summary>
        /// Skin slots in the order the lock animation adds them: left lock, right lock, main door.
        /// </summary>
        private enum Skin { IDLE, WALK, DEAD }

        const int leftLockSkin = (int)Skin.IDLE;
        const int rightLockSkin = (int)Skin.WALK;
        const int mainDoorSkin = (int)Skin.DEAD;
        static readonly Vector2 lockOpenOffset = new Vector2(12f, 0);
        static readonly Vector2[] doorOpenedOffsets = new Vector2[] {
            new Vector2(0, -64),
            new Vector2(0, 64),
        };

        static readonly SoundPath actionParam = new SoundPath("action");

        float openingTimeScaler = 1f;
        float closingTimeScaler = 1f;

        Vector2 doorOpenedOffset;

        public Door() : base(Interface.CIRCUIT_OBJECT | Interface.MATERIAL)
        {

        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            this.knockTime = new TimeTracker(game.Engine, 0.2f);
            bodies = new GateBodies(game, doorPosition, 24, 64, Vector2.Zero, GateBodiesConfig.Default, this);

            knockSound = game.SoundSystem.FindSoundDescription("sounds/demolition/obstacles/vent_pound_strong");

            openSound = game.SoundSystem.FindSoundDescription("sounds/doors/mech_door_both_sides_time");

            openSoundSource = new SoundSource(game.SoundSystem, game.AISoundSystem);

            engine = game.Engine.Sprites["Objects/large_door_engine"];

            lockLeft = game.Engine.Sprites["Objects/large_door_lock_left"];
            lockRight = game.Engine.Sprites["Objects/large_door_lock_right"];


            float openDt = openingTimeScaler;
            float closeDt = closingTimeScaler;
            int radius = GateBodiesConfig.Default.unitRadius;
            if (mode == DoorMode.CLOSE_TO_FLOOR)
            {
                doorMain = game.Engine.Sprites["Objects/large_door_ceiling"].Sprite;
                doorPlate = game.Engine.Sprites["Objects/large_door_plate_ceiling"].Sprite;
                sheath = game.Engine.Sprites["Objects/large_door_sheath_floor"].Sprite;

                float px = -doorPlate.Width / 2f + radius * bodies.BodiesX;

                platePosition = doorPosition + new Vector2(px, 0);
                enginePosition = doorPosition + new Vector2(radius * 2.5f, -engine.Sprite.Height * 3f / 4f);
                sheathPosition = doorPosition + new Vector2(radius * 2 - bodies.GlobalOffset.X, 64);
                lockPosition = sheathPosition + new Vector2(0f, lockLeft.Sprite.Height / 2f - 1f);

                closeDt = closingTimeScaler * 0.15f;
            }
            else
            {
                doorMain = game.Engine.Sprites["Objects/large_door_floor"].Sprite;
                doorPlate = game.Engine.Sprites["Objects/large_door_plate_floor"].Sprite;
                sheath = game.Engine.Sprites["Objects/large_door_sheath_ceiling"].Sprite;

                float px = -doorPlate.Width / 2f + radius * bodies.BodiesX;

                platePosition = doorPosition + new Vector2(px, 64);
                enginePosition = doorPosition + new Vector2(radius * 1.25f, 64 + engine.Sprite.Height * 2f / 3f);
                sheathPosition = doorPosition + new Vector2(radius * 2 - bodies.GlobalOffset.X, 0);
                lockPosition = sheathPosition + new Vector2(0f, -lockLeft.Sprite.Height / 2f + 1f);

                openDt = openingTimeScaler * 0.15f;
            }
            bodies.OnCollisionEvent += Body_OnCollision;

            CreateAnimation(openDt, closeDt);
            if (state != null && state.IsOn)
            {
                SetOpened();
                lockAnimation.CurrentState = opened;
            }
        }

        public Door Initialize(GameSystem game, Chamber chamber, Vector2 position, DoorMode mode, bool isOpened, float openingTimeScaler, float closingTimeScaler)
        {
            this.chamber = chamber;

            this.mode = mode;
            this.openingTimeScaler = openingTimeScaler;
            this.closingTimeScaler = closingTimeScaler;

            this.doorPosition = position;

            this.state = game.Circuit.State(isOpened);
            this.operating = game.Circuit.State(false);

            InitializeForLoad(game);

            return this;
        }

        protected override void DisposeManaged()
        {
            openSoundSource.StopNow();
        }

        void Body_OnCollision(BodyCollision bc)
        {
            Body a = bc.a;
            Body b = bc.b;

            SinglePointBody other = a as SinglePointBody;
            MonsterNode node = b.userData as MonsterNode;
            if (other != null && node != null)
            {
                Vector2 normal = (b.center.Position - a.center.Position).SafeNormalize();

                if (knockTime.IsFinished)
                {
                    if (node.IsDamaging(bc, 3f))
                    {
                        knockTime.Set();
                        game.AISoundSystem.PlayOneShot(
                            a.center.Position, 0.6f, 0.4f,
                            knockSound, AISoundType.TERRIFYING);
                    }
                }
            }
        }

        GameSystem game;

        GateBodies bodies;

        DoorMode mode;

        Vector2 doorPosition;

        Vector2 platePosition;
        Vector2 enginePosition;
        Vector2 sheathPosition;
        Vector2 lockPosition;

        Chamber chamber;
        TimeTracker knockTime;
        State state;
        State operating;

        AnimationSystem opening;
        AnimationSystem closing;
        AnimationState opened;
        AnimationState closed;
        AnimationNode doorOpening;
        AnimationNode doorClosing;

        AnimationSystem lockAnimation;
        AnimationNode engineAnimation;

        public override CircuitNode CircuitNode => state;
        public CircuitNode OperatingState => operating;

        public GateBodies Bodies => bodies;

        public override Engine.Materials.MaterialType _Material_GetMaterial => Engine.Materials.MaterialType.METAL;

        Sprite doorMain;
        Sprite doorPlate;
        Sprite sheath;
        SpriteCollection engine;
        SpriteCollection lockLeft;
        SpriteCollection lockRight;

        SoundDescription knockSound;
        SoundDescription openSound;
        SoundSource openSoundSource;

        bool isAnimating = false;
        public void Update()
        {
            bool f = state.IsOn;
            openSoundSource.Update();

            if (!f && lockAnimation.CurrentState == opened)
            {
                lockAnimation.CurrentState = closing;

                openSoundSource.PlaySound(openSound, doorPosition, Vector2.Zero);
                game.AISoundSystem.PlayOneShot(doorPosition, 1f, 1f, openSound, AISoundType.ENVIRONMENT, true);
                openSoundSource.SetParameter(actionParam, 1f);

                operating.SetState(1);
            } 
            else if (f && lockAnimation.CurrentState == closed)
            {
                lockAnimation.CurrentState = opening;

                openSoundSource.PlaySound(openSound, doorPosition, Vector2.Zero);
                game.AISoundSystem.PlayOneShot(doorPosition, 1f, 1f, openSound, AISoundType.ENVIRONMENT, true);
                openSoundSource.SetParameter(actionParam, 1f);

                operating.SetState(1);
            }

            lockAnimation.Update();

            AnimationNode node = null;
            if (lockAnimation.CurrentState == opening && opening.CurrentState == doorOpening)
                node = doorOpening;
            else if (lockAnimation.CurrentState == closing && closing.CurrentState == doorClosing)
                node = doorClosing;

            if (node != null)
            {
                float progress = node.GetProgress();
                float dt = ComputeDoorSlerpDT(progress);
                float normal = MathHelper.Clamp(dt * 0.5f, 0f, 1f);
                engineAnimation.timeScale = normal;

                AnimationState pivot = node;
                Vector2 offset = node.GetSkinData(mainDoorSkin).offsetCurve.GetValue(ref pivot, 0f, progress);
                bodies.UpdatePosition(offset);

                isAnimating = true;
            }
            else
            {
                if (isAnimating)
                {
                    if (state.IsOn)
                        SetOpened();
                    else
                        SetClosed();
                }

                isAnimating = false;
                engineAnimation.timeScale = 0;
            }

            engineAnimation.Update();
        }

        public void OnChamberActivate()
        {
            if (state.IsOn)
            {
                SetOpened();
                lockAnimation.CurrentState = opened;
            }
            else
            {
                SetClosed();
                lockAnimation.CurrentState = closed;
            }

            operating.SetState(0);
        }

        public void OnChamberDeactivate()
        {
            if (openSoundSource.IsPlaying())
                openSoundSource.StopNow();

            if (state.IsOn)
            {
                SetOpened();
                lockAnimation.CurrentState = opened;
            }
            else
            {
                SetClosed();
                lockAnimation.CurrentState = closed;
            }

            operating.SetState(0);
        }

        void SetOpened()
        {
            AnimationState pivot = doorOpening;
            Vector2 offset = doorOpening.GetSkinData(mainDoorSkin).offsetCurve.GetValue(ref pivot, 0f, 1f);
            bodies.SetPosition(offset);
        }

        void SetClosed()
        {
            AnimationState pivot = doorOpening;
            Vector2 offset = doorOpening.GetSkinData(mainDoorSkin).offsetCurve.GetValue(ref pivot, 0f, 0f);

            bodies.SetPosition(offset);
        }

        public void Draw(BatchManager batches)
        {
            lockAnimation.Draw(mainDoorSkin, batches, doorPosition);
        }

        public void DrawForeground(BatchManager batches)
        {
            FastSpriteBatch fsbatch = batches.fastSpriteBatch;

            doorPlate.Draw(platePosition, Color.White);

            if (lockAnimation.CurrentState == opening && opening.CurrentState == doorOpening)
            {
                engineAnimation.Skin = 1 - (int)mode;
            }
            else
            {
                engineAnimation.Skin = (int)mode;
            }

            engineAnimation.Draw(batches, enginePosition, Vector2.UnitX);
            sheath.Draw(sheathPosition, Color.Wheat);
            lockAnimation.Draw(leftLockSkin, batches, lockPosition);
            lockAnimation.Draw(rightLockSkin, batches, lockPosition);
        }
    }
}
