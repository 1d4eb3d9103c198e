/*
 * Holds a project's settings, such as title, description, tags and visibility, as JSON-serialized
 * fields, apart from the two marked ignored; CloneTo copies them onto another instance.
 */
using System.Collections.Generic;
using CarrionJson;
using PlatformAPI;

namespace UGCToolkit.Content
{
    class ProjectInfo
    {
        [JsonIgnore] public bool readOnly;
        [JsonIgnore] public string directory = "";
        public string savePrefix = "my_mod_saves";
        public string firstLevel = "my_level";
        public ulong id;
        public string title = "";
        public string description = "";
        public ItemVisibility visibility = ItemVisibility.Private;
        public List<string> tags = new List<string>();

        /// <summary>
        /// Copies every field except readOnly, which the target keeps unchanged.
        /// </summary>
        public void CloneTo(ProjectInfo target)
        {
            target.directory = directory;
            target.title = title;
            target.savePrefix = savePrefix;
            target.firstLevel = firstLevel;
            target.id = id;
            target.visibility = visibility;
            target.description = description;
            // Refills the target's own list rather than sharing this one, so later edits to either
            // list stay separate.
            target.tags.Clear();
            target.tags.AddRange(tags);
        }

    }
}
