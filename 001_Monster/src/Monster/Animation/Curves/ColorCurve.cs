using System.Runtime.CompilerServices;
using Monster.Engine;
using Monster.Graphics;
using Microsoft.Xna.Framework;

namespace Monster.Animation.Curves
{
    public class Constant<T> : Constant<AnimationState, T>
    {
        public Constant(T constant) : base(constant)
        {
        }
    }
    
    public class BlendColor : BlendColor<AnimationState>
    {
        public BlendColor(
            AnimationCurve<AnimationState, Color> a,
            AnimationCurve<AnimationState, Color> b) : base(a, b)
        {
        }
    }
    
    public class BlendVector2 : BlendVector2<AnimationState>
    {
        public BlendVector2(
            AnimationCurve<AnimationState, Vector2> a,
            AnimationCurve<AnimationState, Vector2> b) : base(a, b)
        {
        }
    }
    
    public class BlendInt : BlendInt<AnimationState>
    {
        public BlendInt(
            AnimationCurve<AnimationState, int> a,
            AnimationCurve<AnimationState, int> b) : base(a, b)
        {
        }
    }
    
    public class BlendFloat : BlendFloat<AnimationState>
    {
        public BlendFloat(
            AnimationCurve<AnimationState, float> a,
            AnimationCurve<AnimationState, float> b) : base(a, b)
        {
        }
    }
    
    // Curves based on normalized time
    
    /// <summary>
    /// Blends from first to second value based on time
    /// </summary>
    public class TimeBlendColor : LerpColorCurves<AnimationState>
    {
        public TimeBlendColor(
            AnimationCurve<AnimationState, Color> a,
            AnimationCurve<AnimationState, Color> b) : base(a, b)
        {
        }
    }
    
    /// <summary>
    /// Blends from first to second value based on time
    /// </summary>
    public class TimeBlendVector2 : LerpVector2Curves<AnimationState>
    {
        public TimeBlendVector2(
            AnimationCurve<AnimationState, Vector2> a,
            AnimationCurve<AnimationState, Vector2> b) : base(a, b)
        {
        }
    }
    
    /// <summary>
    /// Blends from first to second value based on time
    /// </summary>
    public class TimeBlendInt : LerpIntCurves<AnimationState>
    {
        public TimeBlendInt(
            AnimationCurve<AnimationState, int> a,
            AnimationCurve<AnimationState, int> b) : base(a, b)
        {
        }
    }
    
    /// <summary>
    /// Blends from first to second value based on time
    /// </summary>
    public class TimeBlendFloat : LerpFloatCurves<AnimationState>
    {
        public TimeBlendFloat(
            AnimationCurve<AnimationState, float> a,
            AnimationCurve<AnimationState, float> b) : base(a, b)
        {
        }
    }
    
    // Primitive Lerp Variants
    
    public class LerpColor : LerpColor<AnimationState>
    {
        public LerpColor(Color a, Color b) : base(a, b)
        {
        }
    }
    
    public class LerpVector2 : LerpVector2<AnimationState>
    {
        public LerpVector2(Vector2 a, Vector2 b) : base(a, b)
        {
        }
    }
    
    public class LerpFloat : LerpFloat<AnimationState>
    {
        public LerpFloat(float a, float b) : base(a, b)
        {
        }
    }
    
    // Spritesheet Animations
    
    public class SpriteAnimation : SpriteAnimation<AnimationState>
    {
        public SpriteAnimation(SpriteCollection sprites)
            : base(sprites, SpriteCurveMode.FORWARD)
        {
            
        }
    }
    
    public class SpriteAnimationLimited : SpriteAnimationLimited<AnimationState>
    {
        public SpriteAnimationLimited(SpriteCollection sprites, float startTime = 0, float endTime = 1)
            : base (sprites, startTime, endTime, SpriteCurveMode.FORWARD)
        {
        }
    }
    
