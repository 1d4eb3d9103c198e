namespace PlatformAPI.Desktop.GOG
{
    internal sealed class UserDesktopGalaxy : User
    {
        internal UserDesktopGalaxy()
        {
            // Starts as an empty, invalid user until Galaxy signs in or a guest is chosen.
            SetUser("", "", false);
            //Unlike with Steam we'll be able to get the ID's after gog galaxy initializes
        }

        public ulong UserID
        {
            get; private set;
        }

        internal void SetupSignedInUser()
        {
            UserID = GalaxyAPI.Galaxy_GetUserID();
            // The prefix keeps Galaxy ids apart from Steam ids in the same name space.
            SetUser("_gog_" + UserID.ToString(), "", true);
        }

        internal void SetupGuestUser()
        {
            // A guest counts as valid with an empty name and the display name "Default".
            SetUser("", "Default", true);
        }
    }
}
