/*
 * Gives each human fixed random traits: a private seed and three probabilities, all drawn once at
 * construction. Later yes/no rolls compare against these probabilities, and each roll steps the
 * stored seed, so every human gets its own repeatable sequence.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Objects;
using static Monster.Gameplay.Objects.Monster.GrabSkill;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using System;
using Monster.SaveState;

namespace Monster.Gameplay.AI
{
    public struct HumanPersonality
    {
        public uint seed;

        public float screamProbability;
        public float panicBreathProbability;
        public float contagiousScreamProbability;

        public HumanPersonality(GameSystem system) // these are randomly generated values defining human personalities
        {
            seed = EngineMath.ValidateSeed((uint)system.Random.Next());

            // Screaming and panic breathing land in 20-40%, contagious screaming in 30-90%, so a
            // human usually screams more readily after hearing one.
            screamProbability = system.Random.NextFloatRange(0.2f, 0.4f);
            panicBreathProbability = system.Random.NextFloatRange(0.2f, 0.4f);
            contagiousScreamProbability = system.Random.NextFloatRange(0.3f, 0.9f);
        }

        public bool CanScream(GameSystem system)
        {
            EngineMath.SimpleRand(ref seed);
            // Multiplying by about 1/2^32 maps the uint seed into [0, 1), and the roll succeeds
            // below the trait's probability. As this is a struct, the stepped seed persists only
            // on the stored value, not on a copy.
            return seed * 2.3283064e-10f < screamProbability;
        }
        public bool CanPanicBreath(GameSystem system)
        {
            EngineMath.SimpleRand(ref seed);
            return seed * 2.3283064e-10f < panicBreathProbability;
        }
        public bool CanScreamFromHearing(GameSystem system)
        {
            EngineMath.SimpleRand(ref seed);
            return seed * 2.3283064e-10f < contagiousScreamProbability;
        }
    }

}
