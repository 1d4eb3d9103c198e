/*
 * Holds one particle's state as a single object, with fields matching the per-particle data kept
 * in CPUParticleSystem's arrays, including a byte rotation and the per-particle random values. Die
 * sets timeStart to the negative of life and changes nothing else.
 */
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;
using Monster.Physics.Bodies;
using Monster.Graphics;
using Monster.Particles.Curves;
using Monster.Physics;

namespace Monster.Particles
{
    public class Particle
    {
        public int id;

        public Vector2 startPosition;
        public Vector2 oldPosition;
        public Vector2 position;
        public Vector2 velocity;
        public Vector4 color;
        public byte rotation;

        public double timeStart;
        public double life;

        public float bounceTimeOffset;

        public float lifeMul;

        public float lifeRandom;
        public float colorRandom;
        public float velocityRandom;
        public float scaleRandom;
        public float directionRandom;
        public float animationRandom;

        public Handle userData = Handle.NULL;

        public void Die()
        {
            timeStart = -life;
        }
    }
}
