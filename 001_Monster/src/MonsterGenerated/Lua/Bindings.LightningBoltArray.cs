using System;
using KeraLua;
using Monster.Engine;

using Monster.Gameplay.Objects;


namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		#region Manual

		/// <summary>
		/// Registers the Lua metatable for LightningBolt arrays with Get, Set, create, reserve and
		/// isType, then exposes it as a global named shortName.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_LightningBolt_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			// The reserve handler is built before metaObj is assigned, so it receives a lambda
			// that reads metaObj when called. Passing metaObj directly would hand it null.
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.LightningBolt[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						// Each handler catches every exception and routes it to HandleError, so no
						// managed exception unwinds through the Lua frames that invoked the
						// callback.
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.LightningBolt[]>(lua, 1);
							// CheckInteger yields a 64-bit value, and in an unchecked context the
							// cast keeps only the low 32 bits. Indices are the zero-based C#
							// indices, not Lua's one-based ones.
							var idx = (Int32)lua.CheckInteger(2);

							// An index outside 0..Length-1 throws IndexOutOfRangeException, which
							// ends up in HandleError.
							var res = instanceArr[idx];

							// The element goes to stack slot 3 through api.SetObj rather than
							// being pushed as a return value, and the function reports zero
							// results.
							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						// If HandleError returns, the result count is still zero whether or not an
						// exception occurred.
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.LightningBolt[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							// The argument order is array, index, value. A value that fails the
							// type check throws before the array is touched.
							var inst = api.CheckObj<Monster.Gameplay.Objects.LightningBolt>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							// Slot 1 holds the meta, and argIdx is the slot the new array is
							// written to. The length is always read from slot 2.
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							// Elements start at their default value, which is null for reference
							// types. A length of 0 gives an empty array. A negative length throws
							// OverflowException and is handled like the other errors.
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.LightningBolt[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			// Registration waits until customLua is complete. From here on FuncMeta returns this
			// meta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LightningBolt[]), metaName, customLua);

			// The global is bound only after the metatable is registered.
			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		/// <summary>
		/// Same bindings as the LightningBolt array, for RainSplashes[]. The notes there on
		/// indices, slot 3, create and the list terminator apply here too.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_RainSplashes_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			// As with the other array types, the lambda defers reading metaObj until reserve runs,
			// after it is assigned below.
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.RainSplashes[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.RainSplashes[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);

							var res = instanceArr[idx];

							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.RainSplashes[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							var inst = api.CheckObj<Monster.Gameplay.Objects.RainSplashes>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.RainSplashes[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.RainSplashes[]), metaName, customLua);

			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		/// <summary>
		/// Same bindings as the LightningBolt array, for SimplePlant[]. The notes there on indices,
		/// slot 3, create and the list terminator apply here too.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SimplePlant_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.SimplePlant[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.SimplePlant[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);

							var res = instanceArr[idx];

							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.SimplePlant[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							var inst = api.CheckObj<Monster.Gameplay.Objects.SimplePlant>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.SimplePlant[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SimplePlant[]), metaName, customLua);

			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		/// <summary>
		/// Same bindings as the LightningBolt array, for the nested SimplePlant.Plant[]. The notes
		/// there on indices, slot 3, create and the list terminator apply here too.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SimplePlant_Plant_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.SimplePlant.Plant[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.SimplePlant.Plant[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);

							var res = instanceArr[idx];

							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.SimplePlant.Plant[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							var inst = api.CheckObj<Monster.Gameplay.Objects.SimplePlant.Plant>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.SimplePlant.Plant[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SimplePlant.Plant[]), metaName, customLua);

			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		/// <summary>
		/// Same bindings as the LightningBolt array, for Tree[]. The notes there on indices, slot
		/// 3, create and the list terminator apply here too.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Tree_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Tree[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.Tree[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);

							var res = instanceArr[idx];

							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.Tree[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							var inst = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.Tree[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Tree[]), metaName, customLua);

			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		/// <summary>
		/// Same bindings as the LightningBolt array, for VerletLampStrip[]. The notes there on
		/// indices, slot 3, create and the list terminator apply here too.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletLampStrip_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.VerletLampStrip[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);

							var res = instanceArr[idx];

							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							var inst = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.VerletLampStrip[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.VerletLampStrip[]), metaName, customLua);

			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		/// <summary>
		/// Same bindings as the LightningBolt array, for Human[]. The notes there on indices, slot
		/// 3, create and the list terminator apply here too.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Human_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Human[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.Human[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);

							var res = instanceArr[idx];

							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.Human[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							var inst = api.CheckObj<Monster.Gameplay.Objects.Human>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.Human[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Human[]), metaName, customLua);

			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		/// <summary>
		/// Same bindings as the LightningBolt array, for Mech[]. The notes there on indices, slot
		/// 3, create and the list terminator apply here too.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Mech_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Mech[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.Mech[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);

							var res = instanceArr[idx];

							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.Mech[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							var inst = api.CheckObj<Monster.Gameplay.Objects.Mech>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.Mech[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Mech[]), metaName, customLua);

			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		/// <summary>
		/// Same bindings as the LightningBolt array, for MissileTank[]. The notes there on indices,
		/// slot 3, create and the list terminator apply here too.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MissileTank_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.MissileTank[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.MissileTank[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);

							var res = instanceArr[idx];

							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.MissileTank[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							var inst = api.CheckObj<Monster.Gameplay.Objects.MissileTank>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.MissileTank[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MissileTank[]), metaName, customLua);

			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		/// <summary>
		/// Same bindings as the LightningBolt array, for ScoutDrone[]. The notes there on indices,
		/// slot 3, create and the list terminator apply here too.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ScoutDrone_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			#region Implementation

			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> FuncMeta = () => { return metaObj; };

			var customLua = new KeraLua.LuaRegister[] 
			{
				new LuaRegister { name = "reserve",  function = CreateReserve(FuncMeta) },
			    new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.ScoutDrone[]>() },
				new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);

							var res = instanceArr[idx];

							api.SetObj(lua, 3, res);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var instanceArr = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone[]>(lua, 1);
							var idx = (Int32)lua.CheckInteger(2);
							var inst = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone>(lua, 3);

							instanceArr[idx] = inst;
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out var argIdx);
							var len = (Int32)lua.CheckInteger(2);
							meta.SetObj(argIdx, new Monster.Gameplay.Objects.ScoutDrone[len]);
						}
						catch (Exception ex)
						{
						    HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ScoutDrone[]), metaName, customLua);

			metaObj.SetGlobal(shortName);

			return metaObj;
			#endregion
		}

		#endregion
	}
}
