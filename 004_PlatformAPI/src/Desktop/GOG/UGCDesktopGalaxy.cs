/*
 * Workshop stub for the Galaxy build: Supported is false and every other member throws
 * NotImplementedException. Callers must check Supported before touching any other member.
 */
using System;

namespace PlatformAPI.Desktop.GOG
{
    public sealed class UGCDesktopGalaxy : UGC
    {
        /// <summary>
        /// This is the only member that can be read without throwing.
        /// </summary>
        public override bool Supported => false;

        /// <summary>
        /// Even reading this property throws, so progress polling must also sit behind the
        /// Supported check.
        /// </summary>
        public override bool IsUpdatingItem => throw new NotImplementedException();

        /// <summary>
        /// This throws too, so the cleanup step of an update cycle cannot be run unconditionally.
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
        /// Throws before the ref arguments are touched, so the caller's values stay unchanged.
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
