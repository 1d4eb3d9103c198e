/*
 * Runs a palm scanner display. PalmScannerSystem keeps the scanners and calls each one's Update
 * and Draw in list order. While enabled, a scanner reads its filter input as a PalmScannerResult.
 * A change to a nonzero value starts a processing timer and sound; when the timer ends it plays
 * the negative sound and stops processing. The exception is ULTIMATE_IMPERSONATION, which latches
 * and then drives the filter output to 1. processingState mirrors isProcessing into the circuit,
 * and Draw picks its sprites and light colour from the same timer and result.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public class PalmScannerSystem : ObjectSystem<PalmScanner>, ISaveable
    {
        protected readonly System.Collections.Generic.List<PalmScanner> entities = new System.Collections.Generic.List<PalmScanner>();

        protected override int EntitiesCount { get { return entities.Count; } }

        #region Init

        public PalmScannerSystem()
            : base(ObjectTypeOrder.PALM_SCANNER, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.PALM_SCANNER);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.PALM_SCANNER);
        }

        public override void InitializeForLoad(GameSystem game)
        {
            
        }

        public override void Add(PalmScanner obj)
        {
            entities.Add(obj);
        }

        #endregion
        #region Update

        public override void Update()
        {
            // The count is taken once before looping, so a scanner added mid-pass waits until the
            // next frame.
            for (int i = 0, e = entities.Count; i < e; ++i) entities[i].Update();
        }

        #endregion
        #region Draw

        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, e = entities.Count; i < e; ++i) entities[i].Draw(batches);
        }

        #endregion

        #region Save/Load
        public class Data : DataModel<PalmScannerSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, PalmScannerSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, PalmScannerSystem system)
            {
                LoadData(instances, game, system);
            }
        }
        #endregion
    }

    public class PalmScanner : GameObject, ISaveable
    {
        private GameSystem game;
        private Sprite mainframeSprite;
        private SpriteCollection resultSprites;
        private SpriteCollection idleSprites;
        private SpriteCollection processingSprites;

        private Vector2 position;
        private bool isProcessing;
        private Light light;
        private TimeTracker processingTimer;
        /// <summary>
        /// Holds the last value read from the filter input; 0 means no result, and once it is
        /// ULTIMATE_IMPERSONATION it is no longer refreshed.
        /// </summary>
        private PalmScannerResult result;
        private State enabledState, processingState;
        private Filter filter;

        SoundDescription negativeResultSound, positiveResultSound, processingSound;


        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new PalmScannerSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public State EnabledState { get { return enabledState; } }
        public State ProcessingState { get { return processingState; } }

        public override CircuitNode CircuitNode { get { return filter; } }

        /// <summary>
        /// Only a circuit object, so unlike the reader it takes no direct interaction.
        /// </summary>
        public PalmScanner()
            : base(Interface.CIRCUIT_OBJECT) { }

        /// <summary>
        /// Rebuilds the unsaved parts: a processing timer with duration 3, the sprites, a light at
        /// position (so position must be set first) and the three sound descriptions.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            processingTimer = new TimeTracker(game.Engine, 3);

            mainframeSprite = game.Engine.Sprites["Objects/palm_scanner"].Sprite;

            resultSprites = game.Engine.Sprites["Objects/palm_scanner_results"];
            idleSprites = game.Engine.Sprites["Objects/palm_scanner_idle"];
            processingSprites = game.Engine.Sprites["Objects/palm_scanner_processing"];

            light = game.Lighting.CreateLight(position, 120, 32, new Microsoft.Xna.Framework.Color(255, 0, 0), false, 0.3f);

            processingSound = game.SoundSystem.FindSoundDescription("sounds/palm_scanner/processing");
            negativeResultSound = game.SoundSystem.FindSoundDescription("sounds/palm_scanner/negative");
            positiveResultSound = game.SoundSystem.FindSoundDescription("sounds/palm_scanner/positive");
        }

        public PalmScanner Initialize(GameSystem game, Vector2 position, bool initState)
        {
            this.position = position;

            filter = game.Circuit.Filter(0, 0);
            enabledState = game.Circuit.State(initState);
            processingState = game.Circuit.State(false);

            // The first enabled Update replaces this with the filter input, so a scanner whose
            // input is 0 shows the idle animation rather than this result.
            result = PalmScannerResult.ALIEN;

            InitializeForLoad(game);

            return this;
        }

        public void Update()
        {
            // Written first from the previous frame's isProcessing, then raised to 1 below if
            // processing starts on this frame.
            processingState.SetState(isProcessing ? 1 : 0);
            if (enabledState.IsOn)
            {
                if (result != PalmScannerResult.ULTIMATE_IMPERSONATION)
                {
                    var oldResult = result;
                    result = (PalmScannerResult)(int)filter.Input;
                    // Only a change to a nonzero value starts processing. Input going from 0 to 2
                    // starts the timer and sound. Staying at 2 does not restart them. Dropping
                    // back to 0 clears result without processing.
                    if (result != oldResult && (int)result != 0)
                    {
                        processingTimer.Set();
                        isProcessing = true;
                        processingState.SetState(1);
                        game.SoundSystem.PlayOneShot(position, 1, processingSound);
                    }

                    // When processing ends, a non-ultimate result plays the negative sound and
                    // stops. An ultimate result plays the positive sound and keeps isProcessing,
                    // so the next frame takes the latched branch.
                    if (processingTimer.IsFinished && isProcessing)
                    {
                        if (result == PalmScannerResult.ULTIMATE_IMPERSONATION) game.SoundSystem.PlayOneShot(position, 1, positiveResultSound);
                        else
                        {
                            isProcessing = false;
                            game.SoundSystem.PlayOneShot(position, 1, negativeResultSound);
                        }
                    }
                }
                else
                {
                    // In the latched state the output is 0 until the timer finishes and 1 after.
                    // Checking Output == 0 before it is written limits this positive sound to the
                    // frame on which the output turns on.
                    isProcessing = true;
                    if (processingTimer.IsFinished && filter.Output == 0) game.SoundSystem.PlayOneShot(position, 1, positiveResultSound);
                    filter.Output = processingTimer.IsFinished ? 1 : 0;
                }
            }
            else
            {
                if (isProcessing)
                {
                    // Disabling ends any processing at once by finishing the timer; result is
                    // kept.
                    processingTimer.Finish();
                    isProcessing = false;
                }
            }
        }

        public void Draw(BatchManager batches)
        {
            // The housing is always drawn; the screen and light are drawn only while enabled.
            mainframeSprite.Draw(position);

            if (enabledState.IsOn)
            {
                if (processingTimer.IsFinished)
                {
                    if ((int)result == 0)
                    {
                        light.color = new Microsoft.Xna.Framework.Color(0, 255, 0);
                        // The idle frame advances once every 16 physics frames: frames 32–47 give
                        // index 2.
                        idleSprites[(game.Engine.CurrentPhysicsFrame >> 4)].Draw(position);
                    }
                    else
                    {
                        // Only the three named results set a colour; any other value keeps the
                        // colour left by an earlier draw.
                        switch (result)
                        {
                            case PalmScannerResult.ALIEN:
                                light.color = new Microsoft.Xna.Framework.Color(255, 0, 0);
                                break;
                            case PalmScannerResult.IMPERSONATION:
                                light.color = new Microsoft.Xna.Framework.Color(255, 120, 0);
                                break;
                            case PalmScannerResult.ULTIMATE_IMPERSONATION:
                                light.color = new Microsoft.Xna.Framework.Color(0, 255, 0);
                                break;
                        }

                        // Results start at sprite index 0 for value 1, so result 2 draws
                        // resultSprites[1].
                        resultSprites[(int)result - 1].Draw(position);
                    }
                }
                else // is processing
                {
                    light.color = new Microsoft.Xna.Framework.Color(0, 255, 0);
                    // Indexed by the raw physics frame, one sprite step per frame.
                    processingSprites[game.Engine.CurrentPhysicsFrame].Draw(position);
                }

                game.Lighting.DrawLight(light);
            }
        }

        #region Save/Load
        /// <summary>
        /// Unlike the reader, the scanner also saves isProcessing and result. The tracker that
        /// processingTimer's saved state belongs to is only created in InitializeForLoad.
        /// </summary>
        public class Data : DataModel<PalmScanner>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 position;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref processingState;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref enabledState;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref filter;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isProcessing;

            [BindData(DataBindMode.PRE_INIT)]
            public PalmScannerResult result;


            [BindData(DataBindMode.POST_INIT)]
            public global::Monster.SaveState.CopiedData.TimeTracker processingTimer;

            public override void OnSave(DataInstances instances, PalmScanner entity)
            {
                SaveData(instances, entity);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, PalmScanner entity)
            {
                LoadData(instances, game, entity);
            }
        }
        #endregion
    }
}
