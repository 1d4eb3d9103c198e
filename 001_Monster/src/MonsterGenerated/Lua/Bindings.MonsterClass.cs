/*
 * Exposes three game types to Lua scripts through KeraLua: two enums as tables of constant
 * getters, and MonsterSkillState as an object type with methods, a constructor and field
 * accessors. Each Generate_ method builds a list that pairs names with LuaFunction delegates and
 * passes it to api.AddGenType together with the CLR type and metaName. It then publishes the
 * resulting LuaMeta as a global named shortName and returns it. Every wrapper reads its arguments
 * from the shared lua field and pushes its results there, sends any exception to HandleError, and
 * returns the number of values it leaves for the script.
 */
using KeraLua;
using System;

namespace MonsterGenerated.Lua 
{ 
	internal partial class Bindings
	{

		/// <summary>
		/// Registers MonsterClass. Apart from reserve and the three lifecycle entries, each entry
		/// is a getter that turns one enum member into a Lua integer. A script therefore gets plain
		/// numbers, which it can pass back to bindings that cast integers to MonsterClass, such as
		/// set_maxClass.
		/// </summary>
		Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterClass(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) 
		{
			var metaObj = default(Monster.Engine.LuaApi.LuaMeta);
			// metaObj is still default while the list is built, so reserve gets a closure instead
			// of the value. The lambda reads the captured variable each time it runs, so once
			// AddGenType below has assigned it, reserve sees the registered LuaMeta.
			var reserveReload = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });

