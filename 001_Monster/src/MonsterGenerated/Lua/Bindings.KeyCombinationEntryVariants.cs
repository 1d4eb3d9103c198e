/*
 * Registers Lua metatables for a group of input types: key-combination variants, their polling
 * state, tree nodes, node paths and schemes, plus two enums exposed as integer constants. Each
 * Generate_ method builds a LuaRegister table of wrapper closures ending in a null name/function
 * pair. It hands the table to api.AddGenType with the CLR type and metaName, publishes the result
 * under shortName with SetGlobal, and returns it. Wrappers read self from stack slot 1 and other
 * arguments from the following slots, call the engine member, and return how many values they
 * pushed. Exceptions are caught and passed to HandleError so they do not escape into Lua.
 */
using System;
namespace MonsterGenerated.Lua
{
	using KeraLua;
	using Monster.Engine;
	using Microsoft.Xna.Framework;
	using Monster.Engine.Input;
	using Monster.Graphics;
	using int32_t = System.Int32;
	using int64_t = System.Int64;
	using int8_t = System.SByte;
	using lua_Integer = System.Int64;
	using lua_State = System.IntPtr;
	using lua_Unsigned = System.UInt64;
	using size_t = System.UInt32;
	using uint32_t = System.UInt32;
	using uint64_t = System.UInt64;
	using uint8_t = System.Byte;
	
