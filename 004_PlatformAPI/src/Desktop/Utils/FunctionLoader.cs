using System;
using System.Runtime.InteropServices;

namespace PlatformAPI.Desktop.Utils
{
	/// <summary>
	/// Loads a native library by file name and its functions by export name.
	/// </summary>
	internal static class FunctionLoader
	{
		/// <summary>
		/// Zero when the library is found neither beside the assembly nor on the system's search
		/// path.
		/// </summary>
		public static IntPtr LoadLibrary(string name)
		{
			return NativeLibrary.TryLoad(name, typeof(FunctionLoader).Assembly, null, out IntPtr handle) ? handle : IntPtr.Zero;
		}

		/// <summary>
		/// Throws when the library did not load or lacks the export.
		/// </summary>
		public static T LoadFunction<T>(IntPtr library, string name) where T : Delegate
		{
			if (library == IntPtr.Zero)
				throw new DllNotFoundException("No native library for " + name + ".");
			return Marshal.GetDelegateForFunctionPointer<T>(NativeLibrary.GetExport(library, name));
		}
	}
}