    public class SpriteVariants : SpriteVariants<AnimationState>
    {
        public SpriteVariants(SpriteCollection sprites)
            : base (sprites, SpriteCurveMode.FORWARD)
        {

        }
    }
    
    public class SpriteAnimationVariants : SpriteAnimationVariants<AnimationState>
    {
        public SpriteAnimationVariants(params AnimationCurve<AnimationState, Sprite>[] sprites) : base(sprites)
        {
        }
    }
    
    public class QuadraticBezierVector2 : QuadraticBezierVector2<AnimationState>
    {
        public QuadraticBezierVector2(Vector2 begin, Vector2 end, Vector2 bezierPoint) : base(begin, end, bezierPoint)
        {
        }
    }

    public class CubicBezierVector2 : CubicBezierVector2<AnimationState>
    {
        public CubicBezierVector2(Vector2 begin, Vector2 end, Vector2 bezierPointA, Vector2 bezierPointB) : base(begin, end, bezierPointA, bezierPointB)
        {
        }
    }
    
    /// <summary>
    /// Mixes two colour curves by the random value rather than by time, so each instance picks a
    /// fixed point between a and b: random 0.25 gives 75% of a and 25% of b.
    /// </summary>
    public class BlendColor<S> : AnimationCurve<S, Color>
    {
        private readonly AnimationCurve<S, Color> a;
        private readonly AnimationCurve<S, Color> b;

        public BlendColor(
            AnimationCurve<S, Color> a,
            AnimationCurve<S, Color> b)
        {
            this.a = a;
            this.b = b;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Color GetValue(ref S p, float random, float normalizedTime)
        {
            var aValue = a.GetValue(ref p, random, normalizedTime);
            var bValue = b.GetValue(ref p, random, normalizedTime);
            return Color.Lerp(aValue, bValue, random);
        }
    }
    
    public class BlendFloat<S> : AnimationCurve<S, float>
    {
        private readonly AnimationCurve<S, float> a;
        private readonly AnimationCurve<S, float> b;

        public BlendFloat(
            AnimationCurve<S, float> a,
            AnimationCurve<S, float> b)
        {
            this.a = a;
            this.b = b;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override float GetValue(ref S p, float random, float normalizedTime)
        {
            var aValue = a.GetValue(ref p, random, normalizedTime);
            var bValue = b.GetValue(ref p, random, normalizedTime);
            // Example: a=2, b=10, random=0.5 gives 6.
            return aValue + ((bValue - aValue) * random);
        }
    }
    
    public class BlendInt<S> : AnimationCurve<S, int>
    {
        private readonly AnimationCurve<S, int> a;
        private readonly AnimationCurve<S, int> b;

        public BlendInt(
            AnimationCurve<S, int> a,
            AnimationCurve<S, int> b)
        {
            this.a = a;
            this.b = b;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override int GetValue(ref S p, float random, float normalizedTime)
        {
            var aValue = a.GetValue(ref p, random, normalizedTime);
            var bValue = b.GetValue(ref p, random, normalizedTime);
            // Truncates toward zero: a=0, b=3, random=0.9 gives 2.7, which becomes 2, so b itself
            // is only reached when random is 1.
            return (int)(aValue + ((bValue - aValue) * random));
        }
    }
    
    public class BlendVector2<S> : AnimationCurve<S, Vector2>
    {
        private readonly AnimationCurve<S, Vector2> a;
        private readonly AnimationCurve<S, Vector2> b;

        public BlendVector2(
            AnimationCurve<S, Vector2> a,
            AnimationCurve<S, Vector2> b)
        {
            this.a = a;
            this.b = b;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Vector2 GetValue(ref S p, float random, float normalizedTime)
        {
            var aValue = a.GetValue(ref p, random, normalizedTime);
            var bValue = b.GetValue(ref p, random, normalizedTime);
            return Vector2.Lerp(aValue, bValue, random);
        }
    }
    
