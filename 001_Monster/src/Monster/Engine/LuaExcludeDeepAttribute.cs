using System;

namespace Monster.Engine;

/// <summary>
/// Keeps the member out of the generated Lua bindings, in this type and in every type that
/// overrides it.
/// </summary>
[AttributeUsage(AttributeTargets.All, Inherited = true)]
public sealed class LuaExcludeDeepAttribute : Attribute
{
}
