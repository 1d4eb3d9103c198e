/*
 * Stores a region with optional background and foreground generator settings and derives a box
 * expanded by a fade distance. Both Initialize overloads set the original box, both configs and
 * the fade distance, then call UpdateFadeAABB. InitializeForLoad runs only that last step, because
 * the Data model saves originalAABB and fadeDistance but not the expanded box. The three gen
 * fields are neither set by the Initialize overloads nor saved by Data.
 */
using Monster.Engine;
using Monster.Graphics;
using Microsoft.Xna.Framework;
using Monster.SaveState;

namespace Monster.Scene
{
    public class LevelGeneratorConfig : ISaveable
    {
        public AABB originalAABB;
        public AABB aabb;

        /// <summary>
        /// Nullable, so a region may carry only a background config, only a foreground config, or
        /// neither.
        /// </summary>
        public GeneratorConfig? backgroundConfig;

        public GeneratorConfig? foregroundConfig;

        public float genHue;
        public float genChroma;
        public float genLuminance;

        public float fadeDistance;

        public LevelGeneratorConfig()
        {

        }

        public void InitializeForLoad(GameSystem game)
        {
            UpdateFadeAABB();
        }

        public LevelGeneratorConfig Initialize(AABB rect, GeneratorConfig? bg, GeneratorConfig? fg, float fadeDistance = 0)
        {
            originalAABB = rect;
            backgroundConfig = bg;
            foregroundConfig = fg;
            this.fadeDistance = fadeDistance;

            UpdateFadeAABB();

            return this;
        }

        /// <summary>
        /// Same as the AABB overload, except that the box is first built from an integer Rectangle.
        /// </summary>
        public LevelGeneratorConfig Initialize(Rectangle rect, GeneratorConfig? bg, GeneratorConfig? fg, float fadeDistance = 0)
        {
            originalAABB = new AABB();
            originalAABB.Update(rect);
            backgroundConfig = bg;
            foregroundConfig = fg;
            this.fadeDistance = fadeDistance;

            UpdateFadeAABB();

            return this;
        }

        /// <summary>
        /// Grows the box by fadeDistance on every side: an original box from 0 to 100 with fade 16
        /// becomes -16 to 116 on both axes; with the default fade of 0 it matches the original.
        /// </summary>
        private void UpdateFadeAABB()
        {
            aabb = originalAABB;
            aabb.minX -= fadeDistance;
            aabb.maxX += fadeDistance;
            aabb.minY -= fadeDistance;
            aabb.maxY += fadeDistance;
        }

        /// <summary>
        /// Persists only the inputs (both configs, originalAABB and fadeDistance); the expanded
        /// aabb is rebuilt by InitializeForLoad rather than saved.
        /// </summary>
        public class Data : DataModel<LevelGeneratorConfig>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 10)]
            public GeneratorConfig? foregroundConfig;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 11)]
            public GeneratorConfig? backgroundConfig;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 12)]
            public AABB originalAABB;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 13)]
            public float fadeDistance;

            public override void OnSave(DataInstances instances, LevelGeneratorConfig config)
            {
                SaveData(instances, config);
            }
            public override void OnLoad(DataInstances instances, GameSystem game, LevelGeneratorConfig config)
            {
                LoadData(instances, game, config);
            }
        }
    }
}
