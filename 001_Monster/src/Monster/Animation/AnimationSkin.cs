/*
 * Draws one skin of an AnimationNode. Both draw methods first run ComputeAnimation, which picks
 * the sprite for the node's normalized time and builds offset and scale, fading in over the
 * previous node's same-index skin. They then draw the sprite rotated or clipped by a scissor.
 * currentOffset and currentScale keep the results for the next node's fade.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Animation
{
    public class AnimationSkin
    {
        public bool areSpritesBackwards;

        public SpriteCollection sprites;
        public Sprite singleSprite;

        public Vector2 currentOffset = Vector2.Zero;
        public Vector2 currentScale = Vector2.One;

        public AnimationCurve<AnimationState, Vector2> offsetCurve;
        public AnimationCurve<AnimationState, Vector2> scaleCurve;

        public Sprite currentSprite;

        public void Draw(AnimationNode node, BatchManager batches, AnimationData data, bool scaleOffsets = false)
        {
            AnimationState state = node;
            ComputeAnimation(batches.time, node, data, state);

            if (currentSprite != null)
            {
                if (node.isMultichannel)
                {
                    // Passed by ref, so the sprite can change the color used for this draw.
                    currentSprite.GetMultichannelColor(ref data.color);
                }

                if (!scaleOffsets)
                {
                    currentSprite.DrawRotated(data.position + currentOffset, data.direction,
                                              data.color, currentScale.X * data.scaleX, currentScale.Y * data.scaleY);
                }
                else
                {
                    // Offsets scale with the sprite: offset (4, 2) under scale (2, 3) moves the
                    // sprite by (8, 6).
                    var scale = new Vector2(data.scaleX * currentScale.X, data.scaleY * currentScale.Y);
                    currentSprite.DrawRotated(data.position + currentOffset *scale, data.direction, data.color, scale.X, scale.Y);
                }
            }
        }

        public void DrawScissored(AnimationNode node, BatchManager batches, AnimationData data, FloatRect scissor,
                                  bool scaleOffsets = false)
        {
            AnimationState state = node;
            ComputeAnimation(batches.time, node, data, state);

            if (currentSprite != null)
            {
                if (node.isMultichannel)
                {
                    currentSprite.GetMultichannelColor(ref data.color);
                }

                var offset = currentOffset;
                var scale = new Vector2(data.scaleX * currentScale.X, data.scaleY * currentScale.Y);

                if (scaleOffsets)
                {
                    offset *= scale;
                }

                // The rect is moved to be relative to the sprite's drawn position, while the
                // sprite itself is drawn at the scissor's original position.
                var saved = scissor.position;
                scissor.position -= data.position + offset;
                
                currentSprite.DrawPart(saved, data.direction, data.color, scale.X, scale.Y, scissor);
            }
        }

        private void ComputeAnimation(double engineTime, AnimationNode node, AnimationData data, AnimationState state)
        {
            var weight = 1f;
            var backwardsWeight = 0f;

            AnimationSkin backwardsSkin = null;

            var prevNode = node.previousState as AnimationNode;

            if (node.fadeTime > 0 && prevNode != null)
            {
                // The fade needs the previous node to have a skin at this node's index.
                if ((backwardsSkin = prevNode.GetSkinData(node.Skin)) != null)
                {
                    weight = node.ComputeFadeProgress(engineTime);
                    backwardsWeight = 1f - weight;

                    // Seeds with the previous skin's share. Example: weight 0.25 and previous
                    // scale (2, 2) give (1.5, 1.5); adding One * 0.25 below then yields (1.75,
                    // 1.75).
                    currentOffset = backwardsSkin.currentOffset * backwardsWeight;
                    currentScale = backwardsSkin.currentScale * backwardsWeight;
                }
                else
                {
                    currentOffset = Vector2.Zero;
                    currentScale = Vector2.Zero;
                }
            }
            else
            {
                // No fade: start from zero, and with weight 1 the additions below give this skin's
                // own values.
                currentOffset = Vector2.Zero;
                currentScale = Vector2.Zero;
            }
            
            if (sprites != null)
            {
                // Example: 8 frames at time 0.5 give index 4; time 1 gives 8, which Math.Min caps
                // at 7. Backwards skins use 1 - time, so time 0 shows the last frame.
                int floats = sprites.Count;
                if (!areSpritesBackwards)
                    currentSprite = sprites.GetUnchecked(Math.Min(floats - 1, (int)(floats * data.currentTime)));
                else
                    currentSprite = sprites.GetUnchecked(Math.Min(floats - 1, (int)(floats * (1f - data.currentTime))));
            }
            else
            {
                // A frameless skin has neither, leaving currentSprite null, so nothing is drawn.
                currentSprite = singleSprite;
            }

            if (currentSprite != null)
            {
                if (offsetCurve != null)
                {
                    currentOffset += offsetCurve.GetValue(ref state, data.offsetRandom, data.currentTime) * weight;
                }
                
                if (scaleCurve != null)
                {
                    currentScale += scaleCurve.GetValue(ref state, data.scaleRandom, data.currentTime) * weight;
                }
                else
                {
                    // Without a scale curve this skin's own scale is 1.
                    currentScale += Vector2.One * weight;
                }
            }
        }
    }
    
    /// <summary>
    /// The randoms are drawn by AnimationNode on entry and, with randomizeOnLoop, on each new
    /// cycle; the other fields are overwritten before every draw.
    /// </summary>
    public class AnimationData
    {
        public float spriteRandom;
        public float offsetRandom;
        public float scaleRandom;

        public float currentTime;
        public Vector2 position;
        public float scaleX;
        public float scaleY;
        public Vector2 direction;
        public Color color;
    }
}