    /// <summary>
    /// Ignores both time and random and always yields the same value.
    /// </summary>
    public class Constant<S,T> : AnimationCurve<S, T>
    {
        private readonly T constant;

        public Constant(T constant)
        {
            this.constant = constant;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override T GetValue(ref S p, float random, float normalizedTime)
        {
            return constant;
        }
    }

    /// <summary>
    /// Blends from first to second value based on time
    /// </summary>
    public class CubicBezierVector2<S> : AnimationCurve<S, Vector2>
    {
        private Vector2 begin;
        private Vector2 end;
        private Vector2 bezierPointA;
        private Vector2 bezierPointB;

        public CubicBezierVector2(Vector2 begin, Vector2 end, Vector2 bezierPointA, Vector2 bezierPointB)
        {
            this.begin = begin;
            this.bezierPointA = bezierPointA;
            this.bezierPointB = bezierPointB;
            this.end = end;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Vector2 GetValue(ref S p, float random, float normalizedTime)
        {
            return EngineMath.CubicBezierCurve(begin, bezierPointA, bezierPointB, end, normalizedTime);
        }
    }

    /// <summary>
    /// Blends from first to second value based on time
    /// </summary>
    public class LerpColor<S> : AnimationCurve<S, Color>
    {
        private Color begin;
        private Color end;
        
        public LerpColor(Color begin, Color end)
        {
            this.begin = begin;
            this.end = end;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Color GetValue(ref S p, float random, float normalizedTime)
        {
            return Color.Lerp(begin, end, normalizedTime);
        }
    }
    
    /// <summary>
    /// Blends from first to second value based on time
    /// </summary>
    public class LerpFloat<S> : AnimationCurve<S, float>
    {
        private readonly float begin;
        private readonly float end;
        
        public LerpFloat(float begin, float end)
        {
            this.begin = begin;
            this.end = end;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override float GetValue(ref S p, float random, float normalizedTime)
        {
            // No clamping: a normalizedTime outside 0..1 extrapolates past begin or end.
            return begin + (normalizedTime * (end - begin));
        }
    }

    /// <summary>
    /// Blends from first to second value based on time
    /// </summary>
    public class LerpVector2<S> : AnimationCurve<S, Vector2>
    {
        private Vector2 begin;
        private Vector2 end;
        
        public LerpVector2(Vector2 begin, Vector2 end)
        {
            this.begin = begin;
            this.end = end;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Vector2 GetValue(ref S p, float random, float normalizedTime)
        {
            return Vector2.Lerp(begin, end, normalizedTime);
        }
    }

    /// <summary>
    /// Blends from first to second value based on time
    /// </summary>
    public class QuadraticBezierVector2<S> : AnimationCurve<S, Vector2>
    {
        private Vector2 begin;
        private Vector2 end;
        private Vector2 bezierPoint;

        public QuadraticBezierVector2(Vector2 begin, Vector2 end, Vector2 bezierPoint)
        {
            this.begin = begin;
            this.bezierPoint = bezierPoint;
            this.end = end;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Vector2 GetValue(ref S p, float random, float normalizedTime)
        {
            return EngineMath.QuadraticBezierCurve(begin, bezierPoint, end, normalizedTime);
        }
    }
    
    /// <summary>
    /// Returns the constant <see cref="Sprite"/> value as frame for the current <see cref="Animation"/>.
    /// </summary>
    public class SingleSprite<S> : AnimationCurve<S, Sprite>
    {
        private readonly Sprite sprite;

        /// <summary>
        /// Creates a new curve based on the given <paramref name="s">Sprite</paramref> value.
        /// </summary>
        /// <param name="s"><see cref="Sprite"/> value returned.</param>
        public SingleSprite(Sprite s)
        {
            sprite = s;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Sprite GetValue(ref S p, float random, float normalizedTime)
        {
            return sprite;
        }
    }

