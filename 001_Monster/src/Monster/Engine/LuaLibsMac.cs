/*
 * Declares cdecl native bindings to five luaopen functions in liblua54.dylib, each taking the raw
 * Lua state pointer as an nint. The entry point names match the other platform classes, and only
 * the library file name differs.
 */
using System.Runtime.InteropServices;

namespace Monster.Engine;

[LuaExclude]
internal static class LuaLibsMac
{
    private const string lib = "liblua54.dylib";

    [DllImport(lib, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int luaopen_base(nint luaState);

    [DllImport(lib, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int luaopen_table(nint luaState);

    [DllImport(lib, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int luaopen_string(nint luaState);

    [DllImport(lib, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int luaopen_utf8(nint luaState);

    [DllImport(lib, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int luaopen_math(nint luaState);
}
