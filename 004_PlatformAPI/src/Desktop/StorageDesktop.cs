using System.IO;

namespace PlatformAPI.Desktop
{
	/// <summary>
	/// Each item is a file in the current user's folder under the local data directory (the
	/// directory itself for a user without a name); a mod's saves go to a folder named by its save
	/// prefix.
	/// </summary>
	internal sealed class StorageDesktop : Storage
	{
		private readonly Platform platform;
		private string modSavePrefix = "";

		internal StorageDesktop(Platform platform)
		{
			this.platform = platform;
		}

		private string GetPath(StorageCategory category, string name)
		{
			string prefix = category == StorageCategory.SAVEGAME ? modSavePrefix : "";
			return Path.Combine(PlatformDesktop.GetLocalDataDirectory(), platform.CurrentUser.Name, prefix, name);
		}

		public override void SetModMode(string savePrefix)
		{
			modSavePrefix = savePrefix;
		}

		public override bool StorageItemExists(StorageCategory category, string name)
		{
			return File.Exists(GetPath(category, name));
		}

		public override StorageReadContext CreateReadContext(StorageCategory category, string name)
		{
			return new StorageReadContext(File.OpenRead(GetPath(category, name)));
		}

		public override StorageWriteContext CreateWriteContext(StorageCategory category, string name)
		{
			string path = GetPath(category, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			return new StorageWriteContext(path);
		}
	}
}
