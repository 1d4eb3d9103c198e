using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PlatformAPI.Desktop.Steam
{
	/*
    Steam Worshop API uses SteamParamStringArray as parameter of some function.
    Steam UGC GetSubscribedItems returns SteamParamStringArray * where 
     SteamParamStringArray.strings = const char **. As described here https://partner.steamgames.com/doc/api/ISteamUGC#SteamParamStringArray_t
    Dealing with such pointer manually is really annoying and strings don't copy well. Skipping.
    Also note that strings could be either '\0' terminated (any count) or NULL terminated (count -1).
	*/

	/// <summary>
	/// C# wrapper for API functions that accept or return SteamParamStringArray_t.
	/// Takes care of marshaling and destruction.
	/// </summary>
	partial class SteamStringArrayMarshaller : IDisposable
	{
		private bool disposed = false;
		private readonly IntPtr[] strPtrs;
		public readonly SteamParamStringArray nativeArray;

		/// <summary>
		/// Accepts an array of strings and prepares it for passing to Steam UGC API
		/// </summary>
		/// <param name="strings">Strings to pass to Steam UGC API</param>
		public SteamStringArrayMarshaller(string[] strings)
		{
			strPtrs = new IntPtr[strings.Length];

			for(int i = 0; i < strPtrs.Length; i++)
			{
				string currentString = strings[i];
				// The extra byte stays zero and gives each native string its terminator;
				// GetByteCount counts UTF-8 bytes, not chars, so "é" takes 2 bytes plus 1.
				byte[] currentStringAsBytes = new byte[Encoding.UTF8.GetByteCount(currentString)+1];
				Encoding.UTF8.GetBytes(currentString, 0, currentString.Length, currentStringAsBytes, 0);

				// Each string gets its own unmanaged block; the pointers are kept in strPtrs so
				// Free can release them one by one.
				IntPtr mem = Marshal.AllocHGlobal(currentStringAsBytes.Length);
				Marshal.Copy(currentStringAsBytes, 0, mem, currentStringAsBytes.Length);
				strPtrs[i] = mem;
			}

			// numStrings counts the strings without any terminating null entry, so an empty tag
			// array gives count 0 and a zero-length pointer block.
			nativeArray = new SteamParamStringArray()
			{
				numStrings = strings.Length,
				strings = Marshal.AllocHGlobal(strPtrs.Length * Marshal.SizeOf(typeof(IntPtr)))
			};
			// The pointer table is filled only after every string is allocated, so it never holds
			// an unset entry.
			Marshal.Copy(strPtrs, 0, nativeArray.strings, strPtrs.Length);
		}

		/// <summary>
		/// Marshaller destructor can't be declared as "public" in C#
		/// </summary>
		~SteamStringArrayMarshaller()
		{
			// The finalizer calls the same Free as Dispose, so Free has to tolerate running twice
			// or from the finalizer thread.
			Free();
		}

		public void Dispose()
		{
			Free();
		}

		private void Free()
		{
			if (disposed)
				return;
			disposed = true;
			foreach (IntPtr ptr in strPtrs)
				Marshal.FreeHGlobal(ptr);
			Marshal.FreeHGlobal(nativeArray.strings);
			GC.SuppressFinalize(this);
		}
	}
}
