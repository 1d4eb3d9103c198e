/*
 * Runs a palm reader wall object. PalmReaderSystem keeps every PalmReader added to it and calls
 * each one's Update and Draw in list order. A reader accepts an interaction only while it is idle,
 * enabled and its filter input is off. When it does, it writes a value from 1 to 3 to its filter
 * output, chosen by who interacted, and restarts its reset timer. Each Update clears that output
 * and returns the reader to idle once the timer finishes. Update also toggles the body's
 * INTERACTIVE flag so the body is grabbable only when an interaction would be accepted.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;

namespace Monster.Gameplay.Objects
{
    public class PalmReaderSystem : ObjectSystem<PalmReader>, ISaveable
    {
        protected readonly System.Collections.Generic.List<PalmReader> entities = new System.Collections.Generic.List<PalmReader>();

        protected override int EntitiesCount { get { return entities.Count; } }

        #region Init

        public PalmReaderSystem()
            : base(ObjectTypeOrder.PALM_READER, 0)
        {
            // Puts the system on the UPDATE and BG1 layers under the palm reader type order;
            // Update and DrawBackground1 below are the matching per-reader loops.
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.PALM_READER);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.PALM_READER);
        }

        public override void InitializeForLoad(GameSystem game)
        {
            
        }

        public override void Add(PalmReader obj)
        {
            entities.Add(obj);
        }

        #endregion
        #region Update

        public override void Update()
        {
            // The count is read once before looping, so a reader added during this pass is first
            // updated on the next pass.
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
        public class Data : DataModel<PalmReaderSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, PalmReaderSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, PalmReaderSystem system)
            {
                LoadData(instances, game, system);
            }
        }
        #endregion
    }

    public class PalmReader : GameObject, ISaveable
    {
        private GameSystem game;
        private Light readerLight;
        private SpriteCollection readerSprite;

        private Vector2 position;
        private TimeTracker resetTimer;
        private SinglePointBody interactiveBody;
        private State enabledState;
        private bool isIdle;
        private Filter filter;

        /// <summary>
        /// Returns a new, empty system for any subtype; the subtype argument is not read.
        /// </summary>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new PalmReaderSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public CircuitNode EnabledState { get { return enabledState; } }

        /// <summary>
        /// The filter is the reader's circuit link: while its input is on, interaction is blocked,
        /// and its output holds the value written by the last interaction.
        /// </summary>
        public override CircuitNode CircuitNode { get { return filter; } }

        public PalmReader()
            : base(Interface.CIRCUIT_OBJECT | Interface.INTERACTIVE | Interface.IMPERSONATION_INTERACTIVE) { }

        /// <summary>
        /// Rebuilds the parts that are not saved: the sprite, the timer, the interactive body and
        /// the light. The body and light are placed at the current position, so position must
        /// already be set. The body is a static point of radius 16 that collides with nothing and
        /// carries this reader as userData.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            readerSprite = game.Engine.Sprites["Objects/palm_scanner_reader"];

            resetTimer = new TimeTracker(game.Engine, 3f);
            
            interactiveBody = new SinglePointBody(game.Physics,
                // Collision point
                new PhysicalPoint(position),
                // The radius of this point's movement;
                16,
                // Influence
                1,
                // Collision behavior (dynamic, etc.)
                false, 1)
            {
                collisionFlags = CollisionMask.INTERACTIVE,
                collideWith = CollisionMask.NONE,
                grabImportance = GrabPriority.PROGRAMMED_OBJECT,
                sponge = 0,
                repel = 0,
                restitution = 0,
                IsDynamic = false,
                userData = this
            };

            readerLight = game.Lighting.CreateLight(position, 48, 32, new Microsoft.Xna.Framework.Color(0, 255, 0), false, 0.2f);
            interactiveBody.Activate();
        }

        /// <summary>
        /// Fresh placement sets position first, then creates a filter and an enabled-state node
        /// seeded from initState, then runs InitializeForLoad; it returns this for chaining.
        /// </summary>
        public PalmReader Initialize(GameSystem game, Vector2 position, bool initState)
        {
            this.position = position;

            filter = game.Circuit.Filter(0, 0);
            enabledState = game.Circuit.State(initState);

            InitializeForLoad(game);

            return this;
        }

        public void Update()
        {
            // While the input is on, the timer restarts every frame, so it can only finish after
            // the input has stayed off for the full duration of 3.
            if (filter.IsInputOn) resetTimer.Set();

            // Runs on every frame after the timer finishes, so the output stays at 0 until the
            // next interaction.
            if (resetTimer.IsFinished)
            {
                filter.Output = 0;
                isIdle = true;
            }

            // Same gate as _Interactive_CanInteract except for the finished-timer check; while the
            // timer runs, isIdle is false anyway, so the flag stays cleared.
            if (isIdle && enabledState.IsOn && !filter.IsInputOn) interactiveBody.collisionFlags |= CollisionMask.INTERACTIVE;
            else interactiveBody.collisionFlags &= ~CollisionMask.INTERACTIVE;
        }

        public void Draw(BatchManager batches)
        {
            if (resetTimer.IsFinished && enabledState.IsOn)
            {
                // Switches between frames 0 and 1 every 8 physics frames: frames 0–7 give (f>>3)&1
                // = 0, frames 8–15 give 1, and frame 16 gives 0 again.
                readerSprite[(game.Engine.CurrentPhysicsFrame >> 3) & 1].Draw(position, Microsoft.Xna.Framework.Color.White);
                game.Lighting.DrawLight(readerLight);
            }
            else
            {
                // Frame 2 is shown, without the light, while the timer runs or the reader is
                // disabled.
                readerSprite[2].Draw(position, Microsoft.Xna.Framework.Color.White);
            }
        }

        #region Interaction Implementation
        #region Impersonation Interactive
        public override InteractionAnimationType _ImpersonationInteractive_Animation { get { return InteractionAnimationType.OPEN; } }

        public override bool _ImpersonationInteractive_CanDisplayPrompt { get { return _Interactive_CanInteract; } }

        public override LocToken _ImpersonationInteractive_InteractionToken
        { get { return PlayerLocalization.INTERACTION_UNSPECIFIED; } }

        public override void _ImpersonationInteractive_OnImpersonationInteraction(GameObject interacting, Vector2 direction)
        {
            // Rejects the call under the same conditions that hide the prompt.
            if (!_Interactive_CanInteract) return;

            var asHuman = interacting as Human;
            if (asHuman != null)
            {
                if (asHuman._HasBrain_Brain.IsBeingImpersonated)
                {
                    // An impersonated human gives 2, or 3 when the IMPERSONATION skill level is
                    // above 1. For example, skill level 1 fails 1 > 1 and gives output 2.
                    if (game.Level.Players.GetSkillLevels(MonsterClass.NONE).GetSkillLevel(SkillUpgradeType.IMPERSONATION) > 1) filter.Output = 3;
                    else filter.Output = 2;
                }
                else filter.Output = 3;
            }
            else filter.Output = 1;

            // Leaving idle and restarting the timer holds the output until the timer ends and
            // Update clears it; _Interactive_CanInteract is false meanwhile.
            isIdle = false;
            resetTimer.Set();
        }

        public override void _ImpersonationInteractive_OnRecognizeInteraction() { }
        #endregion

        #region Generic Interactive

        public override bool _Interactive_CanInteract { get { return isIdle && enabledState.IsOn && resetTimer.IsFinished && !filter.IsInputOn; } }

        public override bool _Interactive_CanInteractWithCobweb { get { return false; } }

        public override bool _Interactive_DisablesCloak { get { return false; } }

        public override void _Interactive_OnStartInteraction(MonsterNode node, Body own)
        {
            // A direct interaction takes the same path, with the node as the interacting object,
            // so unless it is a Human it yields 1.
            _ImpersonationInteractive_OnImpersonationInteraction(node, Vector2.Zero);
        }

        public override void _Interactive_OnStopInteraction(MonsterNode node, Body own) { }

        // return any body that should replace this interactive body
        public override Body _Interactive_OnContinueInteraction(MonsterNode node, Body own, Vector2 force, out bool forceRelease)
        {
            forceRelease = false;
            // Keeps the same body and never forces a release.
            return interactiveBody;
        }
        #endregion
        #endregion

        #region Save/Load
        /// <summary>
        /// InitializeForLoad reads position, and the filter and enabled-state nodes are referenced;
        /// the tracker that resetTimer's saved state belongs to is only created in
        /// InitializeForLoad.
        /// </summary>
        public class Data : DataModel<PalmReader>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 position;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref filter;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref enabledState;

            [BindData(DataBindMode.POST_INIT)]
            public global::Monster.SaveState.CopiedData.TimeTracker resetTimer;

            public override void OnSave(DataInstances instances, PalmReader entity)
            {
                SaveData(instances, entity);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, PalmReader entity)
            {
                LoadData(instances, game, entity);
            }
        }
        #endregion
    }
}
