using System;
using System.IO;

namespace PlatformAPI
{
	public sealed class StorageReadContext : IDisposable
	{
		private readonly BinaryReader reader;

		internal StorageReadContext(Stream stream)
		{
			reader = new BinaryReader(stream);
		}

		/// <summary>
		/// An item holds one blob, 0; binaryBlobSize is its length in bytes.
		/// </summary>
		public BinaryReader GetStorageReader(int blobIndex, out int binaryBlobSize)
		{
			binaryBlobSize = (int)reader.BaseStream.Length;
			return reader;
		}

		public void Dispose()
		{
			reader.Dispose();
		}
	}
}
