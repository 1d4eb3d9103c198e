using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Animation
{
    /// <summary>
    /// A state that draws one of several skins, picked by index, and can cross-fade from a previous
    /// AnimationNode.
    /// </summary>
    public class AnimationNode : AnimationState
    {
#if DEBUG
        public AnimationNode SetDebugName(string name)
        {
            debugName = name;
            return this;
        }
#endif
        private Color color;
        /// <summary>
        /// Engine time when this node was last entered; the cross-fade is measured from it.
        /// </summary>
        private double stateStartTime;

        /// <summary>
        /// When set, the curve offsets are multiplied by the draw scale, so offsets grow with the
        /// sprite.
        /// </summary>
        public bool scaleOffsets;
        
        /// <summary>
        /// Draws fresh scale, sprite and offset randoms at the start of every cycle instead of only
        /// on entry.
        /// </summary>
        public bool randomizeOnLoop;
        public bool isMultichannel;

        private readonly List<AnimationSkin> skins = new List<AnimationSkin>();
        private int currentSkin;
        private readonly AnimationData animationData = new AnimationData();

        public float fadeTime;
        public AnimationCurve<AnimationState, float> fadeCurve;

        public override int MaxSkins => skins.Count;

        /// <summary>
        /// Not range-checked; the draw methods draw nothing when the index is past the last skin.
        /// </summary>
        public override int Skin
        {
            get => currentSkin;
            set => currentSkin = value;
        }

        /// <summary>
        /// The pivot in pixels from the sprite's fractional pivot. Example: a 64×32 sprite with
        /// pivot (0.5, 1) gives (32, 32).
        /// </summary>
        public override Vector2 CurrentPivot
        {
            get
            {
                if (currentSkin < skins.Count)
                {
                    var currentSprite = skins[currentSkin].currentSprite;
                    if (currentSprite != null)
                    {
                        var pivot = currentSprite.FractionPivot;
                        return new Vector2(currentSprite.Width * pivot.X, currentSprite.Height * pivot.Y);
                    }

                    return Vector2.Zero;
                }

                return Vector2.Zero;
            }
        }

        public override SpriteAttachment CurrentAttachment
        {
            get
            {
                if (currentSkin < skins.Count)
                {
                    var currentSprite = skins[currentSkin].currentSprite;
                    if (currentSprite != null)
                    {
                        return currentSprite.Attachment;
                    }

                    return default(SpriteAttachment);
                }

                return default(SpriteAttachment);
            }
        }

        /// <summary>
        /// A white node lasting correctDuration seconds.
        /// </summary>
        public AnimationNode(GameSystem game, float correctDuration = 1f)
            : this(game, Color.White, correctDuration)
        {
        }

        public AnimationNode(GameSystem game, Color color, float duration,
                             uint flags = 0, bool syncTimeScaleWithPrevious = false,
                             bool syncTimeOffsetWithPrevious = false)
            : base(game, duration, flags, syncTimeScaleWithPrevious, syncTimeOffsetWithPrevious)
        {
            this.color = color;
        }

        /// <summary>
        /// Returns 0 to 1 over fadeTime seconds, optionally reshaped by fadeCurve. The callers only
        /// use it when fadeTime &gt; 0, which avoids a division by zero.
        /// </summary>
        public float ComputeFadeProgress(double time)
        {
            var result = MathHelper.Clamp((float)(time - stateStartTime) / fadeTime, 0f, 1f);

            if (fadeCurve != null)
            {
                AnimationState state = this;
                result = fadeCurve.GetValue(ref state, 0f, result);
            }

            return result;
        }

        public override void Reset(int skin)
        {
            currentSkin = skin;
            CleanUp();
        }

        /// <summary>
        /// Called on entering the state: clears links, restarts timing and redraws the per-play
        /// randoms.
        /// </summary>
        public override void CleanUp()
        {
            stateStartTime = game.Engine.time;
            previousState = null;
            nextState = null;
            ResetTime();

            animationData.currentTime = 0f;
            animationData.scaleRandom = game.Random.NextFloat();
            animationData.spriteRandom = game.Random.NextFloat();
            animationData.offsetRandom = game.Random.NextFloat();
        }

        private AnimationProcess Process;

        public AnimationNode SetProcess(AnimationProcess process)
        {
            Process = process;
            return this;
        }

        /// <summary>
        /// Each frame of the collection becomes its own single-sprite skin. The collection must not
        /// be null.
        /// </summary>
        public AnimationNode AddFramesAsSkins(SpriteCollection spriteCollection = null, AnimationCurve<AnimationState, Vector2> scaleCurve = null,
                                              AnimationCurve<AnimationState, Vector2> offsetCurve = null)
        {
            for (int j = 0, end = spriteCollection.Count; j < end; j++)
            {
                AddSkin(spriteCollection[j], scaleCurve, offsetCurve);
            }

            // Single-sprite skins need no frame quantization, so this only ensures the step is at
            // least 1.
            SetQuantization(Math.Max(timeOffsetSyncQuantization, 1));

            return this;
        }
        
        public AnimationNode AddFramelessSkin(AnimationCurve<AnimationState, Vector2> scaleCurve = null,
                                              AnimationCurve<AnimationState, Vector2> offsetCurve = null)
        {
            skins.Add(new AnimationSkin
            {
                sprites = null,
                scaleCurve = scaleCurve,
                offsetCurve = offsetCurve
            });
            
            SetQuantization(Math.Max(timeOffsetSyncQuantization, 1));

            return this;
        }

        /// <summary>
        /// Quantization never shrinks here: it keeps the largest frame count set so far.
        /// </summary>
        public AnimationNode SetSkinFrames(int skinIndex, SpriteCollection spriteCollection)
        {
            var skin = skins[skinIndex];
            skin.sprites = spriteCollection;
            skin.singleSprite = null;

            if (spriteCollection != null)
            {
                SetQuantization(Math.Max(timeOffsetSyncQuantization, spriteCollection.Count));
            }
            else
            {
                SetQuantization(Math.Max(timeOffsetSyncQuantization, 1));
            }

            return this;
        }

        public AnimationNode AddSkin(SpriteCollection spriteCollection = null, AnimationCurve<AnimationState, Vector2> scaleCurve = null,
                                     AnimationCurve<AnimationState, Vector2> offsetCurve = null)
        {
            if (spriteCollection == null)
                return this;

            skins.Add(new AnimationSkin
            {
                sprites = spriteCollection,
                scaleCurve = scaleCurve,
                offsetCurve = offsetCurve
            });

            // Quantizes copied time to the frame count, so synced states land on frame boundaries.
            SetQuantization(Math.Max(timeOffsetSyncQuantization, spriteCollection.Count));

            return this;
        }

        public AnimationNode AddSkinReversed(SpriteCollection spriteCollection = null,
                                             AnimationCurve<AnimationState, Vector2> scaleCurve = null,
                                             AnimationCurve<AnimationState, Vector2> offsetCurve = null)
        {
            if (spriteCollection == null)
                return this;

            skins.Add(new AnimationSkin
            {
                sprites = spriteCollection,
                areSpritesBackwards = true,
                scaleCurve = scaleCurve,
                offsetCurve = offsetCurve
            });

            SetQuantization(Math.Max(timeOffsetSyncQuantization, spriteCollection.Count));

            return this;
        }

        public AnimationNode AddSkin(Sprite sprite, AnimationCurve<AnimationState, Vector2> scaleCurve = null,
                                     AnimationCurve<AnimationState, Vector2> offsetCurve = null)
        {
            if (sprite == null)
                return this;

            skins.Add(new AnimationSkin
            {
                singleSprite = sprite,
                scaleCurve = scaleCurve,
                offsetCurve = offsetCurve
            });

            SetQuantization(Math.Max(timeOffsetSyncQuantization, 1));

            return this;
        }

        /// <summary>
        /// Returns null for an index out of range; the cross-fade then starts from zero.
        /// </summary>
        public AnimationSkin GetSkinData(int skin)
        {
            return skin >= 0 && skin < skins.Count ? skins[skin] : null;
        }

        /// <summary>
        /// Order matters: time advances before Process and the loop randomizing, and conditions are
        /// checked last against the new time.
        /// </summary>
        public override void Update()
        {
            UpdateTime();

            Process?.Invoke(this);

            if (randomizeOnLoop && isNewCycle)
            {
                animationData.scaleRandom = game.Random.NextFloat();
                animationData.spriteRandom = game.Random.NextFloat();
                animationData.offsetRandom = game.Random.NextFloat();
            }

            CheckConditions();
        }

        public override void Draw(BatchManager batches, Vector2 position, Vector2 direction,
                                  float scaleX = 1, float scaleY = 1)
        {
            PerformDraw(batches, position, direction, color, scaleX, scaleY);
        }

        public override void Draw(BatchManager batches, Vector2 position, Vector2 direction, Color color,
                                  float scaleX, float scaleY)
        {
            PerformDraw(batches, position, direction, color, scaleX, scaleY);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void PerformDraw(BatchManager batches, Vector2 position, Vector2 direction,
                                       Color color, float scaleX, float scaleY)
        {
            if (currentSkin < skins.Count)
            {
                // Interpolated by the batch lerp between fixed updates, then clamped so the frame
                // index stays in range.
                animationData.currentTime = MathHelper.Clamp(GetProgress(batches.lerp), 0f, 1f);
                animationData.position = position;
                animationData.direction = direction;
                animationData.scaleX = scaleX;
                animationData.scaleY = scaleY;
                animationData.color = color;

                skins[currentSkin].Draw(this, batches, animationData, scaleOffsets);
            }
        }

        public override void DrawScissored(BatchManager batches, Vector2 position, Vector2 direction,
                                           Color color, FloatRect scissor, float scaleX, float scaleY)
        {
            if (currentSkin < skins.Count)
            {
                animationData.currentTime = MathHelper.Clamp(GetProgress(batches.lerp), 0f, 1f);
                animationData.position = position;
                animationData.direction = direction;
                animationData.scaleX = scaleX;
                animationData.scaleY = scaleY;
                animationData.color = color;

                skins[currentSkin].DrawScissored(this, batches, animationData, scissor, scaleOffsets);
            }
        }
    }
}
