using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Animation
{
    /// <summary>
    /// Handles getting all the things drawn in the right order based on states and other flags
    /// Manages what part of the animation is need to draw when
    /// </summary>
    public partial class AnimationSystem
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

        FrameUpdateInfoStorage storedFrameUpdateInfo;
        /// <summary>
        /// Tracks whether storedFrameUpdateInfo holds data for the current update, so the struct's
        /// own flags are not read before being stored.
        /// </summary>
        Boolean frameUpdateInfoHasBeenStored;
    }
}
