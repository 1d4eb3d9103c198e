using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PlatformAPI.Desktop.Steam
{
    /// <summary>
    /// Not thread-safe: registration and dispatch share one dictionary without locking, so both are
    /// meant to run on the same thread.
    /// </summary>
    internal static class CallbackDispatch
    {
        /// <summary>
        /// Valid only after Initialize; RunCallbacks relies on it being set first.
        /// </summary>
        private static int hSteamPipe;

        // Internal dictionary which maps call results back to their respective delegates.
        private static readonly Dictionary<ulong, SteamAPICallCompletedCallback> activeAPICalls = new Dictionary<ulong, SteamAPICallCompletedCallback>();

        // Event for UserStatsReceived to be used by Steamworks.cs.
        public static event UserStatsReceivedCallback OnUserStatsReceived;

        // Establishes Steam Pipe. We can handle all this internally.
        public static void Initialize()
        {
            // Manual dispatch must be enabled before the pipe handle is read and before any
            // RunFrame call.
            SteamAPI.SteamAPI_ManualDispatch_Init();
            hSteamPipe = SteamAPI.SteamAPI_GetHSteamPipe();
        }

        // Public function that Steamworks.cs can call to run the manual RunFrame.
        public static void RunCallbacks()
        {
            RunFrame(hSteamPipe);
        }

        // Shows that we're waiting for a response from Steam.
        public static void NewSteamAPICall(ulong callHandle, SteamAPICallCompletedCallback onComplete)
        {
            // A duplicate handle keeps its first delegate; the later one is ignored and never
            // called.
            if (!activeAPICalls.ContainsKey(callHandle))
            {
                activeAPICalls.Add(callHandle, onComplete);
            }
        }

        // Private function where all the magic happens. 
        private static void RunFrame(int pipe)
        {
            // Run posted callbacks
            SteamAPI.SteamAPI_ManualDispatch_RunFrame(pipe);

            // One struct is reused for every message, since GetNextCallback overwrites it on each
            // pass.
            CallbackMsg msg = new CallbackMsg();

            // Loop until there are no more messages.
            while (SteamAPI.SteamAPI_ManualDispatch_GetNextCallback(pipe, ref msg))
            {
                // FreeLastCallback must follow every GetNextCallback, including when a handler
                // throws, or the next message cannot be fetched.
                try
                {
                    // Message types with no case here are skipped but still freed.
                    switch (msg.iCallback)
                    {
                        // Handles marshaling of the UserStatsReceived event when necessary.
                        case CallbackType.UserStatsReceived:
                            {
                                // Null conditional operator means that if OnUserStatsReceived is null, we don't call it at all.
                                OnUserStatsReceived?.Invoke(
                                    Marshal.PtrToStructure<UserStatsReceived>(msg.pubParam)
                                );
                                break;
                            }

                        // This callback type means we've got a response from Steam back to a query.
                        case CallbackType.SteamAPICallCompleted:
                            {
                                Platform.Log("Steam API call completed.");

                                // Converts the parameter to the actual type.
                                var apiCallCompletedResult = Marshal.PtrToStructure<SteamAPICallCompleted>(msg.pubParam);

                                // Pins a buffer that receives the call result data.
                                GCHandle pCallbackData = GCHandle.Alloc(
                                    new byte[apiCallCompletedResult.cubParam],
                                    GCHandleType.Pinned
                                );

                                try
                                {
                                    IntPtr callbackPointer = pCallbackData.AddrOfPinnedObject();
                                    // A result that cannot be fetched, or whose handle has no
                                    // registered delegate, is dropped and its entry, if any, stays
                                    // in the dictionary.
                                    var pbFailed = false;

                                    // Fetches the call result and looks up the delegate registered for this call.
                                    if (SteamAPI.SteamAPI_ManualDispatch_GetAPICallResult(
                                        pipe,
                                        apiCallCompletedResult.hAsyncCall,
                                        callbackPointer,
                                        (int)apiCallCompletedResult.cubParam,
                                        (int)apiCallCompletedResult.iCallback,
                                        ref pbFailed
                                        ) && activeAPICalls.TryGetValue(apiCallCompletedResult.hAsyncCall, out SteamAPICallCompletedCallback onComplete))
                                    {
                                        // The handle is removed before the delegate runs, so each
                                        // registered call is answered at most once, and a handler
                                        // may register a new call without touching an entry
                                        // already consumed.
                                        activeAPICalls.Remove(apiCallCompletedResult.hAsyncCall);

                                        // Determine if the API call has failed.
                                        SteamAPICallFailure failureReason = SteamAPICallFailure.None;
                                        // The failure reason is queried only when the result
                                        // reports failure; otherwise None is passed.
                                        if (pbFailed)
                                        {
                                            IntPtr steamUtilsPointer = SteamAPI.SteamAPI_SteamUtils();
                                            failureReason = SteamAPI.SteamAPI_GetAPICallFailureReason(steamUtilsPointer, apiCallCompletedResult.hAsyncCall);
                                        }

                                        // Passes the SteamAPICallCompleted struct, its data, and whether the call has failed back to the delegate.
                                        onComplete(apiCallCompletedResult, callbackPointer, failureReason);
                                    }

                                }
                                finally
                                {
                                    // If it's allocated, free it.
                                    if (pCallbackData.IsAllocated)
                                    {
                                        // The buffer holds the call result only while this block
                                        // runs; onComplete must copy what it needs from
                                        // callbackPointer before returning, because the pointer is
                                        // invalid once the handle is freed.
                                        pCallbackData.Free();
                                    }
                                }
                                break;
                            }
                    }
                }
                finally
                {
                    // Done with the callback. Free.
                    SteamAPI.SteamAPI_ManualDispatch_FreeLastCallback(pipe);
                }
            }
        }
    }
}
