/*
 * Registers Lua metatables for eight engine types: a semaphore, a thread pool, two fixed-point
 * value types, font constants, a handle interface, a handle and a game object. Each method builds
 * a table of name/function pairs, passes it with the CLR type to api.AddGenType, and publishes the
 * result under shortName. Every function reads its arguments from the class's `lua` state and
 * checks them through api helpers, then calls the engine member. Primitive results are pushed, and
 * the function returns 1. Object results are written with api.SetObj into a stack slot the caller
 * supplies, and the function returns 0. Exceptions go to HandleError; the fixed-point types are
 * reached through raw pointers from api.CheckVal instead of CheckObj.
 */
using System;
using Monster.Engine;
using KeraLua;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		/// <summary>
		/// Builds the semaphore metatable; Wait, Release and Validate take the semaphore as
		/// argument 1 and return nothing to Lua.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_EngineSemaphoreSlim(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj stays null until AddGenType returns near the end of this method, so code
			// that needs the finished metatable must read it through cacheMeta_t rather than copy
			// it now.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable, not its current null value, so the reserve
			// function built below sees the metatable assigned after AddGenType even though
			// CreateReserve runs first.
			var cacheMeta_t = new Func<Monster.Engine.LuaApi.LuaMeta>(
				() => { return metaObj;});
			// The empty LuaRegister at the end of the array marks the end of the list, so new
			// entries must go before it.
			var arr = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(cacheMeta_t) },
				new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.EngineSemaphoreSlim>() },
				new KeraLua.LuaRegister
				{
					name = "Wait",
					function = (state) =>
					{
						// The engine call runs only if every argument check before it returns
						// normally; any exception from the checks or the call goes to HandleError.
						try
						{
							var a0 = api.CheckObj<Monster.Engine.EngineSemaphoreSlim>(lua, 1);
							a0.Wait();
						}
						catch (Exception ex) { HandleError(ex); }
						// Returns zero results because Wait has no value for Lua.
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "Release",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.EngineSemaphoreSlim>(lua, 1);
							a0.Release();
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "Validate",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.EngineSemaphoreSlim>(lua, 1);
							// Validate gets only the instance; it takes no other argument and
							// returns nothing.
							a0.Validate();
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "create",
					function = (state) =>
					{
						// The constructor pushes nothing. CheckMeta resolves argument 1 into a
						// metatable and a target r0, and SetObj stores the new instance there,
						// which is why this returns 0.
						try
						{
							var a0 = api.CheckMeta(lua, 1, out var r0);
							// CheckInteger returns a 64-bit value and the cast keeps the low 32
							// bits, so in the default unchecked context 4294967297 becomes 1.
							var a1 = (int)lua.CheckInteger(2);
							a0.SetObj(r0, new Monster.Engine.EngineSemaphoreSlim(a1));
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_MaxUsedConcurrency",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.EngineSemaphoreSlim>(lua, 1);
							// MaxUsedConcurrency goes back as one Lua integer, matching the return
							// of 1.
							lua.PushInteger(a0.MaxUsedConcurrency);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc},
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};

			// Both __close and free map to closeFunc, so an explicit free and a to-be-closed
			// variable take the same path, and __gc uses gcFunc when Lua collects the value. The
			// last argument is 0 for every reference type in this class; only the two fixed-point
			// types pass a nonzero value.
			metaObj = api.AddGenType(typeof(Monster.Engine.EngineSemaphoreSlim), metaName, arr, 0);
			// Makes the metatable reachable from scripts as the global named shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the thread-pool metatable; poolSize has only a getter here, so scripts can read
		/// it but not set it.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_EngineThreadPool(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var cacheMeta_t = new Func<Monster.Engine.LuaApi.LuaMeta>(
				() => { return metaObj;});
			var arr = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(cacheMeta_t) },
				new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.EngineThreadPool>() },
				new KeraLua.LuaRegister
				{
					name = "Start",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.EngineThreadPool>(lua, 1);
							// Start, WaitForAll and JoinAll each take only the pool and forward
							// directly, so no call order is enforced by these bindings.
							a0.Start();
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "WaitForAll",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.EngineThreadPool>(lua, 1);
							a0.WaitForAll();
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "JoinAll",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.EngineThreadPool>(lua, 1);
							a0.JoinAll();
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "create",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckMeta(lua, 1, out var r0);
							// CheckMeta still reads argument 1 although the constructor takes
							// nothing, because r0 is where SetObj stores the new pool.
							a0.SetObj(r0, new Monster.Engine.EngineThreadPool());
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_poolSize",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.EngineThreadPool>(lua, 1);
							// poolSize is pushed as an integer, one result.
							lua.PushInteger(a0.poolSize);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc},
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Engine.EngineThreadPool), metaName, arr, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the metatable for the 32-bit-backed fixed-point value type. Values live as raw
		/// storage reached by pointer, results go into a caller-provided value instead of being
		/// pushed, and the method is unsafe for that reason.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_FixedPoint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var cacheMeta_t = new Func<Monster.Engine.LuaApi.LuaMeta>(
				() => { return metaObj;});
			var arr = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(cacheMeta_t) },
				new KeraLua.LuaRegister
				{
					name = "CreateRaw",
					function = (state) =>
					{
						try
						{
							// CreateRaw gets the Lua integer narrowed to int; it is taken as the
							// raw representation, not converted from a whole number.
							var a0 = Monster.Engine.FixedPoint.CreateRaw((int)lua.CheckInteger(1));
							// CheckVal yields the address of the value held in argument 2, and
							// writing through it replaces that value in place, which is how the
							// result reaches Lua with a return of 0.
							var p1 = (Monster.Engine.FixedPoint*)api.CheckVal(lua, 2);
							*p1 = a0;
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "Floor",
					function = (state) =>
					{
						try
						{
							var a0 = (Monster.Engine.FixedPoint*)api.CheckVal(lua, 1);
							// r0 is computed before argument 2 is resolved and written, so passing
							// the same value as both arguments floors it in place.
							var r0 = (*a0).Floor();
							var p1 = (Monster.Engine.FixedPoint*)api.CheckVal(lua, 2);
							*p1 = r0;
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_precisionBits",
					function = (state) =>
					{
						try
						{
							// The constant is pushed without reading any argument, so the getter
							// needs no instance; the 64-bit type pushes 32 instead.
							lua.PushInteger(16);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc},
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};

			// Passes 4 here and 8 for FixedPoint64, the two types whose CreateRaw takes an int and
			// a long respectively; reference types pass 0.
			metaObj = api.AddGenType(typeof(Monster.Engine.FixedPoint), metaName, arr, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Mirrors FixedPoint with the 64-bit type, so the same pointer-and-out-argument pattern
		/// applies.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_FixedPoint64(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var cacheMeta_t = new Func<Monster.Engine.LuaApi.LuaMeta>(
				() => { return metaObj;});
			var arr = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(cacheMeta_t) },
				new KeraLua.LuaRegister
				{
					name = "CreateRaw",
					function = (state) =>
					{
						try
						{
							// No cast is needed because CheckInteger already returns a long, so
							// the full 64-bit Lua integer reaches CreateRaw.
							var a0 = Monster.Engine.FixedPoint64.CreateRaw(lua.CheckInteger(1));
							var p1 = (Monster.Engine.FixedPoint64*)api.CheckVal(lua, 2);
							*p1 = a0;
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "Floor",
					function = (state) =>
					{
						try
						{
							var a0 = (Monster.Engine.FixedPoint64*)api.CheckVal(lua, 1);
							// As in FixedPoint, the floor is taken before the destination is
							// written, so one value may be both source and destination.
							var r0 = (*a0).Floor();
							var p1 = (Monster.Engine.FixedPoint64*)api.CheckVal(lua, 2);
							*p1 = r0;
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_precisionBits",
					function = (state) =>
					{
						try
						{
							lua.PushInteger(32);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc},
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Engine.FixedPoint64), metaName, arr, 8);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Exposes only static getters. There is no reserve, isType, close or gc entry and no
		/// cacheMeta_t, so scripts read the four font indexes but never hold an instance.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_FontLocalization(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var arr = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister
				{
					// The get_ prefix follows the same naming as the instance property getters
					// elsewhere in this class, though these take no argument.
					name = "get_FONT_DEFAULT",
					function = (state) =>
					{
						try
						{
							// Pushes the index field of the static entry rather than the entry, so
							// scripts receive a plain integer.
							lua.PushInteger(Monster.Engine.FontLocalization.FONT_DEFAULT.index);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_FONT_MENU_LARGE",
					function = (state) =>
					{
						try
						{
							lua.PushInteger(Monster.Engine.FontLocalization.FONT_MENU_LARGE.index);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_FONT_MENU_SMALL",
					function = (state) =>
					{
						try
						{
							lua.PushInteger(Monster.Engine.FontLocalization.FONT_MENU_SMALL.index);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_FONT_SMALL",
					function = (state) =>
					{
						try
						{
							lua.PushInteger(Monster.Engine.FontLocalization.FONT_SMALL.index);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Engine.FontLocalization), metaName, arr, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the interface metatable with BaseValue as its single accessor beyond reserve and
		/// isType.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_IHandle(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var cacheMeta_t = new Func<Monster.Engine.LuaApi.LuaMeta>(
				() => { return metaObj;});
			var arr = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(cacheMeta_t) },
				new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.IHandle>() },
				new KeraLua.LuaRegister
				{
					name = "get_BaseValue",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.IHandle>(lua, 1);
							// BaseValue is written with SetObj into the slot at argument 2, not
							// pushed, hence the return of 0.
							api.SetObj(lua, 2, a0.BaseValue);
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc},
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Engine.IHandle), metaName, arr, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the handle metatable. Two constructors share the type, so the second is
		/// registered as create_0, because the table keys must differ.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Handle(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var cacheMeta_t = new Func<Monster.Engine.LuaApi.LuaMeta>(
				() => { return metaObj;});
			var arr = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(cacheMeta_t) },
				new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Handle>() },
				new KeraLua.LuaRegister
				{
					name = "Equals",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.Handle>(lua, 1);
							var a1 = api.CheckObj<Monster.Engine.Handle>(lua, 2);
							// Both arguments must pass CheckObj as Handle; the comparison result
							// is pushed as a boolean.
							var r0 = a0.Equals(a1);
							lua.PushBoolean(r0);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "create",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckMeta(lua, 1, out var r0);
							// The GameObject in argument 2 is checked before construction, so a
							// failed check reaches HandleError without any Handle being stored.
							var a1 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
							a0.SetObj(r0, new Monster.Engine.Handle(a1));
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "create_0",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckMeta(lua, 1, out var r0);
							var a1 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
							// The generation is narrowed to uint, so in the default unchecked
							// context -1 becomes 4294967295.
							var a2 = (uint)lua.CheckInteger(3);
							a0.SetObj(r0, new Monster.Engine.Handle(a1, a2));
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_IsValid",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.Handle>(lua, 1);
							// IsValid is pushed as a boolean, one result.
							lua.PushBoolean(a0.IsValid);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_BaseValue",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.Handle>(lua, 1);
							api.SetObj(lua, 2, a0.BaseValue);
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_Value",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.Handle>(lua, 1);
							// Value, like BaseValue and gameObject, is stored into argument 2 with
							// SetObj, so the caller must supply that slot.
							api.SetObj(lua, 2, a0.Value);
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_generation",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.Handle>(lua, 1);
							// A uint widens to Lua's 64-bit integer without loss, so every
							// generation reads back exactly.
							lua.PushInteger(a0.generation);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_gameObject",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.Handle>(lua, 1);
							api.SetObj(lua, 2, a0.gameObject);
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_NULL",
					function = (state) =>
					{
						try
						{
							// NULL is static and takes no instance, so its destination is argument
							// 1 rather than 2.
							api.SetObj(lua, 1, Monster.Engine.Handle.NULL);
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc},
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Engine.Handle), metaName, arr, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the game-object metatable; the method is unsafe because one binding reads bool
		/// pointers through CheckVal.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_GameObject(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var cacheMeta_t = new Func<Monster.Engine.LuaApi.LuaMeta>(
				() => { return metaObj;});
			var arr = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(cacheMeta_t) },
				new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.GameObject>() },
				new KeraLua.LuaRegister
				{
					name = "Dispose",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							// Dispose is called directly on the engine object and is registered
							// separately from the free, __close and __gc entries.
							a0.Dispose();
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "_ImpersonationInteractive_OnRecognizeInteraction",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							var a1 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
							var a2 = lua.CheckInteger(3);
							var a3 = api.CheckObj<object>(lua, 4);
							var p4 = (bool*)api.CheckVal(lua, 5);
							var p5 = (bool*)api.CheckVal(lua, 6);
							a0._ImpersonationInteractive_OnRecognizeInteraction();
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get__Camouflage_IsInvisible",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							// _Camouflage_IsInvisible is pushed as a boolean, one result.
							lua.PushBoolean(a0._Camouflage_IsInvisible);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_Affiliation",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							// Affiliation is cast to int before pushing, so scripts see only its
							// numeric value; _Material_GetMaterial below is handled the same way.
							lua.PushInteger((int)a0.Affiliation);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get__Material_GetMaterial",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							lua.PushInteger((int)a0._Material_GetMaterial);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get__BombTarget_TargetObject",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							// Object-valued members use SetObj into argument 2 and return 0,
							// unlike the pushed primitives.
							api.SetObj(lua, 2, a0._BombTarget_TargetObject);
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get__ImpersonationInteractive_InteractionToken",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							api.SetObj(lua, 2, a0._ImpersonationInteractive_InteractionToken);
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get__ImpersonationInteractive_Animation",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							api.SetObj(lua, 2, a0._ImpersonationInteractive_Animation);
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_interfaces",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							// interfaces follows the same SetObj pattern, so scripts get it
							// through the argument-2 slot.
							api.SetObj(lua, 2, a0.interfaces);
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "set_generation",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							// The value is narrowed to uint before assignment, so a negative Lua
							// integer wraps: -2 is stored as 4294967294 and read back that way by
							// get_generation.
							var a1 = (uint)lua.CheckInteger(2);
							a0.generation = a1;
						}
						catch (Exception ex) { HandleError(ex); }
						return 0;
					}
				},
				new KeraLua.LuaRegister
				{
					name = "get_generation",
					function = (state) =>
					{
						try
						{
							var a0 = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
							lua.PushInteger(a0.generation);
						}
						catch (Exception ex) { HandleError(ex); }
						return 1;
					}
				},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc},
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};

			// As for the other reference types, the size argument is 0, and the metatable then
			// becomes the shortName global.
			metaObj = api.AddGenType(typeof(Monster.Engine.GameObject), metaName, arr, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
