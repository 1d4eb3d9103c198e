/*
 * Drives Steam Workshop item creation and updates through the native UGC interface pointer fetched
 * once in the constructor. Create and submit are asynchronous: the returned call handle goes to
 * CallbackDispatch with a delegate that reads the result struct and raises a create, submit or
 * error event. An update runs in order: StartModUpdate stores uploadHandle, the Set* methods and
 * GetUploadStatus use it, SubmitModUpdate sends it, and CleanUpModUpdate zeroes it. Failures are
 * reported through RaiseError with a UGCError code rather than by exceptions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace PlatformAPI.Desktop.Steam
{
    internal sealed class UGCDesktopSteam : UGC
    {
        /// <summary>
        /// These are message templates; the {0} slots take a property name or a stage label, for
        /// example "Invalid handle or property error: Title."
        /// </summary>
        private static class Errors
        {
            public const string invalidHandleOrPropertyError = "Invalid handle or property error: {0}.";
            public const string invalidCallbackReturned = "Steam UGC API returned invalid callback.";
            public const string invalidHandleReturned = "Steam UGC API returned invalid handle.";
            public const string itemSubmissionFailed = "Item submission failed: {0}";
            public const string steamAPICallFailed = "Steam API call failed.";
        }

        public override bool Supported => true;

        private readonly PlatformDesktopSteam steam;
        /// <summary>
        /// Interface pointer passed as the first argument to every SteamUGC call in this class.
        /// </summary>
        private readonly IntPtr ugcPtr;
        private const uint appId = 0;
        /// <summary>
        /// Byte size of the install-path buffer in GetSubscribedMods; a path with no zero byte
        /// inside it is cut at this length.
        /// </summary>
        private const uint buildPathBufferSize = 2048;

        /// <summary>
        /// Zero means no update is in progress, and IsUpdatingItem reads it that way. Only
        /// CleanUpModUpdate resets it; submission does not.
        /// </summary>
        private ulong uploadHandle = 0;

        public UGCDesktopSteam(PlatformDesktopSteam steam)
        {
            this.steam = steam;
            ugcPtr = SteamAPI.SteamUGC();
        }

        public void OnShutdown()
        {

        }

        public override void CreateNewMod()
        {
            CallbackDispatch.NewSteamAPICall(SteamAPI.SteamUGC_CreateItem(ugcPtr, appId, EWorkshopFileType.First), 
                delegate(SteamAPICallCompleted callCompleted, IntPtr callbackData, SteamAPICallFailure error)
            {
                // When the call itself fails, the result data is never read.
                if(error != SteamAPICallFailure.None)
                {
                    RaiseError(UGCError.CREATE_FAIL, Errors.steamAPICallFailed);
                    return;
                }

                // This read runs only when the call itself did not fail.
                CreateItemResult result = Marshal.PtrToStructure<CreateItemResult>(callbackData);

                // A finished call can still report a non-OK result, which is raised as
                // CREATE_FAIL.
                if(result.result != DetailedResult.OK)
                {
					RaiseError(UGCError.CREATE_FAIL, string.Format(Errors.itemSubmissionFailed, "Create"));
					return;
				}

                // The new item's ID and the legal-agreement flag go to listeners unchanged.
                RaiseCreateItem(result.publishedFileID, result.needsToAcceptWorkshopLegalAgreement);
            });
        }

        public override bool IsUpdatingItem => uploadHandle != 0;

        public override void StartModUpdate(ulong itemId)
        {
            // A zero handle here means the start failed, and IsUpdatingItem then stays false.
            uploadHandle = SteamAPI.SteamUGC_StartItemUpdate(ugcPtr, appId, itemId);

            if(uploadHandle == 0)
            {
                RaiseError(UGCError.UPDATE_START_FAIL, Errors.invalidHandleReturned);
            }
        }

        public override void CleanUpModUpdate()
        {
            uploadHandle = 0;
        }

        public override void SubmitModUpdate(string changeNote)
        {
            // Sends whatever uploadHandle holds; the handle stays set afterwards until
            // CleanUpModUpdate runs.
            CallbackDispatch.NewSteamAPICall(SteamAPI.SteamUGC_SubmitItemUpdate(ugcPtr, uploadHandle, changeNote),
            delegate (SteamAPICallCompleted callCompleted, IntPtr callbackData, SteamAPICallFailure error)
            {
                if (error != SteamAPICallFailure.None)
                {
                    RaiseError(UGCError.SUBMIT_FAIL, Errors.steamAPICallFailed);
                    return;
                }

                SubmitItemUpdateResult result = Marshal.PtrToStructure<SubmitItemUpdateResult>(callbackData);
                if (result.result != DetailedResult.OK)
                {
					// The text carries the result name, giving "Item submission failed: Submit/"
					// followed by the DetailedResult value.
					RaiseError(UGCError.SUBMIT_FAIL, string.Format(Errors.itemSubmissionFailed, "Submit/" + result.result.ToString()));
					return;
				}
                // When the agreement is still unaccepted, the overlay opens the item's community
                // page, built from its published file ID.
                if(result.needsToAcceptWorkshopLegalAgreement)
                {
                    IntPtr friendsPtr = SteamAPI.SteamAPI_SteamFriends();
                    SteamAPI.SteamAPI_ActivateGameOverlayToWebPage(friendsPtr, "steam://url/CommunityFilePage/" + result.publishedFileID.ToString(), EActivateGameOverlayToWebPageMode.Default);
                }

                // Raised in both cases, after any overlay has been opened.
                RaiseSubmitItem(result.publishedFileID, result.needsToAcceptWorkshopLegalAgreement);
            });
        }

        public override void SetModTitle(string title)
        {
            // Each setter follows one pattern: a false return raises UPDATE_FAIL naming the
            // property, and nothing else changes.
            bool result = SteamAPI.SteamUGC_SetItemTitle(ugcPtr, uploadHandle, title);
            if (!result)
            {
				RaiseError(UGCError.UPDATE_FAIL, string.Format(Errors.invalidHandleOrPropertyError, "Title"));
				return;
			}
        }

		public override void SetModDescription(string description)
		{
            bool result = SteamAPI.SteamUGC_SetItemDescription(ugcPtr, uploadHandle, description);
			if (!result)
			{
				RaiseError(UGCError.UPDATE_FAIL, string.Format(Errors.invalidHandleOrPropertyError, "Description"));
				return;
			}
		}

		public override void SetModTags(string[] tags)
		{
            // The using block frees the unmanaged string copies once the call returns, on the
            // error path too.
            using (SteamStringArrayMarshaller arrayMarshaller = new SteamStringArrayMarshaller(tags))
            {
                bool result = SteamAPI.SteamUGC_SetItemTags(ugcPtr, uploadHandle, arrayMarshaller.nativeArray);
                if (!result)
                {
                    RaiseError(UGCError.UPDATE_FAIL, string.Format(Errors.invalidHandleOrPropertyError, "Tags"));
                    return;
                }
            }
        }

		public override void SetModVisibility(ItemVisibility visibility)
		{
            // The cast keeps the number, so changing the ItemVisibility values changes what Steam
            // receives.
            bool result = SteamAPI.SteamUGC_SetItemVisibility(ugcPtr, uploadHandle, (ERemoteStoragePublishedFileVisibility)visibility);
            if (!result)
			{
				RaiseError(UGCError.UPDATE_FAIL, string.Format(Errors.invalidHandleOrPropertyError, "Visibility"));
				return;
			}
		}

		public override void SetModContentDirectory(string contentFolder)
		{
            bool result = SteamAPI.SteamUGC_SetItemContent(ugcPtr, uploadHandle, contentFolder);
            if (!result)
			{
				RaiseError(UGCError.UPDATE_FAIL, string.Format(Errors.invalidHandleOrPropertyError, "ContentDirectory"));
				return;
			}
		}

		public override void SetModPreviewImage(string previewFile)
		{
            bool result = SteamAPI.SteamUGC_SetItemPreview(ugcPtr, uploadHandle, previewFile);
            if (!result)
			{
				RaiseError(UGCError.UPDATE_FAIL, string.Format(Errors.invalidHandleOrPropertyError, "PreviewImage"));
				return;
			}
		}

		public override void SetModMetadata(string data)
		{
            bool result = SteamAPI.SteamUGC_SetItemMetadata(ugcPtr, uploadHandle, data);
            if (!result)
			{
				RaiseError(UGCError.UPDATE_FAIL, string.Format(Errors.invalidHandleOrPropertyError, "Metadata"));
				return;
			}
		}

		/// <summary>
		/// The native call writes the byte counts through the ref arguments before the status is
		/// mapped.
		/// </summary>
		public override ItemUploadStatus GetUploadStatus(ref ulong bytesUploaded, ref ulong bytesTotal)
        {
            //Get raw Steam API result
            EItemUpdateStatus result = SteamAPI.SteamUGC_GetItemUpdateProgress(ugcPtr, uploadHandle, ref bytesUploaded, ref bytesTotal);

            //Convert the enum values to something we support
            switch (result)
            {
                case EItemUpdateStatus.PreparingConfig:
                case EItemUpdateStatus.PreparingContent:
                    return ItemUploadStatus.Preparing;

                case EItemUpdateStatus.UploadingContent:
                case EItemUpdateStatus.UploadingPreviewFile:
                    return ItemUploadStatus.Uploading;

                case EItemUpdateStatus.CommittingChanges:
                    return ItemUploadStatus.Finalizing;

                //invalid, steam failure, update handle not passed to steam
                default:
                    // Every status not listed above maps to Invalid.
                    return ItemUploadStatus.Invalid;
            }
        }

        public override string[] GetSubscribedMods()
        {
            // The count sizes the ID array before Steam fills it.
            uint subscribedCount = SteamAPI.SteamUGC_GetNumSubscribedItems(ugcPtr);
            ulong[] subscribedItems = new ulong[subscribedCount];
            byte[] pathBuffer = new byte[buildPathBufferSize];
            // 16 is only a starting capacity, and the list grows as needed.
            List<string> modPaths = new List<string>(16);

            UInt64 sizeOnDisk = 0;
            UInt32 timestamp = 0;

            SteamAPI.SteamUGC_GetSubscribedItems(ugcPtr, subscribedItems, subscribedCount);

            for (ulong i = 0; i < subscribedCount; i++)
            {
                // Items whose install info is unavailable are skipped, so the result can hold
                // fewer paths than subscribedCount. The buffer and the ref values are reused
                // across items.
                bool result = SteamAPI.SteamUGC_GetItemInstallInfo(ugcPtr, subscribedItems[i], ref sizeOnDisk, pathBuffer, buildPathBufferSize, ref timestamp);
                if (!result)
                    continue;

                //Get path string copy cut to zero termination
                long j = 0;

                // Finds the first zero byte. For bytes 'a','b','c',0 the loop stops with j at 3
                // and three bytes are decoded; with no zero byte, j reaches 2048 and the whole
                // buffer is used.
                for (; j < buildPathBufferSize; j++)
                {
                    if (pathBuffer[j] == '\0')
                        break;
                }

                // Decoded as UTF-8, the encoding Steam uses for paths.
                modPaths.Add(Encoding.UTF8.GetString(pathBuffer, 0, (int)j));
            }

            return modPaths.ToArray();
        }
    }
}
