/*
 * Holds one byte per cell of a width-by-height grid in a flat array whose size is fixed at
 * construction.
 */
namespace Monster.Scene
{
    public class ChamberCollision
    {
        public readonly byte[] mask;
        public readonly int width;
        public readonly int height;

        public ChamberCollision(int width, int height)
        {
            this.width = width;
            this.height = height;
            mask = new byte[width * height];
        }
    }
}
