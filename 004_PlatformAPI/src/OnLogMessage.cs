/*
 * Handler signature for log output that receives one message string per call.
 */
namespace PlatformAPI
{
	public delegate void OnLogMessage(string message);
}
