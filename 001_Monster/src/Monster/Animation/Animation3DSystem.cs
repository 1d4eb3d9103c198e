/*
 * Drives a skinned 3D model from a graph of Animation3DNode states. Each Update advances the
 * active node, follows its Next links until one settles, and tells the AnimatedSkeleton to blend
 * into the clip of the node it ends on. Drawing and bounds queries first turn the node's progress
 * and the batch clock into a clip time for the skeleton, then pass position and an orientation
 * quaternion to it. The root node is the state restored by CleanUp and Reset, and isInvalid stops
 * all further updates once a state loop is detected.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Graphics3D;

namespace Monster.Animation
{
    public class Animation3DSystem : AnimationState
    {
        private readonly Animation3DNode rootState;
        private Animation3DNode currentState;

        public readonly AnimatedSkeleton skeleton;

        private double animationStartTime;

        private bool isInvalid;

        /// <summary>
        /// The second base argument is the duration, here 1. The constructor ends with Reset(0),
        /// which puts the root state in place and starts its clip on the skeleton.
        /// </summary>
        public Animation3DSystem(GameSystem game, RiggedModel model, Animation3DNode root)
            : base(game, 1)
        {
            currentState = rootState = root;
            skeleton = new AnimatedSkeleton(model);
            Reset(0);
        }

        public AnimationState CurrentState
        {
            get { return currentState; }
            // Assigning the state that is already current does nothing. Otherwise the skeleton
            // starts blending into the new clip at the current engine time, the new node is
            // cleaned up, and only then is its previousState pointed at the node being left.
            set
            {
                if (value != currentState)
                {
                    var previousState = currentState;
                    currentState = (Animation3DNode)value;
                    if (currentState == null)
                    {
                        throw new Exception("Animation3DSystem doesn't support anything besides Animation3DNode.");
                    }

                    skeleton.PlayNewAnimation(currentState.clip, game.Engine.time, currentState.transitionTime);
                    currentState.CleanUp();
                    currentState.previousState = previousState;
                }
            }
        }

        public override int Skin { get; set; }

        public override SpriteAttachment CurrentAttachment
        {
            get { return currentState.CurrentAttachment; }
        }

        public override uint GetCombinedFlags()
        {
            if (currentState != null)
            {
                // Flags of the system and of the active node are ORed, e.g. 0b01 | 0b10 gives
                // 0b11.
                return this.flags | currentState.GetCombinedFlags();
            }

            return this.flags;
        }

        public override int MaxSkins
        {
            get { return 0; }
        }

        /// <summary>
        /// Sets the reference point that ProcessAnimation subtracts from batches.time.
        /// </summary>
        public void SetAnimationStartTime(double time)
        {
            animationStartTime = time;
        }

        public override void Reset(int skin)
        {
            // CleanUp has already put rootState back as current, so the skin reset goes to the
            // root node.
            CleanUp();
            currentState.Reset(skin);
        }

        public override void CleanUp()
        {
            base.CleanUp();

            // Skin is forced to 0 here, so the skin passed to Reset does not reach this property.
            Skin = 0;
            currentState = rootState;
            skeleton.PlayNewAnimation(currentState.clip, game.Engine.time, currentState.transitionTime);
            rootState.CleanUp();
        }

        public override void Update()
        {
            // Once a state loop has been flagged, nothing in this class clears the flag, so the
            // system stays frozen from then on.
            if (isInvalid)
            {
                return;
            }

            UpdateTime();
            CheckConditions();

            var previousState = currentState;
            // Only the final node of a chain of transitions gets PlayNewAnimation; intermediate
            // nodes passed through in the same frame are never started on the skeleton.
            ManageSystemState(ref currentState, ref isInvalid);
            if (previousState != currentState)
            {
                skeleton.PlayNewAnimation(currentState.clip, game.Engine.time, currentState.transitionTime);
            }
        }

        /// <summary>
        /// Updates the active node and, while it names a Next state, moves to that state and
        /// updates again, so several transitions can happen in one frame.
        /// </summary>
        private static void ManageSystemState(ref Animation3DNode currentState, ref bool isInvalid)
        {
            var safetyCounter = 0;
            while (true)
            {
                currentState.Update();
                if (currentState.Next != null)
                {
                    var prevState = currentState;
                    currentState = currentState.Next as Animation3DNode;
                    ChangeAnimationState(currentState, prevState);
                    // The post-increment lets 1000 transitions continue. On the 1001st the counter
                    // reads 1000, the move has already happened, the system is flagged invalid and
                    // the loop ends.
                    if (safetyCounter++ < 1000)
                    {
                        continue;
                    }

                    isInvalid = true;
                    Out.Error("Animation system encountered a circular state change loop. Please fix the animation design.");
                }

                break;
            }
        }

        public AABB ComputeAnimationAABB(BatchManager batches, Vector2 position, float screenAngle, float platformAngle, List<Vector2> points = null)
        {
            var orientation = Quaternion.CreateFromAxisAngle(Vector3.Backward, screenAngle)
                            * Quaternion.CreateFromAxisAngle(Vector3.Up, platformAngle);
            var pos = new Vector3(position.X, position.Y, 0);

            // The pose is computed first so the box matches what Draw would show for the same
            // batch.
            ProcessAnimation(batches);

            return skeleton.ComputeAnimationAABB(Skin, batches.Matrix, pos, orientation, points);
        }

        public override void Draw(BatchManager batches, Vector2 position, Vector2 direction, float scaleX = 1, float scaleY = 1)
        {
            Draw(batches, position, direction, Color.White);
        }

        public override void Draw(BatchManager batches, Vector2 position, Vector2 direction, Color color, float scaleX = 1, float scaleY = 1)
        {
            Draw(batches, position, direction, color);
        }
        
        public override void DrawScissored(BatchManager batches, Vector2 position, Vector2 direction, Color color, FloatRect scissor, float scaleX = 1, float scaleY = 1)
        {
            Draw(batches, position, direction, color);
        }
        
        public void Draw(BatchManager batches, Vector2 position, Vector2 direction, Color color)
        {
            // Angle of the direction vector about Vector3.Forward, e.g. direction (0, 1) gives
            // π/2. Forward points the opposite way to the Backward axis used for screenAngle, so
            // equal angles turn in opposite senses.
            var rotation = Quaternion.CreateFromAxisAngle(Vector3.Forward, MathF.Atan2(direction.Y, direction.X));
            Draw(batches, new Vector3(position.X, position.Y, 0), rotation, color);
        }

        public void Draw(BatchManager batches, Vector2 position, float screenAngle, float platformAngle, Color color)
        {
            var orientation = Quaternion.CreateFromAxisAngle(Vector3.Backward, screenAngle)
                            * Quaternion.CreateFromAxisAngle(Vector3.Up, platformAngle);
            Draw(batches, new Vector3(position.X, position.Y, 0), orientation, color);
        }
        
        public void Draw(BatchManager batches, Vector3 position, Quaternion rotation, Color color)
        {
            ProcessAnimation(batches);
            skeleton.Draw(Skin, batches.Matrix, position, rotation, color);
        }

        public override void Debug()
        {
            currentState.Debug();
        }

        private void ProcessAnimation(BatchManager batches)
        {
            // For whole cycles, adding Duration and |cycles × Duration| leaves the remainder
            // unchanged for non-negative sums, and it keeps the result from going negative when
            // progress is slightly below zero, since % keeps the dividend's sign. E.g. Duration 2,
            // cycles 3, progress 0.5: (2 + 6 + 0.5) % 2 = 0.5.
            var cycleDuration = (currentState.Duration + Math.Abs(currentState.cycles * currentState.Duration) + currentState.GetProgress()) % currentState.Duration;
            // Time since SetAnimationStartTime, measured on the batch clock rather than the engine
            // clock.
            var currentAnimationTime = (batches.time - animationStartTime);
            skeleton.ComputeAnimation(cycleDuration, currentAnimationTime);
        }
    }
}
