using Microsoft.Xna.Framework;
using Monster.Animation.Curves;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Animation
{
    /// <summary>
    /// A state machine that is itself a state, so systems can nest: it forwards update, draw, skin
    /// and flag queries to whichever child state is current.
    /// </summary>
    public partial class AnimationSystem : AnimationState
    {
#if DEBUG
        public void SetDebugName(string name)
        {
            debugName = name;
        }
#endif
        public static readonly AnimationConnection.Condition AnimationHasEndedCondition = AnimationHasEnded;
        public static readonly AnimationConnection.Condition ReversedAnimationHasEndedCondition = ReversedAnimationHasEnded;
        
        private readonly AnimationState rootState;
        private AnimationState currentState;
        private bool isInvalid;
        
        private int currentSkin;
        
        /// <summary>
        /// cycles counts completed passes; one full forward pass makes it 1, while a reversed pass
        /// counts down and ends at -1.
        /// </summary>
        public static bool AnimationHasEnded(AnimationState s)
        {
            return s.cycles >= 1;
        }
        
        public static bool ReversedAnimationHasEnded(AnimationState s)
        {
            return s.cycles <= -1;
        }

        public static AnimationConnection.Condition CreateSystemHasEnded(AnimationState finalState)
        {
            // The returned condition casts its argument to AnimationSystem, so it may only be
            // attached to a connection whose owner is an AnimationSystem.
            return t =>
            {
                t = ((AnimationSystem) t).CurrentState;
                return t == finalState && t.cycles >= 1;
            };
        }

        /// <summary>
        /// The returned condition ignores its argument and reads parent instead, so it can be
        /// attached to any state.
        /// </summary>
        public static AnimationConnection.Condition CreateChainEndTest(AnimationSystem parent, AnimationState state)
        {
            return s =>
            {
                return parent.CurrentState == state && state.cycles >= 1;
            };
        }

        public static AnimationSystem CreateForwardChainSystem(Engine.GameSystem system, out AnimationConnection.Condition endTest, params AnimationState[] states)
        {
            var chain = new AnimationSystem(system, states[0]);
            // Links each state to its successor; the last one gets no forward link here. An empty
            // states array throws at states[0].
            for (var i = 0; i < states.Length - 1; i++)
            {
                states[i].ChainForward(states[i + 1]);
            }
            // The end test watches the state returned by ChainEnd on the last element, not that
            // element itself, so a chain can end on a state further along.
            endTest = CreateChainEndTest(chain, states[states.Length - 1].ChainEnd());
            return chain;
        }

        public AnimationSystem(Engine.GameSystem game, AnimationState root, float duration = 1.0f) : base(game, duration)
        {
            currentState = rootState = root;
            Reset();
        }

        public AnimationState CurrentState
        {
            get { return currentState; }
            // Assigning the state already current does nothing, so it is not cleaned up mid-play.
            // A new state is cleaned up before its previousState is set, so that link survives the
            // clean-up.
            set
            {
                if (value == currentState)
                {
                    return;
                }
                var previous = currentState;
                currentState = value;
                currentState.CleanUp();
                currentState.previousState = previous;
            }
        }

        public override int Skin
        {
            get => currentSkin;
            // The skin is stored as well as passed on, because the current state is replaced on
            // transitions.
            set
            {
                currentSkin = value;
                currentState.Skin = value;
            }
        }

        /// Gets the flags for the animation, as well as for the current animation
        public override uint GetCombinedFlags()
        {
            // With no current state only this system's own flags are returned.
            return currentState != null ? flags | currentState.GetCombinedFlags() : flags;
        }

        public override Vector2 CurrentPivot => currentState.CurrentPivot;

        public override SpriteAttachment CurrentAttachment => currentState.CurrentAttachment;

        public override int MaxSkins => currentState.MaxSkins;

        /// <summary>
        /// CleanUp must come first: it puts currentState back to rootState, so the skin is applied
        /// to the root and not to the state that was last playing.
        /// </summary>
        public override void Reset(int skin = 0)
        {
            CleanUp();
            currentState.Reset(skin);
        }

        public override void CleanUp()
        {
            base.CleanUp();
            currentState = rootState;
            rootState.CleanUp();
        }

        /// <summary>
        /// Once a loop has been detected the system stays frozen; both Update and Draw return early
        /// from then on, and this method never clears isInvalid.
        /// </summary>
        public override void Update()
        {
            if (isInvalid)
            {
                return;
            }
            // Time advances and conditions are checked before child states update, so transitions
            // raised this frame are followed in the same frame.
            UpdateTime();
            CheckConditions();
            ManageSystemState(ref currentState, ref isInvalid);
        }
        
        /// <summary>
        /// Follows Next links within one frame until a state stays put. After more than a thousand
        /// hops the chain is taken to be circular, and the system is marked invalid rather than
        /// hanging the frame.
        /// </summary>
        private static void ManageSystemState(ref AnimationState currentState, ref bool isInvalid)
        {
            var infloop = 0;
            do
            {
                currentState.Update();
                if (currentState.Next == null)
                {
                    return;
                }

                var previousState = currentState;
                currentState = currentState.Next;
                ChangeAnimationState(currentState, previousState);
                // Post-increment means the check passes on hops 0 through 1000, so up to 1001
                // changes happen before giving up.
                if (infloop++ >= 1000)
                {
                    isInvalid = true;
                    Out.Error("Animation system encountered a circular state change loop. Please fix the animation design.");
                    return;
                }
            } while (true);
        }

        /// <summary>
        /// Each skin overload sets Skin on the system, and so on the current state, before drawing;
        /// the skin stays set after the call.
        /// </summary>
        public void Draw(int skin, BatchManager batches, Vector2 position, float scaleX = 1, float scaleY = 1)
        {
            Skin = skin;
            Draw(batches, position, Vector2.UnitX, scaleX, scaleY);
        }

        public void Draw(int skin, BatchManager batches, Vector2 position, Vector2 direction, float scaleX = 1, float scaleY = 1)
        {
            Skin = skin;
            Draw(batches, position, direction, scaleX, scaleY);
        }

        public void Draw(int skin, BatchManager batches, Vector2 position, Color color, float scaleX = 1, float scaleY = 1)
        {
            Skin = skin;
            Draw(batches, position, Vector2.UnitX, color, scaleX, scaleY);
        }

        public void Draw(int skin, BatchManager batches, Vector2 position, Vector2 direction, Color color, float scaleX = 1, float scaleY = 1)
        {
            Skin = skin;
            Draw(batches, position, direction, color, scaleX, scaleY);
        }

        /// <summary>
        /// A direction of UnitX draws the sprite unrotated, facing right.
        /// </summary>
        public void Draw(BatchManager batches, Vector2 position, float scaleX = 1, float scaleY = 1)
        {
            Draw(batches, position, Vector2.UnitX, scaleX, scaleY);
        }

        public override void Draw(BatchManager batches, Vector2 position, Vector2 direction, float scaleX = 1, float scaleY = 1)
        {
            if (isInvalid)
            {
                return;
            }
            currentState.Draw(batches, position, direction, scaleX, scaleY);
        }

        public override void Draw(BatchManager batches, Vector2 position, Vector2 direction, Color color, float scaleX = 1, float scaleY = 1)
        {
            if (isInvalid)
            {
                return;
            }
            currentState.Draw(batches, position, direction, color, scaleX, scaleY);
        }
        
        public override void DrawScissored(BatchManager batches, Vector2 position, Vector2 direction, Color color, FloatRect scissor, float scaleX = 1, float scaleY = 1)
        {
            if (isInvalid)
            {
                return;
            }
            currentState.DrawScissored(batches, position, direction, color, scissor, scaleX, scaleY);
        }

        public override void Debug()
        {
            currentState.Debug();
        }
    }
}
