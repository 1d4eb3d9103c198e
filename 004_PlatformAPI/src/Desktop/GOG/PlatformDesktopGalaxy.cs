/*
 * Connects to GOG Galaxy. Init starts the library and begins sign-in before the platform object
 * exists. Update, run repeatedly, pumps Galaxy's data and polls the sign-in status until the
 * shared user object is set up. A successful sign-in also refreshes achievements, while a failed
 * one records the failure and sets up a guest; either outcome raises ChangeUser. DetectLanguage
 * asks Galaxy for the game's language.
 */
using System;
using System.Text;

namespace PlatformAPI.Desktop.GOG
{
    /// <summary>
    /// GOG Galaxy: the user is invalid until Galaxy has signed in; when sign-in fails a guest plays.
    /// Either raises OnUserChange.
    /// </summary>
    internal sealed class PlatformDesktopGalaxy : PlatformDesktop
    {
        // The product's Galaxy credentials are not part of the source.
        private const string clientID = "";
        private const string clientSecret = "";
        private const ulong productID = 0;

        private readonly UserDesktopGalaxy user = new UserDesktopGalaxy();
        /// <summary>
        /// Set only by Update on a failed sign-in, and reported back through
        /// IsAuthenticatedOrGuestMode.
        /// </summary>
        private bool authenticationFailed;

        internal static bool Init()
        {
            GalaxyAPI.Galaxy_Init(clientID, clientSecret);
            // Only starts sign-in; the outcome is picked up by Update's polling.
            GalaxyAPI.Galaxy_SignIn();
            return true;
        }

        internal PlatformDesktopGalaxy()
        {
            CurrentUser = user;
            Achievements = new AchievementsDesktopGalaxy();
            UGC = new UGCDesktopGalaxy();
        }

        public override string Name => "GOG Galaxy";

        /// <summary>
        /// Copies the failure flag out and reports whether a user has been set up, signed in or
        /// guest.
        /// </summary>
        public override bool IsAuthenticatedOrGuestMode(ref bool authenticationFailed)
        {
            authenticationFailed = this.authenticationFailed;
            return user.IsValid;
        }

        public override void Update()
        {
            GalaxyAPI.Galaxy_ProcessData();
            if (user.IsValid)
                return;

            AuthStatus status = GalaxyAPI.Galaxy_GetAuthStatus();
            // Statuses at or beyond FAILURE_REASON_UNDEFINED count as failures. Anything lower is
            // still in progress and returns without changing the user.
            if (status == AuthStatus.SIGNED_IN)
            {
                user.SetupSignedInUser();
                Achievements.RefreshAchievements();
            }
            else if (status >= AuthStatus.FAILURE_REASON_UNDEFINED)
            {
                authenticationFailed = true;
                user.SetupGuestUser();
            }
            else
                return;
            // Reached from both the signed-in and the guest branch, so listeners hear about either
            // outcome.
            ChangeUser(user);
        }

        public override void Shutdown()
        {
            GalaxyAPI.Galaxy_Shutdown();
        }

        /// <summary>
        /// Galaxy names the language in English words ("Brazilian Portuguese").
        /// </summary>
        public override PlatformLanguage DetectLanguage()
        {
            byte[] buffer = new byte[64];
            GalaxyAPI.Galaxy_GetCurrentGameLanguage(productID, buffer, (uint)buffer.Length);
            // The buffer starts zeroed, so the trailing NULs are trimmed off. Removing spaces
            // turns "Brazilian Portuguese" into BrazilianPortuguese, which matches the enum name
            // without regard to case; a name that doesn't match falls back to English.
            string name = Encoding.UTF8.GetString(buffer).TrimEnd('\0').Replace(" ", "");
            return Enum.TryParse(name, true, out PlatformLanguage language) ? language : PlatformLanguage.English;
        }
    }
}
