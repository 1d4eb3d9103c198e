/*
 * Exposes several animation types to Lua scripts by building, for each type, a table of native
 * callbacks and registering it as a named metatable that is also published as a Lua global. Each
 * callback reads its arguments from fixed Lua stack slots, calls the matching member, and hands
 * the result back. Reference results are written into a caller-supplied slot and the callback
 * returns zero values; numbers and booleans are pushed. Every callback catches exceptions and
 * routes them to HandleError, so a failing member never unwinds through the Lua runtime.
 */
using System;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;

namespace MonsterGenerated.Lua {
	unsafe partial class Bindings {
		/// <summary>
		/// Registers AnimationConnection, which mixes instance members (Target, TestCondition) that
		/// take the object at stack index 1 with static factories that take no object and start
		/// their arguments at index 1.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Animation_AnimationConnection(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			// Stays null until AddGenType returns. The self lambda captures the variable rather
			// than its current value, so CreateReserve can be built before the metatable exists
			// and still reads the final value when "reserve" is later called from Lua.
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> self = () => metaObj;
			// Each name is the key Lua code uses to reach the callback. Entries starting with "__"
			// are Lua metamethods; the rest are ordinary methods or get_/set_ accessors.
			var functions = new[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(self) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Animation.AnimationConnection>() },
				new LuaRegister() { name = "Target", function = (luaState) => { try {
					// CheckObj unwraps the managed object behind the userdata at index 1; a wrong
					// type raises an exception that reaches HandleError.
					var self_Object = api.CheckObj<Monster.Animation.AnimationConnection>(lua, 1);
					// The result is not pushed. It goes into the stack slot after the last
					// argument, index 3, so a Lua caller must pass a receiving object there.
					var state_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);var out_Animation_Animation_AnimationState = self_Object.Target(state_Animation_Animation_AnimationState);
					// Because the result travels through slot 3, the callback reports zero return
					// values.
					api.SetObj(lua, 3, out_Animation_Animation_AnimationState);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "ReturnToPrevious", function = (luaState) => { try {
					// Static factory with one argument: the Condition is read at index 1 and the
					// resulting connection is written into index 2.
					var nextState_Animation_Animation_AnimationConnection = api.CheckObj<Monster.Animation.AnimationConnection.Condition>(lua, 1);var out_Animation_Animation_AnimationConnection = Monster.Animation.AnimationConnection.ReturnToPrevious(nextState_Animation_Animation_AnimationConnection);
					api.SetObj(lua, 2, out_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "SystemReturnToPrevious", function = (luaState) => { try {
					// Same layout as ReturnToPrevious, but the argument is an AnimationState
					// rather than a Condition.
					var previouisState_Animation_Animation_AnimationConnection = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);var out_Animation_Animation_AnimationConnection = Monster.Animation.AnimationConnection.SystemReturnToPrevious(previouisState_Animation_Animation_AnimationConnection);
					api.SetObj(lua, 2, out_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "ProceedTo", function = (luaState) => { try {
					// Lua has no overloading, so each C# ProceedTo overload gets its own name.
					// This plain one passes a single AnimationState, and the argument types at
					// each slot select the overload.
					var nextState_Animation_Animation_AnimationConnection = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);var out_Animation_Animation_AnimationConnection = Monster.Animation.AnimationConnection.ProceedTo(nextState_Animation_Animation_AnimationConnection);
					api.SetObj(lua, 2, out_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "SystemProceedTo", function = (luaState) => { try {
					// Two states fill indexes 1 and 2, which moves the result slot to 3; the order
					// matches the C# parameter order.
					var systemState_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
					var nextState_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);var out_Animation_Animation_AnimationConnection = Monster.Animation.AnimationConnection.SystemProceedTo(systemState_Animation_Animation_AnimationState, nextState_Animation_Animation_AnimationState);
					api.SetObj(lua, 3, out_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "ReversedProceedTo", function = (luaState) => { try {
					// Single-state form of ReversedProceedTo; the array form is exposed as
					// ReversedProceedTo_0.
					var currentState_Animation_Animation_AnimationConnection = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);var out_Animation_Animation_AnimationConnection = Monster.Animation.AnimationConnection.ReversedProceedTo(currentState_Animation_Animation_AnimationConnection);
					api.SetObj(lua, 2, out_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "ProceedTo_0", function = (luaState) => { try {
					// Overload with a state and a Condition. Argument types pick the C# overload:
					// (AnimationState, Condition) here, versus (AnimationState[]) in ProceedTo_1
					// and (AnimationState[], Condition) in ProceedTo_2.
					var nextState_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationState>(lua, 1);
					var nextCondition_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationConnection.Condition>(lua, 2);var out_Animation_Animation_AnimationConnection = Monster.Animation.AnimationConnection.ProceedTo(nextState_Animation_Animation_AnimationState, nextCondition_Animation_Animation_AnimationState);
					api.SetObj(lua, 3, out_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "ProceedTo_1", function = (luaState) => { try {
					// The whole array comes from a single stack slot as one wrapped managed
					// object, not as a Lua table of separate states.
					var nextStates_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationState[]>(lua, 1);var out_Animation_Animation_AnimationConnection = Monster.Animation.AnimationConnection.ProceedTo(nextStates_Animation_Animation_AnimationState);
					api.SetObj(lua, 2, out_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "ReversedProceedTo_0", function = (luaState) => { try {
					// Array form of ReversedProceedTo: one AnimationState[] at index 1, result
					// written into index 2.
					var currentStates_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationState[]>(lua, 1);var out_Animation_Animation_AnimationConnection = Monster.Animation.AnimationConnection.ReversedProceedTo(currentStates_Animation_Animation_AnimationState);
					api.SetObj(lua, 2, out_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "ProceedTo_2", function = (luaState) => { try {
					// Array plus Condition overload: states at index 1, condition at 2, result
					// into slot 3.
					var nextStates_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationState[]>(lua, 1);
					var nextCondition_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationConnection.Condition>(lua, 2);var out_Animation_Animation_AnimationConnection = Monster.Animation.AnimationConnection.ProceedTo(nextStates_Animation_Animation_AnimationState, nextCondition_Animation_Animation_AnimationState);
					api.SetObj(lua, 3, out_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "TestCondition", function = (luaState) => { try {
					// Instance method: the connection is at index 1 and the state it is tested
					// against is at index 2.
					var self_Object = api.CheckObj<Monster.Animation.AnimationConnection>(lua, 1);
					var state_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);var ret0_Animation_Animation_AnimationConnection = self_Object.TestCondition(state_Animation_Animation_AnimationState);
					// A bool is a plain Lua value, so it is pushed and the callback reports one
					// return value, unlike the object-returning bindings above.
					lua.PushBoolean(ret0_Animation_Animation_AnimationConnection);
				} catch (Exception e) { HandleError(e); } return 1; } },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
				};
			// The sentinel LuaRegister() with no name or function ends the array, following the
			// Lua convention for registration lists. Assigning metaObj here is what the self
			// lambda later reads.
			metaObj = api.AddGenType(typeof(Monster.Animation.AnimationConnection), metaName, functions, 0);
			// Publishes the metatable as a Lua global, so scripts reach these functions by the
			// short name, while metaName identifies the registered type.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers AnimationEvent with a single callable member besides the shared reserve,
		/// isType and lifetime entries.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Animation_AnimationEvent(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> self = () => metaObj;
			var functions = new[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(self) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Animation.AnimationEvent>() },
				new LuaRegister() { name = "Invoke", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationEvent>(lua, 1);
					// Invoke returns nothing, so no slot is written back and the callback reports
					// zero values.
					var args_Animation_Animation_AnimationState = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);self_Object.Invoke(args_Animation_Animation_AnimationState);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
				};
			metaObj = api.AddGenType(typeof(Monster.Animation.AnimationEvent), metaName, functions, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Registers AnimationEventEntry as a pair of fields with get_/set_ accessors and no
		/// constructor binding.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Animation_AnimationEventEntry(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> self = () => metaObj;
			var functions = new[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(self) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Animation.AnimationEventEntry>() },
				new LuaRegister() { name = "set_progress", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationEventEntry>(lua, 1);
					// CheckNumber yields a double and is assigned without a cast, unlike the float
					// fields of AnimationData below. A non-numeric argument raises an error
					// instead of storing a default.
					self_Object.progress = lua.CheckNumber(2);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_progress", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationEventEntry>(lua, 1);
					lua.PushNumber(self_Object.progress);
				} catch (Exception e) { HandleError(e); } return 1; } },
				new LuaRegister() { name = "set_eventHandler", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationEventEntry>(lua, 1);
					// Stores the reference taken from the wrapped object at index 2; the entry and
					// that Lua value then point at the same handler.
					self_Object.eventHandler = api.CheckObj<Monster.Animation.AnimationEvent>(lua, 2);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_eventHandler", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationEventEntry>(lua, 1);
					// Getters for reference fields follow the same slot convention as method
					// results: the handler is written into the object passed at index 2, and
					// nothing is pushed.
					api.SetObj(lua, 2, self_Object.eventHandler);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
				};
			metaObj = api.AddGenType(typeof(Monster.Animation.AnimationEventEntry), metaName, functions, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		LuaApi.LuaMeta Generate_Monster_Animation_AnimationEventTimeline(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> self = () => metaObj;
			var functions = new[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(self) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Animation.AnimationEventTimeline>() },
				new LuaRegister() { name = "AddEventAt", function = (luaState) => { try {
					// Timeline methods take the timeline at index 1, followed by their arguments
					// in C# parameter order.
					var self_Object = api.CheckObj<Monster.Animation.AnimationEventTimeline>(lua, 1);
					var time_Animation_Animation_AnimationEventTimeline = lua.CheckNumber(2);
					var handler_Animation_Animation_AnimationEventTimeline = api.CheckObj<Monster.Animation.AnimationEvent>(lua, 3);
					// Time and handler are passed through unchanged, as a double and a wrapped
					// AnimationEvent.
					self_Object.AddEventAt(time_Animation_Animation_AnimationEventTimeline, handler_Animation_Animation_AnimationEventTimeline);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "Update", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationEventTimeline>(lua, 1);
					// A single AnimationState at index 2, followed by three numbers at indexes 3,
					// 4 and 5.
					var states_Animation_Animation_AnimationEventTimeline = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);
					var timer_Animation_Animation_AnimationEventTimeline = lua.CheckNumber(3);
					var deltaTime_Animation_Animation_AnimationEventTimeline = lua.CheckNumber(4);
					var speed_Animation_Animation_AnimationEventTimeline = lua.CheckNumber(5);
					// The timer, delta time and speed values keep the double type CheckNumber
					// returns and go straight to Update.
					self_Object.Update(states_Animation_Animation_AnimationEventTimeline, timer_Animation_Animation_AnimationEventTimeline, deltaTime_Animation_Animation_AnimationEventTimeline, speed_Animation_Animation_AnimationEventTimeline);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "create", function = (luaState) => { try {
					int value;
					// "create" does not push a new userdata. CheckMeta reads index 1 and reports
					// an integer through value; the fresh object is then stored through the
					// returned meta under that integer.
					var obj_1 = api.CheckMeta(lua, 1, out value);
					// Uses the parameterless constructor, so any further setup has to happen
					// through later calls.
					obj_1.SetObj(value, new Monster.Animation.AnimationEventTimeline());
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
				};
			metaObj = api.AddGenType(typeof(Monster.Animation.AnimationEventTimeline), metaName, functions, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		LuaApi.LuaMeta Generate_Monster_Animation_AnimationData(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> self = () => metaObj;
			var functions = new[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(self) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Animation.AnimationData>() },
				new LuaRegister() { name = "create", function = (luaState) => { try {
					int value;
					var obj_2 = api.CheckMeta(lua, 1, out value);
					// Same construction path as the timeline's "create": a default AnimationData
					// stored through the meta found at index 1.
					obj_2.SetObj(value, new Monster.Animation.AnimationData());
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "set_spriteRandom", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					// The Lua number is a double and these fields are float, so the cast narrows
					// it. For example, 0.1 is stored as the nearest float, about 0.100000001.
					self_Object.spriteRandom = (float)lua.CheckNumber(2);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_spriteRandom", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					lua.PushNumber(self_Object.spriteRandom);
				} catch (Exception e) { HandleError(e); } return 1; } },
				new LuaRegister() { name = "set_offsetRandom", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					self_Object.offsetRandom = (float)lua.CheckNumber(2);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_offsetRandom", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					lua.PushNumber(self_Object.offsetRandom);
				} catch (Exception e) { HandleError(e); } return 1; } },
				new LuaRegister() { name = "set_scaleRandom", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					self_Object.scaleRandom = (float)lua.CheckNumber(2);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_scaleRandom", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					lua.PushNumber(self_Object.scaleRandom);
				} catch (Exception e) { HandleError(e); } return 1; } },
				new LuaRegister() { name = "set_currentTime", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					self_Object.currentTime = (float)lua.CheckNumber(2);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_currentTime", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					lua.PushNumber(self_Object.currentTime);
				} catch (Exception e) { HandleError(e); } return 1; } },
				new LuaRegister() { name = "set_position", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					
					// Vector2 is a struct passed by pointer. CheckVal returns the address of the
					// value held at index 2, and dereferencing copies it into the field, so later
					// edits to the Lua-side vector do not affect position.
					var value_Object = (Vector2*)api.CheckVal(lua, 2);
					self_Object.position = *value_Object;
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_position", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					
					// The getter uses index 2 as an output buffer: the caller passes an existing
					// Vector2 value and the field is copied into its memory, with no new value
					// created.
					var value_Object = (Vector2*)api.CheckVal(lua, 2);
					*value_Object = self_Object.position;
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "set_scaleX", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					self_Object.scaleX = (float)lua.CheckNumber(2);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_scaleX", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					lua.PushNumber(self_Object.scaleX);
				} catch (Exception e) { HandleError(e); } return 1; } },
				new LuaRegister() { name = "set_scaleY", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					self_Object.scaleY = (float)lua.CheckNumber(2);
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_scaleY", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					lua.PushNumber(self_Object.scaleY);
				} catch (Exception e) { HandleError(e); } return 1; } },
				new LuaRegister() { name = "set_direction", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					
					// Same copy-in pattern as position: the vector at index 2 is copied into
					// direction.
					var value_Object = (Vector2*)api.CheckVal(lua, 2);
					self_Object.direction = *value_Object;
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_direction", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					
					// Copies direction out into the caller's Vector2 at index 2.
					var value_Object = (Vector2*)api.CheckVal(lua, 2);
					*value_Object = self_Object.direction;
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "set_color", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					
					// Color is also handled as a raw struct pointer, so the value at index 2 must
					// really hold a Color. The cast itself checks nothing.
					var value_Object = (Color*)api.CheckVal(lua, 2);
					self_Object.color = *value_Object;
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "get_color", function = (luaState) => { try {
					var self_Object = api.CheckObj<Monster.Animation.AnimationData>(lua, 1);
					
					// Writes the color into the caller's Color buffer at index 2 rather than
					// returning it.
					var value_Object = (Color*)api.CheckVal(lua, 2);
					*value_Object = self_Object.color;
				} catch (Exception e) { HandleError(e); } return 0; } },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
				};
			// Registration order is the same as for the other types: build the callback array,
			// register it, then publish the global.
			metaObj = api.AddGenType(typeof(Monster.Animation.AnimationData), metaName, functions, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
