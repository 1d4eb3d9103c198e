using System;
using System.IO;

namespace PlatformAPI
{
	public sealed class StorageWriteContext : IDisposable
	{
		private readonly string path;
		private readonly BinaryWriter writer;

		internal StorageWriteContext(string path)
		{
			this.path = path;
			writer = new BinaryWriter(File.Create(path + ".tmp"));
		}

		/// <summary>
		/// An item holds one blob, 0.
		/// </summary>
		public BinaryWriter GetStorageWriter(int blobIndex)
		{
			return writer;
		}

		/// <summary>
		/// The item is replaced only once writing is done, so a crash midway keeps the old one.
		/// </summary>
		public void Dispose()
		{
			writer.Dispose();
			File.Move(path + ".tmp", path, true);
		}
	}
}
