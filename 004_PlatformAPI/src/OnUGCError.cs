/*
 * Handler for UGC failures, given an error code plus a formatted message text.
 */
namespace PlatformAPI
{
	public delegate void OnUGCError(UGCError error, string message);
}
