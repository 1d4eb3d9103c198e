using System;
using Microsoft.Xna.Framework;
using Monster.Files;
using Monster.Animation.AnimationConnections;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Animation
{
    /// <summary>
    /// Handles getting all the things drawn in the right order based on states and other flags
    /// Manages what part of the animation is need to draw when
    /// </summary>
    public partial class AnimationSystem : Serialization
    {
        /// <summary>
        /// Events for when they occur
        /// </summary>
        public event EventHandler AnimationFirstFrameEvent;

        /// <summary>
        /// Stuff saved per frame
        /// </summary>
        struct FrameUpdateInfoStorage
        {
            /// <summary>
            /// Whether the firstframe variable has been set for this update call
            /// </summary>
            public Boolean FirstFrameSet;

            /// <summary>
            /// Whether the animation state is the firstframe
            /// </summary>
            public Boolean FirstFrame;
        }

        //Input
        public static readonly AnimationHasEnded AnimationHasEndedCondition;
        /// <summary>
        /// Exposed read-only to scripts through get_ReversedAnimationHasEndedCondition, next to
        /// AnimationHasEndedCondition.
        /// </summary>
        public static readonly ReversedAnimationHasEnded ReversedAnimationHasEndedCondition;

        /// <summary>
        /// Kept inside 0..maxSkins-1 by the Skin setter when the value set is zero or positive.
        /// </summary>
        Int32 currentSkin;

        FrameUpdateInfoStorage storedFrameUpdateInfo;
        /// <summary>
        /// Tracks whether storedFrameUpdateInfo holds data for the current update, so the struct's
        /// own flags are not read before being stored.
        /// </summary>
        Boolean frameUpdateInfoHasBeenStored;

        /// <summary>
        /// Binds a single state but will still check conditions
        /// </summary>
        public AnimationState CurrentState
        {
            get
            {
                return currentState;
            }
            set
            {
                // With no create-and-block condition the transition is given an explicit 4 as its
                // last argument; otherwise the overload's default is used.
                if (havingCreateAndBlockCondition == false)
                {
                    // Setting a state does not replace currentState directly; it goes through a
                    // temporary transition, so the getter can still return the old state until
                    // that completes.
                    setUpManager.TransitionToTempState(system, value, 4);
                }
                else
                {
                    setUpManager.TransitionToTempState(system, value);   
                }
            }
        }

        /// <summary>
        /// Draws to the selected skin
        /// </summary>
        public int Skin
        {
            get
            {
                return currentSkin;
            }
            set
            {
                // Wraps the index around the skin count, e.g. 5 with 3 skins gives 2. A negative
                // value stays negative under C# %, and a maxSkins of 0 throws
                // DivideByZeroException.
                currentSkin = value % maxSkins;
            }
        }
        
        /// <summary>
        /// Gets the current pivot of this animation system e.g. center of the bitmap
        /// </summary>
        public Vector2 CurrentPivot
        {
            get
            {
                // Worked out again from currentState on every read, so it follows state changes
                // without caching.
                return GetPivot(currentState);
            }
        }

        /// <summary>
        /// Gets the current attachment relative to the pivot
        /// </summary>
        public Attachment CurrentAttachment
        {
            get
            {
                return GetAttachment(currentState);
            }
        }

        /// <summary>
        /// Gets the total amount of skins this object has
        /// </summary>
        public int MaxSkins
        {
            get
            {
                return maxSkins;
            }
        }
    }
}
