/*
 * Holds the sprite keys for a tree's crown layers and its trunk's verlet settings, plus one shared
 * default built once in the static constructor.
 */
using Monster.Engine;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
    public struct TreeSettings
    {
        public string crownBaseSprite;
        public string crownSpriteLayer1, crownSpriteLayer2, crownSpriteLayer3;
        public VerletObjectSettings trunkSettings;

        static TreeSettings()
        {
            defaultSettings = new TreeSettings
            {
                crownSpriteLayer1 = null, crownSpriteLayer2 = null, crownSpriteLayer3 = null,
                trunkSettings = VerletObjectSettings.defaultSettings
            };
            // The default trunk starts from the general verlet default and overrides four trunk
            // settings for plant mode; the crown layer sprites are null.
            defaultSettings.trunkSettings.mode = VerletMode.PLANT;
            defaultSettings.trunkSettings.isWeightEquallyDistributed = true;
            defaultSettings.trunkSettings.canBiomassColor = false;
            defaultSettings.trunkSettings.isCatenary = false;
        }

        public static readonly TreeSettings defaultSettings;
    }
}
