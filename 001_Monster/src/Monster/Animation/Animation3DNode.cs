/*
 * Animation node that holds a single skeletal clip for Animation3DSystem. The system reads the
 * clip and transitionTime when it switches to this node, and it does the skeleton drawing itself.
 * The node's own draw overrides do nothing, it reports no skins and the default attachment, and
 * its Update only advances time and evaluates transition conditions.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Graphics3D;

namespace Monster.Animation
{
    public class Animation3DNode : AnimationState
    {
        public readonly AnimationClipData clip;
        /// <summary>
        /// Blend length that Animation3DSystem hands to skeleton.PlayNewAnimation whenever it
        /// switches to this node.
        /// </summary>
        public float transitionTime = 0.25f;
        
        /// <summary>
        /// Only the first clip is used; the base takes its duration.
        /// </summary>
        public Animation3DNode(GameSystem game, SkeletalAnimation skeletalAnimation, uint flags = 0, bool syncTimeScaleWithPrevious = false, bool syncTimeOffsetWithPrevious = false)
            : base(game, skeletalAnimation.clips[0].duration, flags, syncTimeScaleWithPrevious, syncTimeOffsetWithPrevious)
        {
            this.clip = skeletalAnimation.clips[0];
        }

        public override int Skin { get; set; }

        public override SpriteAttachment CurrentAttachment
        {
            get { return SpriteAttachment.Default; }
        }

        public override int MaxSkins
        {
            get { return 0; }
        }

        public override void Draw(BatchManager batches, Vector2 position, Vector2 direction, float scaleX, float scaleY)
        {
        }
        
        public override void Draw(BatchManager batches, Vector2 position, Vector2 direction, Color color, float scaleX, float scaleY)
        {
        }

        public override void DrawScissored(BatchManager batches, Vector2 position, Vector2 direction, Color color, FloatRect scissor, float scaleX, float scaleY)
        {
        }

        /// <summary>
        /// The skin argument is ignored; resetting only runs CleanUp.
        /// </summary>
        public override void Reset(int skin)
        {
            this.CleanUp();
        }

        public override void Update()
        {
            this.UpdateTime();
            this.CheckConditions();
        }
    }
}
