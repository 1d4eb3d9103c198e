/*
 * Achievements backend for builds with no platform: every override is empty, so unlocks, clears
 * and refreshes are silently dropped and never throw.
 */
namespace PlatformAPI.Desktop.NoDRM
{
    internal sealed class AchievementsDesktop : Achievements
    {
        public AchievementsDesktop()
        {

        }

        public override void ClearAchievements()
        {

        }

        public override void UnlockAchievement(PlatformAchievement achievement)
        {

        }

        public override void RefreshAchievements()
        {

        }
    }
}
