/*
 * Registers Lua metatables for the dot-matrix display, fog and destructible-prop gameplay types,
 * their owning systems and two integer-constant sets. Each Generate_ method builds a table of
 * named callbacks, hands it to api.AddGenType with the CLR type, publishes the resulting meta as a
 * global under shortName and returns it. Every callback reads its receiver at Lua stack index 1
 * and its arguments after it. Results are either pushed, for integers, or written into a
 * destination slot the caller passes. Exceptions inside a callback are caught and passed to
 * HandleError instead of leaving the callback.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using static KeraLua.Lua;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		/// <summary>
		/// Binds the display system: adding displays, load and locale hooks, custom background
		/// drawing, post-load work and a Lua-side constructor. The genMeta, elementMeta and
		/// elementArrMeta parameters share the common Generate_ signature.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DotMatrixDisplaySystem (string metaName, string shortName, LuaApi.LuaMeta genMeta = default, LuaApi.LuaMeta elementMeta = default, LuaApi.LuaMeta elementArrMeta = default)
		{
			var metaObj = default(LuaApi.LuaMeta);
			// metaObj is only assigned after AddGenType returns, so reserve cannot be handed the
			// meta directly; GetMeta closes over the variable rather than its current default
			// value, so a later call returns the registered meta.
			LuaApi.LuaMeta GetMeta() { return metaObj; };
			// The array follows the luaL_Reg convention of ending with an entry whose name and
			// function are null; new entries must go above that terminator or they will not be
			// registered.
			var funcs = new LuaRegister []
			{
				new LuaRegister { name = "reserve", function = CreateReserve (GetMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DotMatrixDisplaySystem>() },
				new LuaRegister { name = "Add", function = new LuaFunction((state) =>
				{
					// The try covers argument checks as well as the call, so a wrong argument type
					// at any index also ends in HandleError.
					try
					{
						// Index 1 is the receiver, so with Lua method syntax, sys:Add(display),
						// sys lands here and must be a DotMatrixDisplaySystem.
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplaySystem> (lua, 1);
						// The entry at index 2 must be a DotMatrixDisplay; other prop or fog
						// objects are rejected by CheckObj.
						var entry = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay> (lua, 2);
						self.Add (entry);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					// Add has no result, so the callback reports zero values on the Lua stack.
					return 0;
				})},
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplaySystem> (lua, 1);
						// InitializeForLoad needs the engine GameSystem at index 2 in addition to
						// the receiver.
						var system = api.CheckObj<Monster.Engine.GameSystem> (lua, 2);
						self.InitializeForLoad (system);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "ReloadLocale", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplaySystem> (lua, 1);
						self.ReloadLocale ();
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "DrawCustomEffectLevelBackground", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplaySystem> (lua, 1);
						// The BatchManager at index 2 is the batch that
						// DrawCustomEffectLevelBackground draws into.
						var batch = api.CheckObj<Monster.Graphics.BatchManager> (lua, 2);
						self.DrawCustomEffectLevelBackground (batch);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "PostLevelLoad", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplaySystem> (lua, 1);
						self.PostLevelLoad ();
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
				{
					try
					{
						int index;
						// CheckMeta requires index 1 to resolve to a registered meta and reports
						// its stack position through index. SetObj then attaches a new system
						// built with the parameterless constructor. Nothing is pushed, so the
						// callback returns 0.
						api.CheckMeta (lua, 1, out index).SetObj (index, new Monster.Gameplay.Objects.DotMatrixDisplaySystem());
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc }, // alias for close
				new LuaRegister { name = null, function = null },
			};
			// The final argument is 0 here, as in every class binding in this document; the two
			// constant-only bindings pass 4.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DotMatrixDisplaySystem), metaName, funcs, 0);
			// After this, Lua code reaches the type through the global named shortName rather than
			// through metaName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Marked unsafe because Initialize reads a Vector2 through a raw pointer returned by
		/// CheckVal.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DotMatrixDisplay (string metaName, string shortName, LuaApi.LuaMeta genMeta = default, LuaApi.LuaMeta elementMeta = default, LuaApi.LuaMeta elementArrMeta = default)
		{
			var metaObj = default(LuaApi.LuaMeta);
			LuaApi.LuaMeta GetMeta() { return metaObj; };
			var funcs = new LuaRegister []
			{
				new LuaRegister { name = "reserve", function = CreateReserve (GetMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DotMatrixDisplay>() },
				new LuaRegister { name = "CreateParentObjectSystem", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay> (lua, 1);
						var system = api.CheckObj<Monster.Engine.GameSystem> (lua, 2);
						// The Lua integer is cast to uint before CreateParentObjectSystem receives
						// it as the type id.
						var type = (uint) lua.CheckInteger(3);
						var result = self.CreateParentObjectSystem (system, type);
						// The created system is not pushed. It is written into the object at index
						// 4, which the caller must supply, so a call with display, system, type id
						// and destination leaves the result in the destination and returns 0
						// values.
						api.SetObj (lua, 4, result);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay> (lua, 1);
						var system = api.CheckObj<Monster.Engine.GameSystem> (lua, 2);
						self.InitializeForLoad (system);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "ReloadLocale", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay> (lua, 1);
						self.ReloadLocale ();
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "Initialize", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay> (lua, 1);
						var system = api.CheckObj<Monster.Engine.GameSystem> (lua, 2);
						// CheckVal gives a pointer to the value data at index 3. Dereferencing
						// copies the Vector2 into pos, so Initialize gets a snapshot rather than a
						// reference to the Lua-held value.
						var pos = *(Microsoft.Xna.Framework.Vector2*) api.CheckVal (lua, 3);
						// The text at index 4 must be a Lua string; CheckString rejects other
						// argument types.
						var text = lua.CheckString (4);
						var result = self.Initialize (system, pos, text);
						// As with CreateParentObjectSystem, the result goes into a caller-supplied
						// slot, here at index 5.
						api.SetObj (lua, 5, result);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "Draw", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay> (lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager> (lua, 2);
						self.Draw (batch);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
				{
					try
					{
						int index;
						api.CheckMeta (lua, 1, out index).SetObj (index, new Monster.Gameplay.Objects.DotMatrixDisplay());
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_CircuitNode", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay> (lua, 1);
						// CircuitNode is written into the destination object at index 2, not
						// pushed, so the getter still returns 0.
						api.SetObj (lua, 2, self.CircuitNode);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc }, // alias for close
				new LuaRegister { name = null, function = null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DotMatrixDisplay), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// FogType is exposed only as integer constants. There is no isType or create, and the
		/// getters read no receiver, so they can be called without an instance.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_FogType (string metaName, string shortName, LuaApi.LuaMeta genMeta = default, LuaApi.LuaMeta elementMeta = default, LuaApi.LuaMeta elementArrMeta = default)
		{
			var metaObj = default(LuaApi.LuaMeta);
			LuaApi.LuaMeta GetMeta() { return metaObj; };
			var funcs = new LuaRegister []
			{
				new LuaRegister { name = "reserve", function = CreateReserve (GetMeta) },
				new LuaRegister { name = "get_LAYERS", function = new LuaFunction((state) =>
				{
					try
					{
						// The constant is widened to long for PushInteger; Lua code can compare it
						// with the value returned by Fog's get_Type.
						lua.PushInteger ((long) Monster.Gameplay.Objects.FogType.LAYERS);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					// Unlike the object callbacks, the constant getters push their value and so
					// report one result.
					return 1;
				})},
				new LuaRegister { name = "get_UNIFORM", function = new LuaFunction((state) =>
				{
					try
					{
						lua.PushInteger ((long) Monster.Gameplay.Objects.FogType.UNIFORM);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "get_RAIN", function = new LuaFunction((state) =>
				{
					try
					{
						lua.PushInteger ((long) Monster.Gameplay.Objects.FogType.RAIN);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "get_CLOUDS", function = new LuaFunction((state) =>
				{
					try
					{
						lua.PushInteger ((long) Monster.Gameplay.Objects.FogType.CLOUDS);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "get_SNOW", function = new LuaFunction((state) =>
				{
					try
					{
						lua.PushInteger ((long) Monster.Gameplay.Objects.FogType.SNOW);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc }, // alias for close
				new LuaRegister { name = null, function = null },
			};
			// Passes 4 instead of the 0 used by the class bindings, matching
			// DestructiblePropLayer.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.FogType), metaName, funcs, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds the fog system: adding fogs, the load hook, translucent drawing, post-load work
		/// and a constructor.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_FogSystem (string metaName, string shortName, LuaApi.LuaMeta genMeta = default, LuaApi.LuaMeta elementMeta = default, LuaApi.LuaMeta elementArrMeta = default)
		{
			var metaObj = default(LuaApi.LuaMeta);
			LuaApi.LuaMeta GetMeta() { return metaObj; };
			var funcs = new LuaRegister []
			{
				new LuaRegister { name = "reserve", function = CreateReserve (GetMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.FogSystem>() },
				new LuaRegister { name = "Add", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FogSystem> (lua, 1);
						// Only Fog instances are accepted as entries; CheckObj rejects any other
						// type at index 2.
						var entry = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 2);
						self.Add (entry);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FogSystem> (lua, 1);
						var system = api.CheckObj<Monster.Engine.GameSystem> (lua, 2);
						self.InitializeForLoad (system);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "DrawTranslucent", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FogSystem> (lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager> (lua, 2);
						// DrawTranslucent takes its BatchManager from index 2, like the other draw
						// bindings.
						self.DrawTranslucent (batch);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "PostLevelLoad", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FogSystem> (lua, 1);
						self.PostLevelLoad ();
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
				{
					try
					{
						int index;
						api.CheckMeta (lua, 1, out index).SetObj (index, new Monster.Gameplay.Objects.FogSystem());
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc }, // alias for close
				new LuaRegister { name = null, function = null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.FogSystem), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Marked unsafe because the Direction, Offset and Color getters write through pointers
		/// into caller-supplied value buffers.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Fog (string metaName, string shortName, LuaApi.LuaMeta genMeta = default, LuaApi.LuaMeta elementMeta = default, LuaApi.LuaMeta elementArrMeta = default)
		{
			var metaObj = default(LuaApi.LuaMeta);
			LuaApi.LuaMeta GetMeta() { return metaObj; };
			var funcs = new LuaRegister []
			{
				new LuaRegister { name = "reserve", function = CreateReserve (GetMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Fog>() },
				new LuaRegister { name = "CreateParentObjectSystem", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 1);
						var system = api.CheckObj<Monster.Engine.GameSystem> (lua, 2);
						// As in the display binding, the type id arrives as a Lua integer and is
						// cast to uint.
						var type = (uint) lua.CheckInteger(3);
						var result = self.CreateParentObjectSystem (system, type);
						api.SetObj (lua, 4, result);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 1);
						var system = api.CheckObj<Monster.Engine.GameSystem> (lua, 2);
						self.InitializeForLoad (system);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
				{
					try
					{
						int index;
						api.CheckMeta (lua, 1, out index).SetObj (index, new Monster.Gameplay.Objects.Fog());
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_Direction", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 1);
						// The value at index 2 is treated as Vector2 storage and overwritten with
						// a copy of Direction. The caller must pass a Vector2 there, and the
						// getter returns no stack values.
						var result = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 2);
						*result = self.Direction;
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_Offset", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 1);
						// Offset uses the same pattern: the caller's Vector2 at index 2 receives a
						// copy.
						var result = (Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 2);
						*result = self.Offset;
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_Color", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 1);
						// The pointer is cast to Color*, so the value at index 2 is written with
						// Color's layout and should be a Color created on the Lua side.
						var result = (Microsoft.Xna.Framework.Color*) api.CheckVal(lua, 2);
						*result = self.Color;
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_Rect", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 1);
						// Rect goes through SetObj into a destination object instead of a raw
						// pointer write, unlike the Vector2 and Color getters.
						api.SetObj (lua, 2, self.Rect);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_Type", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 1);
						// The Type value is pushed as its integer value and returned as one
						// result, comparable with the FogType constants.
						lua.PushInteger ((long)self.Type);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "set_indexWithinBatch", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 1);
						// The Lua integer is cast to int before it is stored in the field.
						self.indexWithinBatch = (int) lua.CheckInteger(2);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_indexWithinBatch", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Fog> (lua, 1);
						// Reads the field back as a Lua integer, returning one value.
						lua.PushInteger ((long)self.indexWithinBatch);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc }, // alias for close
				new LuaRegister { name = null, function = null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Fog), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Exposes DestructiblePropLayer as integer constants, including COUNT, with the same
		/// receiver-free getters as FogType.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructiblePropLayer (string metaName, string shortName, LuaApi.LuaMeta genMeta = default, LuaApi.LuaMeta elementMeta = default, LuaApi.LuaMeta elementArrMeta = default)
		{
			var metaObj = default(LuaApi.LuaMeta);
			LuaApi.LuaMeta GetMeta() { return metaObj; };
			var funcs = new LuaRegister []
			{
				new LuaRegister { name = "reserve", function = CreateReserve (GetMeta) },
				new LuaRegister { name = "get_LEVEL_BACKGROUND", function = new LuaFunction((state) =>
				{
					try
					{
						lua.PushInteger ((long) Monster.Gameplay.Objects.DestructiblePropLayer.LEVEL_BACKGROUND);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "get_CHARACTER_LAYER_BACK", function = new LuaFunction((state) =>
				{
					try
					{
						lua.PushInteger ((long) Monster.Gameplay.Objects.DestructiblePropLayer.CHARACTER_LAYER_BACK);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "get_CHARACTER_LAYER_FRONT", function = new LuaFunction((state) =>
				{
					try
					{
						lua.PushInteger ((long) Monster.Gameplay.Objects.DestructiblePropLayer.CHARACTER_LAYER_FRONT);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "get_LEVEL_FOREGROUND", function = new LuaFunction((state) =>
				{
					try
					{
						lua.PushInteger ((long) Monster.Gameplay.Objects.DestructiblePropLayer.LEVEL_FOREGROUND);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "get_COUNT", function = new LuaFunction((state) =>
				{
					try
					{
						// COUNT is pushed the same way as the layer constants.
						lua.PushInteger ((long) Monster.Gameplay.Objects.DestructiblePropLayer.COUNT);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc }, // alias for close
				new LuaRegister { name = null, function = null },
			};
			// Uses 4 as the final argument, as FogType does.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructiblePropLayer), metaName, funcs, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds the destructible-prop system. Besides adding props and the load hooks it exposes
		/// per-frame Update, three draw passes, chamber activation and deactivation, and a Count
		/// and indexer pair for walking its props.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructiblePropSystem (string metaName, string shortName, LuaApi.LuaMeta genMeta = default, LuaApi.LuaMeta elementMeta = default, LuaApi.LuaMeta elementArrMeta = default)
		{
			var metaObj = default(LuaApi.LuaMeta);
			LuaApi.LuaMeta GetMeta() { return metaObj; };
			var funcs = new LuaRegister []
			{
				new LuaRegister { name = "reserve", function = CreateReserve (GetMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DestructiblePropSystem>() },
				new LuaRegister { name = "Add", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						var entry = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp> (lua, 2);
						self.Add (entry);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						var system = api.CheckObj<Monster.Engine.GameSystem> (lua, 2);
						self.InitializeForLoad (system);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "Update", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						// Update takes no arguments beyond the receiver.
						self.Update ();
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "DrawLevelBackground", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager> (lua, 2);
						// DrawLevelBackground, DrawBackground1 and DrawForeground1 each draw into
						// the BatchManager at index 2.
						self.DrawLevelBackground (batch);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "DrawBackground1", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager> (lua, 2);
						self.DrawBackground1 (batch);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "DrawForeground1", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager> (lua, 2);
						self.DrawForeground1 (batch);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "OnChamberActivate", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						// OnChamberActivate and OnChamberDeactivate take only the receiver.
						self.OnChamberActivate ();
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "OnChamberDeactivate", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						self.OnChamberDeactivate ();
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "PostLevelLoad", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						self.PostLevelLoad ();
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
				{
					try
					{
						int index;
						api.CheckMeta (lua, 1, out index).SetObj (index, new Monster.Gameplay.Objects.DestructiblePropSystem());
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_Count", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						// Count is pushed as an integer and returned as one result, unlike
						// get_Item, which writes into a slot.
						lua.PushInteger ((long)self.Count);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 1;
				})},
				new LuaRegister { name = "get_Item", function = new LuaFunction((state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.DestructiblePropSystem> (lua, 1);
						// The index is passed to the indexer unchanged, with no shift from Lua's
						// 1-based habit. A Lua call with 0 asks the C# indexer for element 0, so a
						// loop over Count must use the indexer's own base.
						var index = (int) lua.CheckInteger (2);
						// The indexed prop is written into the destination object at index 3 and
						// nothing is pushed.
						api.SetObj (lua, 3, self [index]);
					}
					catch (Exception e)
					{
						HandleError (e);
					}
					return 0;
				})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc }, // alias for close
				new LuaRegister { name = null, function = null },
			};
			// The final argument is 0, as for the other class bindings; the meta is published
			// globally on the next line.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructiblePropSystem), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
