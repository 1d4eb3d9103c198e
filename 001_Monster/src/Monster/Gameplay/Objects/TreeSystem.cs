/*
 * Keeps trees in one list and forwards chamber activation, deactivation and updates to each tree
 * in list order. All trees are then drawn in a single sprite batch through a hot-reloaded crown
 * shader. InitializeForLoad loads that shader and fetches its matrix and texture parameters, and
 * fetches them again whenever the asset reloads. The save model stores the list as references.
 */
using Monster.Graphics;
using Monster.HotReload;
using Monster.SaveState;
using Monster.Scene;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    public class TreeSystem : ObjectSystem<Tree>, ISaveable
    {
        protected readonly List<Tree> entities = new List<Tree>();
        protected override int EntitiesCount
        {
            get
            {
                return entities.Count;
            }
        }
        public override void Add(Tree obj)
        {
            entities.Add(obj);
        }
        /// <summary>
        /// Registers the system only in the update layer and the custom draw layer.
        /// </summary>
        public TreeSystem() : base(ObjectTypeOrder.TREE, 0u)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.TREE);
            SetLayer(ObjectLayers.CUSTOM, ObjectTypeOrder.TREE);
        }
        public override void OnChamberActivate()
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].OnChamberActivate();
            }
        }
        public override void OnChamberDeactivate()
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].OnChamberDeactivate();
            }
        }
        public override void Update()
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].Update();
            }
        }


        private HotReloadMonoAsset<Microsoft.Xna.Framework.Graphics.Effect> crownEffect;
        private Microsoft.Xna.Framework.Graphics.EffectParameter matrixParam, textureParam;
        public override void DrawCustomEffect(BatchManager batches)
        {
            // The whole batch, trunk sprites included, uses the crown effect, so Begin and End
            // wrap the entire loop.
            batches.BeginFastSpritePixel(crownEffect.Asset, matrixParam, textureParam);
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].Draw(batches);
            }
            batches.EndFastSpritePixel();
        }

        public override void InitializeForLoad(Engine.GameSystem game)
        {
            crownEffect = game.Engine.HotReloadManager.LoadWatched<Microsoft.Xna.Framework.Graphics.Effect>("Effects/Objects/TreeCrown");
            crownEffect.OnHotReload += ReloadEffect;
            // Called once directly so the parameters are valid before the first draw, not only
            // after a reload.
            ReloadEffect(crownEffect);
        }
        /// <summary>
        /// Effect parameters belong to one effect instance, so they must be fetched again from each
        /// reloaded asset or they would point at the old one.
        /// </summary>
        private void ReloadEffect(HotReloadMonoAsset<Microsoft.Xna.Framework.Graphics.Effect> effect)
        {
            var dude = effect.Asset;
            matrixParam = dude.Parameters["WorldViewProjection"];
            textureParam = dude.GetTextureParameter("SpriteTexture");
        }
        protected override void DisposeManaged()
        {
            crownEffect.Dispose();
        }

        public class Data : ObjectSystemData<TreeSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities = new RefList();

            public override void OnSave(DataInstances instances, TreeSystem trees)
            {
                SaveData(instances, trees);
            }
            public override void OnLoad(DataInstances instances, Engine.GameSystem game, TreeSystem trees)
            {
                LoadData(instances, game, trees);
            }
        }
    }
}
