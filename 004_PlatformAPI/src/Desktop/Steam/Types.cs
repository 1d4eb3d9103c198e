/*
 * Declares the managed mirrors of native Steam data used by the desktop platform layer: structs
 * laid out to match native memory, delegates that receive them, and enums for call failures,
 * errors, leaderboards, workshop visibility and upload progress. Each of the four callback structs
 * has a delegate that takes it and a CallbackType id.
 */
using System;
using System.Runtime.InteropServices;

namespace PlatformAPI.Desktop.Steam
{
    /// <summary>
    /// With Pack 8, hAsyncCall sits at offset 0, the four-byte iCallback at 8 and cubParam at 12,
    /// giving 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct SteamAPICallCompleted
    {
        public ulong hAsyncCall;
        public CallbackType iCallback;
        public uint cubParam;
    }

    internal delegate void SteamAPICallCompletedCallback(SteamAPICallCompleted callCompleted, IntPtr callbackData, SteamAPICallFailure error);

    internal enum EActivateGameOverlayToWebPageMode
    {
        Default,
        Modal,
    }

    /// <summary>
    /// Offsets are fixed by hand so userSteamID lands at 12; sequential layout with Pack 8 would
    /// pad it to 16.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 8)]
    internal struct UserStatsReceived
    {
        [FieldOffset(0)]
        public ulong gameID;
        [FieldOffset(8)]
        public DetailedResult result;
        [FieldOffset(12)]
        public ulong userSteamID;
    }

    internal delegate void UserStatsReceivedCallback(UserStatsReceived stats);

    /// <summary>
    /// None is -1 so it can't collide with the real failure codes, which start at 0.
    /// </summary>
    internal enum SteamAPICallFailure
    {
        None = -1,
        SteamGone = 0,
        NetworkFailure = 1,
        InvalidHandle = 2,
        MismatchedCallback = 3
    }

    internal enum SteamworksError
    {
        ERR_NO_ERROR = 0,
        ERR_UNKNOWN_ERROR,
        ERR_LEADERBOARD_NOT_FOUND,
        ERR_LEADERBOARD_NOT_READY,
        ERR_CANT_DOWNLOAD_SCORES,
        ERR_CANT_UPLOAD_SCORES,
        ERR_CANT_CREATE_WORKSHOP_ITEM,
        ERR_CANT_SUBMIT_WORKSHOP_ITEM,
    }

    internal enum LeaderboardDataRequest
    {
        GLOBAL = 0,
        GLOBAL_AROUND_USER = 1,
        FRIENDS = 2,
        USERS = 3,
    }

    internal enum LeaderboardUpdateMethod
    {
        NONE = 0,
        KEEP_BEST = 1,
        /// <summary>
        /// Implicitly 2.
        /// </summary>
        REPLACE_WITH_NEW,
    }

    /// <summary>
    /// Layout: result at 0, four bytes of padding, publishedFileID at 8, the flag at 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct CreateItemResult
    {
        public DetailedResult result;
        public ulong publishedFileID;
        /// <summary>
        /// I1 marshals the bool as one byte instead of the four-byte default.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool needsToAcceptWorkshopLegalAgreement;
    }

    internal delegate void CreateItemResultCallback(CreateItemResult result);

    /// <summary>
    /// Field order differs from CreateItemResult: result at 0, flag at 4, publishedFileID at 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct SubmitItemUpdateResult
    {
        public DetailedResult result;
        [MarshalAs(UnmanagedType.I1)]
        public bool needsToAcceptWorkshopLegalAgreement;
        public ulong publishedFileID;
    }

    internal delegate void SubmitItemUpdateResultCallback(SubmitItemUpdateResult result);

    internal enum PublishedFileVisibility
    {
        Public = 0,
        FriendsOnly = 1,
        Private = 2,
    }

    /// <summary>
    /// Values 0 to 2 equal those of PublishedFileVisibility, so a cast between them keeps those
    /// meanings.
    /// </summary>
    internal enum ERemoteStoragePublishedFileVisibility
    {
        Public = 0,
        FriendsOnly = 1,
        Private = 2,
        Unlisted = 3,
    }

    /// <summary>
    /// Callback ids of the native library: 100 per interface plus the callback's number.
    /// </summary>
    internal enum CallbackType
    {
        SteamAPICallCompleted = 703,
        UserStatsReceived = 1101,
        CreateItemResult = 3403,
        SubmitItemUpdateResult = 3404
    }

    /// <summary>
    /// Only a few codes are named; any other native value still casts but shows as a bare number.
    /// </summary>
    internal enum DetailedResult
    {
        OK = 1,
        Fail = 2,
        FileNotFound = 9
    }

    internal enum EWorkshopFileType
    {
        First = 0
    }

    internal enum EItemUpdateStatus
    {
        Invalid,
        PreparingConfig,
        PreparingContent,
        UploadingContent,
        UploadingPreviewFile,
        CommittingChanges
    }

    internal static class SteamTypes
    {
        public const int individualPublic = 17825793;
    }
}
