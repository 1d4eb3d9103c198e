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
/// The colours used for the normal, click and selected states.
/// </summary>
[LuaExclude]
public struct ModColors
{
    public readonly ModColor normal;
    public readonly ModColor click;
    public readonly ModColor selected;
}
