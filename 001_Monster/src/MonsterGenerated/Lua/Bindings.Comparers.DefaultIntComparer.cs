/*
 * Registers a set of engine types with the Lua runtime. Each Generate_ method builds a table of
 * LuaRegister entries naming script-callable functions, passes it with the CLR type to
 * api.AddGenType, publishes the resulting LuaMeta as a global under shortName and returns it.
 * Every wrapped function follows one calling shape: stack index 1 holds the receiver (or, for
 * create, a meta that receives the new object), later indexes hold arguments, exceptions go to
 * HandleError, and the integer returned is the number of results left on the stack. Value types
 * are read and written through pointers from api.CheckVal, while other objects come from
 * api.CheckObj.
 */
using System;
using Monster.Engine;
using KeraLua;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Builds the Lua metatype for DefaultIntComparer under metaName and returns it after
		/// exposing it as the global shortName.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Comparers_DefaultIntComparer(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			// Starts null because the meta only exists once AddGenType runs at the end. The
			// closure below captures the variable rather than this value, so metaFunc returns null
			// if called before that assignment and the finished meta after it.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			// Function table installed on the metatype. The empty LuaRegister at the end
			// terminates the list, as Lua registration arrays require. "free" is bound to the same
			// closeFunc as "__close", so a script can release an object explicitly by calling
			// free; otherwise the same handler runs when a to-be-closed variable leaves scope.
			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					// CreateReserve is given metaFunc instead of metaObj because metaObj is still
					// null while this array is being built.
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Engine.Comparers.DefaultIntComparer>()
				},
				
				new LuaRegister
				{
					name = "Compare",
					function = new LuaFunction((IntPtr state) =>
					{
						// Any exception from the argument checks or from Compare is caught here
						// and passed to HandleError instead of propagating out of the LuaFunction.
						try
						{
							// Index 1 is the receiver, so a caller passes the comparer first and
							// the two values second and third, as in Compare(cmp, 3, 5).
							var obj_1 = api.CheckObj<Monster.Engine.Comparers.DefaultIntComparer>(lua, 1);
							// CheckInteger yields a 64-bit Lua integer, and the (int) cast keeps
							// only the low 32 bits in an unchecked context. For example,
							// 4294967297 arrives as 1.
							var arg0_1 = (int)lua.CheckInteger(2);
							var arg1_1 = (int)lua.CheckInteger(3);
							var __ret = obj_1.Compare(arg0_1, arg1_1);
							
							// The int result is widened to a Lua integer without change.
							lua.PushInteger(__ret);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						// Tells Lua that one value, the pushed comparison result, is returned.
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "create",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							int idx;
							// CheckMeta validates index 1 as a meta and reports an index through
							// idx. SetObj then stores the new comparer there. Nothing is pushed,
							// so the function returns 0.
							var newMeta = api.CheckMeta(lua, 1, out idx);
							newMeta.SetObj(idx, new Monster.Engine.Comparers.DefaultIntComparer());
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			// Assigning metaObj here is what makes metaFunc, and through it the reserve entry, see
			// a non-null meta.
			metaObj = api.AddGenType(typeof(Monster.Engine.Comparers.DefaultIntComparer), metaName, regs, 0 );
			// Exposes the meta to scripts as a global named shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the DefaultBoolComparer metatype. It has the same entry layout as the int
		/// comparer; only the argument reading in Compare differs.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Comparers_DefaultBoolComparer(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Engine.Comparers.DefaultBoolComparer>()
				},
				
				new LuaRegister
				{
					name = "Compare",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.Comparers.DefaultBoolComparer>(lua, 1);
							// ToBoolean does no type check. A nil, false or missing argument gives
							// false, and every other value gives true, including the number 0.
							var arg0_1 = lua.ToBoolean(2);
							var arg1_1 = lua.ToBoolean(3);
							var __ret = obj_1.Compare(arg0_1, arg1_1);
							
							// Although the compared values are booleans, Compare's result is an
							// int and is pushed as a Lua integer.
							lua.PushInteger(__ret);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "create",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							int idx;
							// The new comparer takes no constructor arguments, so only the meta at
							// index 1 is read.
							var newMeta = api.CheckMeta(lua, 1, out idx);
							newMeta.SetObj(idx, new Monster.Engine.Comparers.DefaultBoolComparer());
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Engine.Comparers.DefaultBoolComparer), metaName, regs, 0 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the DefaultStringComparer metatype, following the same reserve, isType, Compare
		/// and create pattern.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Comparers_DefaultStringComparer(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Engine.Comparers.DefaultStringComparer>()
				},
				
				new LuaRegister
				{
					name = "Compare",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.Comparers.DefaultStringComparer>(lua, 1);
							// CheckString raises a Lua error unless index 2 is a string or a
							// number. A number such as 42 arrives converted to "42".
							var arg0_1 = (string)lua.CheckString(2);
							// The second string is read from index 3 under the same rule, so
							// comparing 10 with "9" compares the strings "10" and "9".
							var arg1_1 = (string)lua.CheckString(3);
							var __ret = obj_1.Compare(arg0_1, arg1_1);
							
							lua.PushInteger(__ret);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "create",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							int idx;
							var newMeta = api.CheckMeta(lua, 1, out idx);
							newMeta.SetObj(idx, new Monster.Engine.Comparers.DefaultStringComparer());
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Engine.Comparers.DefaultStringComparer), metaName, regs, 0 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// The method is unsafe because its Compare wrapper dereferences raw pointers returned by
		/// CheckVal.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Comparers_DefaultDisplayResolutionComparer(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Engine.Comparers.DefaultDisplayResolutionComparer>()
				},
				
				new LuaRegister
				{
					name = "Compare",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.Comparers.DefaultDisplayResolutionComparer>(lua, 1);
							// CheckVal returns a pointer to the DisplayResolution stored at index
							// 2. Dereferencing it copies the struct, so Compare works on copies
							// and cannot alter the values held by the script.
							var arg0_1 = (Monster.Graphics.DisplayResolution)(*(Monster.Graphics.DisplayResolution*)api.CheckVal(lua, 2));
							// The second operand is copied out of index 3 the same way.
							var arg1_1 = (Monster.Graphics.DisplayResolution)(*(Monster.Graphics.DisplayResolution*)api.CheckVal(lua, 3));
							var __ret = obj_1.Compare(arg0_1, arg1_1);
							
							lua.PushInteger(__ret);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "create",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							int idx;
							var newMeta = api.CheckMeta(lua, 1, out idx);
							newMeta.SetObj(idx, new Monster.Engine.Comparers.DefaultDisplayResolutionComparer());
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Engine.Comparers.DefaultDisplayResolutionComparer), metaName, regs, 0 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the DefaultKeyCombinationValueComparer metatype. It is unsafe for the same
		/// pointer reads as the display-resolution comparer.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Comparers_DefaultKeyCombinationValueComparer(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Engine.Comparers.DefaultKeyCombinationValueComparer>()
				},
				
				new LuaRegister
				{
					name = "Compare",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.Comparers.DefaultKeyCombinationValueComparer>(lua, 1);
							// The pointed-to KeyCombinationValue is copied into a local before
							// Compare, exactly as the DisplayResolution arguments are.
							var arg0_1 = (Monster.Engine.Input.KeyCombinationValue)(*(Monster.Engine.Input.KeyCombinationValue*)api.CheckVal(lua, 2));
							var arg1_1 = (Monster.Engine.Input.KeyCombinationValue)(*(Monster.Engine.Input.KeyCombinationValue*)api.CheckVal(lua, 3));
							var __ret = obj_1.Compare(arg0_1, arg1_1);
							
							lua.PushInteger(__ret);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "create",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							int idx;
							var newMeta = api.CheckMeta(lua, 1, out idx);
							newMeta.SetObj(idx, new Monster.Engine.Comparers.DefaultKeyCombinationValueComparer());
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Engine.Comparers.DefaultKeyCombinationValueComparer), metaName, regs, 0 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// RenderResolution is kept as a value inside its Lua object. Getters copy it out with
		/// CheckObj, while setters write through the CheckVal pointer into the stored value.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_RenderTargetPool_RenderResolution(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			// Unlike the comparer types, RenderResolution registers no isType entry. Instead it
			// has Equals, GetHashCode, create and a getter/setter pair per field.
			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "Equals",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderResolution>(lua, 1);
							// CheckObj<object> accepts whatever object index 2 holds and passes it
							// to Equals as object; a struct value arriving here is boxed.
							var arg0_1 = api.CheckObj<object>(lua, 2);
							var __ret = obj_1.Equals(arg0_1);
							
							// Equals' bool becomes a Lua boolean.
							lua.PushBoolean(__ret);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister
				{
					name = "GetHashCode",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderResolution>(lua, 1);
							// GetHashCode runs on the copy returned by CheckObj, and its int is
							// pushed as a Lua integer.
							var __ret = obj_1.GetHashCode();
							
							lua.PushInteger(__ret);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "create",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							int idx;
							var newMeta = api.CheckMeta(lua, 1, out idx);
							// Width and height come from indexes 2 and 3, after the meta at index
							// 1. Both are cut to 32 bits by the (int) cast.
							var arg0_1 = (int)lua.CheckInteger(2);
							var arg1_1 = (int)lua.CheckInteger(3);
							// Only width and height reach the constructor. preserveContent keeps
							// whatever the constructor gives it and can be changed afterwards with
							// set_preserveContent.
							newMeta.SetObj(idx, new Monster.Engine.RenderTargetPool.RenderResolution(arg0_1, arg1_1));
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister()
				{
					name = "set_width",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							// CheckVal is used rather than CheckObj because CheckObj yields a copy
							// of the struct, and a write to the copy would be lost.
							var obj_1 = (Monster.Engine.RenderTargetPool.RenderResolution*)api.CheckVal(lua, 1);
							// Assigns the field through a pointer to the stored value, so scripts
							// see the change.
							obj_1->width = (int)lua.CheckInteger(2);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister()
				{
					name = "get_width",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							// A getter only reads, so the copy CheckObj returns is enough.
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderResolution>(lua, 1);
							
							lua.PushInteger(obj_1.width);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "set_height",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = (Monster.Engine.RenderTargetPool.RenderResolution*)api.CheckVal(lua, 1);
							// Writes height in place through the stored value's pointer, the same
							// way set_width does.
							obj_1->height = (int)lua.CheckInteger(2);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister()
				{
					name = "get_height",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderResolution>(lua, 1);
							
							lua.PushInteger(obj_1.height);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "set_preserveContent",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = (Monster.Engine.RenderTargetPool.RenderResolution*)api.CheckVal(lua, 1);
							// Because ToBoolean maps nil and a missing argument to false, calling
							// set_preserveContent with no value clears the flag.
							obj_1->preserveContent = lua.ToBoolean(2);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister()
				{
					name = "get_preserveContent",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderResolution>(lua, 1);
							
							// Pushes the flag as a Lua boolean read from a copy, like the other
							// getters.
							lua.PushBoolean(obj_1.preserveContent);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Engine.RenderTargetPool.RenderResolution), metaName, regs, 12 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the RenderTargetSlot metatype. It has Release and Destroy wrappers, a constructor
		/// and a poolID field pair.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_RenderTargetPool_RenderTargetSlot(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Engine.RenderTargetPool.RenderTargetSlot>()
				},
				
				new LuaRegister
				{
					name = "Release",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderTargetSlot>(lua, 1);
							// Release, like Destroy below, takes only the receiver and returns no
							// values to Lua.
							obj_1.Release();
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister
				{
					name = "Destroy",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderTargetSlot>(lua, 1);
							obj_1.Destroy();
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister()
				{
					name = "create",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							int idx;
							var newMeta = api.CheckMeta(lua, 1, out idx);
							// The constructor arguments follow the meta at index 1: an
							// EngineSystem at 2, an InnerPool at 3, and two integers at 4 and 5.
							var arg0_1 = api.CheckObj<Monster.EngineSystem>(lua, 2);
							var arg1_1 = api.CheckObj<Monster.Engine.RenderTargetPool.InnerPool>(lua, 3);
							// Both integers pass through the (int) cast, so values outside 32 bits
							// wrap.
							var arg2_1 = (int)lua.CheckInteger(4);
							var arg3_1 = (int)lua.CheckInteger(5);
							newMeta.SetObj(idx, new Monster.Engine.RenderTargetPool.RenderTargetSlot(arg0_1, arg1_1, arg2_1, arg3_1));
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister()
				{
					name = "set_poolID",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderTargetSlot>(lua, 1);
							// Unlike the RenderResolution setters, this writes through the object
							// CheckObj returns rather than through a CheckVal pointer.
							obj_1.poolID = (int)lua.CheckInteger(2);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister()
				{
					name = "get_poolID",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderTargetSlot>(lua, 1);
							
							lua.PushInteger(obj_1.poolID);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Engine.RenderTargetPool.RenderTargetSlot), metaName, regs, 0 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// The method is unsafe because get_Resolution writes a RenderResolution through a CheckVal
		/// pointer.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_RenderTargetPool_InnerPool(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Engine.RenderTargetPool.InnerPool>()
				},
				
				new LuaRegister
				{
					name = "GetFree",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.InnerPool>(lua, 1);
							// GetFree's result is not pushed. SetObj stores it into the object at
							// index 2, so the caller passes a receiving object as the second
							// argument and reads it afterwards. Nothing is left on the stack,
							// hence the return of 0.
							var __ret = obj_1.GetFree();
							api.SetObj(lua, 2, __ret);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister
				{
					name = "ReleaseTarget",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.InnerPool>(lua, 1);
							// The slot to hand back is read from index 2 and passed to
							// ReleaseTarget; nothing is returned to Lua.
							var arg0_1 = api.CheckObj<Monster.Engine.RenderTargetPool.RenderTargetSlot>(lua, 2);
							obj_1.ReleaseTarget(arg0_1);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister()
				{
					name = "create",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							int idx;
							var newMeta = api.CheckMeta(lua, 1, out idx);
							// The constructor takes an EngineSystem at 2 and two integers at 3 and
							// 4. The flag at 5 is read with ToBoolean, so leaving it out passes
							// false.
							var arg0_1 = api.CheckObj<Monster.EngineSystem>(lua, 2);
							var arg1_1 = (int)lua.CheckInteger(3);
							var arg2_1 = (int)lua.CheckInteger(4);
							var arg3_1 = lua.ToBoolean(5);
							newMeta.SetObj(idx, new Monster.Engine.RenderTargetPool.InnerPool(arg0_1, arg1_1, arg2_1, arg3_1));
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister()
				{
					name = "get_Count",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.InnerPool>(lua, 1);
							
							// Count is pushed as a Lua integer; TotalCount below is exposed the
							// same way.
							lua.PushInteger(obj_1.Count);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "get_TotalCount",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.InnerPool>(lua, 1);
							
							lua.PushInteger(obj_1.TotalCount);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister()
				{
					name = "get_Resolution",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Engine.RenderTargetPool.InnerPool>(lua, 1);
							// Resolution is returned by overwriting the RenderResolution value at
							// index 2 through its CheckVal pointer. A script therefore passes an
							// existing RenderResolution and finds the pool's values in it. No
							// result is pushed, so the function returns 0.
							var __ret = obj_1.Resolution;
							*(Monster.Engine.RenderTargetPool.RenderResolution*)api.CheckVal(lua, 2) = (Monster.Engine.RenderTargetPool.RenderResolution)__ret;
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Engine.RenderTargetPool.InnerPool), metaName, regs, 0 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the UIManagerEvent metatype, which has reserve, isType, Invoke and the release
		/// entries but no create.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_UIManager_UIManagerEvent(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Engine.UI.UIManager.UIManagerEvent>()
				},
				
				new LuaRegister
				{
					name = "Invoke",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							// Invoke receives the UIManager found at index 2, and no value is
							// pushed back, so the function returns 0.
							var obj_1 = api.CheckObj<Monster.Engine.UI.UIManager.UIManagerEvent>(lua, 1);
							var arg0_1 = api.CheckObj<Monster.Engine.UI.UIManager>(lua, 2);
							obj_1.Invoke(arg0_1);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 0;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Engine.UI.UIManager.UIManagerEvent), metaName, regs, 0 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the Condition metatype, whose only callable member besides reserve and isType is
		/// Invoke.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Animation_AnimationConnection_Condition(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<Monster.Animation.AnimationConnection.Condition>()
				},
				
				new LuaRegister
				{
					name = "Invoke",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							var obj_1 = api.CheckObj<Monster.Animation.AnimationConnection.Condition>(lua, 1);
							// The AnimationState argument comes from index 2, and the bool that
							// Invoke returns is pushed as a Lua boolean.
							var arg0_1 = api.CheckObj<Monster.Animation.AnimationState>(lua, 2);
							var __ret = obj_1.Invoke(arg0_1);
							
							lua.PushBoolean(__ret);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Animation.AnimationConnection.Condition), metaName, regs, 0 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the AnimationConnectionMode metatype. It registers reserve, one getter per enum
		/// member and the release entries, with neither isType nor create.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Animation_AnimationConnection_AnimationConnectionMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			
			var metaFunc = new Func<Monster.Engine.LuaApi.LuaMeta>(() =>
			{
				return metaObj;
			});

			var regs = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve(metaFunc)
				},
				
				new LuaRegister
				{
					name = "get_NEXT_STATE",
					function = new LuaFunction((IntPtr state) =>
					{
						// These getters read no stack arguments, so they give the same result
						// whether or not an instance is passed.
						try
						{
							
							// The (long) cast pushes the member's underlying numeric value, so
							// scripts compare modes as plain integers rather than enum objects.
							lua.PushInteger((long)Monster.Animation.AnimationConnection.AnimationConnectionMode.NEXT_STATE);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister
				{
					name = "get_CURRENT_STATE",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							
							// CURRENT_STATE is pushed as its numeric value in the same way.
							lua.PushInteger((long)Monster.Animation.AnimationConnection.AnimationConnectionMode.CURRENT_STATE);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister
				{
					name = "get_RANDOM_STATE",
					function = new LuaFunction((IntPtr state) =>
					{
						try
						{
							
							// RANDOM_STATE is pushed as its numeric value in the same way.
							lua.PushInteger((long)Monster.Animation.AnimationConnection.AnimationConnectionMode.RANDOM_STATE);
						}
						catch(Exception ex)
						{
							HandleError(ex);
						}
						
						return 1;
					})
				},
				
				new LuaRegister
				{
					name = "__close",
					function = closeFunc
				},
				
				new LuaRegister
				{
					name = "__gc",

					function = gcFunc
				},
				
				new LuaRegister
				{
					name = "free",

					function = closeFunc
				},
				
				new LuaRegister()
			};
			
			metaObj = api.AddGenType(typeof(Monster.Animation.AnimationConnection.AnimationConnectionMode), metaName, regs, 4 );
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
