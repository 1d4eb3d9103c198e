/*
 * Storage kinds with fixed numeric values: save games are 0 and configuration is 1.
 */
namespace PlatformAPI
{
	public enum StorageCategory
	{
		SAVEGAME = 0,
		CONFIG = 1
	}
}
