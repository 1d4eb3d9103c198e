using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.HotReload;

namespace Monster.Graphics
{
    /// <summary>
    /// The sprite collections of one SpritesheetFile by name, all cut from one texture. A reload
    /// refills the same SpriteCollection and Sprite objects, so references held elsewhere stay
    /// valid.
    /// </summary>
    public class Spritesheet
    {
        private readonly Dictionary<string, SpriteCollection> collections = new Dictionary<string, SpriteCollection>();
        private ReloadableContentManager content;
        private string assetName;
        private SpritesheetFile file;
        private FastSpriteBatch.SpriteSheet spriteSheet;

        public Spritesheet() { }

        public int Count => collections.Count;

        /// <summary>
        /// Loads the sheet description of the texture at path, e.g. "Textures/Objects" reads
        /// "Textures/ObjectsSheet".
        /// </summary>
        public static Spritesheet Create(HotReloadManager hotReload, string path)
        {
            var spritesheet = new Spritesheet();
            spritesheet.content = hotReload.Content;
            spritesheet.assetName = path + "Sheet";
            spritesheet.file = spritesheet.content.Load<SpritesheetFile>(spritesheet.assetName);
            spritesheet.Refill();
            return spritesheet;
        }

        /// <summary>
        /// For a sheet that comes inside another asset, such as an animation suite.
        /// </summary>
        public static Spritesheet Create(HotReloadManager hotReload, SpritesheetFile file)
        {
            var spritesheet = new Spritesheet();
            spritesheet.file = file;
            spritesheet.Refill();
            return spritesheet;
        }

        /// <summary>
        /// Reads a loaded sheet description from its file again.
        /// </summary>
        public void Reload()
        {
            if (content != null)
            {
                content.Unload(assetName);
                file = content.Load<SpritesheetFile>(assetName);
            }
            Refill();
        }

        private void Refill()
        {
            if (file == null)
                return;
            foreach (ArrangedSpritesFile arranged in file.sprites)
            {
                SpriteCollection collection = Begin(arranged.name, arranged.duration);
                foreach (SingleSpriteFile sprite in arranged)
                    AddSprite(collection, sprite);
            }
            foreach (SpritesFile irregular in file.irregularSprites)
            {
                SpriteCollection collection = Begin(irregular.name, irregular.duration);
                foreach (SingleSpriteFile sprite in irregular.sprites)
                    AddSprite(collection, sprite);
            }
            if (spriteSheet != null)
                SetSpriteSheet(spriteSheet);
        }

        private SpriteCollection Begin(string name, float duration)
        {
            if (!collections.TryGetValue(name, out SpriteCollection collection))
            {
                collection = new SpriteCollection();
                collections.Add(name, collection);
            }
            collection.ClearApparentLength();
            collection.duration = duration;
            return collection;
        }

        private static void AddSprite(SpriteCollection collection, SingleSpriteFile sprite)
        {
            collection.AddSprite(
                new FloatRect(sprite.rect.x, sprite.rect.y, sprite.rect.w, sprite.rect.h),
                sprite.material,
                new SpriteAttachment(sprite.attachment.x, sprite.attachment.y, sprite.attachment.nx, sprite.attachment.ny),
                new Vector2(sprite.pivotPixels.x, sprite.pivotPixels.y));
        }

        public void SetSpriteSheet(FastSpriteBatch.SpriteSheet spriteSheet)
        {
            this.spriteSheet = spriteSheet;
            foreach (SpriteCollection collection in collections.Values)
                collection.SetSpriteSheet(spriteSheet);
        }

        public string GetAssetFileName() => file?.FileName;

        public bool ContainsTexture(string name) => collections.ContainsKey(name);

        public SpriteCollection this[string name] => collections[name];

        public void Add(string name, SpriteCollection collection)
        {
            collections.Add(name, collection);
        }

        /// <summary>
        /// Registers every collection as "name/sprite"; a name already taken throws.
        /// </summary>
        public void AddTo(string name, Dictionary<string, SpriteCollection> target)
        {
            foreach (var pair in collections)
                target.Add(name + "/" + pair.Key, pair.Value);
        }

        /// <summary>
        /// Registers every collection under its own name; sheets sharing names (the animation
        /// suites) keep the first one.
        /// </summary>
        public void AddToNoAlias(string name, Dictionary<string, SpriteCollection> target)
        {
            foreach (var pair in collections)
                target.TryAdd(pair.Key, pair.Value);
        }
    }
}
