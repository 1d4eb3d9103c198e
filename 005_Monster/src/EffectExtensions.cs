/*
 * Returns the effect parameter with the given name; the code does not check its type.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Monster {
    public static class EffectExtensions {
        public static EffectParameter GetTextureParameter(this Effect effect, string path) {
            return effect.Parameters[path];
        }
    }
}
