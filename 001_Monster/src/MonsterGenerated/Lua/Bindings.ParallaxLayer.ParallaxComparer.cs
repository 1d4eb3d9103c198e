/*
 * Exposes ParallaxLayer.ParallaxComparer to Lua with one method, Compare, plus reserve and the
 * lifecycle entries. The comparer is a value reached by pointer, while the two layers it compares
 * are objects.
 */
namespace MonsterGenerated.Lua;

using System;
using System.Numerics;
using System.Runtime.InteropServices;

using KeraLua;

using Monster;
using Monster.Engine;
using static Monster.Engine.LuaApi;
using Monster.Scene;
using Microsoft.Xna.Framework;


// Meta: 'Monster_Scene_ParallaxLayer_ParallaxComparer'
internal partial class Bindings
{
	private LuaRegister[] Get_Monster_Scene_ParallaxLayer_ParallaxComparer_MetaFunctions(Func<LuaMeta> @this)
	{
		LuaRegister[] v = new LuaRegister[]
		{
			new LuaRegister
			{
				name = "reserve",
				function = CreateReserve(@this),
			},
			new LuaRegister
			{
				name = "Compare",
				function = new LuaFunction((_) =>
				{
					try
					{
						unsafe 
						{
							var ptSelf = api.CheckVal(lua, 1);
							// The comparer is not copied: Compare is called through the pointer on
							// the value CheckVal returns.
							var self = (ParallaxLayer.ParallaxComparer*)ptSelf;
							var lx = api.CheckObj<ParallaxLayer>(lua, 2);
							var ly = api.CheckObj<ParallaxLayer>(lua, 3);
							var returnVal = (*self).Compare(lx, ly);
							// Compare's int result is pushed as a Lua integer and is the single
							// value returned.
							lua.PushInteger(returnVal);
						}
					}
					catch (Exception e) {
						HandleError(e);
					}

					return 1;
				})
			},
			new LuaRegister
			{
				name = "__close",
				function = closeFunc,
			},
			new LuaRegister
			{
				name = "__gc",
				function = gcFunc,
			},
			new LuaRegister
			{
				name = "free",
				function = closeFunc,
			},
			new LuaRegister(),
		};
		return v;
	}

	private unsafe LuaMeta Generate_Monster_Scene_ParallaxLayer_ParallaxComparer(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
	{
		LuaMeta metaObj = null;

		var meta = Get_Monster_Scene_ParallaxLayer_ParallaxComparer_MetaFunctions(() => metaObj);

		// The final argument is 1 here, where the Context and GeneratorState bindings pass 0.
		metaObj = api.AddGenType(typeof(ParallaxLayer.ParallaxComparer), metaName, meta, 1);

		metaObj.SetGlobal(shortName);
		return metaObj;
	}
}
