namespace PlatformAPI
{
	/// <summary>
	/// The platform's achievements; variants without a storefront keep nothing.
	/// </summary>
	public abstract class Achievements
	{
		public abstract void UnlockAchievement(PlatformAchievement achievement);
		public abstract void ClearAchievements();
		public abstract void RefreshAchievements();
	}
}
