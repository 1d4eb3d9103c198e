using System;

namespace PlatformAPI.Desktop.NoDRM
{
	/// <summary>
	/// No storefront and no sign-in: one local user, valid at once, whose files sit straight in the
	/// local data directory.
	/// </summary>
	internal sealed class PlatformDesktopNoDRM : PlatformDesktop
	{
		internal PlatformDesktopNoDRM()
		{
			CurrentUser = new UserDesktop("", Environment.UserName, true);
			Achievements = new AchievementsDesktop();
			UGC = new UGCDesktop();
		}

		public override string Name => "Desktop";
	}
}
