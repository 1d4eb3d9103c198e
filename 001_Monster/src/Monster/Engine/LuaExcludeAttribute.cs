using System;

namespace Monster.Engine;

/// <summary>
/// Keeps the member (or type) out of the generated Lua bindings.
/// </summary>
[AttributeUsage(AttributeTargets.All, Inherited = false)]
public sealed class LuaExcludeAttribute : Attribute
{
}
