/*
 * Exposes the exit sign, flood gate and generic interaction gameplay types, and two enums, to Lua
 * scripts. Each Generate_ method builds a table of named native callbacks, registers it through
 * api.AddGenType under metaName, publishes the resulting meta as a global called shortName, and
 * returns it. Instance callbacks take the target object from Lua argument 1, read further
 * arguments by position, call the matching C# member, and send any exception to HandleError so it
 * does not propagate out of the callback. Enum bindings have only getter callbacks, each pushing
 * one member's integer value.
 */
using System;
using Monster.Engine;
using KeraLua;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MonsterGenerated.Lua
{
	unsafe partial class Bindings
	{

		/// <summary>
		/// Builds the Lua binding for ExitSignSystem, whose callbacks forward Add,
		/// InitializeForLoad, Update and two draw passes to the C# instance found at argument 1.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ExitSignSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable metaObj, not its current null value, so
			// CreateReserve sees the meta assigned at registration whenever it later invokes the
			// function; passing metaObj directly here would pass null.
			Func<LuaApi.LuaMeta> metaNameFunc = () => metaObj;
			// The list ends with an entry whose name and function are null, following the Lua C
			// API convention that such an entry marks the end of a register list; keep it last
			// when adding callbacks.
			var luaRegs = new LuaRegister[] {
					new LuaRegister() { name = "reserve", function = CreateReserve(metaNameFunc) },
					new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.ExitSignSystem>() },
					new LuaRegister() { name = "Add", function = (IntPtr state) =>
					{
						try {
							// Argument 1 is the receiver, so a script using colon syntax such as
							// sys:Add(sign) supplies it implicitly, and the sign itself arrives as
							// argument 2.
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSignSystem >(lua , 1);
							var exitSign = api.CheckObj< Monster.Gameplay.Objects.ExitSign >(lua , 2);
							self.Add(exitSign );
						}
						catch (Exception ex) {
							// Failures from the argument checks and from Add itself both end here,
							// so they reach HandleError instead of propagating out of the
							// callback.
							HandleError(ex);
						}
						// Zero results are reported to Lua because Add returns nothing; the same
						// count is returned after an error.
						return 0;
					} },
					new LuaRegister() { name = "InitializeForLoad", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSignSystem >(lua , 1);
							var system = api.CheckObj< Monster.Engine.GameSystem >(lua , 2);
							self.InitializeForLoad(system );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "Update", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSignSystem >(lua , 1);
							// Update receives only the receiver, with no time step or other
							// argument taken from Lua.
							self.Update();
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "DrawLevelBackground", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSignSystem >(lua , 1);
							var batch = api.CheckObj< Monster.Graphics.BatchManager >(lua , 2);
							// DrawLevelBackground and DrawAdditive are separate callbacks taking
							// the same BatchManager argument, so which pass runs, and in what
							// order, is decided by the Lua caller.
							self.DrawLevelBackground(batch );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "DrawAdditive", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSignSystem >(lua , 1);
							var batch = api.CheckObj< Monster.Graphics.BatchManager >(lua , 2);
							self.DrawAdditive(batch );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "create", function = (IntPtr state) => {
						try {
							int metaIndex;
							// The object is built with the parameterless constructor, so no Lua
							// values are passed to it; it is stored through the meta that
							// CheckMeta returns for argument 1, at the index CheckMeta reports,
							// and nothing is pushed as a result.
							api.CheckMeta(lua, 1, out metaIndex).SetObj(metaIndex, new Monster.Gameplay.Objects.ExitSignSystem( ));
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "__close", function = closeFunc },
					new LuaRegister() { name = "__gc", function = gcFunc },
					new LuaRegister() { name = "free", function = closeFunc },
					new LuaRegister() { name = null, function = null }
			};
			// Only after this assignment does metaNameFunc return a non-null meta. Class bindings
			// use the three-argument form of AddGenType, while the enum bindings pass an extra 4.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ExitSignSystem), metaName, luaRegs);
			// Publishes the meta as a Lua global named shortName, so scripts can refer to the type
			// by that short name rather than by metaName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the Lua binding for the ExitSignType enum, exposing each of its six members as a
		/// get_ callback that pushes the member's value as a Lua integer.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ExitSignType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaNameFunc = () => metaObj;
			// Each getter converts the member to long because Lua integers are pushed as long, and
			// returns 1 because exactly one value is left on the stack for the caller.
			var luaRegs = new LuaRegister[] {
					new LuaRegister() { name = "reserve", function = CreateReserve(metaNameFunc) },
					new LuaRegister() { name = "get_RIGHT",  function = (IntPtr state) => { try { lua.PushInteger((long)Monster.Gameplay.Objects.ExitSignType.RIGHT); } catch (Exception ex) { HandleError(ex); } return 1; } },
					new LuaRegister() { name = "get_RIGHT_UP",  function = (IntPtr state) => { try { lua.PushInteger((long)Monster.Gameplay.Objects.ExitSignType.RIGHT_UP); } catch (Exception ex) { HandleError(ex); } return 1; } },
					new LuaRegister() { name = "get_RIGHT_DOWN",  function = (IntPtr state) => { try { lua.PushInteger((long)Monster.Gameplay.Objects.ExitSignType.RIGHT_DOWN); } catch (Exception ex) { HandleError(ex); } return 1; } },
					new LuaRegister() { name = "get_LEFT_DOWN",  function = (IntPtr state) => { try { lua.PushInteger((long)Monster.Gameplay.Objects.ExitSignType.LEFT_DOWN); } catch (Exception ex) { HandleError(ex); } return 1; } },
					new LuaRegister() { name = "get_LEFT_UP",  function = (IntPtr state) => { try { lua.PushInteger((long)Monster.Gameplay.Objects.ExitSignType.LEFT_UP); } catch (Exception ex) { HandleError(ex); } return 1; } },
					new LuaRegister() { name = "get_LEFT",  function = (IntPtr state) => { try { lua.PushInteger((long)Monster.Gameplay.Objects.ExitSignType.LEFT); } catch (Exception ex) { HandleError(ex); } return 1; } },
					new LuaRegister() { name = "__close", function = closeFunc },
					new LuaRegister() { name = "__gc", function = gcFunc },
					new LuaRegister() { name = "free", function = closeFunc },
					new LuaRegister() { name = null, function = null }
			};
			// The meta carries only the getters, reserve and the lifetime entries shared with the
			// class bindings, since enum members have no instance methods to bind.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ExitSignType), metaName, luaRegs, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the Lua binding for a single ExitSign. Its two initializers hand their result to
		/// api.SetObj rather than returning it to Lua as a value.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ExitSign(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaNameFunc = () => metaObj;
			var luaRegs = new LuaRegister[] {
					new LuaRegister() { name = "reserve", function = CreateReserve(metaNameFunc) },
					new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.ExitSign>() },
					new LuaRegister() { name = "CreateParentObjectSystem", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSign >(lua , 1);
							var system = api.CheckObj< Monster.Engine.GameSystem >(lua , 2);
							// CheckInteger yields a long; in C#'s default unchecked context the
							// cast keeps only the low 32 bits, so -1 becomes 4294967295 and
							// 4294967301 becomes 5.
							var guid = ( uint )lua.CheckInteger(3);
							var __ret = self.CreateParentObjectSystem(system , guid );
							// The result of CreateParentObjectSystem goes to api.SetObj at stack
							// index 4, one past the three inputs, while the callback still reports
							// zero results to Lua.
							api.SetObj(lua , 4 , __ret  );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "InitializeForLoad", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSign >(lua , 1);
							var system = api.CheckObj< Monster.Engine.GameSystem >(lua , 2);
							self.InitializeForLoad(system );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "Initialize", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSign >(lua , 1);
							var system = api.CheckObj< Monster.Engine.GameSystem >(lua , 2);
							// CheckVal yields a pointer to a Vector2 held for Lua; dereferencing
							// copies the struct, so Initialize receives the value as of this call
							// and later changes to the Lua-side vector do not reach it.
							var position = *( Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua , 3) ;
							// Any integer converts to ExitSignType here, including values such as
							// 99 that match no named member; the ExitSignType get_ callbacks
							// supply the named values.
							var type = ( Monster.Gameplay.Objects.ExitSignType)lua.CheckInteger(4);
							// The guid goes through the same 32-bit truncating conversion as in
							// CreateParentObjectSystem.
							var guid = ( uint )lua.CheckInteger(5);
							var __ret = self.Initialize(system , position , type , guid );
							// Stack index 6 follows the five inputs, just as index 4 follows the
							// three inputs of CreateParentObjectSystem.
							api.SetObj(lua , 6 , __ret  );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "UpdateState", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSign >(lua , 1);
							// UpdateState and Update are bound as separate callbacks, and the
							// binding imposes no order between them; the Lua caller decides
							// whether and when each runs.
							self.UpdateState();
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "Update", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSign >(lua , 1);
							self.Update();
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "Draw", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSign >(lua , 1);
							var batch = api.CheckObj< Monster.Graphics.BatchManager >(lua , 2);
							// Draw and DrawAdditive each take a BatchManager at argument 2 and are
							// invoked independently by the script.
							self.Draw(batch );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "DrawAdditive", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.ExitSign >(lua , 1);
							var batch = api.CheckObj< Monster.Graphics.BatchManager >(lua , 2);
							self.DrawAdditive(batch );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "create", function = (IntPtr state) => {
						try {
							int metaIndex;
							// Construction matches ExitSignSystem's create: a parameterless
							// instance stored through the meta and index that CheckMeta reports.
							api.CheckMeta(lua, 1, out metaIndex).SetObj(metaIndex, new Monster.Gameplay.Objects.ExitSign( ));
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "__close", function = closeFunc },
					new LuaRegister() { name = "__gc", function = gcFunc },
					new LuaRegister() { name = "free", function = closeFunc },
					new LuaRegister() { name = null, function = null }
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.ExitSign), metaName, luaRegs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the Lua binding for the two-member FloodGateMode enum, in the same getter-only
		/// form as ExitSignType.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_FloodGateMode(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaNameFunc = () => metaObj;
			var luaRegs = new LuaRegister[] {
					new LuaRegister() { name = "reserve", function = CreateReserve(metaNameFunc) },
					new LuaRegister() { name = "get_HORIZONTAL",  function = (IntPtr state) => { try { lua.PushInteger((long)Monster.Gameplay.Objects.FloodGateMode.HORIZONTAL); } catch (Exception ex) { HandleError(ex); } return 1; } },
					new LuaRegister() { name = "get_VERTICAL",  function = (IntPtr state) => { try { lua.PushInteger((long)Monster.Gameplay.Objects.FloodGateMode.VERTICAL); } catch (Exception ex) { HandleError(ex); } return 1; } },
					new LuaRegister() { name = "__close", function = closeFunc },
					new LuaRegister() { name = "__gc", function = gcFunc },
					new LuaRegister() { name = "free", function = closeFunc },
					new LuaRegister() { name = null, function = null }
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.FloodGateMode), metaName, luaRegs, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the Lua binding for FloodGateSystem: the same pattern as ExitSignSystem, plus
		/// DrawBackground1 and parameterless chamber activation and deactivation callbacks.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_FloodGateSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaNameFunc = () => metaObj;
			var luaRegs = new LuaRegister[] {
					new LuaRegister() { name = "reserve", function = CreateReserve(metaNameFunc) },
					new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.FloodGateSystem>() },
					new LuaRegister() { name = "Add", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.FloodGateSystem >(lua , 1);
							var obj = api.CheckObj< Monster.Gameplay.Objects.FloodGate >(lua , 2);
							// The object read from argument 2 must check as a FloodGate before Add
							// is called; a failed check goes to HandleError.
							self.Add(obj );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "InitializeForLoad", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.FloodGateSystem >(lua , 1);
							var system = api.CheckObj< Monster.Engine.GameSystem >(lua , 2);
							self.InitializeForLoad(system );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "Update", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.FloodGateSystem >(lua , 1);
							self.Update();
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "DrawLevelBackground", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.FloodGateSystem >(lua , 1);
							var batch = api.CheckObj< Monster.Graphics.BatchManager >(lua , 2);
							self.DrawLevelBackground(batch );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "DrawBackground1", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.FloodGateSystem >(lua , 1);
							var batch = api.CheckObj< Monster.Graphics.BatchManager >(lua , 2);
							// DrawBackground1 is one more independent pass with the same
							// BatchManager argument as DrawLevelBackground.
							self.DrawBackground1(batch );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "OnChamberActivate", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.FloodGateSystem >(lua , 1);
							// Only the receiver at index 1 is read, so any extra arguments a
							// script passes are left untouched on the Lua stack.
							self.OnChamberActivate();
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "OnChamberDeactivate", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.FloodGateSystem >(lua , 1);
							// This is the counterpart of OnChamberActivate; the binding keeps no
							// record of activation state, so pairing the two calls is up to the
							// script.
							self.OnChamberDeactivate();
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "create", function = (IntPtr state) => {
						try {
							int metaIndex;
							// A FloodGateSystem is created parameterless and stored through
							// CheckMeta, like the other system types.
							api.CheckMeta(lua, 1, out metaIndex).SetObj(metaIndex, new Monster.Gameplay.Objects.FloodGateSystem( ));
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "__close", function = closeFunc },
					new LuaRegister() { name = "__gc", function = gcFunc },
					new LuaRegister() { name = "free", function = closeFunc },
					new LuaRegister() { name = null, function = null }
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.FloodGateSystem), metaName, luaRegs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the Lua binding for GenericInteractionSystem, following the system pattern with
		/// DrawForeground2 as its second draw pass.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GenericInteractionSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaNameFunc = () => metaObj;
			var luaRegs = new LuaRegister[] {
					new LuaRegister() { name = "reserve", function = CreateReserve(metaNameFunc) },
					new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.GenericInteractionSystem>() },
					new LuaRegister() { name = "Add", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.GenericInteractionSystem >(lua , 1);
							var obj = api.CheckObj< Monster.Gameplay.Objects.GenericInteraction >(lua , 2);
							// Argument 2 must check as a GenericInteraction; on failure, nothing
							// is added and the error goes to HandleError.
							self.Add(obj );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "InitializeForLoad", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.GenericInteractionSystem >(lua , 1);
							var system = api.CheckObj< Monster.Engine.GameSystem >(lua , 2);
							self.InitializeForLoad(system );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "Update", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.GenericInteractionSystem >(lua , 1);
							self.Update();
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "DrawLevelBackground", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.GenericInteractionSystem >(lua , 1);
							var batch = api.CheckObj< Monster.Graphics.BatchManager >(lua , 2);
							self.DrawLevelBackground(batch );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "DrawForeground2", function = (IntPtr state) =>
					{
						try {
							var self = api.CheckObj< Monster.Gameplay.Objects.GenericInteractionSystem >(lua , 1);
							var batch = api.CheckObj< Monster.Graphics.BatchManager >(lua , 2);
							// DrawForeground2 takes the same BatchManager argument as
							// DrawLevelBackground, and the Lua caller picks when each pass runs.
							self.DrawForeground2(batch );
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "create", function = (IntPtr state) => {
						try {
							int metaIndex;
							api.CheckMeta(lua, 1, out metaIndex).SetObj(metaIndex, new Monster.Gameplay.Objects.GenericInteractionSystem( ));
						}
						catch (Exception ex) {
							HandleError(ex);
						}
						return 0;
					} },
					new LuaRegister() { name = "__close", function = closeFunc },
					new LuaRegister() { name = "__gc", function = gcFunc },
					new LuaRegister() { name = "free", function = closeFunc },
					new LuaRegister() { name = null, function = null }
			};
			// The meta returned here is the same object that metaNameFunc exposes to this type's
			// reserve callback once registration is done.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.GenericInteractionSystem), metaName, luaRegs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
