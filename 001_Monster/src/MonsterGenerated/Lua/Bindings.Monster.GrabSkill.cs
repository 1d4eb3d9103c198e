/*
 * Binds GrabSkill for Lua scripts, covering per-frame calls (Update, Draw, Reset), bowel and
 * eating controls, grab queries, a constructor and read-only property getters. The skill always
 * sits at stack slot 1, with arguments from slot 2 onward. Booleans, integers and numbers are
 * pushed as results. Object values are written into a caller-supplied slot 2 through api.SetObj.
 * Vector2 values are copied into memory obtained from api.CheckVal, and that raw pointer write is
 * why the whole method is marked unsafe. Registration ends with AddGenType followed by a global
 * under shortName.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua {
	internal partial class Bindings {
		unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_GrabSkill(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			var metaGetter = new Func<LuaApi.LuaMeta>(() => metaObj);
			var r = new LuaRegister[] {
				new LuaRegister { name="reserve", function=CreateReserve(metaGetter) },
				new LuaRegister { name="isType", function=CreateIsType<Monster.Gameplay.Objects.Monster.GrabSkill>() },

				new LuaRegister { name="ChangeClass", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					// CheckInteger yields a 64-bit Lua integer, and the (int) cast keeps only its
					// low 32 bits, so 4294967298 arrives as 2. Nothing checks that the resulting
					// int names a defined MonsterClass member before ChangeClass receives it.
					var a_0=(Monster.Gameplay.Objects.MonsterClass)(int)lua.CheckInteger(2);
					objThis.ChangeClass(a_0);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="IsHeld", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					var a_0=api.CheckObj<Monster.Engine.GameObject>(lua, 2);
					// IsHeld accepts a GameObject from slot 2 and leaves one boolean on the stack
					// for the script.
					var ret=objThis.IsHeld(a_0);
					lua.PushBoolean(ret);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="IsBodyManipulatedBySkill", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					var a_0=api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
					// The body from slot 2 is tested against this skill, and the answer is pushed
					// as the single result.
					var ret=objThis.IsBodyManipulatedBySkill(a_0);
					lua.PushBoolean(ret);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="UpdateBowels", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					objThis.UpdateBowels();
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="Reset", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					objThis.Reset();
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="Update", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					var a_0=api.CheckObj<Monster.Engine.Controller>(lua, 2);
					// Both flags use Lua truthiness: nil, false or an absent argument give false,
					// and every other value, 0 included, gives true.
					var a_1=lua.ToBoolean(3);
					var a_2=lua.ToBoolean(4);
					objThis.Update(a_0,a_1,a_2);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="RemoveAllBowels", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					objThis.RemoveAllBowels();
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="DisableEating", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					objThis.DisableEating();
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="DrawBowels", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					var a_0=api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					// DrawBowels needs only the BatchManager at slot 2, whereas Draw below takes
					// the Controller at slot 2 and the BatchManager at slot 3.
					objThis.DrawBowels(a_0);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="Draw", function=new LuaFunction((nint state) => { try {
					var objThis=api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					var a_0=api.CheckObj<Monster.Engine.Controller>(lua, 2);
					var a_1=api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
					objThis.Draw(a_0,a_1);
				} catch (Exception e) { HandleError(e); } return 0; }) },

				new LuaRegister { name="create", function=new LuaFunction((nint state) => { try {
					// As with the other constructors, slot 1 supplies the meta and id under which
					// the new skill is stored. Slots 2 and 3 give the GameSystem and the owning
					// Monster, in that order.
					var objMeta = api.CheckMeta(lua, 1, out int objId);
					var a_0=api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					var a_1=api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
					objMeta.SetObj(objId, new Monster.Gameplay.Objects.Monster.GrabSkill(a_0, a_1));
				} catch (Exception e) { HandleError(e); } return 0; }) },

				new LuaRegister { name="get_IsLikePassive", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushBoolean(objThis.IsLikePassive);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_UnobscuredTendrilTarget", function=new LuaFunction((nint state) => { try {
					// A Vector2 getter needs a value at slot 2. api.CheckVal returns a pointer
					// into that value and the property's struct is copied through it, so the
					// script's value is overwritten in place and nothing is pushed.
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = objThis.UnobscuredTendrilTarget;
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="get_IsShaking", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushBoolean(objThis.IsShaking);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_MaxGrabbingTentacles", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					// The count is pushed as a Lua integer, giving one result.
					// GrabbingTentaclesInUse below works the same way.
					lua.PushInteger(objThis.MaxGrabbingTentacles);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_GrabbingTentaclesInUse", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushInteger(objThis.GrabbingTentaclesInUse);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_EatingNode", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					// EatingNode and EatenObject take the object path: each value is written into
					// slot 2 through api.SetObj, and zero results are reported.
					api.SetObj(lua, 2, objThis.EatingNode);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="get_EatenObject", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					api.SetObj(lua, 2, objThis.EatenObject);
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="get_TendrilPosition", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = objThis.TendrilPosition;
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="get_CanDisplayFeedback", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushBoolean(objThis.CanDisplayFeedback);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_IsHoldingAnObject", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushBoolean(objThis.IsHoldingAnObject);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_IsTendrilVisible", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushBoolean(objThis.IsTendrilVisible);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_IsPointingAtGrabbable", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushBoolean(objThis.IsPointingAtGrabbable);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_IsPointingAtPortal", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushBoolean(objThis.IsPointingAtPortal);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_PortalDirection", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = objThis.PortalDirection;
				} catch (Exception e) { HandleError(e); } return 0; }) },
				new LuaRegister { name="get_LastTimeGrabbed", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					// PushNumber sends LastTimeGrabbed to Lua as a float rather than an integer.
					lua.PushNumber(objThis.LastTimeGrabbed);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_IsBodyEdible", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushBoolean(objThis.IsBodyEdible);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_MustPreventSizeReduction", function=new LuaFunction((nint state) => { try {
					var objThis = api.CheckObj<Monster.Gameplay.Objects.Monster.GrabSkill>(lua, 1);
					lua.PushBoolean(objThis.MustPreventSizeReduction);
				} catch (Exception e) { HandleError(e); } return 1; }) },
				new LuaRegister { name="get_rayObscuringBodies", function=new LuaFunction((nint state) => { try {
					lua.PushInteger(34082881);
				} catch (Exception e) { HandleError(e); } return 1; }) },

				new LuaRegister { name="__close", function=closeFunc },
				new LuaRegister { name="__gc", function=gcFunc },
				new LuaRegister { name="free", function=closeFunc },
				new LuaRegister { name=null, function=null },
			};
			// AddGenType receives the C# type, the registration name and the table. Assigning its
			// result to metaObj is what the reserve closure later reads.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.GrabSkill), metaName, r);
			// The generated type is additionally exposed as a global named shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
