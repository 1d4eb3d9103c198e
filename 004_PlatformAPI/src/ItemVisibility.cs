/*
 * Workshop visibility levels; UGCDesktopSteam passes these numbers unchanged to Steam by a cast.
 */
namespace PlatformAPI
{
	public enum ItemVisibility
	{
		Public = 0,
		FriendsOnly = 1,
		Private = 2,
		Unlisted = 3
	}
}