			// Each entry pairs the name Lua sees with a delegate. The trailing default entry, with
			// a null name and a null function, ends the list as the Lua C API expects. Both
			// __close and free map to closeFunc, so an explicit free and leaving a to-be-closed
			// scope share one handler, while __gc hands collection to gcFunc.
			var functions = new[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(reserveReload) }, 
				new KeraLua.LuaRegister() { name = "get_NONE", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						// The cast to long matches Lua's 64-bit integer type. The wrapper ignores
						// its state argument and pushes through the lua field.
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.NONE);
					}
					catch(System.Exception __ex)
					{
						// The catch takes every exception type, so nothing propagates out of the
						// delegate. HandleError decides what the script sees.
						HandleError(__ex);
					}

					// The return value tells Lua how many results the call leaves on the stack,
					// and each constant getter reports one.
					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_DEAD", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.DEAD);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_INFILTRATOR", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.INFILTRATOR);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_ENFORCER", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.ENFORCER);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_EXTERMINATOR", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.EXTERMINATOR);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_BEHEMOTH", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.BEHEMOTH);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_DARK_DEAD", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.DARK_DEAD);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_DARK_INFILTRATOR", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.DARK_INFILTRATOR);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_DARK_ENFORCER", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.DARK_ENFORCER);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_DARK_EXTERMINATOR", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.DARK_EXTERMINATOR);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_DARK_BEHEMOTH", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.DARK_BEHEMOTH);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_ANY", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.ANY);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_DARK", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.DARK);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_NO_FLAVOR", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.NO_FLAVOR);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_FLAVOR", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterClass.FLAVOR);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc }, 
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc }, 
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			// AddGenType builds the Lua-side type from the list. This assignment is the value the
			// reserve closure reads from then on.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterClass), metaName, functions, 4);
			// Publishes the meta as a global, so scripts reach the type by shortName.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}


		/// <summary>
		/// Follows the MonsterClass pattern for MonsterSizeChangeMode, which exposes three
		/// constants (NO_CHANGE, GROWTH and DAMAGE) as get_ functions that return their integer
		/// values.
		/// </summary>
		Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterSizeChangeMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) 
		{
			var metaObj = default(Monster.Engine.LuaApi.LuaMeta);
			var reserveReload = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });

			var functions = new[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(reserveReload) }, 
				new KeraLua.LuaRegister() { name = "get_NO_CHANGE", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterSizeChangeMode.NO_CHANGE);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_GROWTH", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterSizeChangeMode.GROWTH);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "get_DAMAGE", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.MonsterSizeChangeMode.DAMAGE);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc }, 
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc }, 
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterSizeChangeMode), metaName, functions, 4);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}


		/// <summary>
		/// Registers MonsterSkillState as a type that scripts can instantiate. Beyond the enum
		/// pattern, it adds isType from CreateIsType, method wrappers that resolve argument 1 to
		/// the target object, a create constructor, and get_/set_ pairs for skillLevels, charge and
		/// maxClass. MaxCharge gets only a getter. Method wrappers return 1 when they push a result
		/// and 0 for void calls.
		/// </summary>
		Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterSkillState(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) 
		{
			var metaObj = default(Monster.Engine.LuaApi.LuaMeta);
			var reserveReload = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });

			var functions = new[]
			{
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(reserveReload) }, 
				new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.MonsterSkillState>() }, 
				new KeraLua.LuaRegister() { name = "IsAnyEnergyUsingSkillUnlocked", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						// Argument 1 is the receiver, and CheckObj resolves it to the
						// MonsterSkillState instance. The C# bool result becomes a Lua boolean.
						var RESULT917392 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1).IsAnyEnergyUsingSkillUnlocked();
						lua.PushBoolean(RESULT917392);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "GetSkillLevel", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var OBJ657629 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						// CheckInteger rejects a non-integer argument with a Lua argument error.
						// The accepted integer is cast straight to SkillUpgradeType, and a C# enum
						// cast does no range check, so a number with no named member still reaches
						// GetSkillLevel as that raw value.
						var upgradeType = (Monster.Gameplay.Objects.SkillUpgradeType)lua.CheckInteger(2);
						var RESULT66851 = OBJ657629.GetSkillLevel(upgradeType);
						// The level comes back as an int and is widened to long, so it never loses
						// precision on the way to Lua.
						lua.PushInteger((long)RESULT66851);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "EnsureSkillLevel", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var OBJ350842 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						var upgradeType = (Monster.Gameplay.Objects.SkillUpgradeType)lua.CheckInteger(2);
						// Lua integers are 64-bit, so in an unchecked context the (int) cast keeps
						// only the low 32 bits. For example, 4294967298 arrives as 2.
						var levelRequired = (int)lua.CheckInteger(3);
						OBJ350842.EnsureSkillLevel(upgradeType, levelRequired);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					// Void methods report zero results, so the Lua call yields no value.
					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "SetSkillLevel", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var OBJ450830 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						var upgradeType = (Monster.Gameplay.Objects.SkillUpgradeType)lua.CheckInteger(2);
						var level = (int)lua.CheckInteger(3);
						OBJ450830.SetSkillLevel(upgradeType, level);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "UpgradeSkill", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var OBJ2299 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						var upgradeType = (Monster.Gameplay.Objects.SkillUpgradeType)lua.CheckInteger(2);
						// UpgradeSkill and DowngradeSkill take the same raw-integer upgrade type
						// as GetSkillLevel and push nothing back. A script that needs the new
						// level has to call GetSkillLevel afterwards.
						OBJ2299.UpgradeSkill(upgradeType);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "DowngradeSkill", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var OBJ433114 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						var upgradeType = (Monster.Gameplay.Objects.SkillUpgradeType)lua.CheckInteger(2);
						OBJ433114.DowngradeSkill(upgradeType);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "Recharge", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var OBJ704226 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						OBJ704226.Recharge();
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "UseCharge", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var OBJ479170 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						var RESULT748340 = OBJ479170.UseCharge();
						// The bool from UseCharge is pushed as a Lua boolean, so scripts can test
						// it directly.
						lua.PushBoolean(RESULT748340);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "GetMaxUnlockedAmountOfNodes", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var RESULT347577 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1).GetMaxUnlockedAmountOfNodes();
						// The node count is pushed as an integer after widening to long.
						lua.PushInteger((long)RESULT347577);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "DebugPrint", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var OBJ467328 = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						// ConsoleColor is cast from the raw integer in the same way, so scripts
						// pass a console color's numeric value.
						var color = (System.ConsoleColor)lua.CheckInteger(2);
						OBJ467328.DebugPrint(color);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						// CheckMeta resolves argument 1 to a LuaMeta and returns an id through
						// out.
						var id = 0;
						var t = api.CheckMeta(lua, 1, out id);
						var RESULT762455 = new Monster.Gameplay.Objects.MonsterSkillState();
						// The new object is stored under that id with SetObj rather than pushed,
						// which is why create reports 0 results.
						t.SetObj(id, RESULT762455);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "get_MaxCharge", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var hostObject = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						// MaxCharge is cast to int before widening to long. No set_MaxCharge entry
						// exists, so scripts can only read it.
						lua.PushInteger((long)(int)hostObject.MaxCharge);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "set_skillLevels", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var hostObject = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						// Argument 2 must resolve through CheckObj to an Int32 array. The field
						// then refers to whatever array CheckObj returned.
						var value = api.CheckObj<System.Int32[]>(lua, 2);
						hostObject.skillLevels = value;
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "get_skillLevels", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var hostObject = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						// Instead of pushing, this getter passes the array to api.SetObj with
						// stack index 2, the slot after the receiver. What SetObj does there is
						// its only output, since the wrapper reports 0 results.
						api.SetObj(lua, 2, hostObject.skillLevels);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "set_charge", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var hostObject = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						// charge takes the same 64-to-32-bit truncating cast as the skill level
						// arguments.
						var value = (int)lua.CheckInteger(2);
						hostObject.charge = value;
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "get_charge", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var hostObject = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						lua.PushInteger((long)(int)hostObject.charge);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "set_maxClass", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var hostObject = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						// maxClass accepts the integers the MonsterClass getters produce, for
						// example a value read from get_DARK_ENFORCER. Numbers outside the named
						// members pass the cast unchanged.
						var value = (Monster.Gameplay.Objects.MonsterClass)lua.CheckInteger(2);
						hostObject.maxClass = value;
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 0;
				}) },
				new KeraLua.LuaRegister() { name = "get_maxClass", function = new KeraLua.LuaFunction((state) => 
				{
					try
					{
						var hostObject = api.CheckObj<Monster.Gameplay.Objects.MonsterSkillState>(lua, 1);
						// The enum goes back to Lua as its underlying integer, so a value written
						// through set_maxClass reads back unchanged.
						lua.PushInteger((long)hostObject.maxClass);
					}
					catch(System.Exception __ex)
					{
						HandleError(__ex);
					}

					return 1;
				}) },
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc }, 
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc }, 
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterSkillState), metaName, functions, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
	}
}
