using CarrionJson;
using Monster.Engine;
using Monster.Engine.Configuration;
using Microsoft.Xna.Framework;

namespace Monster;

/// <summary>
/// Excluded from Lua, along with the other mod menu types.
/// </summary>
[LuaExclude]
public enum ModMenuLayout
{
    CENTERED,
    BOTTOM
}

[LuaExclude]
public enum ModMenuMode
{
    NORMAL,
    XMAS,
    CUSTOM
}

/// <summary>
/// A colour as a mod's configuration writes it, 0 to 255 a channel.
/// </summary>
[LuaExclude]
public struct ModColor
{
    public byte r, g, b, a;
}

/// <summary>
/// The colours used for the normal, click and selected states.
/// </summary>
[LuaExclude]
public struct ModColors
{
    public readonly ModColor normal;
    public readonly ModColor click;
    public readonly ModColor selected;
}
