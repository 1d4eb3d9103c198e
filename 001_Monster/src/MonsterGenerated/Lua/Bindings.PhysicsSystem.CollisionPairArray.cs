/*
 * Registers script-side array types for ten engine element types, with one builder method per
 * element type. Each builder fills a LuaRegister table with reserve, isType, Get, Set, create and
 * the close, gc and free hooks. It hands that table to api.AddGenType along with the array's
 * runtime type, then calls SetGlobal with shortName on the resulting LuaMeta. Get and Set index a
 * C# array taken from stack slot 1 using the integer in slot 2, with slot 3 carrying the element,
 * and create allocates a new array into the place named by a metatable argument. Every callback
 * routes exceptions to HandleError and reports zero Lua results.
 */
using System;
using KeraLua;
using static Monster.Engine.LuaApi;
using static MonsterGenerated.Lua.Bindings;

namespace MonsterGenerated.Lua {
    #nullable enable
	internal partial class Bindings {

		/// <summary>
		/// Builds the script-facing array type for CollisionPair[]. The LuaMeta it returns is the
		/// same object that SetGlobal was called on.
		/// </summary>
		private LuaMeta Generate_Monster_Physics_PhysicsSystem_CollisionPair_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			// CreateReserve receives this accessor rather than the LuaMeta itself because metaObj
			// is only assigned after the register table is built. The lookup is deferred until
			// reserve runs, by which time AddGenType has filled it in; invoking it earlier would
			// yield null.
			LuaMeta meta() => metaObj!;

