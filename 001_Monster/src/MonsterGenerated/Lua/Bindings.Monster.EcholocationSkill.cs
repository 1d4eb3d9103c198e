/*
 * Builds the Lua type for EcholocationSkill as a table of native wrappers. Each wrapper takes the
 * skill from stack slot 1, converts the later slots into C# arguments, calls the matching member
 * and returns how many results it pushed. The table goes to api.AddGenType, and the resulting meta
 * is also published as a global. Exceptions from any wrapper go to HandleError rather than
 * escaping into Lua.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua {
	internal partial class Bindings {
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_EcholocationSkill(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			var metaGetter = new Func<LuaApi.LuaMeta>(() => metaObj);
			var r = new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(metaGetter) },
				new LuaRegister { name="isType", function=CreateIsType<Monster.Gameplay.Objects.Monster.EcholocationSkill>() },

				new LuaRegister { name="Update", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.EcholocationSkill>(lua, 1);
					var a_0=api.CheckObj<Monster.Engine.Controller>(lua, 2);
					// Lua truthiness applies to slots 3 and 4: only nil and false read as false.
					// An omitted argument therefore gives false, and a value such as 0 gives true.
					var a_1=lua.ToBoolean(3);
					var a_2=lua.ToBoolean(4);
					objThis.Update(a_0,a_1,a_2);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="Draw", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.EcholocationSkill>(lua, 1);
					var a_0=api.CheckObj<Monster.Engine.Controller>(lua, 2);
					var a_1=api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
					objThis.Draw(a_0,a_1);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="DrawUI", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.EcholocationSkill>(lua, 1);
					var a_0=api.CheckObj<Monster.Engine.Controller>(lua, 2);
					var a_1=api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
					objThis.DrawUI(a_0,a_1);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="Reset", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.EcholocationSkill>(lua, 1);
					objThis.Reset();
				} catch (Exception e) { HandleError(e); } return 0; }) },

				new LuaRegister { name="create", function=new LuaFunction((nint state) => { try {
					var objMeta = api.CheckMeta(lua, 1, out int objId);
					var a_0=api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					var a_1=api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
					// The new skill is stored through the meta and id taken from slot 1 rather
					// than pushed, so create reports zero results.
					objMeta.SetObj(objId, new Monster.Gameplay.Objects.Monster.EcholocationSkill(a_0, a_1));
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="__close", function=closeFunc },
				new LuaRegister { name="__gc", function=gcFunc },
				new LuaRegister { name="free", function=closeFunc },
				new LuaRegister { name=null, function=null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.EcholocationSkill), metaName, r);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
