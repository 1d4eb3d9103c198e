/*
 * Holds the settings for procedural look generation: the texture set name, a noise seed,
 * per-octave noise scales and weights, and whether textures get offset. CreateDefault leaves hue,
 * saturation and value at zero.
 */
using Microsoft.Xna.Framework;

namespace Monster.Scene
{
    public struct GeneratorConfig
    {
        public string texture;
        public uint seed;
        public Vector3 noiseScale;
        public Vector3 noiseBias;
        public bool stirTextures;
        public float hue;
        public float saturation;
        public float value;

        public static GeneratorConfig CreateDefault()
        {
            return new GeneratorConfig
            {
                noiseBias = new Vector3(1.2f, 0.6f, 0.2f),
                noiseScale = new Vector3(0.01f, 0.04f, 0.3f),
                stirTextures = true,
                seed = 0,
                texture = "Whitebox"
            };
        }
    }
}