    /// <summary>
    /// Base class for animations based on <see cref="Sprite"/> values.
    /// <para>
    /// The exposed methods convert the current <see cref="Animation"/> time t to a <see cref="Sprite"/> value.<br />
    /// They are all optimized for speed and do not check if the NormalizedTime is > 1 or < 0, you have to make sure to provide valid values.
    /// </para>
    /// </summary>
    public abstract class SkinnedSpriteCurve<S> : AnimationCurve<S, Sprite>
    {
        private readonly SpriteCollection skin;
        private readonly SpriteCurveMode mode;
        
        public SkinnedSpriteCurve() {}
        
        /// <summary>
        /// Creates a new <see cref="SkinnedSpriteCurve"/> using the <see cref="SpriteSkin"/> and direction, if given.
        /// </summary>
        /// <param name="skin">Sprites used by the curve, cannot be null.</param>
        /// <param name="mode"><see cref="SpriteCurveMode"/> for the curve.</param>
        public SkinnedSpriteCurve(SpriteCollection skin, SpriteCurveMode mode = SpriteCurveMode.FORWARD)
        {
            this.skin = skin;
            this.mode = mode;
        }
        
        /// <summary>
        /// Returns the first <see cref="Sprite"/> of the <see cref="SpriteSkin"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Sprite FirstSprite()
        {
            return skin.GetUnchecked(0);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Sprite RandomToSprite(float random)
        {
            // Expects random in [0,1); random of exactly 1 gives index count, one past the last
            // sprite, and the unchecked read does not catch it.
            var count = skin.Count;
            return skin.GetUnchecked((int) (count * random));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Sprite TimeToSprite(float t)
        {
            // The Min clamp keeps t=1 on the last frame: with 4 sprites, t=1 gives index 4,
            // clamped to 3. Reverse mode uses 1-t, so t=0 shows the last frame.
            var count = skin.Count;
            return mode == SpriteCurveMode.FORWARD ? skin.GetUnchecked(System.Math.Min(count - 1, (int)(count * t))) : skin.GetUnchecked(System.Math.Min(count - 1, (int)(count * (1 - t))));
        }

        /// <summary>
        /// Converts the current Animation time to a <see cref="Sprite"/> of the <see cref="SpriteSkin"/>.
        /// The resulting <see cref="Sprite"/> is based on the current <see cref="SpriteCurveMode"/>.
        /// </summary>
        /// <returns>A <see cref="Sprite"/> of the <see cref="SpriteSkin"/> based on the current Animation time.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Sprite TimeToSprite(float t, float random, float invRowStride, int rowStride)
        {
            // Picks a random row of rowStride frames and then a frame inside it by time. Example:
            // 12 sprites, rowStride 4, random 0.6 gives row int(12*0.25*0.6)=1, offset 4, and
            // t=0.5 gives frame 4+2=6.
            var offset = (int) (skin.Count * invRowStride * random) * rowStride;
            var count = rowStride;
            return mode == SpriteCurveMode.FORWARD ? skin[offset + System.Math.Min(count - 1, (int)(count * t))] : skin[offset + System.Math.Min(count - 1, (int)(count * (1 - t)))];
        }
        
        /// <summary>
        /// Converts the current Animation time to a <see cref="Sprite"/> of the <see cref="SpriteSkin"/>, looping around to the start when time is over 100%.
        /// The resulting <see cref="Sprite"/> is based on the current <see cref="SpriteCurveMode"/>.
        /// </summary>
        /// <returns>A <see cref="Sprite"/> of the <see cref="SpriteSkin"/> based on the normalized Animation time.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Sprite TimeToSpriteLoop(float t)
        {
            var count = skin.Count;
            return mode == SpriteCurveMode.FORWARD ? skin[(int)(count * t)] : skin[(int)(count * (1 - t))];
        }
    }

    /// <summary>
    /// Provides a curve to animate using a list of <see cref="Sprite"/>s.
    /// The animation will select a fitting sprite based on the normalized time value, with 0 equaling the first
    /// <see cref="Sprite"/> in the <see cref="SpriteSkin"/>, and 1 equaling the last.
    /// </summary>
    public class SpriteAnimation<S> : SkinnedSpriteCurve<S>
    {
        public SpriteAnimation() { }

        public SpriteAnimation(
            SpriteCollection sprites,
            SpriteCurveMode mode = SpriteCurveMode.FORWARD)
                : base(sprites, mode)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Sprite GetValue(ref S p, float random, float normalizedTime)
        {
            return TimeToSprite(normalizedTime);
        }
    }

    public class SpriteAnimationLimited<S> : SkinnedSpriteCurve<S>
    {
        private readonly float startTime;
        private readonly float endTime;
        private readonly float multiplier;

        public SpriteAnimationLimited(float startTime = 0, float endTime = 1)
        {
            this.startTime = startTime;
            this.endTime = endTime;
            // Maps the [startTime,endTime] window onto 0..1: with 0.2..0.6 the multiplier is 2.5,
            // so time 0.4 becomes 0.5. Equal start and end times give an infinite multiplier.
            multiplier = 1 / (endTime - startTime);
        }

        public SpriteAnimationLimited(
            SpriteCollection sprites, 
            float startTime = 0,
            float endTime = 1,
            SpriteCurveMode mode = SpriteCurveMode.FORWARD)
                : base(sprites, mode)
        {
            this.startTime = startTime;
            this.endTime = endTime;
            multiplier = 1 / (endTime - startTime);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Sprite GetValue(ref S p, float random, float normalizedTime)
        {
            // Outside the window the curve yields null, meaning no sprite is drawn for that
            // stretch of time.
            return normalizedTime < startTime || normalizedTime > endTime ? null : TimeToSprite((normalizedTime - startTime) * multiplier);
        }
    }
    
    /// <summary>
    /// Provides a curve to animate using a list of <see cref="Sprite"/>s.
    /// </summary>
    public class SpriteAnimationRandomRows<S> : SkinnedSpriteCurve<S>
    {
        private readonly int rowStride;
        private readonly float invRowStride;

        public SpriteAnimationRandomRows() { }

        public SpriteAnimationRandomRows(
            SpriteCollection sprites,
            int rowStride = 1,
            SpriteCurveMode mode = SpriteCurveMode.FORWARD)
                : base(sprites, mode)
        {
            this.rowStride = rowStride;
            // Cached reciprocal so per-frame lookups multiply instead of divide; rowStride must be
            // non-zero.
            invRowStride = 1f / rowStride;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Sprite GetValue(ref S p, float random, float normalizedTime)
        {
            return TimeToSprite(normalizedTime, random, invRowStride, rowStride);
        }
    }

    /// <summary>
    /// Provides a curve to animate using a list of <see cref="Sprite"/>s.
    /// </summary>
    public class SpriteAnimationScaled<S> : SkinnedSpriteCurve<S>
    {
        private readonly float scale;

        public SpriteAnimationScaled() { }

        public SpriteAnimationScaled(
            SpriteCollection sprites,
            float scale,
            SpriteCurveMode mode = SpriteCurveMode.FORWARD)
                : base(sprites, mode)
        {
            this.scale = scale;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Sprite GetValue(ref S p, float random, float normalizedTime)
        {
            // A scale above 1 reaches the last frame early and then holds it, because TimeToSprite
            // clamps.
            return TimeToSprite(normalizedTime * scale);
        }
    }
    
    public class SpriteAnimationVariants<S> : AnimationCurve<S, Sprite>
    {
        private readonly AnimationCurve<S, Sprite>[] sprites;

        public SpriteAnimationVariants(params AnimationCurve<S, Sprite>[] sprites)
        {
            this.sprites = sprites;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Sprite GetValue(ref S p, float random, float normalizedTime)
        {
            // Random picks the variant and is then passed on unchanged, so the chosen child sees
            // the same random value. Random of exactly 1 overruns the array.
            return sprites[(int)(sprites.Length * random)].GetValue(ref p, random, normalizedTime);
        }
    }
    
    /// <summary>
    /// Provides a curve that returns a random <see cref="Sprite"/>s.
    /// </summary>
    public class SpriteVariants<S> : SkinnedSpriteCurve<S>
    {
        public SpriteVariants() { }

        public SpriteVariants(SpriteCollection sprites, SpriteCurveMode mode = SpriteCurveMode.FORWARD)
            : base(sprites, mode)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Sprite GetValue(ref S p, float random, float normalizedTime)
        {
            return RandomToSprite(random);
        }
    }

    /// <summary>
    /// Blends from first (a) to second (b) value based on time.
    /// When the time is 100%, only the second value (b) will be output.
    /// </summary>
    public class LerpColorCurves<S> : AnimationCurve<S, Color>
    {
        private readonly AnimationCurve<S, Color> a;
        private readonly AnimationCurve<S, Color> b;

        public LerpColorCurves(
            AnimationCurve<S, Color> a,
            AnimationCurve<S, Color> b)
        {
            this.a = a;
            this.b = b;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Color GetValue(ref S p, float random, float normalizedTime)
        {
            var aValue = a.GetValue(ref p, random, normalizedTime);
            var bValue = b.GetValue(ref p, random, normalizedTime);
            // Both child curves get the same normalizedTime that drives the mix, so animated
            // endpoints move while the blend advances.
            return Color.Lerp(aValue, bValue, normalizedTime);
        }
    }
    
    /// <summary>
    /// Blends between first (a) and second (b) value based on time (like a Lerp).
    /// When the time is 100%, only the second value (b) will be output.
    /// </summary>
    public class LerpFloatCurves<S> : AnimationCurve<S, float>
    {
        private readonly AnimationCurve<S, float> a;
        private readonly AnimationCurve<S, float> b;

        public LerpFloatCurves(
            AnimationCurve<S, float> a,
            AnimationCurve<S, float> b)
        {
            this.a = a;
            this.b = b;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override float GetValue(ref S p, float random, float normalizedTime)
        {
            var aValue = a.GetValue(ref p, random, normalizedTime);
            var bValue = b.GetValue(ref p, random, normalizedTime);
            return aValue + ((bValue - aValue) * normalizedTime);
        }
    }
    
    public class LerpIntCurves<S> : AnimationCurve<S, int>
    {
        private readonly AnimationCurve<S, int> a;
        private readonly AnimationCurve<S, int> b;

        public LerpIntCurves(
            AnimationCurve<S, int> a,
            AnimationCurve<S, int> b)
        {
            this.a = a;
            this.b = b;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override int GetValue(ref S p, float random, float normalizedTime)
        {
            var aValue = a.GetValue(ref p, random, normalizedTime);
            var bValue = b.GetValue(ref p, random, normalizedTime);
            // Truncates toward zero, so b is only returned exactly once normalizedTime reaches 1.
            return (int)(aValue + ((bValue - aValue) * normalizedTime));
        }
    }
    
    public class LerpVector2Curves<S> : AnimationCurve<S, Vector2>
    {
        private readonly AnimationCurve<S, Vector2> a;
        private readonly AnimationCurve<S, Vector2> b;

        public LerpVector2Curves(
            AnimationCurve<S, Vector2> a,
            AnimationCurve<S, Vector2> b)
        {
            this.a = a;
            this.b = b;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override Vector2 GetValue(ref S p, float random, float normalizedTime)
        {
            var aValue = a.GetValue(ref p, random, normalizedTime);
            var bValue = b.GetValue(ref p, random, normalizedTime);
            return Vector2.Lerp(aValue, bValue, normalizedTime);
        }
    }
}
