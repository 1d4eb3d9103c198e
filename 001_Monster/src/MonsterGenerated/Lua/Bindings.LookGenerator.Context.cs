/*
 * Exposes LookGenerator's Context to Lua as a table of named callbacks: a constructor, GetFade,
 * paired get_/set_ field accessors and lifecycle hooks. The generate method builds that table
 * first and then hands it to api.AddGenType, so the callbacks reach the resulting meta through a
 * deferred accessor rather than a direct reference. Each callback reads the Context from stack
 * slot 1 and its arguments from the slots after it. Number getters push their result and report
 * one return value, while struct and object getters copy into a slot the caller supplies at index
 * 2 and report none.
 */
namespace MonsterGenerated.Lua;

using System;
using System.Runtime.InteropServices;

using KeraLua;

using Monster;
using Monster.Engine;
using static Monster.Engine.LuaApi;
using Monster.Scene;
using static Monster.Scene.LookGenerator;
using Microsoft.Xna.Framework;


// Meta: 'Monster_Scene_LookGenerator_Context'
internal partial class Bindings
{
	private LuaRegister[] Get_Monster_Scene_LookGenerator_Context_MetaFunctions(Func<LuaMeta> @this)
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
				name = "isType",
				function = CreateIsType<Context>(),
			},
			new LuaRegister
			{
				name = "GetFade",
				function = new LuaFunction((_) =>
				{
					// Exceptions from reading arguments or from GetFade are caught here and handed
					// to HandleError instead of escaping the callback into the Lua runtime.
					try
					{
						unsafe 
						{
							var self = api.CheckObj<Context>(lua, 1);
							var ptPosition = api.CheckVal(lua, 2);
							// CheckVal yields a raw pointer, and dereferencing it as Vector2
							// copies the value out, so GetFade works on its own copy of the
							// position.
							var position = *(Vector2*)ptPosition;
							var returnVal = self.GetFade(position);
							lua.PushNumber(returnVal);
						}
					}
					catch (Exception e) {
						HandleError(e);
					}

					return 1;
				})
			},
			// Generate constructor.
			new LuaRegister
			{
				name = "create",
				function = new LuaFunction((_) =>
				{
					try
					{
						// Slot 1 holds the meta being constructed, and CheckMeta also yields inst,
						// the slot the new Context is stored into at the end instead of being
						// pushed.
						var meta = api.CheckMeta(lua, 1, out int inst);
						// Arguments follow constructor order: index at 2, aabb at 3,
						// generationState at 4, config at 5, cacheDir at 6 and fadeDistance at 7.
						var index = (int)lua.CheckInteger(2);
						unsafe 
						{
							var ptAabb = api.CheckVal(lua, 3);
							var aabb = *(AABB*)ptAabb;
							var generationState = api.CheckObj<GameSystem>(lua, 4);
							var config = api.CheckObj<GeneratorConfig>(lua, 5);
							var cacheDir = lua.CheckString(6);
							// Lua numbers are doubles, so fadeDistance is narrowed to float and
							// may lose precision; 0.1, for example, becomes the nearest float
							// value.
							var fadeDistance = (float)lua.CheckNumber(7);
							meta.SetObj(inst, new Context(index, aabb, generationState, config, cacheDir, fadeDistance));
						}
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				})
			},
			// Generate getters/setters.
			new LuaRegister
			{
				name = "set_index",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						self.index = index;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_index",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						lua.PushInteger((long)self.index);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_aabb",
				function = new LuaFunction((_) =>
				{
					try
					{
						unsafe 
						{
							var self = api.CheckObj<Context>(lua, 1);
							var ptAabb = api.CheckVal(lua, 2);
							// Dereferencing copies the AABB struct, so later changes to the
							// Lua-side value do not reach self.aabb.
							var aabb = *(AABB*)ptAabb;
							self.aabb = aabb;
						}
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_aabb",
				function = new LuaFunction((_) =>
				{
					try
					{
						unsafe 
						{
						var self = api.CheckObj<Context>(lua, 1);
						// Slot 2 must already hold an AABB; the getter overwrites it in place
						// through the pointer instead of pushing a new value, which is why it
						// reports zero results.
						var ptAabb = api.CheckVal(lua, 2);
						*((AABB*)ptAabb) = (AABB)self.aabb;
						}
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_config",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						var config = api.CheckObj<GeneratorConfig>(lua, 2);
						self.config = config;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_config",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						// The config getter also fills the object at slot 2 through SetObj and
						// pushes nothing.
						api.SetObj(lua, 2, self.config);
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_cacheEntry",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						var cacheEntry = api.CheckObj<LookGeneratorCacheEntry>(lua, 2);
						self.cacheEntry = cacheEntry;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_cacheEntry",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						api.SetObj(lua, 2, self.cacheEntry);
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_fadeDistance",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						var fadeDistance = (float)lua.CheckNumber(2);
						// Only fadeDistance is written; invFadeDistance is a separate field with
						// its own setter and is not recomputed here.
						self.fadeDistance = fadeDistance;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_fadeDistance",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						lua.PushNumber((double)self.fadeDistance);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_invFadeDistance",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						var invFadeDistance = (float)lua.CheckNumber(2);
						self.invFadeDistance = invFadeDistance;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_invFadeDistance",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<Context>(lua, 1);
						lua.PushNumber((double)self.invFadeDistance);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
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
		// The array ends with a default LuaRegister, the empty entry that terminates a Lua
		// register list; __close and free share closeFunc, so an explicit free and a Lua
		// to-be-closed variable run the same function.
		return v;
	}

	private unsafe LuaMeta Generate_Monster_Scene_LookGenerator_Context(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
	{
		LuaMeta metaObj = null;

		var meta = Get_Monster_Scene_LookGenerator_Context_MetaFunctions(() => metaObj);

		// metaObj becomes non-null only once AddGenType returns, and from then on the @this
		// accessor yields the real meta.
		metaObj = api.AddGenType(typeof(Context), metaName, meta, 0);

		metaObj.SetGlobal(shortName);
		return metaObj;
	}
}
