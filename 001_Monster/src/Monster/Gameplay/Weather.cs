/*
 * Computes a wind vector from one shared strength. The horizontal part sways between roughly 0.2
 * and 1.0 times wind across position.X and engine time, and the vertical part is a small term from
 * position.Y.
 */
using Monster.Engine;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay
{
    public class Weather
    {
        private readonly EngineSystem engine;
        public float wind;
        public Weather(EngineSystem engine)
        {
            this.engine = engine;
        }

        public Vector2 GetWind(Vector2 position)
        {
            return new Vector2(
                wind * (0.6f + 0.4f * EngineMath.QuickSin(position.X * 0.01 + engine.time * 1.1)), 
                wind * EngineMath.QuickCos(position.Y * 0.01) * 0.1f);
        }
    }
}
