/*
 * Runs an interactive object that switches a circuit state on when a monster interacts with it,
 * either by touching its trigger body or through the impersonation-interaction hooks. Interact
 * does not switch the state at once: it hides the prompt and sets a timer whose length depends on
 * the animation type. Update switches the state on once that timer finishes. Update also compares
 * the state with prevState on every call; on a change it plays the activation sound and restarts
 * the animation, and drawing moves from the before sprite to the after sprite. Initialize must set
 * state, enabledState, settings and position before InitializeForLoad runs, because that method
 * reads all four.
 */
using System;
using Monster.Engine;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Scene;
using Monster.Sounds;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using static Monster.Scene.ObjectTypeOrder;

namespace Monster.Gameplay.Objects
{
    /*  Object that players can interact with */
    public class GenericInteraction : GameObject, ISaveable
    {
        private GameSystem game;

        /// <summary>
        /// Circuit state that gates interaction: while it is off, collisions and impersonation
        /// interactions are ignored and no prompt is shown.
        /// </summary>
        private State enabledState;
        /// <summary>
        /// Circuit state this object switches on. It is exposed as CircuitNode, and it selects
        /// which sprite, prompt token and animation are used.
        /// </summary>
        private State state;
        private GenericInteractionSettings settings;

        private LocToken interactionToken;
        private LocToken descriptionToken;

        private Vector2 position, scale, rotation;
        
        // local object graphics & physics
        private Body body;
        private SpriteCollection spriteBefore, spriteAfter;
        private SoundDescription activationSound;
        
        // state
        private bool isInteractionDefunct;
        /// <summary>
        /// Last seen value of state.IsOn. Update compares against it to detect any change, whether
        /// made by this object or elsewhere in the circuit.
        /// </summary>
        private bool prevState;
        // animation
        private int frame, frameAcc, maxFrames;
        /// <summary>
        /// isStateChanged marks an interaction that is waiting on stateChangeTimer.
        /// canDisplayPrompt is cleared for that wait and restored when the state turns on.
        /// </summary>
        private bool isStateChanged, canDisplayPrompt;
        private TimeTracker stateChangeTimer;

        // strategy pattern
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            GenericInteractionSystem system = new GenericInteractionSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public Vector2 Position => position;

        public State EnabledState => enabledState;

        public override CircuitNode CircuitNode => state;

        public GenericInteraction() : base(Interface.CIRCUIT_OBJECT | Interface.IMPERSONATION_INTERACTIVE) { }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            // initialize interaction prompts
            isInteractionDefunct = string.IsNullOrEmpty(settings.interaction);
            // A null or empty interaction string makes the object defunct: it gets no token, no
            // trigger body and no prompt, and Interact returns at once.
            interactionToken = !isInteractionDefunct ? LocToken.Create(settings.interaction) : LocToken.EMPTY;
            descriptionToken = !string.IsNullOrEmpty(settings.description) ? LocToken.Create(settings.description) : LocToken.EMPTY;

            // initialize scale and angle
            scale = new Vector2(settings.scaleX == 0 ? 1 : settings.scaleX, settings.scaleY == 0 ? 1 : settings.scaleY);
            // Zero scale components above fall back to 1, e.g. (0, 2) becomes (1, 2). The angle,
            // given in degrees, is turned into radians and stored as a unit direction vector, e.g.
            // 90 gives about (0, 1); DrawRotated takes this vector in place of an angle.
            rotation = new Vector2(MathF.Cos(settings.angle * 0.017453292f), MathF.Sin(settings.angle * 0.017453292f));

            // find sprite
            maxFrames = 1;
            // maxFrames becomes a frame count that cycles both sprite collections; it stays 1 when
            // neither sprite is set.
            if (settings.spriteBefore != null && settings.spriteBefore.Length > 0)
            {
                spriteBefore = game.Engine.Sprites[settings.spriteBefore];
                maxFrames = spriteBefore.Count;
            }
            if (settings.spriteAfter != null && settings.spriteAfter.Length > 0)
            {
                spriteAfter = game.Engine.Sprites[settings.spriteAfter];
                // Frames 3 and 4 give 12; drawing wraps the index by each collection's own
                // count.
                maxFrames = EngineMath.LCM(maxFrames, spriteAfter.Count);
            }

