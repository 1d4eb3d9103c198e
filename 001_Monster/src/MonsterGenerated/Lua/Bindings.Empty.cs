/*
Do not modify this file, this file is fully auto-generated.
Generated using bindings_generator.
*/


using Monster.Engine;
using Microsoft.Xna.Framework;
using Wrapper = Monster.Engine.LuaApi.LuaHelperFunctions;
using LuaNative = KeraLua.LuaNative;
using NumberType = StaticLua.NumberType;
using ConfigLuaType = StaticLua.ConfigLuaType;
using Lua = StaticLua.Lua;
using PlatformAPI;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
	}
}
