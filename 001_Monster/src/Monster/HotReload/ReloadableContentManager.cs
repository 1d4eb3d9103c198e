using Microsoft.Xna.Framework.Content;

namespace Monster.HotReload
{
    /// <summary>
    /// The content manager watched assets are loaded through; it can be replaced (by a mod's) and
    /// can drop a single asset so the next load reads its file again.
    /// </summary>
    public class ReloadableContentManager
    {
        private ContentManager content;

        public ReloadableContentManager(ContentManager content)
        {
            this.content = content;
        }

        public string RootDirectory => content.RootDirectory;

        public void OverrideContentManager(ContentManager content)
        {
            this.content = content;
        }

        public T Load<T>(string assetName) => content.Load<T>(assetName);

        /// <summary>
        /// Disposes the loaded asset.
        /// </summary>
        public void Unload(string assetName) => content.UnloadAsset(assetName);
    }
}
