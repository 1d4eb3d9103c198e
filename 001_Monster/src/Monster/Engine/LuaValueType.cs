/*
 * Lists four Lua value kinds with explicit codes 0 through 3.
 */
namespace Monster.Engine;

public enum LuaValueType
{
    INTEGER = 0,
    NUMBER = 1,
    BOOLEAN = 2,
    NIL = 3
}
