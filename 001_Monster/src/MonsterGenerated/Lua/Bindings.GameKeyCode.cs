/*
 * Exposes each member of Monster.Engine.Input.GameKeyCode to Lua as an integer, through a
 * metatable whose entry names are get_ followed by the member name. The array is built in full
 * first. Each getter is a self-contained delegate that pushes one enum value cast to long and
 * reports a single result. Alongside the getters sit a reserve entry, built from a closure over
 * the not-yet-assigned metatable, then __close, __gc and free entries and an empty terminator. The
 * array then goes to api.AddGenType, and the returned object is stored where that closure can see
 * it, published with SetGlobal under shortName, and returned.
 */
namespace MonsterGenerated.Lua;
#pragma warning disable 162
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 612

using System;
using static Monster.Engine.LuaApi;
using System.Runtime.CompilerServices;
using KeraLua;
using Monster.Engine;

internal partial class Bindings {

	/// <summary>
	/// Builds the GameKeyCode metatable, registers it and returns it, and the steps must stay in
	/// this order. The array is built while metaObj is still null, AddGenType then supplies
	/// metaObj, and only after that is SetGlobal called on it. Each call allocates a new array and
	/// new delegates, so a second call builds a second, independent set and passes that to
	/// AddGenType again.
	/// </summary>
	private LuaMeta Generate_Monster_Engine_Input_GameKeyCode(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
		// Declared before the array so that the getMeta closure captures the variable itself. It
		// stays null until the AddGenType assignment near the end, and anything that calls getMeta
		// before then receives null.
		LuaMeta? metaObj = null;
		// CreateReserve runs right away, while the array is still being built, and at that moment
		// metaObj has no value to pass. It therefore gets this local function instead. C# closures
		// capture the variable rather than its current value, so once the later assignment runs,
		// getMeta returns the registered object without the array being rebuilt.
		LuaMeta getMeta() { return metaObj; }
		// Each entry pairs the string Lua looks up with a delegate. Getter names are "get_"
		// followed by the enum member name with its case unchanged, so GameKeyCode.PageUp is
		// reached as get_PageUp. Lua string keys are case-sensitive, so get_pageup finds nothing.
		// If an enum member is renamed, the reference here stops compiling until it is updated,
		// and scripts still using the old Lua name must change as well.
		LuaRegister[] metaFuncs = new LuaRegister[] {
			new LuaRegister() { name = "reserve", function = CreateReserve(getMeta) },
			new LuaRegister() { name = "get_None", function = (state) => {
				// Every getter has the same shape: a try around one push, a catch that passes any
				// exception to HandleError, and a return of 1. The catch keeps a .NET exception
				// from unwinding out of a delegate that Lua calls from native code.
				try {
					// The explicit cast is needed because C# has no implicit conversion from an
					// enum to long, and PushInteger takes a Lua integer, which is 64-bit in a
					// default Lua build. The lambda never reads its state argument. It pushes
					// through the lua member instead, so the value lands on that object's stack.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.None);
				} catch (Exception ex) { HandleError(ex); }
				// Lua reads a C function's return value as the number of results on top of its
				// stack, so 1 hands the script exactly the one integer pushed above. Adding a
				// second push without raising this count would leave the extra value unseen by the
				// caller.
				return 1;
			} },
			new LuaRegister() { name = "get__MASK", function = (state) => {
				try {
					// Members whose names begin with an underscore get no special treatment. The
					// prefix "get_" is simply joined to the member name, so _MASK becomes
					// get__MASK with two underscores. A script must spell it that way, because
					// get_MASK is not a key in this table.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode._MASK);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get__KEYBOARD", function = (state) => {
				try {
					// Like every other entry, the value goes out as a plain integer with no tag
					// attached. A script that receives it can tell which member it matches only by
					// comparing it with the results of the other getters.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode._KEYBOARD);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Back", function = (state) => {
				try {
					// Nothing is cached on the Lua side. Each call evaluates the constant again
					// and pushes a new integer. Lua compares integers with == by value, and an
					// integer also equals a float with the same mathematical value, so a result of
					// 5 tests equal to 5.0 in a script.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Back);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Tab", function = (state) => {
				// Catching the base Exception type covers an exception of any type thrown during
				// the push. What follows is decided inside HandleError, not in this getter.
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Tab);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Enter", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Enter);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Pause", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Pause);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_CapsLock", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.CapsLock);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Kana", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Kana);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Kanji", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Kanji);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Escape", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Escape);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_ImeConvert", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.ImeConvert);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_ImeNoConvert", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.ImeNoConvert);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Space", function = (state) => {
				// Lookups go by name, so an entry's position in the array has no effect on which
				// getter a script reaches. Entries may sit in any order as long as the empty
				// LuaRegister stays last, because by the Lua C API convention an entry with a null
				// name ends a registration list.
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Space);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_PageUp", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.PageUp);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_PageDown", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.PageDown);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_End", function = (state) => {
				try {
					// get_End is only a string key. Lua reserves end as a keyword, but the word
					// causes no clash inside a longer identifier or a string key, so scripts can
					// call it like any other getter.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.End);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Home", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Home);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Left", function = (state) => {
				// Lua never matches keys by prefix, so get_Left, get_LeftShift, get_DPadLeft and
				// get_LeftThumbstickLeft are four unrelated entries. A script must name the exact
				// member it wants, and whether their integers differ is set by the enum
				// definition, not by anything here.
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Left);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Up", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Up);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Right", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Right);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Down", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Down);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Select", function = (state) => {
				try {
					// get_Select and get_SelectMedia are separate keys, as are get_Print and
					// get_PrintScreen. Each resolves only on an exact match of the whole string,
					// including case.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Select);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Print", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Print);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Execute", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Execute);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_PrintScreen", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.PrintScreen);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Insert", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Insert);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Delete", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Delete);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Help", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Help);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D0", function = (state) => {
				try {
					// get_D0 through get_D9 are ten separate entries written out one by one, with
					// no loop. Deleting one, for example get_D4, would leave only that name
					// unresolved while get_D3 and get_D5 keep working.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D0);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D1", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D1);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D2", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D2);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D3", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D3);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D4", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D4);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D5", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D5);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D6", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D6);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D7", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D7);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D8", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D8);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D9", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D9);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_A", function = (state) => {
				try {
					// Single-letter members are exported like any other. The cast reads the
					// member's numeric value, so the letter in the name plays no part in the
					// integer the script receives.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.A);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_B", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.B);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_C", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.C);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_D", function = (state) => {
				try {
					// get_D here and get_D0 earlier in the array are different keys. The letter
					// entry neither depends on the digit entries nor is shadowed by them.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.D);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_E", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.E);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_G", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.G);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_H", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.H);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_I", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.I);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_J", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.J);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_K", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.K);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_L", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.L);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_M", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.M);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_N", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.N);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_O", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.O);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_P", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.P);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Q", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Q);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_R", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.R);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_S", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.S);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_T", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.T);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_U", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.U);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_V", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.V);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_W", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.W);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_X", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.X);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Y", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Y);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Z", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Z);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftWindows", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftWindows);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightWindows", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightWindows);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Apps", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Apps);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Sleep", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Sleep);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad0", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad0);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad1", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad1);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad2", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad2);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad3", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad3);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad4", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad4);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad5", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad5);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad6", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad6);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad7", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad7);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad8", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad8);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumPad9", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumPad9);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Multiply", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Multiply);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Add", function = (state) => {
				try {
					// get_Add is an ordinary table key and not a Lua metamethod. Lua treats only
					// fixed names that start with two underscores, such as __add, __close and
					// __gc, as metamethods. Every getter name starts with "get_", so none of them
					// can collide with one.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Add);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Separator", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Separator);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Subtract", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Subtract);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Decimal", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Decimal);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Divide", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Divide);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F1", function = (state) => {
				try {
					// Each function key from F1 to F24 has its own entry that reads its own
					// member. Nothing in this code guarantees that F5 equals F1 plus 4, so scripts
					// should call the getter rather than compute a value by offset.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F1);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F2", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F2);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F3", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F3);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F4", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F4);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F5", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F5);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F6", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F6);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F7", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F7);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F8", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F8);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F9", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F9);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F10", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F10);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F11", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F11);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F12", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F12);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F13", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F13);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F14", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F14);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F15", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F15);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F16", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F16);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F17", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F17);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F18", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F18);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F19", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F19);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F20", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F20);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F21", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F21);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F22", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F22);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F23", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F23);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_F24", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.F24);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_NumLock", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.NumLock);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Scroll", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Scroll);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftShift", function = (state) => {
				try {
					// Left and right modifier keys are separate members with separate getters, and
					// nothing here merges LeftShift and RightShift into one value. A script that
					// wants either of them has to compare against both results.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftShift);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightShift", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightShift);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftControl", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftControl);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightControl", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightControl);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftAlt", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftAlt);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightAlt", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightAlt);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_BrowserBack", function = (state) => {
				try {
					// get_BrowserBack, get_Back and get_PadBack are three unrelated keys that
					// share a word. Each pushes only its own member, so a script that handles all
					// three must check each one.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.BrowserBack);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_BrowserForward", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.BrowserForward);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_BrowserRefresh", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.BrowserRefresh);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_BrowserStop", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.BrowserStop);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_BrowserSearch", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.BrowserSearch);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_BrowserFavorites", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.BrowserFavorites);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_BrowserHome", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.BrowserHome);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_VolumeMute", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.VolumeMute);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_VolumeDown", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.VolumeDown);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_VolumeUp", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.VolumeUp);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_MediaNextTrack", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.MediaNextTrack);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_MediaPreviousTrack", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.MediaPreviousTrack);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_MediaStop", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.MediaStop);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_MediaPlayPause", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.MediaPlayPause);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LaunchMail", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LaunchMail);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_SelectMedia", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.SelectMedia);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LaunchApplication1", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LaunchApplication1);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LaunchApplication2", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LaunchApplication2);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemSemicolon", function = (state) => {
				try {
					// The Oem names, like every other name, are used exactly as the enum spells
					// them, including mixed case such as OemEnlW further on. Each Lua key must
					// match that spelling letter for letter.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemSemicolon);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemPlus", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemPlus);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemComma", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemComma);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemMinus", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemMinus);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemPeriod", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemPeriod);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemQuestion", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemQuestion);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemTilde", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemTilde);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_ChatPadGreen", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.ChatPadGreen);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_ChatPadOrange", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.ChatPadOrange);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemOpenBrackets", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemOpenBrackets);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemPipe", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemPipe);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemCloseBrackets", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemCloseBrackets);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemQuotes", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemQuotes);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Oem8", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Oem8);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemBackslash", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemBackslash);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_ProcessKey", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.ProcessKey);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemCopy", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemCopy);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemAuto", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemAuto);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemEnlW", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemEnlW);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Attn", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Attn);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Crsel", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Crsel);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Exsel", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Exsel);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_EraseEof", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.EraseEof);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Play", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Play);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Zoom", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Zoom);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_Pa1", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.Pa1);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_OemClear", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.OemClear);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get__UNKNOWN", function = (state) => {
				try {
					// get__UNKNOWN, like the other underscore entries, is as reachable from
					// scripts as any key. Comparing a received key against it uses the same ==
					// test as for ordinary keys.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode._UNKNOWN);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get__MOUSE", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode._MOUSE);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftMouseButton", function = (state) => {
				try {
					// Mouse buttons are read from the same enum and registered in the same table
					// as keyboard keys. A script therefore handles a mouse button and a keyboard
					// key through one kind of value: an integer from this table.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftMouseButton);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_MiddleMouseButton", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.MiddleMouseButton);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightMouseButton", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightMouseButton);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_XButton1", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.XButton1);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_XButton2", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.XButton2);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get__GAMEPAD", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode._GAMEPAD);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get__BUTTONS_HIGH_BYTES", function = (state) => {
				try {
					// In C#'s default unchecked context, converting an enum to long keeps the
					// value exactly when the underlying type is any signed type or an unsigned
					// type narrower than 64 bits. Only an unsigned 64-bit value above
					// long.MaxValue would wrap and arrive in Lua as a negative integer.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode._BUTTONS_HIGH_BYTES);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get__GAMEPAD_HIGH_BYTES", function = (state) => {
				try {
					// Both HIGH_BYTES entries use the same cast, so the conversion rule just
					// described applies to them alike. A script comparing either value against
					// another result gets the bit pattern the cast produced.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode._GAMEPAD_HIGH_BYTES);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_DPadUp", function = (state) => {
				try {
					// The DPad entries run Up, Down, Left, Right, while the keyboard arrow entries
					// above run Left, Up, Right, Down. The order does not matter for lookups, but
					// it would matter to anyone pairing the two lists by position.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.DPadUp);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_DPadDown", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.DPadDown);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_DPadLeft", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.DPadLeft);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_DPadRight", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.DPadRight);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_PadStart", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.PadStart);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_PadBack", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.PadBack);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftStick", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftStick);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightStick", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightStick);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftShoulder", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftShoulder);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightShoulder", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightShoulder);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_BigButton", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.BigButton);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_PadA", function = (state) => {
				try {
					// get_PadA and get_A are distinct keys, so a gamepad face button and a letter
					// key never share a Lua name, whatever numbers they carry.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.PadA);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_PadB", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.PadB);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_PadX", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.PadX);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_PadY", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.PadY);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightTrigger", function = (state) => {
				try {
					// RightTrigger comes before LeftTrigger, the reverse of the left-first order
					// used for the shoulders and sticks. Since entries are found by name, swapping
					// the two would change nothing for scripts.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightTrigger);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftTrigger", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftTrigger);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightThumbstickLeft", function = (state) => {
				try {
					// Each thumbstick direction is its own member and is pushed as its own
					// integer. The eight entries from here to LeftThumbstickDown report only which
					// enum value names a direction, with no analog amount.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightThumbstickLeft);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightThumbstickUp", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightThumbstickUp);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightThumbstickRight", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightThumbstickRight);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightThumbstickDown", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightThumbstickDown);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftThumbstickLeft", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftThumbstickLeft);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftThumbstickUp", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftThumbstickUp);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftThumbstickRight", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftThumbstickRight);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftThumbstickDown", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftThumbstickDown);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get__ANALOG2D", function = (state) => {
				try {
					// get__ANALOG2D contains a double underscore after "get", but because it
					// starts with "get_" it is still an ordinary key and never one of Lua's
					// metamethod names.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode._ANALOG2D);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_MouseMove", function = (state) => {
				try {
					// MouseMove, LeftStickMove, RightStickMove and DPadMove are exported the same
					// way as the buttons. Each getter returns only the enum integer, with no
					// position or axis reading.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.MouseMove);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_LeftStickMove", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.LeftStickMove);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_RightStickMove", function = (state) => {
				try {
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.RightStickMove);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "get_DPadMove", function = (state) => {
				try {
					// DPadMove is the last getter. The entries after it in the array are the fixed
					// lifecycle ones described at the registration call below.
					lua.PushInteger((long)Monster.Engine.Input.GameKeyCode.DPadMove);
				} catch (Exception ex) { HandleError(ex); }
				return 1;
			} },
			new LuaRegister() { name = "__close", function = closeFunc },
			new LuaRegister() { name = "__gc", function = gcFunc },
			new LuaRegister() { name = "free", function = closeFunc },
			new LuaRegister(),
		};

		// Just before this call, the array ends with __close and free, which share closeFunc, then
		// __gc with gcFunc, and last the empty terminator. A script's explicit free therefore runs
		// the same routine as leaving a to-be-closed scope. The assignment is what makes getMeta
		// start returning the registered object, and the number 4 is passed through unchanged.
		metaObj = api.AddGenType(typeof(Monster.Engine.Input.GameKeyCode), metaName, metaFuncs, 4);
		// Called only after the assignment above, so it acts on the object AddGenType returned and
		// never on a null metaObj.
		metaObj.SetGlobal(shortName);

		// The caller receives the same object that getMeta now returns, so the reserve entry and
		// the caller share one instance. A delegate handed to native code as a function pointer is
		// not kept alive by that pointer, so these delegates must stay referenced on the managed
		// side for as long as Lua can call them.
		return metaObj;
	}
}
