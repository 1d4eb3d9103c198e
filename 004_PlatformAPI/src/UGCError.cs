/*
 * UGC failure codes with fixed values: NO_ERROR is 0 and the failures run from 1 to 5.
 */
namespace PlatformAPI
{
	public enum UGCError
	{
		NO_ERROR = 0,
		CREATE_FAIL = 1,
		UPDATE_START_FAIL = 2,
		UPDATE_FAIL = 3,
		UPLOAD_FAIL = 4,
		SUBMIT_FAIL = 5
	}
}
