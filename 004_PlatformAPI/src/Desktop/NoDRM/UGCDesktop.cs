/*
 * Workshop stub for builds with no platform: Supported is false and all other members throw
 * NotImplementedException. Every caller must test Supported first.
 */
using System;

namespace PlatformAPI.Desktop.NoDRM
{
	internal class UGCDesktop : UGC
	{
		/// <summary>
		/// Only this member returns instead of throwing.
		/// </summary>
		public override bool Supported => false;

        /// <summary>
        /// Reading this property throws as well, not only the method calls.
        /// </summary>
        public override bool IsUpdatingItem => throw new NotImplementedException();

		/// <summary>
		/// Throws, so cleanup after an update cannot be called unconditionally.
		/// </summary>
		public override void CleanUpModUpdate()
		{
			throw new NotImplementedException();
		}

		public override void CreateNewMod()
		{
			throw new NotImplementedException();
		}

		public override string[] GetSubscribedMods()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Throws before writing the ref byte counters, leaving the caller's values as they were.
		/// </summary>
		public override ItemUploadStatus GetUploadStatus(ref ulong bytesUploaded, ref ulong bytesTotal)
		{
			throw new NotImplementedException();
		}

		public override void SetModContentDirectory(string contentFolder)
		{
			throw new NotImplementedException();
		}

		public override void SetModDescription(string description)
		{
			throw new NotImplementedException();
		}

		public override void SetModMetadata(string data)
		{
			throw new NotImplementedException();
		}

		public override void SetModPreviewImage(string previewFile)
		{
			throw new NotImplementedException();
		}

		public override void SetModTags(string[] tags)
		{
			throw new NotImplementedException();
		}

		public override void SetModTitle(string title)
		{
			throw new NotImplementedException();
		}

		public override void SetModVisibility(ItemVisibility visibility)
		{
			throw new NotImplementedException();
		}

		public override void StartModUpdate(ulong itemId)
		{
			throw new NotImplementedException();
		}

		public override void SubmitModUpdate(string changes)
		{
			throw new NotImplementedException();
		}
	}
}
