/*
 * Registers spritesheets under a name and exposes their sprite collections by name. Both add
 * methods store the sheet and let it insert its collections into the shared collections
 * dictionary; they differ only in which Spritesheet method does the insertion.
 */
using Monster.Graphics;
using System.Collections.Generic;

namespace Monster
{
    public class SpritesheetContainer
    {
        private readonly Dictionary<string, Spritesheet> nameToSpritesheet = new Dictionary<string, Spritesheet>();
        private readonly Dictionary<string, SpriteCollection> collections = new Dictionary<string, SpriteCollection>();

        public void AddSpritesheet(string name, Spritesheet spritesheet)
        {
            // Dictionary.Add throws on a duplicate name, before the sheet adds any collections.
            nameToSpritesheet.Add(name, spritesheet);
            spritesheet.AddTo(name, collections);
        }

        public void AddSpritesheetWithoutAlias(string name, Spritesheet spritesheet)
        {
            nameToSpritesheet.Add(name, spritesheet);
            spritesheet.AddToNoAlias(name, collections);
        }

        public SpriteCollection this[string name]
        {
            get
            {
                // Throws KeyNotFoundException for an unknown collection name; TryGetSpritesheet
                // offers a non-throwing lookup for sheets only.
                return collections[name];
            }
        }

        public bool TryGetSpritesheet(string name, out Spritesheet value) => nameToSpritesheet.TryGetValue(name, out value);
        public Spritesheet GetSpritesheet(string name)
        {
            return nameToSpritesheet[name];
        }
        public SpriteCollection Get(string spritesheet, string name) => nameToSpritesheet[spritesheet][name];
    }
}