            // settings for play once sound
            if (settings.activationSound != null && settings.activationSound.Length > 0)
            {
                activationSound = game.SoundSystem.FindSoundDescription(settings.activationSound);
            }
            
            // initialize physics
            if (!isInteractionDefunct)
            {
                // Static trigger body with the configured radius at the object's position that
                // reacts only to BIOMASS. Its userData lets collision code find this object.
                body = new SinglePointBody(game.Physics, new PhysicalPoint(position, 1, 1, 1), settings.radius, 1, false, 1)
                {
                    collisionFlags = CollisionMask.INTERACTIVE,
                    collideWith = CollisionMask.BIOMASS,
                    sponge = 0,
                    repel = 0,
                    restitution = 0f,
                    IsDynamic = false,
                    userData = this
                };

                prevState = state.IsOn;
                // The body is activated only while the state is off, or when a description exists
                // so the description prompt stays available after activation.
                if (!prevState || (settings.description != null && settings.description.Length > 0))
                {
                    body.Activate();
                }

                // The handler is attached even when the body is left inactive.
                body.OnCollision += OnCollision;
            }

            // Starts at 0.5; Interact sets the delay for the configured animation before Update
            // checks the timer.
            stateChangeTimer = new TimeTracker(game.Engine, 0.5f);
            canDisplayPrompt = !isInteractionDefunct;
            frame = 0;
            frameAcc = 0;
        }

        /// <summary>
        /// Delay between an interaction and the state switching on, chosen per animation type, e.g.
        /// 1.5 for PICK_UP; any other type, NO_ANIMATION included, uses 0.5.
        /// </summary>
        private static float GetInteractionTime(InteractionAnimationType type)
        {
            switch (type)
            {
                case InteractionAnimationType.OPEN: return 0.35f;
                case InteractionAnimationType.PICK_UP: return 1.5f;
                case InteractionAnimationType.EXAMINE: return 2.0f;
                case InteractionAnimationType.PULL: return 3.0f;
                default: return 0.5f;
            }
        }

        void OnCollision(BodyCollision collision)
        {
            // Ignored while disabled or once the state is already on.
            if (!enabledState.IsOn || state.IsOn)
            {
                return;
            }

            // Only monster nodes trigger it. The monster's parent decides, through
            // WantsToPerformExternalInteraction, whether to take the interaction named by
            // interactionToken.
            if (collision.b.userData is MonsterNode node)
            {
                _ImpersonationInteractive_OnRecognizeInteraction();
                if (node.parent.WantsToPerformExternalInteraction(interactionToken, null))
                {
                    Interact(Vector2.Zero);
                }
            }
        }

        public GenericInteraction Initialize(GameSystem game, Vector2 position, GenericInteractionSettings settings)
        {
            // Both states are looked up in the circuit from the ids in settings, because
            // InitializeForLoad reads state.IsOn.
            this.state = game.Circuit.State(settings.initState);
            this.enabledState = game.Circuit.State(settings.initEnabled);
            this.settings = settings;
            this.position = position;
            InitializeForLoad(game);
            return this;
        }

        public void Update()
        {
            // Completes a pending interaction: after the delay the state is switched on and the
            // prompt may show again, now with the description token.
            if (!state.IsOn && isStateChanged && stateChangeTimer.IsFinished)
            {
                state.SetState(1f);
                isStateChanged = false;
                canDisplayPrompt = !isInteractionDefunct;
            }

            // logic in case of sprite switches
            if (prevState != state.IsOn)
            {
                if (activationSound != null)
                {
                    game.SoundSystem.PlayOneShot(position, 1f, activationSound);
                }

                // Recording the new value makes this block run once per change. The sound above
                // therefore plays for changes in either direction, including changes made
                // elsewhere in the circuit.
                prevState = state.IsOn;
                frameAcc = 0;
                frame = 0;
            }

            // animate only when a sprite is set
            if (spriteBefore != null || spriteAfter != null)
            {
                Animation();
            }
        }

        public void Draw(BatchManager batches)
        {
            // isForeground decides which of the two draw passes draws the sprites, so each object
            // is drawn in exactly one of them.
            if (!settings.isForeground)
            {
                DrawSprites(batches);
            }
        }

        public void DrawForeground(BatchManager batches)
        {
            if (settings.isForeground)
            {
                DrawSprites(batches);
            }
        }

