/*
 * Describes one outgoing edge of an animation state: a Condition to test and a rule for picking
 * the state to move to. The private constructors set the mode, and the static factories pair each
 * with either a caller's condition or one taken from AnimationSystem.
 * AnimationState.CheckConditions walks a state's connections in order, calls TestCondition with
 * that state, and on the first match asks Target for the next state.
 */
using System;
using Monster.Engine;

namespace Monster.Animation
{
    public class AnimationConnection
    {
        /// <summary>
        /// Receives the state that owns the connection, as CheckConditions passes it.
        /// </summary>
        public delegate bool Condition(AnimationState state);

        /// <summary>
        /// NEXT_STATE is listed first, so it is the default value 0, which the single-target
        /// constructor relies on.
        /// </summary>
        public enum AnimationConnectionMode
        {
            NEXT_STATE,
            CURRENT_STATE,
            RANDOM_STATE
        }

        private readonly Condition condition;
        private readonly AnimationConnectionMode mode;
        private readonly AnimationState[] targetStates;

        /// <summary>
        /// Returns to the previous state; targetStates stays null, and CURRENT_STATE never reads
        /// it.
        /// </summary>
        private AnimationConnection(Condition condition)
        {
            this.condition = condition;
            mode = AnimationConnectionMode.CURRENT_STATE;
        }

        /// <summary>
        /// Leaves mode at its default, NEXT_STATE.
        /// </summary>
        private AnimationConnection(AnimationState targetState, Condition condition)
        {
            targetStates = new[] { targetState };
            this.condition = condition;
        }

        private AnimationConnection(AnimationState[] targetStates, Condition condition)
        {
            this.targetStates = targetStates;
            this.condition = condition;
            mode = AnimationConnectionMode.RANDOM_STATE;
        }

        public AnimationState Target(AnimationState current)
        {
            switch (mode)
            {
                case AnimationConnectionMode.CURRENT_STATE:
                    // The state this one was entered from, which ChangeAnimationState sets after
                    // CleanUp clears it.
                    return current.previousState;
                case AnimationConnectionMode.NEXT_STATE:
                    return targetStates[0];
                case AnimationConnectionMode.RANDOM_STATE:
                    // Picks one entry of the array using the game's shared Random.
                    return targetStates.GetRandom(current.game.Random);
            }

            // Reached only if mode holds a value the enum does not name.
            return null;
        }

        public static AnimationConnection ReturnToPrevious(Condition condition)
        {
            return new AnimationConnection(condition);
        }

        /// <summary>
        /// Returns to the previous state once the condition that AnimationSystem builds from
        /// finalState holds.
        /// </summary>
        public static AnimationConnection SystemReturnToPrevious(AnimationState finalState)
        {
            return new AnimationConnection(AnimationSystem.CreateSystemHasEnded(finalState));
        }

        public static AnimationConnection ProceedTo(AnimationState state)
        {
            return new AnimationConnection(state, AnimationSystem.AnimationHasEndedCondition);
        }

        public static AnimationConnection SystemProceedTo(AnimationState finalState, AnimationState state)
        {
            return new AnimationConnection(state, AnimationSystem.CreateSystemHasEnded(finalState));
        }

        public static AnimationConnection ReversedProceedTo(AnimationState state)
        {
            return new AnimationConnection(state, AnimationSystem.ReversedAnimationHasEndedCondition);
        }

        public static AnimationConnection ProceedTo(AnimationState state, Condition condition)
        {
            return new AnimationConnection(state, condition);
        }

        public static AnimationConnection ProceedTo(AnimationState[] states)
        {
            return new AnimationConnection(states, AnimationSystem.AnimationHasEndedCondition);
        }
        
        public static AnimationConnection ReversedProceedTo(AnimationState[] states)
        {
            return new AnimationConnection(states, AnimationSystem.ReversedAnimationHasEndedCondition);
        }

        public static AnimationConnection ProceedTo(AnimationState[] states, Condition condition)
        {
            return new AnimationConnection(states, condition);
        }

        public bool TestCondition(AnimationState state)
        {
            return condition(state);
        }
    }
}
