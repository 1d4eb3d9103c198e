namespace PlatformAPI
{
	/// <summary>
	/// Named storage items of the current user (settings, saves), each read and written through a
	/// context that is disposed when done.
	/// </summary>
	public abstract class Storage
	{
		public abstract bool StorageItemExists(StorageCategory category, string name);
		public abstract StorageReadContext CreateReadContext(StorageCategory category, string name);
		public abstract StorageWriteContext CreateWriteContext(StorageCategory category, string name);

		/// <summary>
		/// Keeps a mod's saves apart from the game's under its save prefix.
		/// </summary>
		public abstract void SetModMode(string savePrefix);
	}
}
