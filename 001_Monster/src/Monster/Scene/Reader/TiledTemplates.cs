/*
 * Loads template objects from their files and keeps one TiledObject per template file name. A null
 * or empty name returns a single shared blank template. When the engine's current mod is loaded, a
 * name must begin with "../Templates/" or an exception is thrown. Templates are built with a zero
 * offset, and the cache is keyed by the name exactly as written, so two spellings of one path load
 * twice.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Monster.Scene.Reader
{
    public class TiledTemplateRaw
    {
        public RawTiledObject @object;
    }

    public class TiledTemplates
    {
        private readonly TiledLevel level;
        private readonly TiledObject emptyTemplate;
        private readonly Dictionary<string, TiledObject> templates = new Dictionary<string, TiledObject>();

        public TiledTemplates(TiledLevel level)
        {
            this.level = level;
            emptyTemplate = new TiledObject();
        }

        public TiledObject LoadTemplate(string fileName)
        {
            if (fileName == null || fileName.Length == 0)
            {
                return emptyTemplate;
            }

            if (level.engine.currentMod.isLoaded && !fileName.StartsWith("../Templates/"))
            {
                throw new System.Exception($"Wrong template path: {fileName}");
            }

            if(templates.TryGetValue(fileName, out var foundTemplate))
            {
                return foundTemplate;
            }

            var path = TiledLevel.GetLevelFileFullName(level.engine, fileName);
            var json = level.engine.JsonUtils.ReadJsonFromFile<TiledTemplateRaw>(path);
            // The template's own raw record may name another template, which is loaded through
            // this same method.
            foundTemplate = new TiledObject(level, json.@object, Vector2.Zero);
            templates.Add(fileName, foundTemplate);
            return foundTemplate;
        }
    }
}
