/*
 * const values are compiled into the code that reads them, so changing these requires rebuilding
 * every assembly that reads them.
 */
namespace Monster.SaveState
{
    public static class SaveManagerSettings
    {
        public const int currentSaveVersion = 81;
        public const int backwardCompatibilityLevel = 2;
    }
}
