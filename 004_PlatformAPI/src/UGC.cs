/*
 * Defines the abstract mod-publishing interface. Each platform implements the calls, then reports
 * outcomes through the protected Raise methods, which forward to the public events. A Raise call
 * with no handler attached does nothing beyond logging errors, so a derived class may raise
 * results before anyone subscribes.
 */
namespace PlatformAPI
{
	/// <summary>
	/// Workshop items (mods): create one, update its fields between StartModUpdate and
	/// SubmitModUpdate, and list the folders of the subscribed ones. Results and errors arrive
	/// through the events.
	/// </summary>
	public abstract class UGC
	{
		public event OnCreateItem OnCreateItem;
		public event OnSubmitItem OnSubmitItem;
		public event OnUGCError OnUGCError;

		public abstract bool Supported { get; }
		public abstract bool IsUpdatingItem { get; }

		public abstract void CreateNewMod();
		public abstract void StartModUpdate(ulong itemId);
		public abstract void SetModTitle(string title);
		public abstract void SetModDescription(string description);
		public abstract void SetModTags(string[] tags);
		public abstract void SetModVisibility(ItemVisibility visibility);
		public abstract void SetModContentDirectory(string contentFolder);
		public abstract void SetModPreviewImage(string previewFile);
		public abstract void SetModMetadata(string data);
		public abstract void SubmitModUpdate(string changeNote);
		public abstract ItemUploadStatus GetUploadStatus(ref ulong bytesUploaded, ref ulong bytesTotal);
		public abstract void CleanUpModUpdate();
		public abstract string[] GetSubscribedMods();

		/// <summary>
		/// The null-conditional invoke lets a platform raise a result when nobody listens, without
		/// throwing.
		/// </summary>
		protected void RaiseCreateItem(ulong itemID, bool agreementNotSigned)
		{
			OnCreateItem?.Invoke(itemID, agreementNotSigned);
		}

		protected void RaiseSubmitItem(ulong itemID, bool agreementNotSigned)
		{
			OnSubmitItem?.Invoke(itemID, agreementNotSigned);
		}

		protected void RaiseError(UGCError error, string message)
		{
			// The message is logged before the event fires, so an error still reaches the platform
			// log when no handler is attached.
			Platform.Log(message);
			OnUGCError?.Invoke(error, message);
		}
	}
}