			// Entries map script names to callbacks. __close and free both use closeFunc, so an
			// explicit free behaves like leaving a to-be-closed scope, while __gc uses gcFunc. The
			// trailing empty LuaRegister ends the list, as Lua registration arrays require.
			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Physics.PhysicsSystem.CollisionPair[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					// Any failure below, such as a wrong type in slot 1, a non-integer in slot 2
					// or an out-of-range index, is caught and passed to HandleError instead of
					// escaping into native Lua code.
					try {
					    var arr = api.CheckObj<Monster.Physics.PhysicsSystem.CollisionPair[]>(lua, 1);
						// The value is used as a zero-based C# index with no offset. For a
						// length-4 array, 0 through 3 are valid, and 4 throws
						// IndexOutOfRangeException.
						var index = (int)lua.CheckInteger(2);
						Monster.Physics.PhysicsSystem.CollisionPair reg = arr[index];
						// The element is not pushed as a return value; it is handed to api.SetObj
						// for stack slot 3, which is why the callback still returns 0.
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Physics.PhysicsSystem.CollisionPair[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						var value = api.CheckObj<Monster.Physics.PhysicsSystem.CollisionPair>(lua, 3);
						// The write happens only after all three arguments pass their checks, so a
						// bad index or a wrong-typed value in slot 3 leaves the array unchanged.
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    // Slot 1 must carry a metatable. CheckMeta returns its LuaMeta and,
					    // through metaIndex, the position that SetObj is later given for the new
					    // array.
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						var length = (int)lua.CheckInteger(2);
						// Elements start at their default values. A length of 0 gives an empty
						// array, and a negative length makes the allocation throw
						// OverflowException, which goes to HandleError.
						m.SetObj(metaIndex, new Monster.Physics.PhysicsSystem.CollisionPair[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// Registers the table under metaName, keyed by the runtime type CollisionPair[]. From
			// this point on, meta() returns a non-null value for reserve.
			metaObj = api.AddGenType(typeof(Monster.Physics.PhysicsSystem.CollisionPair[]), metaName, arrRegs, 0);
			// SetGlobal runs only after registration, so the global always names a fully built
			// metatable.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Same construction as the CollisionPair builder, specialised to SpriteSheet[]. A script
		/// creates an array with a metatable and a length, then reads and writes it through Get and
		/// Set with zero-based indices.
		/// </summary>
		private LuaMeta Generate_Monster_Graphics_FastSpriteBatch_SpriteSheet_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			LuaMeta meta() => metaObj!;

			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Graphics.FastSpriteBatch.SpriteSheet[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet[]>(lua, 1);
						// CheckInteger yields a Lua integer, and the cast narrows it to int before
						// indexing.
						var index = (int)lua.CheckInteger(2);
						Monster.Graphics.FastSpriteBatch.SpriteSheet reg = arr[index];
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					// Returning 0 tells Lua that the callback produced no results, including on
					// the error path after HandleError.
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet[]>(lua, 1);
						// For a 3-element array, index 2 writes the last element, while index 3
						// throws and is reported through HandleError with the array left as it
						// was.
						var index = (int)lua.CheckInteger(2);
						var value = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 3);
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						var length = (int)lua.CheckInteger(2);
						// The new array is stored through m.SetObj at metaIndex rather than pushed
						// as a result, so the script reads it back from that place.
						m.SetObj(metaIndex, new Monster.Graphics.FastSpriteBatch.SpriteSheet[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// Keyed by SpriteSheet[] so that isType and CheckObj for this element type resolve
			// against this metatable's registration.
			metaObj = api.AddGenType(typeof(Monster.Graphics.FastSpriteBatch.SpriteSheet[]), metaName, arrRegs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the array type for KeyCombinationEntryVariants[], following the same register,
		/// create, Get and Set pattern as the builders above.
		/// </summary>
		private LuaMeta Generate_Monster_Engine_Input_KeyCombinationEntryVariants_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			// This local function closes over metaObj, so reserve sees the value assigned by
			// AddGenType even though the closure is created first.
			LuaMeta meta() => metaObj!;

			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Input.KeyCombinationEntryVariants[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						Monster.Engine.Input.KeyCombinationEntryVariants reg = arr[index];
						// The read element is passed to api.SetObj for slot 3, so callers must
						// supply that third argument for Get to have a destination.
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						var value = api.CheckObj<Monster.Engine.Input.KeyCombinationEntryVariants>(lua, 3);
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    // Argument order is metatable first, then length. Swapping them fails in
					    // CheckMeta, and the error is routed to HandleError.
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						var length = (int)lua.CheckInteger(2);
						m.SetObj(metaIndex, new Monster.Engine.Input.KeyCombinationEntryVariants[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// The final 0 argument is passed to AddGenType unchanged, as in every builder here.
			metaObj = api.AddGenType(typeof(Monster.Engine.Input.KeyCombinationEntryVariants[]), metaName, arrRegs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the array type for GlyphedString.Part[], exposing element access by index to
		/// scripts.
		/// </summary>
		private LuaMeta Generate_Monster_Graphics_GlyphedString_Part_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			LuaMeta meta() => metaObj!;

			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Graphics.GlyphedString.Part[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Graphics.GlyphedString.Part[]>(lua, 1);
						// A fractional Lua number in slot 2 is rejected by CheckInteger before any
						// array access takes place.
						var index = (int)lua.CheckInteger(2);
						Monster.Graphics.GlyphedString.Part reg = arr[index];
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Graphics.GlyphedString.Part[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						// CheckObj enforces that slot 3 holds a GlyphedString.Part before the
						// assignment, so a mismatched type never reaches the array.
						var value = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 3);
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						// Example: a length of 5 yields indices 0 through 4 for later Get and Set
						// calls.
						var length = (int)lua.CheckInteger(2);
						m.SetObj(metaIndex, new Monster.Graphics.GlyphedString.Part[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Graphics.GlyphedString.Part[]), metaName, arrRegs, 0);
			// shortName is the name handed to SetGlobal, while metaName is the one given to
			// AddGenType; the two are separate parameters.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the array type for VertexPositionColorMultiTexture[], with the same callback set
		/// as the other builders.
		/// </summary>
		private LuaMeta Generate_Monster_Graphics_VertexPositionColorMultiTexture_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			LuaMeta meta() => metaObj!;

			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Graphics.VertexPositionColorMultiTexture[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						// The element is taken straight from the array by index before being
						// handed to SetObj for slot 3.
						Monster.Graphics.VertexPositionColorMultiTexture reg = arr[index];
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						// A failed value check on slot 3 leaves arr untouched, because the
						// assignment on the next line is never reached.
						var value = api.CheckObj<Monster.Graphics.VertexPositionColorMultiTexture>(lua, 3);
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						var length = (int)lua.CheckInteger(2);
						// Allocation size follows the script's request exactly; no minimum or
						// rounding is applied here.
						m.SetObj(metaIndex, new Monster.Graphics.VertexPositionColorMultiTexture[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// Registered against VertexPositionColorMultiTexture[], so CreateIsType for this type
			// matches arrays built by create.
			metaObj = api.AddGenType(typeof(Monster.Graphics.VertexPositionColorMultiTexture[]), metaName, arrRegs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the array type for SequenceCode[], exposing creation and indexed access to
		/// scripts.
		/// </summary>
		private LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			LuaMeta meta() => metaObj!;

			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Sequences.SequenceCode[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode[]>(lua, 1);
						// Index 0 addresses the first element, so script code that counts from 1
						// must subtract 1 itself.
						var index = (int)lua.CheckInteger(2);
						Monster.Gameplay.Sequences.SequenceCode reg = arr[index];
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						var value = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 3);
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    // metaIndex comes from CheckMeta and is the only link between the
					    // metatable argument and where the new array is stored.
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						var length = (int)lua.CheckInteger(2);
						m.SetObj(metaIndex, new Monster.Gameplay.Sequences.SequenceCode[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Sequences.SequenceCode[]), metaName, arrRegs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the array type for AnimationNode[], with the same structure as the other
		/// builders.
		/// </summary>
		private LuaMeta Generate_Monster_Animation_AnimationNode_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			LuaMeta meta() => metaObj!;

			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Animation.AnimationNode[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Animation.AnimationNode[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						Monster.Animation.AnimationNode reg = arr[index];
						// Slot 3 receives the element; the callback returns 0 whether or not the
						// read succeeded.
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Animation.AnimationNode[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						var value = api.CheckObj<Monster.Animation.AnimationNode>(lua, 3);
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						var length = (int)lua.CheckInteger(2);
						// A length of 0 is accepted and produces an empty array, on which every
						// Get or Set index throws.
						m.SetObj(metaIndex, new Monster.Animation.AnimationNode[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Animation.AnimationNode[]), metaName, arrRegs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the array type for DestructibleProp[], following the same register-then-publish
		/// sequence.
		/// </summary>
		private LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			LuaMeta meta() => metaObj!;

			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						Monster.Gameplay.Objects.DestructibleProp reg = arr[index];
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						// Type checking happens after the array and index checks, so an error here
						// reports the value and not the index.
						var value = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 3);
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						var length = (int)lua.CheckInteger(2);
						// Allocation errors, such as a negative length, are caught by the
						// surrounding try and sent to HandleError.
						m.SetObj(metaIndex, new Monster.Gameplay.Objects.DestructibleProp[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp[]), metaName, arrRegs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the array type for DotMatrixDisplay[], following the same register-then-publish
		/// sequence.
		/// </summary>
		private LuaMeta Generate_Monster_Gameplay_Objects_DotMatrixDisplay_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			LuaMeta meta() => metaObj!;

			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.DotMatrixDisplay[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay[]>(lua, 1);
						// Read before the element access, so a non-integer index fails without
						// touching the array.
						var index = (int)lua.CheckInteger(2);
						Monster.Gameplay.Objects.DotMatrixDisplay reg = arr[index];
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						var value = api.CheckObj<Monster.Gameplay.Objects.DotMatrixDisplay>(lua, 3);
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						var length = (int)lua.CheckInteger(2);
						m.SetObj(metaIndex, new Monster.Gameplay.Objects.DotMatrixDisplay[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			// After this call, meta() returns this metatable for the DotMatrixDisplay[] reserve
			// callback.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DotMatrixDisplay[]), metaName, arrRegs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the array type for Fog[], the last builder here, using the same callback set as
		/// the rest.
		/// </summary>
		private LuaMeta Generate_Monster_Gameplay_Objects_Fog_Arr(string metaName, string shortName, LuaMeta? genMeta = null, LuaMeta? elementMeta = null, LuaMeta? elementArrMeta = null) {
			LuaMeta? metaObj = null;
			LuaMeta meta() => metaObj!;

			LuaRegister[] arrRegs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Fog[]>() },

				new LuaRegister() {
					name = "Get",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Gameplay.Objects.Fog[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						Monster.Gameplay.Objects.Fog reg = arr[index];
						api.SetObj(lua, 3, reg);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},
				new LuaRegister() {
					name = "Set",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var arr = api.CheckObj<Monster.Gameplay.Objects.Fog[]>(lua, 1);
						var index = (int)lua.CheckInteger(2);
						var value = api.CheckObj<Monster.Gameplay.Objects.Fog>(lua, 3);
						// The assignment is the only mutation Set performs; it has no bounds
						// handling beyond the exception the array itself raises.
						arr[index] = value;
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
					})
				},

				new LuaRegister() {
					name = "create",
					function = new KeraLua.LuaFunction((IntPtr state) => {
					try {
					    var m = api.CheckMeta(lua, 1, out var metaIndex);
						var length = (int)lua.CheckInteger(2);
						// The array is sized from slot 2 and stored through the LuaMeta taken from
						// slot 1.
						m.SetObj(metaIndex, new Monster.Gameplay.Objects.Fog[length]);
					} catch (Exception e) {
						HandleError(e);
					}
					return 0;
				})
				},

				new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Fog[]), metaName, arrRegs, 0);
			// SetGlobal runs after AddGenType has assigned metaObj, so the accessor used by
			// reserve and the global refer to the same instance.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
