using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Monster.Engine;
using Monster.Graphics;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace Monster.Animation
{
    /// <summary>
    /// The base for timed animation states. Time is kept in 100-ns ticks and signed for reverse
    /// play; progress is a value in [0, 1].
    /// </summary>
    public abstract class AnimationState
    {
        protected List<AnimationConnection> connections = new List<AnimationConnection>();

        public readonly GameSystem game;
        public AnimationTimeRepeatMode repeatMode;
        public double timeScale = 1d;
        public AnimationEventTimeline eventTimeline;
        /// <summary>
        /// The minimum seconds in a state before any connection is tested.
        /// </summary>
        public double stateChangeDelay = .1;
#if DEBUG
        /// <summary>
        /// Names the state for debugging (Door names its nodes and system).
        /// </summary>
        public string debugName;
#endif

        public bool isNewCycle, syncTimeScaleWithPrevious, syncTimeScaleWithNext, syncTimeOffsetWithPrevious,
                    syncTimeOffsetWithNext;

        public int cycles;
        public long ticks;
        /// <summary>
        /// Starts far in the past, so the delay counts as already elapsed until the first reset.
        /// </summary>
        public double startTime = long.MinValue / 10_000_000d;
        public uint flags;

        public AnimationState previousState;
        public AnimationState nextState;
        public abstract SpriteAttachment CurrentAttachment { get; }
        public abstract void Reset(int skin);
        public abstract int Skin { get; set; }
        public abstract int MaxSkins { get; }

        private double durationInSeconds;
        private long durationInTicks;
        private double invDurationInTicks;

        protected int timeOffsetSyncQuantization = 1;
        protected float invTimeOffsetSyncQuantization = 1f;

        public AnimationState(GameSystem game, double duration, uint flags = 0,
                              bool syncTimeScaleWithPrevious = false, bool syncTimeOffsetWithPrevious = false)
        {
            this.game = game;
            this.flags = flags;
            this.syncTimeScaleWithPrevious = syncTimeScaleWithPrevious;
            this.syncTimeOffsetWithPrevious = syncTimeOffsetWithPrevious;
            SetDuration(duration);
        }

        public void SetDuration(double duration)
        {
            durationInSeconds = duration;
            // At least one tick, so the inverse below never divides by zero.
            durationInTicks = Math.Max(1, (long) (duration * 10_000_000));
            invDurationInTicks = 1d / durationInTicks;
            nextCycleTicks = durationInTicks;
        }

        public double Duration => durationInSeconds;

        public virtual uint GetCombinedFlags()
        {
            return flags;
        }

        public bool IsFlagSet(uint flag)
        {
            return (GetCombinedFlags() & flag) != 0;
        }

        public virtual AnimationState Next => nextState;

        public abstract void Update();

        public abstract void Draw(BatchManager batches, Vector2 position, Vector2 direction,
                                  float scaleX, float scaleY);

        public abstract void Draw(BatchManager batches, Vector2 position, Vector2 direction, Microsoft.Xna.Framework.Color color,
                                  float scaleX, float scaleY);

        public abstract void DrawScissored(BatchManager batches, Vector2 position, Vector2 direction,
                                           Microsoft.Xna.Framework.Color color, FloatRect scissor, float scaleX,
                                           float scaleY);

        public virtual Vector2 CurrentPivot => Vector2.Zero;

        public virtual void CleanUp()
        {
            previousState = null;
            nextState = null;
            ResetTime();
        }

        public virtual AnimationState AddConnection(AnimationConnection connection)
        {
            connections.Add(connection);
            return this;
        }

        public virtual void Debug()
        {
        }

        public bool FinishedOneCycle
        {
            // Counted in either direction, since cycles is negative during reverse play.
            get { return isNewCycle && Math.Abs(cycles) >= 1; }
        }

        /// <summary>
        /// Clamps this state so it ends, then moves on to target, and returns target for chaining.
        /// </summary>
        public AnimationState ChainForward(AnimationState target)
        {
            repeatMode = AnimationTimeRepeatMode.CLAMP;
            AddConnection(AnimationConnection.ProceedTo(target, AnimationSystem.AnimationHasEndedCondition));
            return target;
        }

        public AnimationState ChainBackward(AnimationState target)
        {
            repeatMode = AnimationTimeRepeatMode.CLAMP;
            AddConnection(AnimationConnection.ProceedTo(target, AnimationSystem.ReversedAnimationHasEndedCondition));
            return target;
        }

        /// <summary>
        /// Links both ways: forward play proceeds to target, and reversed play of target returns
        /// here.
        /// </summary>
        public AnimationState Chain(AnimationState target)
        {
            repeatMode = AnimationTimeRepeatMode.CLAMP;
            target.AddConnection(AnimationConnection.ProceedTo(this, AnimationSystem.ReversedAnimationHasEnded));
            AddConnection(AnimationConnection.ProceedTo(target, AnimationSystem.AnimationHasEndedCondition));
            return target;
        }

        public AnimationState ChainEnd()
        {
            repeatMode = AnimationTimeRepeatMode.CLAMP;
            return this;
        }

        public void CopyTime(AnimationState state)
        {
            // Copies the other state's progress, not its seconds, then scales by this state's
            // duration.
            SetTime(Math.Abs(state.ticks) * state.invDurationInTicks);
        }

        public void SetProgress(double progress)
        {
            SetTime(progress);
        }

        public float GetProgress()
        {
            return (float) frameBasedPeriodTime;
        }

        public float GetProgress(float lerp)
        {
            return (float) (previousFrameBasedPeriodTime + (frameBasedPeriodTime - previousFrameBasedPeriodTime) * lerp);
        }

        /// <summary>
        /// Rounds up to the quantization step. Example: a step of 8 at 0.3 gives ceil(2.4)/8 =
        /// 0.375.
        /// </summary>
        private void SetTime(double seconds)
        {
            frameBasedPeriodTime = seconds;

            if (timeOffsetSyncQuantization != 1)
            {
                frameBasedPeriodTime = EngineMath.Clamp(
                    Math.Ceiling(frameBasedPeriodTime * timeOffsetSyncQuantization) *
                    invTimeOffsetSyncQuantization, -durationInSeconds, durationInSeconds);
            }

            previousFrameBasedPeriodTime = frameBasedPeriodTime;
            ticks = (long) (frameBasedPeriodTime * durationInTicks);
        }

        protected void SetQuantization(int num)
        {
            if (num != timeOffsetSyncQuantization)
            {
                timeOffsetSyncQuantization = num;
                invTimeOffsetSyncQuantization = 1f / num;
            }
        }

        protected void UpdateTime()
        {
            // A fixed step of 166666 ticks per update, about 1/60 s, scaled by timeScale.
            var ticksPerFrame = (long) (166666* timeScale);
            ticks += ticksPerFrame;

            var sign = Math.Sign(ticks);
            // The tick sign is opposite to the play direction: wrap by one duration and count back
            // one cycle.
            if (ticks * timeScale < 0)
            {
                cycles -= sign;
                ticks += ticks > 0 ? -durationInTicks : durationInTicks;
                isNewCycle = false;
                ComputePeriodTime();
            }

            if (Math.Abs(ticks) >= durationInTicks)
            {
                // Clamp holds at the end and raises isNewCycle only once per direction.
                if (repeatMode == AnimationTimeRepeatMode.CLAMP)
                {
                    ticks = durationInTicks * sign;
                    if (cycles != sign)
                    {
                        NewCycle();
                        cycles = sign;
                    }

                    previousFrameBasedPeriodTime = frameBasedPeriodTime;
                }
                else
                {
                    cycles += sign;
                    ticks -= durationInTicks * sign;
                    // Moves the previous value back by one period, so the lerp and events see
                    // continuous motion across the loop.
                    previousFrameBasedPeriodTime = frameBasedPeriodTime - sign;
                    NewCycle();
                }
            }
            else
            {
                isNewCycle = false;
                previousFrameBasedPeriodTime = frameBasedPeriodTime;
                ComputePeriodTime();
            }

            if (eventTimeline != null)
            {
                eventTimeline.Update(this, previousFrameBasedPeriodTime, frameBasedPeriodTime, timeScale);
            }
        }

        private void NewCycle()
        {
            isNewCycle = true;
            ComputePeriodTime();
        }

        private void ComputePeriodTime()
        {
            long ticksValue;
            // Negative ticks count back from the end of the period.
            if (ticks < 0)
                ticksValue = durationInTicks + ticks;
            else
                ticksValue = ticks;

            frameBasedPeriodTime = Math.Min(1d, Math.Max(0d, ticksValue * invDurationInTicks));
        }

        protected double frameBasedPeriodTime;
        protected double previousFrameBasedPeriodTime;
        private long nextCycleTicks;

        protected void ResetTime()
        {
            cycles = 0;
            ticks = 0;

            // Reverse play starts at progress 1.
            previousFrameBasedPeriodTime = frameBasedPeriodTime = timeScale > 0 ? 0 : 1;

            startTime = game.Engine.time;
            nextCycleTicks = durationInTicks;
            isNewCycle = false;
        }

        protected void CheckConditions()
        {
            // nextState holds only the result of this frame; the first connection that matches
            // wins.
            nextState = null;

            if (connections.Count > 0 && game.Engine.time - startTime >= stateChangeDelay)
            {
                for (int i = 0, end = connections.Count; i < end; i++)
                {
                    var connection = connections[i];
                    if (connection.TestCondition(this))
                    {
                        nextState = connection.Target(this);
                        break;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected static void ChangeAnimationState(AnimationState currentState, AnimationState previousState)
        {
            // The message reads currentState.GetType() while currentState is null.
            if (currentState == null)
                throw new Exception($"This animation system requires type {currentState.GetType()}");

            if (currentState.syncTimeScaleWithPrevious && previousState.syncTimeScaleWithNext)
            {
                currentState.timeScale = previousState.timeScale;
            }

            // Runs after the timeScale sync, since ResetTime picks the start progress from
            // timeScale's sign, and before CopyTime, which would otherwise be reset.
            currentState.CleanUp();

            if (currentState.syncTimeOffsetWithPrevious && previousState.syncTimeOffsetWithNext)
            {
                currentState.CopyTime(previousState);
            }

            currentState.previousState = previousState;
        }
    }
}