        private void DrawSprites(BatchManager batches)
        {
            // When on, spriteAfter is shown; when off, spriteBefore. A missing collection draws
            // nothing. The shared frame is wrapped by each collection's own count.
            if (state.IsOn)
            {
                if (spriteAfter != null)
                {
                    // A zero angle uses the plain Draw; any other angle uses the precomputed
                    // rotation vector.
                    if (settings.angle != 0)
                    {
                        spriteAfter[frame % spriteAfter.Count].DrawRotated(position, rotation, Color.White, scale.X, scale.Y);
                    }
                    else
                    {
                        spriteAfter[frame % spriteAfter.Count].Draw(position, Color.White, scale.X, scale.Y);
                    }
                }
            }
            else
            {
                if (spriteBefore != null)
                {
                    if (settings.angle != 0)
                    {
                        spriteBefore[frame % spriteBefore.Count].DrawRotated(position, rotation, Color.White, scale.X, scale.Y);
                    }
                    else
                    {
                        spriteBefore[frame % spriteBefore.Count].Draw(position, Color.White, scale.X, scale.Y);
                    }
                }
            }
        }

        private void Animation()
        {
            // frameAcc counts Update calls. With frameDuration 4 the frame advances on every
            // fourth call and wraps at maxFrames, e.g. through 0 to 11 for counts 3 and 4.
            frameAcc++;
            if (frameAcc >= settings.frameDuration)
            {
                frame = (frame + 1) % maxFrames;
                frameAcc = 0;
            }
        }

        /// <summary>
        /// The prompt shows only for a non-defunct, enabled object that is not waiting on its
        /// delay.
        /// </summary>
        public override bool _ImpersonationInteractive_CanDisplayPrompt => canDisplayPrompt && enabledState.IsOn;

        /// <summary>
        /// Before activation the configured animation is requested; once the state is on, none.
        /// </summary>
        public override InteractionAnimationType _ImpersonationInteractive_Animation => !state.IsOn ? settings.animationType : InteractionAnimationType.NO_ANIMATION;

        /// <summary>
        /// Before activation the prompt offers the interaction text. Afterwards it offers the
        /// description, which is LocToken.EMPTY when no description is set.
        /// </summary>
        public override LocToken _ImpersonationInteractive_InteractionToken => !state.IsOn ? interactionToken : descriptionToken;

        public override void _ImpersonationInteractive_OnRecognizeInteraction()
        {
            _ = enabledState.IsOn;
        }

        public override void _ImpersonationInteractive_OnImpersonationInteraction(GameObject interacting, Vector2 direction)
        {
            // Same gate as OnCollision: a disabled or already-on object ignores the interaction.
            if (!enabledState.IsOn || state.IsOn)
            {
                return;
            }

            Interact(direction);
        }

        public void Interact(Vector2 direction)
        {
            // A defunct object has no body, so returning here also keeps the body call below from
            // running.
            if (isInteractionDefunct)
            {
                return;
            }

            isStateChanged = true;
            canDisplayPrompt = false;

            // Taking based on interaction timer only
            stateChangeTimer.Set(GetInteractionTime(settings.animationType));

            // Without a description the trigger body is removed. This matches InitializeForLoad,
            // which keeps the body active after activation only when a description exists.
            if (settings.description == null || settings.description.Length == 0)
            {
                body.RemoveReferences();
            }
        }

        /// <summary>
        /// Save model: settings and position are stored as values, and the two circuit states as
        /// references.
        /// </summary>
        public class Data : DataModel<GenericInteraction>
        {
            /// <summary>
            /// Save order of each field below.
            /// </summary>
            private enum GenericInteractionFields : ushort { SETTINGS = 20, POSITION = 21, ENABLED_STATE = 22, STATE = 23 }

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GenericInteractionFields.SETTINGS)]
            public GenericInteractionSettings settings;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GenericInteractionFields.POSITION)]
            public Vector2 position;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GenericInteractionFields.ENABLED_STATE)]
            public Ref enabledState;

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GenericInteractionFields.STATE)]
            public Ref state;

            public override void OnSave(DataInstances instances, GenericInteraction entity)
            {
                SaveData(instances, entity);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, GenericInteraction entity)
            {
                LoadData(instances, game, entity);
            }
        }
    }
}
