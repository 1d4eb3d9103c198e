using System;

namespace Monster.Scene
{
    /// <summary>
    /// Seeded smooth 2D gradient noise on a simplex (triangle) grid. Evaluate returns about -1..1
    /// and changes smoothly with the coordinates; the same seed gives the same field.
    /// </summary>
    public class OpenSimplexNoise
    {
        private const float F2 = 0.36602540378f; // (sqrt(3) - 1) / 2
        private const float G2 = 0.21132486540f; // (3 - sqrt(3)) / 6

        private static readonly float[] gradX = { 1, -1, 1, -1, 1, -1, 0, 0, 0.7071f, -0.7071f, 0.7071f, -0.7071f };
        private static readonly float[] gradY = { 1, 1, -1, -1, 0, 0, 1, -1, 0.7071f, 0.7071f, -0.7071f, -0.7071f };

        private readonly byte[] perm = new byte[512];

        public OpenSimplexNoise(long seed)
        {
            var p = new byte[256];
            for (int i = 0; i < 256; i++)
                p[i] = (byte)i;
            // Shuffled with a linear congruential generator driven by the seed.
            ulong s = (ulong)seed;
            for (int i = 255; i > 0; i--)
            {
                s = s * 6364136223846793005UL + 1442695040888963407UL;
                int r = (int)((s >> 33) % (ulong)(i + 1));
                (p[i], p[r]) = (p[r], p[i]);
            }
            for (int i = 0; i < 512; i++)
                perm[i] = p[i & 255];
        }

        public float Evaluate(float x, float y)
        {
            float s = (x + y) * F2;
            int i = (int)MathF.Floor(x + s);
            int j = (int)MathF.Floor(y + s);
            float t = (i + j) * G2;
            float x0 = x - (i - t);
            float y0 = y - (j - t);

            // Which of the cell's two triangles holds the point.
            int i1 = x0 > y0 ? 1 : 0;
            int j1 = 1 - i1;

            float x1 = x0 - i1 + G2, y1 = y0 - j1 + G2;
            float x2 = x0 - 1 + 2 * G2, y2 = y0 - 1 + 2 * G2;

            int ii = i & 255, jj = j & 255;
            float n = Corner(perm[ii + perm[jj]], x0, y0)
                    + Corner(perm[ii + i1 + perm[jj + j1]], x1, y1)
                    + Corner(perm[ii + 1 + perm[jj + 1]], x2, y2);
            // Scales the sum to about -1..1.
            return 70f * n;
        }

        private static float Corner(int hash, float x, float y)
        {
            float t = 0.5f - x * x - y * y;
            if (t <= 0)
                return 0;
            int g = hash % 12;
            t *= t;
            return t * t * (gradX[g] * x + gradY[g] * y);
        }
    }
}
