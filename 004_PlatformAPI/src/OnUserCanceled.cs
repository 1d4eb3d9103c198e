/*
 * Parameterless handler signature raised for a user cancellation.
 */
namespace PlatformAPI
{
	public delegate void OnUserCanceled();
}
