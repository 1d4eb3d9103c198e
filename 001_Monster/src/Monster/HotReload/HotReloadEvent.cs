using System;

namespace Monster.HotReload
{
    /// <summary>
    /// Delegate of the hot reload event.
    /// </summary>
    public delegate void HotReloadEvent<T>(HotReloadMonoAsset<T> asset) where T : IDisposable;
}
