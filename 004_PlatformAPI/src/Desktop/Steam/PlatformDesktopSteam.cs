namespace PlatformAPI.Desktop.Steam
{
    /// <summary>
    /// Steam, created once SteamAPI.Init has succeeded: the signed-in account is the user, valid at
    /// once; callbacks are pumped by Update.
    /// </summary>
    internal sealed class PlatformDesktopSteam : PlatformDesktop
    {
        private readonly AchievementsDesktopSteam achievements;
        private readonly UGCDesktopSteam ugc;

        internal PlatformDesktopSteam()
        {
            CallbackDispatch.Initialize();
            CurrentUser = new UserDesktopSteam();
            Achievements = achievements = new AchievementsDesktopSteam();
            UGC = ugc = new UGCDesktopSteam(this);
            achievements.RefreshAchievements();
        }

        public override string Name => "Steam";

        public override void Update()
        {
            CallbackDispatch.RunCallbacks();
            // Another account signed in to the client becomes the user; its achievements are fetched
            // anew.
            if (SteamAPI.SteamUser_GetSteamID(SteamAPI.SteamUser()) != ((UserDesktopSteam)CurrentUser).SteamID)
            {
                ChangeUser(new UserDesktopSteam());
                achievements.RefreshAchievements();
            }
        }

        public override void Shutdown()
        {
            achievements.OnShutdown();
            ugc.OnShutdown();
            SteamAPI.Shutdown();
        }
    }
}
