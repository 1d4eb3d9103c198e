//PlatformAPI
namespace PlatformAPI
{
    /// <summary>
    /// These are const values, so they are copied into callers at compile time, and a change needs
    /// every reading assembly rebuilt.
    /// </summary>
    public static class GlobalSettings
    {
        public const string studioName = "Example Studio";
        public const string gameName = "Carrion";
    }
}
