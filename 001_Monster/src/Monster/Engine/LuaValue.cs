/*
 * Packs one Lua argument into a fixed 16-byte layout: a kind tag at offset 0 and an 8-byte payload
 * that is read as an integer, a number or a boolean depending on that tag. Push turns the value
 * into the matching push on the Lua stack.
 */
using System.Runtime.InteropServices;
using KeraLua;

namespace Monster.Engine;

/// <summary>
/// A plain value passed to a Lua function (LuaApi.CallRef): its kind and one of three payloads
/// sharing the same 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct LuaValue
{
    [FieldOffset(0)] public LuaValueType type;
    [FieldOffset(8)] public long _integer;
    [FieldOffset(8)] public double _number;
    [FieldOffset(8)] public bool _bool;

    public static LuaValue Create(bool value) => new LuaValue { type = LuaValueType.BOOLEAN, _bool = value };

    public static LuaValue Create(long value) => new LuaValue { type = LuaValueType.INTEGER, _integer = value };

    public static LuaValue Create(double value) => new LuaValue { type = LuaValueType.NUMBER, _number = value };

    /// <summary>
    /// Only bool converts implicitly. Longs and doubles go through Create, so the caller chooses
    /// between INTEGER and NUMBER.
    /// </summary>
    public static implicit operator LuaValue(bool value) => Create(value);

    internal void Push(Lua lua)
    {
        switch (type)
        {
            case LuaValueType.INTEGER: lua.PushInteger(_integer); break;
            case LuaValueType.NUMBER: lua.PushNumber(_number); break;
            case LuaValueType.BOOLEAN: lua.PushBoolean(_bool); break;
            // Any kind other than the three payload kinds pushes nil.
            default: lua.PushNil(); break;
        }
    }
}
