/*
 * Turns a held key into repeated strokes. The first press fires at once, and the same key fires
 * again once 10,000,000 / 3 = 3,333,333 ticks pass, then every 833,333 ticks while it stays held.
 * Stroke reports whether a key is down and Equality compares keys. CleanUp must run after keys may
 * have been released; otherwise a new press of the last key is treated as a continuing hold and
 * uses the short repeat timing.
 */
namespace Monster.Engine.UI
{
    public class StrokeDelay<T>
    {
        public delegate bool EqualityTest(T a, T b);

        public delegate bool StrokeTest(T key);

        private T lastKey;
        private readonly EngineSystem engine;
        private long nextStrokeTime;
        private readonly StrokeTest Stroke;
        private readonly EqualityTest Equality;

        public StrokeDelay(EngineSystem engine, StrokeTest stroke, EqualityTest equality)
        {
            this.engine = engine;
            this.Stroke = stroke;
            this.Equality = equality;
        }

        public bool ProcessStroke(T key)
        {
            if (!Stroke(key))
            {
                return false;
            }

            // A different key is refused while the previous key is still down.
            if (!Equality(lastKey, key))
            {
                if (!Stroke(lastKey))
                {
                    lastKey = key;
                    nextStrokeTime = engine.timeTicks + 1000 * 1000 * 10 / 3;
                    return true;
                }

                return false;
            }
            else if (engine.timeTicks > nextStrokeTime)
            {
                nextStrokeTime = engine.timeTicks + 1000 * 1000 * 10 / 12;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void CleanUp()
        {
            if (!Stroke(lastKey))
            {
                lastKey = default;
            }
        }
    }
}