	/// <summary>
	/// Auto generated script bindings for mono script files.
	/// </summary>
	partial class Bindings
	{
		/// <summary>
		/// Exposes a KeyCombinationEntryVariants to scripts. It covers Reset, UpdateState from a
		/// GameInput, two glyph-rendering overloads, equality, construction from an entries array,
		/// the IsTriggered, Value and Axis2D read-outs, and the entries field. The method is marked
		/// unsafe because get_Axis2D writes a Vector2 through a raw pointer.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationEntryVariants (string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable, not its current null value, so reserve sees the
			// meta assigned by AddGenType further down, provided it is invoked after that
			// assignment.
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			// The size comes from the initializer here. The trailing comment counts 17 entries
			// including the null terminator, and nothing in the code checks that count against the
			// array.
			var registers = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve (getMeta) }, // lua dont count 1 so we do same here with 17 registers
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Input.KeyCombinationEntryVariants> () },
				new LuaRegister() { name = "Reset", function = new LuaFunction((LuaState) => {
	// Parameterless call: only slot 1 is read, and since nothing is pushed the wrapper returns 0.
	try {
	api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1).Reset();
	 }
				catch (Exception e) {
					// Any exception from the argument checks or from the engine call is handed to
					// HandleError, and the wrapper then falls through to its normal return.
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "UpdateState", function = new LuaFunction((LuaState) => {
	try {
	// Arguments are read in slot order, self at 1 and the GameInput at 2, so the Lua call must
	// pass them in that order.
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1);
	var input = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 2);
	 self.UpdateState(input); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "GetCodeToGlyphedString", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1);
	var glyphString = api.CheckObj<Monster.Graphics.GlyphedString>(lua, 2);
	// lua.ToBoolean converts instead of checking, so a missing or nil slot 3 arrives as false
	// rather than raising an argument error.
	var drawDevice = lua.ToBoolean(3);
	 self.GetCodeToGlyphedString(glyphString, drawDevice); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "GetCodeToGlyphedString_0", function = new LuaFunction((LuaState) => {
	// This is the second GetCodeToGlyphedString overload, registered under a _0 suffix because Lua
	// looks functions up by name only. Slot 3 is an integer cast straight to InputType, and a C#
	// enum cast accepts any value, including ones with no named member.
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1);
	var glyphString = api.CheckObj<Monster.Graphics.GlyphedString>(lua, 2);
	var motif = (Monster.Engine.Input.InputType)lua.CheckInteger(3);
	 self.GetCodeToGlyphedString(glyphString, motif); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "Equals", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1);
	var value = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 2);
	// Equals compares self with a second KeyCombinationEntryVariants from slot 2 and pushes one
	// boolean, hence the return of 1.
	var result = self.Equals(value); lua.PushBoolean(result); }
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "create", function = new LuaFunction((LuaState) => {
	try {
	int _tmpValue;
	// CheckMeta validates slot 1 and also outputs an integer. SetObj receives that integer
	// together with the new instance, so the object reaches Lua through the meta rather than as a
	// pushed value, and the wrapper returns 0.
	var _tmpMeta = api.CheckMeta(lua, 1, out _tmpValue);
	var entries = api.CheckObj<Monster.Engine.Input.KeyCombinationEntry[]>(lua, 2);
	_tmpMeta.SetObj(_tmpValue, new Monster.Engine.Input.KeyCombinationEntryVariants(
	entries
	)); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "get_IsTriggered", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1);
	// IsTriggered is pushed as a Lua boolean, so the wrapper returns 1.
	lua.PushBoolean(self.IsTriggered);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "get_Value", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1);
	// Value is cast to double for PushNumber, so Lua receives a float number even when Value is
	// integral.
	lua.PushNumber((double)self.Value);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "get_Axis2D", function = new LuaFunction((LuaState) => {
	try {
	// The Vector2 is not pushed. Slot 2 must hold storage that api.CheckVal returns as a pointer,
	// and Axis2D is copied into it, so the caller provides the result slot and the wrapper returns
	// 0.
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1);
	*((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = self.Axis2D;}
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
	new LuaRegister() { name="set_entries", function = new LuaFunction((LuaState) => {
	try {
// Field setter: self is read from slot 1 and the new KeyCombinationEntry array from slot 2, and
// nothing is pushed.
api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1).entries = api.CheckObj<Monster.Engine.Input.KeyCombinationEntry[]>(lua, 2);	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_entries", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 1);
			// Object-typed getters use an out-slot convention: the field value is written into
			// slot 2 through api.SetObj and 0 is returned instead of pushing a result.
			api.SetObj(lua, 2, arg.entries);
	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name="__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister() { name = null, function = null },
			};
				// The closures above run only after this assignment, which is what makes getMeta
				// return a non-null meta. The lowercase free entry and __close both map to
				// closeFunc, while __gc maps to gcFunc.
				metaObj = api.AddGenType (typeof(Monster.Engine.Input.KeyCombinationEntryVariants), metaName, registers, 0);
				// Scripts reach the type through the global shortName; metaName is used only in
				// the AddGenType call.
				metaObj.SetGlobal (shortName);
				return metaObj; }
		/// <summary>
		/// Exposes KeyCombinationState to scripts. It covers AddInputType, Poll and Reset, and
		/// construction from a manager, poll mode, key code, player index and input type. It also
		/// exposes the Value, Axis and IsTriggered read-outs, the settable code field and the
		/// read-only rawState field. The method is unsafe for the same pointer write as get_Axis2D.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationState (string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			// The table holds 16 entries including the null terminator, matching the trailing
			// comment. As with the previous table, the count is not checked by the code.
			var registers = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve (getMeta) }, // lua dont count 1 so we do same here with 16 registers
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Input.KeyCombinationState> () },
				new LuaRegister() { name = "AddInputType", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 1);
	// The integer in slot 2 is cast to InputType without any range check, so any integer Lua
	// passes reaches AddInputType.
	var inputType = (Monster.Engine.Input.InputType)lua.CheckInteger(2);
	 self.AddInputType(inputType); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "Poll", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 1);
	// Poll's boolean result is pushed, so this wrapper returns 1 while the neighbouring Reset
	// returns 0.
	var result = self.Poll(); lua.PushBoolean(result); }
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "Reset", function = new LuaFunction((LuaState) => {
	try {
	api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 1).Reset();
	 }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "create", function = new LuaFunction((LuaState) => {
	try {
	int _tmpValue;
	var _tmpMeta = api.CheckMeta(lua, 1, out _tmpValue);
	var manager = api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 2);
	var pollMode = (Monster.Engine.Input.KeyPollMode)lua.CheckInteger(3);
	var code = (Monster.Engine.Input.GameKeyCode)lua.CheckInteger(4);
	// The player index is narrowed from a 64-bit Lua integer to a byte. In the default unchecked
	// context the high bits are dropped, so 256 becomes 0 and 300 becomes 44.
	var playerIndex = (uint8_t)lua.CheckInteger(5);
	// Constructor arguments come from slots 2 to 6 in parameter order. The three enum-typed ones
	// are unvalidated casts like the one in AddInputType.
	var motif = (Monster.Engine.Input.InputType)lua.CheckInteger(6);
	_tmpMeta.SetObj(_tmpValue, new Monster.Engine.Input.KeyCombinationState(
	manager,
	pollMode,
	code,
	playerIndex,
	motif
	)); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "get_Value", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 1);
	lua.PushNumber((double)self.Value);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "get_Axis", function = new LuaFunction((LuaState) => {
	try {
	// This uses the same caller-storage pattern as get_Axis2D: Axis is copied into the Vector2
	// that slot 2 points at, and nothing is pushed.
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 1);
	*((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = self.Axis;}
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "get_IsTriggered", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 1);
	lua.PushBoolean(self.IsTriggered);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
	new LuaRegister() { name="set_code", function = new LuaFunction((LuaState) => {
	try {
// code is writable from Lua, and the integer is cast to GameKeyCode without a range check.
api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 1).code = (Monster.Engine.Input.GameKeyCode)lua.CheckInteger(2);	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_code", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 1);
			// The enum is cast to lua_Integer, an alias for Int64, so Lua receives its underlying
			// numeric value.
			lua.PushInteger((lua_Integer)arg.code);
	} catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name="get_rawState", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 1);
			// rawState has only a getter, so scripts can read it into slot 2 but cannot replace
			// it.
			api.SetObj(lua, 2, arg.rawState);
	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name="__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister() { name = null, function = null },
			};
				metaObj = api.AddGenType (typeof(Monster.Engine.Input.KeyCombinationState), metaName, registers, 0);
				metaObj.SetGlobal (shortName);
				return metaObj; }
		/// <summary>
		/// Exposes KeyCombinationNode to scripts. It covers Free, PollNode, equality, and
		/// construction from a scheme and key code. It also exposes the IsLeaf and IsRoot flags,
		/// the read-only input, scheme, children and code fields, and a settable state. No pointers
		/// are used, so this method is not marked unsafe.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationNode (string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			// The size 18 is written explicitly, and C# rejects an initializer whose element count
			// differs. Adding or removing a wrapper therefore means changing this number too.
			var registers = new LuaRegister[18] {
				new LuaRegister() { name = "reserve", function = CreateReserve (getMeta) }, // lua dont count 1 so we do same here with 18 registers
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Input.KeyCombinationNode> () },
				new LuaRegister() { name = "Free", function = new LuaFunction((LuaState) => {
	try {
	// This calls the node's own Free method. It is separate from the lowercase free entry near the
	// end of the table, which calls closeFunc.
	api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1).Free();
	 }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "PollNode", function = new LuaFunction((LuaState) => {
	try {
	// PollNode returns nothing to Lua; any effect it has stays inside the node.
	api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1).PollNode();
	 }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "Equals", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1);
	var value = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 2);
	var result = self.Equals(value); lua.PushBoolean(result); }
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "create", function = new LuaFunction((LuaState) => {
	try {
	int _tmpValue;
	var _tmpMeta = api.CheckMeta(lua, 1, out _tmpValue);
	var scheme = api.CheckObj<Monster.Engine.Input.KeyCombinationScheme>(lua, 2);
	var code = (Monster.Engine.Input.GameKeyCode)lua.CheckInteger(3);
	// The scheme from slot 2 and the key code from slot 3 are passed to the constructor in that
	// order. The code is cast to GameKeyCode without a range check.
	_tmpMeta.SetObj(_tmpValue, new Monster.Engine.Input.KeyCombinationNode(
	scheme,
	code
	)); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "get_IsLeaf", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1);
	lua.PushBoolean(self.IsLeaf);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "get_IsRoot", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1);
	lua.PushBoolean(self.IsRoot);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name="get_input", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1);
			api.SetObj(lua, 2, arg.input);
	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_scheme", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1);
			api.SetObj(lua, 2, arg.scheme);
	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_children", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1);
			// input, scheme and children are read-only from Lua: only get_ entries exist for them,
			// each writing into slot 2.
			api.SetObj(lua, 2, arg.children);
	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "get_code", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1);
	// On nodes, code has only a getter, whereas KeyCombinationState and CombinationNodePath also
	// register set_code.
	lua.PushInteger((lua_Integer)self.code);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
	new LuaRegister() { name="set_state", function = new LuaFunction((LuaState) => {
	try {
// state is the only node field scripts can replace, and it must be a KeyCombinationState taken
// from slot 2.
api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1).state = api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 2);	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_state", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationNode>(lua, 1);
			api.SetObj(lua, 2, arg.state);
	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name="__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister() { name = null, function = null },
			};
				metaObj = api.AddGenType (typeof(Monster.Engine.Input.KeyCombinationNode), metaName, registers, 0);
				metaObj.SetGlobal (shortName);
				return metaObj; }
		/// <summary>
		/// Exposes CombinationNodePath to scripts. It covers Get, GetHashCode, construction from a
		/// node array and length, and the read-write code and level fields. Unlike the class tables
		/// above it registers no isType entry, and AddGenType receives 8 as its last argument
		/// instead of 0.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_CombinationNodePath (string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			// The 12 listed entries include the null terminator, and the explicit size has to
			// match their count.
			var registers = new LuaRegister[12] {
				new LuaRegister() { name = "reserve", function = CreateReserve (getMeta) }, // lua dont count 1 so we do same here with 12 registers
				new LuaRegister() { name = "Get", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.CombinationNodePath>(lua, 1);
	var targetCode = (Monster.Engine.Input.GameKeyCode)lua.CheckInteger(2);
	var otherPath = api.CheckObj<Monster.Engine.Input.CombinationNodePath>(lua, 3);
	// Get takes otherPath by ref. After the call, the value left in otherPath is written back into
	// slot 3 with api.SetObj before the boolean is pushed, so Lua sees any change Get made through
	// the ref.
	var result = self.Get(targetCode,
	ref otherPath); api.SetObj(lua, 3, otherPath); lua.PushBoolean(result); }
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "GetHashCode", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.CombinationNodePath>(lua, 1);
	// The int hash is widened to a 64-bit Lua integer, so a negative hash stays negative in Lua.
	var result = self.GetHashCode(); lua.PushInteger(result); }
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "create", function = new LuaFunction((LuaState) => {
	try {
	int _tmpValue;
	var _tmpMeta = api.CheckMeta(lua, 1, out _tmpValue);
	var firstComponents = api.CheckObj<Monster.Engine.Input.KeyCombinationNode[]>(lua, 2);
	// listLength is read as a 64-bit integer and narrowed to int32 for the constructor. In an
	// unchecked context 4294967297 (2^32 + 1) becomes 1.
	var listLength = lua.CheckInteger(3);
	_tmpMeta.SetObj(_tmpValue, new Monster.Engine.Input.CombinationNodePath(
	firstComponents,
	(int32_t)listLength
	)); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
	new LuaRegister() { name="set_code", function = new LuaFunction((LuaState) => {
	try {
api.CheckObj<Monster.Engine.Input.CombinationNodePath>(lua, 1).code = (Monster.Engine.Input.GameKeyCode)lua.CheckInteger(2);	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_code", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.CombinationNodePath>(lua, 1);
			lua.PushInteger((lua_Integer)arg.code);
	} catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
	new LuaRegister() { name="set_level", function = new LuaFunction((LuaState) => {
	try {
// level is narrowed from a 64-bit Lua integer to int32 in the same way as listLength.
api.CheckObj<Monster.Engine.Input.CombinationNodePath>(lua, 1).level = (int32_t)lua.CheckInteger(2);	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_level", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.CombinationNodePath>(lua, 1);
			lua.PushInteger((lua_Integer)arg.level);
	} catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name="__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister() { name = null, function = null },
			};
				// The trailing integer varies across the types in this file and is passed to
				// AddGenType unchanged.
				metaObj = api.AddGenType (typeof(Monster.Engine.Input.CombinationNodePath), metaName, registers, 8);
				metaObj.SetGlobal (shortName);
				return metaObj; }
		/// <summary>
		/// Exposes KeyCombinationScheme to scripts. It covers two Build overloads, Poll and Reset,
		/// construction from a KeyCombinationManager, and the read-only input, manager and variants
		/// fields.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationScheme (string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			var registers = new LuaRegister[14] {
				new LuaRegister() { name = "reserve", function = CreateReserve (getMeta) }, // lua dont count 1 so we do same here with 14 registers
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Input.KeyCombinationScheme> () },
				new LuaRegister() { name = "Build", function = new LuaFunction((LuaState) => {
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationScheme>(lua, 1);
	var keyVariants = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants[]>(lua, 2);
	 self.Build(keyVariants); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "Build_0", function = new LuaFunction((LuaState) => {
	// Build_0 is the KeyCombinationEntry[] overload of Build, renamed because Lua cannot choose an
	// overload by argument type. Plain Build takes a KeyCombinationEntryVariants[].
	try {
	var self = api.CheckObj<Monster.Engine.Input.KeyCombinationScheme>(lua, 1);
	var keyEntries = api.CheckObj<Monster.Engine.Input.KeyCombinationEntry[]>(lua, 2);
	 self.Build(keyEntries); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "Poll", function = new LuaFunction((LuaState) => {
	try {
	api.CheckObj<Monster.Engine.Input.KeyCombinationScheme>(lua, 1).Poll();
	 }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "Reset", function = new LuaFunction((LuaState) => {
	try {
	api.CheckObj<Monster.Engine.Input.KeyCombinationScheme>(lua, 1).Reset();
	 }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "create", function = new LuaFunction((LuaState) => {
	try {
	int _tmpValue;
	var _tmpMeta = api.CheckMeta(lua, 1, out _tmpValue);
	// The constructor takes a KeyCombinationManager even though the local is called input.
	// get_input and get_manager below read two separate fields.
	var input = api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 2);
	_tmpMeta.SetObj(_tmpValue, new Monster.Engine.Input.KeyCombinationScheme(
	input
	)); }
				catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_input", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationScheme>(lua, 1);
			api.SetObj(lua, 2, arg.input);
	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_manager", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationScheme>(lua, 1);
			api.SetObj(lua, 2, arg.manager);
	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name="get_variants", function = new LuaFunction((LuaState) => {
	try {
		var arg = api.CheckObj<Monster.Engine.Input.KeyCombinationScheme>(lua, 1);
			// variants is exposed read-only through the slot-2 convention; no set_variants entry
			// exists.
			api.SetObj(lua, 2, arg.variants);
	} catch (Exception e) {
					HandleError(e);
				}
				return 0;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name="__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister() { name = null, function = null },
			};
				// Like the other class tables, this one passes 0 as the last AddGenType argument
				// and shares closeFunc between __close and free.
				metaObj = api.AddGenType (typeof(Monster.Engine.Input.KeyCombinationScheme), metaName, registers, 0);
				metaObj.SetGlobal (shortName);
				return metaObj; }
		/// <summary>
		/// Exposes the MouseCaptureMode enum as two getter functions, one each for REAL_POSITION
		/// and CAPTURED.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_MouseCaptureMode (string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			// The size 7 covers reserve, the two getters, the three lifetime entries and the null
			// terminator.
			var registers = new LuaRegister[7] {
				new LuaRegister() { name = "reserve", function = CreateReserve (getMeta) }, // lua dont count 1 so we do same here with 7 registers
				new LuaRegister() { name = "get_REAL_POSITION", function = new LuaFunction((LuaState) => {
	try {
	// The getter reads no stack slots and pushes the constant's underlying value, so it can be
	// called with or without an instance.
	lua.PushInteger((lua_Integer)MouseCaptureMode.REAL_POSITION);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "get_CAPTURED", function = new LuaFunction((LuaState) => {
	try {
	lua.PushInteger((lua_Integer)MouseCaptureMode.CAPTURED);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name="__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister() { name = null, function = null },
			};
				// Neither enum table registers isType, and both pass 4 as the last AddGenType
				// argument.
				metaObj = api.AddGenType (typeof(Monster.Engine.Input.MouseCaptureMode), metaName, registers, 4);
				metaObj.SetGlobal (shortName);
				return metaObj; }
		/// <summary>
		/// Exposes the ControlsVariant enum as getters for NONE, MONSTER and IMPERSONATION.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Input_ControlsVariant (string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = () => metaObj;
			var registers = new LuaRegister[8] {
				new LuaRegister() { name = "reserve", function = CreateReserve (getMeta) }, // lua dont count 1 so we do same here with 8 registers
				new LuaRegister() { name = "get_NONE", function = new LuaFunction((LuaState) => {
	try {
	// Each member is cast to lua_Integer, an alias for Int64, so the Lua number equals the enum's
	// underlying value.
	lua.PushInteger((lua_Integer)ControlsVariant.NONE);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "get_MONSTER", function = new LuaFunction((LuaState) => {
	try {
	lua.PushInteger((lua_Integer)ControlsVariant.MONSTER);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "get_IMPERSONATION", function = new LuaFunction((LuaState) => {
	try {
	lua.PushInteger((lua_Integer)ControlsVariant.IMPERSONATION);}
				catch (Exception e) {
					HandleError(e);
				}
				return 1;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name="__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister() { name = null, function = null },
			};
				// As with every type here, the meta becomes available to scripts through SetGlobal
				// under shortName before it is returned.
				metaObj = api.AddGenType (typeof(Monster.Engine.Input.ControlsVariant), metaName, registers, 4);
				metaObj.SetGlobal (shortName);
				return metaObj; }
	}
}
