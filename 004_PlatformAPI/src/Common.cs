namespace PlatformAPI
{
	internal static class Common
	{
		/// <summary>
		/// The name the store services know an achievement by: its enum name.
		/// </summary>
		public static string PlatformAchievementToAPI(PlatformAchievement achievement)
		{
			return achievement.ToString();
		}
	}
}
