/*
 * Binds the native Steamworks flat C API at run time instead of through DllImport. On first use of
 * the class, its static initializers pick a platform-specific library file, load it once, and then
 * resolve each exported symbol into a typed delegate stored in a readonly static field. Callers
 * use the plain functions (init, callbacks, shutdown) directly. For an interface, they first get
 * its pointer from an accessor delegate and then pass that pointer as the first argument to that
 * interface's method delegates. The delegate types below describe each native signature, including
 * the calling convention and how bools, strings and buffers cross the boundary.
 */
using System;
using System.Runtime.InteropServices;

namespace PlatformAPI.Desktop.Steam
{
	/// <summary>
	/// Every field is a static initializer, so each library handle and delegate is resolved once
	/// per process and shared. An exception while loading the library or a symbol surfaces as a
	/// TypeInitializationException on first access to any member, and the class stays unusable for
	/// the rest of the process.
	/// </summary>
	internal static class SteamAPI
	{
		/// <summary>
		/// Chooses the file name by operating system and, on Windows, by process bitness. Only bare
		/// file names are passed, with no directory part.
		/// </summary>
		private static IntPtr LoadSteamLib()
		{
			// These are relative links for inside the '.app' folder.
			// Do not change them to link outside of the folder!
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				// A 64-bit process cannot load a 32-bit DLL, so on Windows the file name has to
				// follow Environment.Is64BitProcess.
				if (Environment.Is64BitProcess)
				{
					return Utils.FunctionLoader.LoadLibrary("steam_api64.dll");
				}
				else
				{
					return Utils.FunctionLoader.LoadLibrary("steam_api.dll");
				}
			}
			else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				// Linux gets the shared-object form of the library name.
				return Utils.FunctionLoader.LoadLibrary("libsteam_api.so");
			}
			else
			{
				// Any platform that is neither Windows nor Linux lands here and gets the dylib
				// name, so macOS and every other OS are treated alike.
				return Utils.FunctionLoader.LoadLibrary("libsteam_api.dylib");
			}
		}

		/// <summary>
		/// Static field initializers run in textual order, so this handle is set before the
		/// function fields below read it. Moving it beneath them would hand IntPtr.Zero to every
		/// LoadFunction call.
		/// </summary>
		private static readonly IntPtr steamLib = LoadSteamLib();

		#region Steam API functions

		/// <summary>
		/// Each symbol string must exactly match an export of the loaded library. The type argument
		/// fixes the native signature used for every call. Init reports success as a bool and has
		/// to succeed before the interface accessors further down return usable pointers.
		/// </summary>
		internal static readonly steamapi_init Init = Utils.FunctionLoader.LoadFunction<steamapi_init>(steamLib, "SteamAPI_Init");
		internal static readonly steamapi_runcallbacks RunCallbacks = Utils.FunctionLoader.LoadFunction<steamapi_runcallbacks>(steamLib, "SteamAPI_RunCallbacks");
		/// <summary>
		/// Takes the app id. In Steamworks, a true result means the process was started outside
		/// Steam and should exit so Steam can relaunch it.
		/// </summary>
		internal static readonly steamapi_restartappifnecessary RestartAppIfNecessary = Utils.FunctionLoader.LoadFunction<steamapi_restartappifnecessary>(steamLib, "SteamAPI_RestartAppIfNecessary");
		/// <summary>
		/// Ends the session begun by Init. Interface pointers fetched earlier should not be used
		/// after it.
		/// </summary>
		internal static readonly steamapi_shutdown Shutdown = Utils.FunctionLoader.LoadFunction<steamapi_shutdown>(steamLib, "SteamAPI_Shutdown");

		#endregion

		#region ISteamClient

		/// <summary>
		/// The pipe handle returned here is the pipe argument of every manual-dispatch function.
		/// </summary>
		internal static readonly steamapi_gethsteampipe SteamAPI_GetHSteamPipe = Utils.FunctionLoader.LoadFunction<steamapi_gethsteampipe>(steamLib, "SteamAPI_GetHSteamPipe");
		#endregion
		#region ISteamUtils

		/// <summary>
		/// Accessor exports carry a version suffix that must exist in the bundled library. The
		/// returned pointer is the utils argument of the next two functions.
		/// </summary>
		internal static readonly steamapi_steamutils_v009 SteamAPI_SteamUtils = Utils.FunctionLoader.LoadFunction<steamapi_steamutils_v009>(steamLib, "SteamAPI_SteamUtils_v009");
		/// <summary>
		/// Given an API call handle, reports why that call failed as a SteamAPICallFailure value.
		/// </summary>
		internal static readonly steamapi_isteamutils_getapicallfailurereason SteamAPI_GetAPICallFailureReason = Utils.FunctionLoader.LoadFunction<steamapi_isteamutils_getapicallfailurereason>(steamLib, "SteamAPI_ISteamUtils_GetAPICallFailureReason");
		/// <summary>
		/// Copies a finished call result into a caller-owned unmanaged buffer of cubCallback bytes.
		/// iCallbackExpected names the expected callback id, and pbFailed is written back through
		/// its ref.
		/// </summary>
		internal static readonly steamapi_isteamutils_getapicallresult SteamAPI_GetAPICallResult = Utils.FunctionLoader.LoadFunction<steamapi_isteamutils_getapicallresult>(steamLib, "SteamAPI_ISteamUtils_GetAPICallResult");

		#endregion

		#region ISteamUserStats

		/// <summary>
		/// Returns the ISteamUserStats pointer that every user-stats delegate below takes as cptr.
		/// </summary>
		internal static readonly steamapi_steamuserstats SteamUserStats = Utils.FunctionLoader.LoadFunction<steamapi_steamuserstats>(steamLib, "SteamAPI_SteamUserStats_v011");
		internal static readonly steamapi_clearachievement SteamUserStats_ClearAchievement = Utils.FunctionLoader.LoadFunction<steamapi_clearachievement>(steamLib, "SteamAPI_ISteamUserStats_ClearAchievement");
		/// <summary>
		/// Set and clear calls change stats locally. StoreStats sends them, so it belongs after a
		/// batch of SetAchievement, ClearAchievement or SetStat calls.
		/// </summary>
		internal static readonly steamapi_storestats SteamUserStats_StoreStats = Utils.FunctionLoader.LoadFunction<steamapi_storestats>(steamLib, "SteamAPI_ISteamUserStats_StoreStats");
		internal static readonly steamapi_getachievement SteamUserStats_GetAchievement = Utils.FunctionLoader.LoadFunction<steamapi_getachievement>(steamLib, "SteamAPI_ISteamUserStats_GetAchievement");
		internal static readonly steamapi_setachievement SteamUserStats_SetAchievement = Utils.FunctionLoader.LoadFunction<steamapi_setachievement>(steamLib, "SteamAPI_ISteamUserStats_SetAchievement");
		/// <summary>
		/// Integer and float stats bind separate exports: one pair for 32-bit integers and one for
		/// floats.
		/// </summary>
		internal static readonly steamapi_setstati SteamUserStats_SetStatInt = Utils.FunctionLoader.LoadFunction<steamapi_setstati>(steamLib, "SteamAPI_ISteamUserStats_SetStatInt32");
		internal static readonly steamapi_setstatf SteamUserStats_SetStatFloat = Utils.FunctionLoader.LoadFunction<steamapi_setstatf>(steamLib, "SteamAPI_ISteamUserStats_SetStatFloat");
		internal static readonly steamapi_getstati SteamUserStats_GetStatInt = Utils.FunctionLoader.LoadFunction<steamapi_getstati>(steamLib, "SteamAPI_ISteamUserStats_GetStatInt32");
		internal static readonly steamapi_getstatf SteamUserStats_GetStatFloat = Utils.FunctionLoader.LoadFunction<steamapi_getstatf>(steamLib, "SteamAPI_ISteamUserStats_GetStatFloat");
		/// <summary>
		/// Requests the current user's stats and achievements. The data arrives later as a
		/// callback.
		/// </summary>
		internal static readonly steamapi_requestcurrentstats SteamUserStats_RequestCurrentStats = Utils.FunctionLoader.LoadFunction<steamapi_requestcurrentstats>(steamLib, "SteamAPI_ISteamUserStats_RequestCurrentStats");
		/// <summary>
		/// Its bool argument decides whether achievements are reset along with the stats.
		/// </summary>
		internal static readonly steamapi_resetallstats SteamUserStats_ResetAllStats = Utils.FunctionLoader.LoadFunction<steamapi_resetallstats>(steamLib, "SteamAPI_ISteamUserStats_ResetAllStats");

		#endregion

		#region ISteamUser

		/// <summary>
		/// ISteamUser pointer, passed as cptr to the two user functions.
		/// </summary>
		internal static readonly steamapi_steamuser SteamUser = Utils.FunctionLoader.LoadFunction<steamapi_steamuser>(steamLib, "SteamAPI_SteamUser_v020");
		/// <summary>
		/// The Steam ID comes back as one 64-bit unsigned value.
		/// </summary>
		internal static readonly steamapi_getsteamid SteamUser_GetSteamID = Utils.FunctionLoader.LoadFunction<steamapi_getsteamid>(steamLib, "SteamAPI_ISteamUser_GetSteamID");
		internal static readonly steamapi_gethsteamuser SteamUser_GetHSteamUser = Utils.FunctionLoader.LoadFunction<steamapi_gethsteamuser>(steamLib, "SteamAPI_ISteamUser_GetHSteamUser");
		#endregion

		#region ISteamFriends

		/// <summary>
		/// ISteamFriends pointer, passed as friends to the overlay call.
		/// </summary>
		internal static readonly steamapi_steamfriends_v017 SteamAPI_SteamFriends = Utils.FunctionLoader.LoadFunction<steamapi_steamfriends_v017>(steamLib, "SteamAPI_SteamFriends_v017");
		/// <summary>
		/// Opens a URL in the Steam overlay. The mode argument chooses how the page is shown.
		/// </summary>
		internal static readonly steamapi_isteamfriends_activategameoverlaytowebpage SteamAPI_ActivateGameOverlayToWebPage = Utils.FunctionLoader.LoadFunction<steamapi_isteamfriends_activategameoverlaytowebpage>(steamLib, "SteamAPI_ISteamFriends_ActivateGameOverlayToWebPage");

		#endregion

		#region ISteamUGC

		/// <summary>
		/// ISteamUGC pointer, passed as ugc to every workshop function below.
		/// </summary>
		internal static readonly steamapi_steamugc SteamUGC = Utils.FunctionLoader.LoadFunction<steamapi_steamugc>(steamLib, "SteamAPI_SteamUGC_v014");
		/// <summary>
		/// Returns an API call handle, not an item id. The new item's id arrives in the call
		/// result, which is fetched later through one of the GetAPICallResult functions.
		/// </summary>
		internal static readonly steamapi_createitem SteamUGC_CreateItem = Utils.FunctionLoader.LoadFunction<steamapi_createitem>(steamLib, "SteamAPI_ISteamUGC_CreateItem");
		/// <summary>
		/// Returns an update handle. The Set functions that follow record changes on that handle
		/// and publish nothing until SubmitItemUpdate is called with it.
		/// </summary>
		internal static readonly steamapi_startitemupdate SteamUGC_StartItemUpdate = Utils.FunctionLoader.LoadFunction<steamapi_startitemupdate>(steamLib, "SteamAPI_ISteamUGC_StartItemUpdate");
		internal static readonly steamapi_setitemtitle SteamUGC_SetItemTitle = Utils.FunctionLoader.LoadFunction<steamapi_setitemtitle>(steamLib, "SteamAPI_ISteamUGC_SetItemTitle");
		internal static readonly steamapi_setitemdescription SteamUGC_SetItemDescription = Utils.FunctionLoader.LoadFunction<steamapi_setitemdescription>(steamLib, "SteamAPI_ISteamUGC_SetItemDescription");
		internal static readonly steamapi_setitemupdatelanguage SteamUGC_SetItemUpdateLanguage = Utils.FunctionLoader.LoadFunction<steamapi_setitemupdatelanguage>(steamLib, "SteamAPI_ISteamUGC_SetItemUpdateLanguage");
		internal static readonly steamapi_setitemmetadata SteamUGC_SetItemMetadata = Utils.FunctionLoader.LoadFunction<steamapi_setitemmetadata>(steamLib, "SteamAPI_ISteamUGC_SetItemMetadata");
		internal static readonly steamapi_setitemvisibility SteamUGC_SetItemVisibility = Utils.FunctionLoader.LoadFunction<steamapi_setitemvisibility>(steamLib, "SteamAPI_ISteamUGC_SetItemVisibility");
		internal static readonly steamapi_setitemtags SteamUGC_SetItemTags = Utils.FunctionLoader.LoadFunction<steamapi_setitemtags>(steamLib, "SteamAPI_ISteamUGC_SetItemTags");
		/// <summary>
		/// Content takes a folder path and preview takes a file path.
		/// </summary>
		internal static readonly steamapi_setitemcontent SteamUGC_SetItemContent = Utils.FunctionLoader.LoadFunction<steamapi_setitemcontent>(steamLib, "SteamAPI_ISteamUGC_SetItemContent");
		internal static readonly steamapi_setitempreview SteamUGC_SetItemPreview = Utils.FunctionLoader.LoadFunction<steamapi_setitempreview>(steamLib, "SteamAPI_ISteamUGC_SetItemPreview");
		internal static readonly steamapi_setallowlegacyupload SteamUGC_SetAllowLegacyUpload = Utils.FunctionLoader.LoadFunction<steamapi_setallowlegacyupload>(steamLib, "SteamAPI_ISteamUGC_SetAllowLegacyUpload");
		/// <summary>
		/// Submits every change gathered on the handle along with a change note. It returns an API
		/// call handle for the outcome, and progress can be polled meanwhile with
		/// GetItemUpdateProgress.
		/// </summary>
		internal static readonly steamapi_submititemupdate SteamUGC_SubmitItemUpdate = Utils.FunctionLoader.LoadFunction<steamapi_submititemupdate>(steamLib, "SteamAPI_ISteamUGC_SubmitItemUpdate");
		/// <summary>
		/// Writes processed and total byte counts through its two refs and returns the current
		/// stage as EItemUpdateStatus.
		/// </summary>
		internal static readonly steamapi_getitemupdateprogress SteamUGC_GetItemUpdateProgress = Utils.FunctionLoader.LoadFunction<steamapi_getitemupdateprogress>(steamLib, "SteamAPI_ISteamUGC_GetItemUpdateProgress");
		/// <summary>
		/// Gives the count used to size the array passed to GetSubscribedItems.
		/// </summary>
		internal static readonly steamapi_getnumsubscribeditems SteamUGC_GetNumSubscribedItems = Utils.FunctionLoader.LoadFunction<steamapi_getnumsubscribeditems>(steamLib, "SteamAPI_ISteamUGC_GetNumSubscribedItems");
		/// <summary>
		/// Fills a caller array with up to cMaxEntries item ids and returns how many it wrote.
		/// </summary>
		internal static readonly steamapi_getsubscribeditems SteamUGC_GetSubscribedItems = Utils.FunctionLoader.LoadFunction<steamapi_getsubscribeditems>(steamLib, "SteamAPI_ISteamUGC_GetSubscribedItems");
		/// <summary>
		/// Returns the item's state flags combined in one uint.
		/// </summary>
		internal static readonly steamapi_getitemstate SteamUGC_GetItemState = Utils.FunctionLoader.LoadFunction<steamapi_getitemstate>(steamLib, "SteamAPI_ISteamUGC_GetItemState");
		/// <summary>
		/// Reports size on disk, install folder and time stamp for an installed item.
		/// </summary>
		internal static readonly steamapi_getiteminstallinfo SteamUGC_GetItemInstallInfo = Utils.FunctionLoader.LoadFunction<steamapi_getiteminstallinfo>(steamLib, "SteamAPI_ISteamUGC_GetItemInstallInfo");
		internal static readonly steamapi_getitemdownloadinfo SteamUGC_GetItemDownloadInfo = Utils.FunctionLoader.LoadFunction<steamapi_getitemdownloadinfo>(steamLib, "SteamAPI_ISteamUGC_GetItemDownloadInfo");

		#endregion

		#region Manual Dispatch

		/// <summary>
		/// Switches callback delivery to manual dispatch, in which callbacks are pulled one at a
		/// time for a pipe.
		/// </summary>
		internal static readonly steamapi_manualdispatch_init SteamAPI_ManualDispatch_Init = Utils.FunctionLoader.LoadFunction<steamapi_manualdispatch_init>(steamLib, "SteamAPI_ManualDispatch_Init");
		/// <summary>
		/// These functions form one loop per frame: run the frame for the pipe, then repeatedly
		/// fetch a message, handle it, and free it before fetching the next one.
		/// </summary>
		internal static readonly steamapi_manualdispatch_runframe SteamAPI_ManualDispatch_RunFrame = Utils.FunctionLoader.LoadFunction<steamapi_manualdispatch_runframe>(steamLib, "SteamAPI_ManualDispatch_RunFrame");
		internal static readonly steamapi_manualdispatch_getnextcallback SteamAPI_ManualDispatch_GetNextCallback = Utils.FunctionLoader.LoadFunction<steamapi_manualdispatch_getnextcallback>(steamLib, "SteamAPI_ManualDispatch_GetNextCallback");
		/// <summary>
		/// Same job as the ISteamUtils variant, but addressed by pipe instead of interface pointer.
		/// It is used when a fetched message announces a completed API call.
		/// </summary>
		internal static readonly steamapi_manualdispatch_getapicallresult SteamAPI_ManualDispatch_GetAPICallResult = Utils.FunctionLoader.LoadFunction<steamapi_manualdispatch_getapicallresult>(steamLib, "SteamAPI_ManualDispatch_GetAPICallResult");
		internal static readonly steamapi_manualdispatch_freelastcallback SteamAPI_ManualDispatch_FreeLastCallback = Utils.FunctionLoader.LoadFunction<steamapi_manualdispatch_freelastcallback>(steamLib, "SteamAPI_ManualDispatch_FreeLastCallback");

		#endregion

		#region Steam API delegates

		/// <summary>
		/// Cdecl matches the flat API's C calling convention. U1 on the return makes the marshaller
		/// read a one-byte C++ bool; the default bool marshaling expects a four-byte Win32 BOOL and
		/// would also read three unrelated bytes.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_init();

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void steamapi_runcallbacks();

		/// <summary>
		/// uint matches the 32-bit app id.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_restartappifnecessary(uint appId);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void steamapi_shutdown();

		#endregion

		#region ISteamClient delegates

		/// <summary>
		/// Pipe and user handles are 32-bit ints on the native side.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate int steamapi_gethsteampipe();

		#endregion

		#region ISteamUtils delegates

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate IntPtr steamapi_steamutils_v009();

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate SteamAPICallFailure steamapi_isteamutils_getapicallfailurereason(IntPtr utils, ulong hSteamAPICall);

		/// <summary>
		/// The ref bool is also marked U1, so the one-byte flag is copied in before the call and
		/// written back after it.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_isteamutils_getapicallresult(IntPtr utils, ulong hSteamAPICall, IntPtr pCallback, int cubCallback, int iCallbackExpected, [MarshalAs(UnmanagedType.U1)] ref bool pbFailed);

		#endregion

		#region ISteamUserStats delegates

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate IntPtr steamapi_steamuserstats();

		/// <summary>
		/// LPStr marshals the name as a null-terminated ANSI string that the marshaller allocates
		/// for the call and frees afterwards.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_clearachievement(IntPtr cptr, [MarshalAs(UnmanagedType.LPStr)] string achievement);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_storestats(IntPtr cptr);

		/// <summary>
		/// The achieved flag comes back through the ref. The bool return only tells whether the
		/// lookup succeeded.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_getachievement(IntPtr cptr, [MarshalAs(UnmanagedType.LPStr)] string achievement, [MarshalAs(UnmanagedType.U1)] ref bool achieved);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setachievement(IntPtr cptr, [MarshalAs(UnmanagedType.LPStr)] string achievement);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setstati(IntPtr cptr, [MarshalAs(UnmanagedType.LPStr)] string stat, int nData);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setstatf(IntPtr cptr, [MarshalAs(UnmanagedType.LPStr)] string stat, float fData);

		/// <summary>
		/// The stored value is written back through the ref int or ref float.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_getstati(IntPtr cptr, [MarshalAs(UnmanagedType.LPStr)] string stat, ref int nData);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_getstatf(IntPtr cptr, [MarshalAs(UnmanagedType.LPStr)] string stat, ref float fData);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_requestcurrentstats(IntPtr cptr);

		/// <summary>
		/// The bool parameter is also U1, so it is passed as a one-byte value like the native bool.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_resetallstats(IntPtr cptr, [MarshalAs(UnmanagedType.U1)] bool achievementsToo);

		#endregion

		#region ISteamUser delegates

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate IntPtr steamapi_steamuser();

		/// <summary>
		/// The ulong return carries the full 64-bit ID.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate ulong steamapi_getsteamid(IntPtr cptr);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate int steamapi_gethsteamuser(IntPtr cptr);

		#endregion

		#region ISteamFriends delegates

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate IntPtr steamapi_steamfriends_v017();

		/// <summary>
		/// pchURL has no MarshalAs, so it gets the default string marshaling for a delegate, unlike
		/// the explicit LPStr strings in the user-stats signatures.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void steamapi_isteamfriends_activategameoverlaytowebpage(IntPtr friends, string pchURL, EActivateGameOverlayToWebPageMode eMode);

		#endregion

		#region ISteamUGC delegates

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate IntPtr steamapi_steamugc();

		/// <summary>
		/// Both API call handles and update handles are 64-bit, hence ulong returns here and in
		/// StartItemUpdate and SubmitItemUpdate.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate ulong steamapi_createitem(IntPtr ugc, uint consumerAppId, EWorkshopFileType fileType);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate ulong steamapi_startitemupdate(IntPtr ugc, uint consumerAppId, ulong publishedFileId);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setitemtitle(IntPtr ugc, ulong handle, string pchTitle);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setitemdescription(IntPtr ugc, ulong handle, string pchDescription);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setitemupdatelanguage(IntPtr ugc, ulong handle, string pchLanguage);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setitemmetadata(IntPtr ugc, ulong handle, string pchMetaData);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setitemvisibility(IntPtr ugc, ulong handle, ERemoteStoragePublishedFileVisibility eVisibility);

		/// <summary>
		/// SteamParamStringArray is passed by value, so its managed layout must match the native
		/// struct field for field.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setitemtags(IntPtr ugc, ulong handle, SteamParamStringArray tags);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setitemcontent(IntPtr ugc, ulong handle, string pszContentFolder);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setitempreview(IntPtr ugc, ulong handle, string pszPreviewFile);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_setallowlegacyupload(IntPtr ugc, ulong handle, [MarshalAs(UnmanagedType.U1)] bool bAllowLegacyUpload);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate ulong steamapi_submititemupdate(IntPtr ugc, ulong handle, string pchChangeNote);

		/// <summary>
		/// The enum return is read at the enum's underlying size, which must match the native enum.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate EItemUpdateStatus steamapi_getitemupdateprogress(IntPtr ugc, ulong handle, ref ulong punBytesProcessed, ref ulong punBytesTotal);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate uint steamapi_getnumsubscribeditems(IntPtr ugc);

		/// <summary>
		/// ulong[] is blittable, so the marshaller pins it and native writes land directly in the
		/// caller's array. cMaxEntries should not exceed the array length.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate uint steamapi_getsubscribeditems(IntPtr ugc, ulong[] pvecPublishedFileID, uint cMaxEntries);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate uint steamapi_getitemstate(IntPtr ugc, ulong nPublishedFileID);

		/// <summary>
		/// pchFolder is a caller byte buffer of cchFolderSize bytes that receives the folder path,
		/// decoded by the caller up to the first zero byte. Like the array above, it is pinned, so
		/// the writes are visible after the call.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_getiteminstallinfo(IntPtr ugc, ulong nPublishedFileID, ref ulong punSizeOnDisk, byte[] pchFolder, uint cchFolderSize, ref uint punTimeStamp);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_getitemdownloadinfo(IntPtr ugc, ulong nPublishedFileID, ref ulong punBytesDownloaded, ref ulong punBytesTotal);

		#endregion

		#region Manual dispatch delegates

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void steamapi_manualdispatch_init();

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void steamapi_manualdispatch_runframe(int pipe);

		/// <summary>
		/// Fills CallbackMsg through the ref. A false return means no callback is pending, which
		/// ends the fetch loop for this frame.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_manualdispatch_getnextcallback(int pipe, ref CallbackMsg message);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal delegate bool steamapi_manualdispatch_getapicallresult(int pipe, ulong callHandle, IntPtr pCallback, int cubCallback, int iCallbackExpected, [MarshalAs(UnmanagedType.U1)] ref bool pbFailed);

		/// <summary>
		/// Releases the message last returned by GetNextCallback on the same pipe. It must run
		/// before the next fetch.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void steamapi_manualdispatch_freelastcallback(int pipe);

		#endregion
	}
}
