/*
 * Platform-neutral upload stage; Steam statuses with no mapping fall back to Invalid.
 */
namespace PlatformAPI
{
	public enum ItemUploadStatus
	{
		Invalid,
		Preparing,
		Uploading,
		Finalizing
	}
}
