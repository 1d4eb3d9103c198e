using System;

namespace Monster.HotReload
{
    internal interface IWatchedAsset
    {
        void Reload(ReloadableContentManager content);
    }

    /// <summary>
    /// A content asset that is replaced when its file changes; read Asset each time, or listen to
    /// OnHotReload to rebuild what was taken from the old one.
    /// </summary>
    public class HotReloadMonoAsset<T> : IWatchedAsset, IDisposable where T : IDisposable
    {
        public readonly string assetName;

        public T Asset { get; private set; }

        public event HotReloadEvent<T> OnHotReload;

        internal WeakReference<IWatchedAsset> watch;

        internal HotReloadMonoAsset(string assetName, T asset)
        {
            this.assetName = assetName;
            Asset = asset;
        }

        void IWatchedAsset.Reload(ReloadableContentManager content)
        {
            Asset = content.Load<T>(assetName);
            OnHotReload?.Invoke(this);
        }

        /// <summary>
        /// Ends the watch: the handlers are cleared and the manager drops this holder. Leaves the
        /// asset alone: the content manager hands every loader the same object and disposes it
        /// when it unloads.
        /// </summary>
        public void Dispose()
        {
            OnHotReload = null;
            watch.SetTarget(null);
        }
    }
}
