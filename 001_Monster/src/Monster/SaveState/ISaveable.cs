using Monster.Engine;

namespace Monster.SaveState
{
    /// <summary>
    /// Interface for a class capable of saving and loading.
    /// </summary>
    /// <remarks>
    /// Variables and structures that cannot be fully enveloped into a single <see langword="struct"/>
    /// can bind a custom loader by implementing <see cref="ISaveable"/> interface and calling
    /// <see cref="DataBinder.BindCustomRead(ISaveable)"/> and <see cref="DataBinder.BindCustomWrite(ISaveable)"/>
    /// respectively.
    /// </remarks>
    public interface ISaveable
    {
        /// <summary>
        /// Initializes the saveable data for load operation and creates an instance.
        /// </summary>
        void InitializeForLoad(GameSystem game);
    }
}
