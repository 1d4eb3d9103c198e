/*
 * Fills one per-particle property array for the first count particles of a CPUParticleSystem in a
 * single loop. Every curve indexes property, random and normalizedTime with the same i. Some
 * curves also read the system's own rotations, velocities, positions and startPositions arrays at
 * that index. Interpolating curves use either normalizedTime or random as the lerp factor. Sprite
 * curves scale that factor by a collection's Count to get a frame index, then fetch the frame with
 * GetUnchecked.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Animation.Curves;
using Monster.Graphics;

namespace Monster.Particles.Curves
{
  public class LerpFloat : ParticleCurve<float>
  {
    private readonly float a, b;

    public LerpFloat(float a, float b)
    {
      this.a = a;
      this.b = b;
    }

    public override void ComputeForAll(CPUParticleSystem system, float[] property, float[] random, float[] normalizedTime, int count)
    {
      // The factor is the particle's normalized time; for example, with a=0, b=8 and t=0.25, the
      // result is 2.
      for (int i = 0; i < count; i++)
        property[i] = MathHelper.Lerp(a, b, normalizedTime[i]);
    }
  }

  public class RandomColor : ParticleCurve<Color>
  {
    private readonly Color a, b;

    public RandomColor(Color a, Color b)
    {
      this.a = a;
      this.b = b;
    }
    
    public override void ComputeForAll(CPUParticleSystem system, Color[] property, float[] random, float[] normalizedTime, int count)
    {
      // The factor is random[i], not time, so the color depends only on the particle's random
      // value.
      for (int i = 0; i < count; i++)
        property[i] = Color.Lerp(a, b, random[i]);
    }
  }
  
  public class RandomVector2 : ParticleCurve<Vector2>
  {
    private readonly Vector2 a, b;

    public RandomVector2(Vector2 a, Vector2 b)
    {
      this.a = a;
      this.b = b;
    }
    
    public override void ComputeForAll(CPUParticleSystem system, Vector2[] property, float[] random, float[] normalizedTime, int count)
    {
      for (int i = 0; i < count; i++)
        property[i] = Vector2.Lerp(a, b, random[i]);
    }
  }

  public class RandomFloat : ParticleCurve<float>
  {
    private readonly float a, b;

    public RandomFloat(float a, float b)
    {
      this.a = a;
      this.b = b;
    }

    public override void ComputeForAll(CPUParticleSystem system, float[] property, float[] random, float[] normalizedTime, int count)
    {
      for (int i = 0; i < count; i++)
        property[i] = MathHelper.Lerp(a, b, random[i]);
    }
  }

  public class SpriteAnimation : ParticleCurve<Sprite>
  {
    private readonly SpriteCollection sprites;
    private readonly SpriteCurveMode mode;

    public SpriteAnimation(SpriteCollection sprites, SpriteCurveMode mode)
    {
      this.sprites = sprites;
      this.mode = mode;
    }

    public override void ComputeForAll(CPUParticleSystem system, Sprite[] property, float[] random, float[] normalizedTime, int count)
    {
      int spritesCount = sprites.Count;

      if (mode == SpriteCurveMode.FORWARD)
      {
        for (int i = 0; i < count; i++)
          property[i] = sprites.GetUnchecked( Math.Min(spritesCount - 1, (int) (spritesCount * normalizedTime[i])) );
      }
      else
      {
        // This plays the frames backwards: with 4 sprites, t=0 gives 4, which clamps to 3, and t=1
        // gives 0.
        for (int i = 0; i < count; i++)
          property[i] = sprites.GetUnchecked( Math.Min(spritesCount - 1, (int) (spritesCount * (1.0f - normalizedTime[i]))) );
      }
    }
  }

  public class SpriteAnimationScaled : ParticleCurve<Sprite>
  {
    private readonly SpriteCollection sprites;
    private readonly SpriteCurveMode mode;
    private readonly float scale;

    public SpriteAnimationScaled(SpriteCollection sprites, SpriteCurveMode mode, float scale)
    {
      this.sprites = sprites;
      this.mode = mode;
      this.scale = scale;
    }

    public override void ComputeForAll(CPUParticleSystem system,  Sprite[] property, float[] random, float[] normalizedTime, int count)
    {
      int spritesCount = sprites.Count;

      if (mode == SpriteCurveMode.FORWARD)
      {
        // The scale speeds up the animation and then holds the last frame; with 4 sprites and
        // scale 2, t=0.5 already gives 4, which clamps to 3.
        float scaledSpritesCount = spritesCount * scale;
        for (int i = 0; i < count; i++)
          property[i] = sprites.GetUnchecked( Math.Min(spritesCount - 1, (int) (scaledSpritesCount * normalizedTime[i])) );
      }
      else
      {
        // In reverse mode, scale * t above 1 makes the raw index negative; both bounds are
        // clamped here.
        for (int i = 0; i < count; i++)
          property[i] = sprites.GetUnchecked( Math.Max(0, Math.Min(spritesCount - 1, (int) (spritesCount * (1.0f - scale * normalizedTime[i])))) );
      }
    }
  }

  public class RandomSprites : ParticleCurve<Sprite>
  {
    private readonly SpriteCollection sprites;

    public RandomSprites(SpriteCollection sprites)
    {
      this.sprites = sprites;
    }

    public override void ComputeForAll(CPUParticleSystem system,  Sprite[] property, float[] random, float[] normalizedTime, int count)
    {
      int spritesCount = sprites.Count;
      for (int i = 0; i < count; i++)
        property[i] = sprites.GetUnchecked((int) (spritesCount * random[i]));
    }
  }

  public class RandomSpriteCollections : ParticleCurve<Sprite>
  {
    private readonly SpriteCollection[] sprites;

    public RandomSpriteCollections(params SpriteCollection[] sprites)
    {
      this.sprites = sprites;
    }
    
    public override void ComputeForAll(CPUParticleSystem system,  Sprite[] property, float[] random, float[] normalizedTime, int count)
    {
      int spritesCount = sprites.Length;
      for (int i = 0; i < count; i++)
      {
        // The random value chooses the collection, and the normalized time then steps forward
        // through that collection's frames with the same clamp as the forward mode.
        SpriteCollection sprCollection = sprites[(int) (spritesCount * random[i])];
        int collectionCount = sprCollection.Count;
        property[i] = sprCollection.GetUnchecked( Math.Min(collectionCount - 1, (int) (collectionCount * normalizedTime[i])) );
      }
    }
  }

  public abstract class ParticleCurve<T>
  {
    public abstract void ComputeForAll(CPUParticleSystem system, T[] property, float[] random, float[] normalizedTime, int count);

    /// <summary>
    /// This throws when o is already set. Subclasses use it to keep one curve instance bound to a
    /// single system.
    /// </summary>
    protected void AssertNull(object o)
    {
      if (o != null) 
        throw new Exception("This curve has to be assigned to a single CPUParticleSystem");
    }

    // Override this if your curve needs additional data storage
    public virtual void SetupBuffers(int maxParticles)
    {
    }
  }

  public class Rotation : ParticleCurve<int>
  {
    private readonly int rotations256;

    public Rotation(float radians)
    {
      // This converts radians into units where 256 make a full turn; for example, pi gives 128.
      rotations256 = (int) (radians * (256 / (2 * Math.PI)));
    }
    
    public override void ComputeForAll(CPUParticleSystem system,  int[] property, float[] random, float[] normalizedTime, int count)
    {
      int[] baseRotations = system.rotations;
      for (int i = 0; i < count; i++)
        property[i] = (int) (baseRotations[i] + rotations256 * normalizedTime[i]);
    }
  }

  public class VelocityDirection : ParticleCurve<Vector2>
  {
    public override void ComputeForAll(CPUParticleSystem system, Vector2[] property, float[] random, float[] normalizedTime, int count)
    {
      Vector2[] velocities = system.velocities;
      for (int i = 0; i < count; i++)
        property[i] = velocities[i].SafeNormalize();
    }
  }

  public class VelocityScale : ParticleCurve<Vector2>
  {
    /// <summary>
    /// invWidth is stored as a reciprocal so the loop can multiply instead of divide.
    /// </summary>
    public float invWidth, scale, scale2, yScale, endYScale, startDistance;

    public VelocityScale(float width, float scale, float startDistance = 0, float yScale = 1f, float endYScale = 1f) 
    {
      this.scale = scale;
      this.scale2 = scale * scale;
      this.yScale = yScale;
      this.endYScale = endYScale;
      this.startDistance = startDistance;
      this.invWidth = 1.0f / width;
    }

    public override void ComputeForAll(CPUParticleSystem system, Vector2[] property, float[] random, float[] normalizedTime, int count)
    {
      Vector2[] velocities = system.velocities;
      Vector2[] startPositions = system.startPositions;
      Vector2[] positions = system.positions;
      
      for (int i = 0; i < count; i++)
      {
        // This is the distance travelled from the start position, less startDistance; particles
        // closer than that get a non-positive value.
        float lenMove = (positions[i] - startPositions[i]).Length() - startDistance;
        float lenVelocity = velocities[i].Length();
        // X is the distance capped at speed * scale, divided by width; for example, distance 30,
        // speed 10, scale 2 and width 10 give 2. Y lerps from yScale to endYScale over time.
        // Particles that are still or not yet past startDistance get zero.
        if(lenVelocity > 0 && lenMove > 0)
          property[i] = new Vector2( Math.Min(lenMove, lenVelocity * scale) * invWidth, 
            yScale + (endYScale - yScale) * normalizedTime[i] );
        else
          property[i] = Vector2.Zero;
      }
    }
  }
}
