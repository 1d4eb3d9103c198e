using System;
using System.Runtime.InteropServices;

namespace PlatformAPI.Desktop.Steam
{
	/// <summary>
	/// C# structure for API functions that accept or return SteamParamStringArray_t.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	class SteamParamStringArray
	{
		/// <summary>
		/// Points to an unmanaged array of numStrings string pointers.
		/// </summary>
		public IntPtr strings;
		public int numStrings;
	}
}
