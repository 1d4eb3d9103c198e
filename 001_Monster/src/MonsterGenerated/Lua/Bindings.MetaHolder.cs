/*
 * Stores a LuaMeta and a Bindings in public fields that the empty constructor leaves at their
 * defaults; GetMetaObj returns metaObj.
 */
using KeraLua;
using static Monster.Engine.LuaApi;
using Monster.Engine;
using Microsoft.Xna.Framework;
using System.Runtime.CompilerServices;

namespace MonsterGenerated.Lua
{
	partial class Bindings
	{
		private sealed partial class adx
		{
			public LuaMeta metaObj;

			public Bindings bindings;

			public adx()
			{
			}

			internal LuaMeta GetMetaObj()
			{
				return metaObj;
			}
		}
	}
}
