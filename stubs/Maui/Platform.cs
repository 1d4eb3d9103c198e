// Stand-in for Microsoft.Maui.ApplicationModel.Platform (MAUI Essentials' start on Android).
using Android.App;
using Android.OS;

namespace Microsoft.Maui.ApplicationModel
{
    public static class Platform
    {
        /// <summary>
        /// Essentials keeps the activity for its device APIs; the game uses none of them, so there is
        /// nothing to keep here.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}
