/*
 * Supplies two fixed stroke delays through read-only properties: 40 initially, 10 consecutively.
 */
namespace Monster.Engine.UI
{
    public class StrokeDelayConstants
    {
        public StrokeDelayConstants()
        {
        }

        public int InitDelay { get => 40; }
        public int ConsecutiveDelay { get => 10; }
    }
}
