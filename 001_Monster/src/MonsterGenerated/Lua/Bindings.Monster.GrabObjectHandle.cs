/*
 * Lets Lua scripts construct a GrabObjectHandle, call Set, Release and both Equals overloads, and
 * read its properties. Every wrapper takes the handle from stack slot 1. Boolean getters push
 * their value and return 1. Getters that yield objects instead write into the value the caller
 * passed at slot 2 through api.SetObj, and return 0. The finished table becomes a generated type
 * through api.AddGenType and is also exposed under a global name.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua {
	internal partial class Bindings {
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_GrabObjectHandle(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			// The closure is read lazily, so reserve resolves metaObj only after AddGenType has
			// filled it in below.
			var metaGetter = new Func<LuaApi.LuaMeta>(() => metaObj);
			var r = new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(metaGetter) },
				new LuaRegister { name="isType", function=CreateIsType<Monster.Gameplay.Objects.Monster.GrabObjectHandle>() },

				new LuaRegister { name="Set", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					var a_0=api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
					objThis.Set(a_0);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="Release", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					objThis.Release();
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="Equals", function=new LuaFunction((nint state) => { try {
					// Lua has no overloading, so the two C# Equals overloads get separate names.
					// Equals compares against another GrabObjectHandle, and Equals_0 below
					// compares against a Handle. A script must choose the name that matches its
					// argument's type.
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					var a_0=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 2);
					var ret=objThis.Equals(a_0);
					// One boolean is left on the stack, matching the return of 1.
					lua.PushBoolean(ret);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="Equals_0", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					var a_0=api.CheckObj<Monster.Engine.Handle>(lua, 2);
					var ret=objThis.Equals(a_0);
					lua.PushBoolean(ret);
				} catch (Exception e) { HandleError(e); } return 1; }) },

				new LuaRegister { name="create", function=new LuaFunction((nint state) => { try {
					// Slot 1 is resolved into a meta and an object id. The constructor argument
					// comes from slot 2, read as Monster.EngineSystem, and the new handle is
					// stored under that id instead of being pushed.
					var objMeta = api.CheckMeta(lua, 1, out int objId);
					var a_0=api.CheckObj<Monster.EngineSystem>(lua, 2);
					objMeta.SetObj(objId, new Monster.Gameplay.Objects.Monster.GrabObjectHandle(a_0));
				} catch (Exception e) { HandleError(e); } return 0; }) },

				new LuaRegister { name="get_Object", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					// Object is not pushed. api.SetObj writes it into whatever value the caller
					// supplied at slot 2, so the caller must pass that receiver, and the function
					// reports 0 results.
					api.SetObj(lua, 2, objThis.Object);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="get_Body", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					api.SetObj(lua, 2, objThis.Body);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="get_IsInteractive", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					// Scalar getters differ from object getters: the bool is pushed directly and 1
					// result is reported.
					lua.PushBoolean(objThis.IsInteractive);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_IsHoldable", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					lua.PushBoolean(objThis.IsHoldable);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_IsHurtable", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					lua.PushBoolean(objThis.IsHurtable);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_IsCharacter", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					lua.PushBoolean(objThis.IsCharacter);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_CanBeGrabbedThroughWall", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					lua.PushBoolean(objThis.CanBeGrabbedThroughWall);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_MonsterNode", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					// MonsterNode and BaseValue follow the same write-into-slot-2 pattern as
					// Object and Body.
					api.SetObj(lua, 2, objThis.MonsterNode);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="get_BaseValue", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabObjectHandle>(lua, 1);
					api.SetObj(lua, 2, objThis.BaseValue);
				} catch (Exception e) { HandleError(e); } return 0; }) },

				new LuaRegister { name="__close", function=closeFunc },
				new LuaRegister { name="__gc", function=gcFunc },
				new LuaRegister { name="free", function=closeFunc },
				new LuaRegister { name=null, function=null },
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.GrabObjectHandle), metaName, r);
			// SetGlobal makes the type reachable from scripts as a global called shortName. This
			// is in addition to metaName, which was used for registration.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
