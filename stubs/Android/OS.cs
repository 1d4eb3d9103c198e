// Stand-in for Android.OS: the saved-state bundle and the SDK level the device reports (settable, as the host picks the device).
namespace Android.OS
{
    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        R = 30,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.R;
        }
    }
}
