namespace Monster.HotReload
{
    /// <summary>
    /// Interface for classes that can be reloaded via hot reload system.
    /// </summary>
    public interface IHotReloadable
    {
        /// <inheritdoc cref="HotReload.Reload()"/>
        void Reload();
    }
}
