/*
 * Holds every GlassWall in a list and forwards the update, translucent and first-foreground calls
 * to each wall in list order. The translucent pass switches the graphics device to alpha blending
 * around a fast-sprite batch, then restores the previous blend state. The foreground pass calls
 * each wall's Draw without changing blend state or batches. The wall list is saved as a reference
 * list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;
using static Monster.Scene.ObjectTypeOrder;

namespace Monster.Gameplay.Objects
{
    /* Storage for Glass Walls */
    public class GlassWallSystem : ObjectSystem<GlassWall>, ISaveable
    {
        private GameSystem game;

        protected override int EntitiesCount => entities.Count;

        public override void Add(GlassWall obj)
        {
            entities.Add(obj);
        }

        /// <summary>
        /// Walls are only ever appended through Add; none are removed here.
        /// </summary>
        protected readonly List<GlassWall> entities = new List<GlassWall>();

        public GlassWallSystem() : base(GLASS_WALL, 0)
        {
            // Updates run under their own GLASS_WALL_UPDATE order, while both draw layers use
            // GLASS_WALL.
            SetLayer(ObjectLayers.UPDATE, GLASS_WALL_UPDATE);
            SetLayer(ObjectLayers.TRANSLUCENT, GLASS_WALL);
            SetLayer(ObjectLayers.FG1, GLASS_WALL);
        }

        public override void InitializeForLoad(GameSystem game)
        {
            this.game = game;
        }

        public override void Update()
        {
            for (int i = 0, size = entities.Count; i < size; i++)
            {
                entities[i].Update();
            }
        }

        public override void DrawTranslucent(BatchManager batches)
        {
            // The previous blend state is kept and put back after the batch, so later passes are
            // not left drawing with alpha blending.
            BlendState previousState = game.Engine.GraphicsDevice.BlendState;
            game.Engine.GraphicsDevice.BlendState = BlendState.AlphaBlend;
            batches.BeginFastSpritePixel();
            
            for (int i = 0, size = entities.Count; i < size; i++)
            {
                entities[i].DrawTranslucent(batches);
            }

            batches.EndFastSpritePixel();
            game.Engine.GraphicsDevice.BlendState = previousState;
        }

        /// <summary>
        /// Walls draw straight into whatever batch state is current.
        /// </summary>
        public override void DrawForeground1(BatchManager batches)
        {
            for (int i = 0, size = entities.Count; i < size; i++)
            {
                entities[i].Draw(batches);
            }
        }

        /// <summary>
        /// Saves the walls as references; each wall's own Data model stores its fields.
        /// </summary>
        public class Data : ObjectSystemData<GlassWallSystem>
        {
            /// <summary>
            /// Save order of each field below.
            /// </summary>
            private enum GlassWallSystemField : ushort { ENTITIES = 20 }

            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, (ushort)GlassWallSystemField.ENTITIES)]
            public RefList entities;

            public override void OnSave(DataInstances instances, GlassWallSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, GlassWallSystem system)
            {
                LoadData(instances, game, system);
            }
        }
    }
}
