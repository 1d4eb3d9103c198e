/*
 * Exposes ten gameplay object array types to Lua scripts, and each method registers one of them.
 * Every method follows the same steps: it hands api.AddGenType the array type, a meta name and a
 * table of named functions, binds the resulting meta to a global short name, and returns it. The
 * shared helpers build reserve and isType. Get and Set read and write elements by plain zero-based
 * C# index, and create allocates a fresh array of a requested length. Get, Set and create read
 * their arguments from fixed stack slots, pass any exception to HandleError and return 0 to Lua.
 */
using System;
using Monster;
using KeraLua;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Engine;
using System.Reflection.Emit;

namespace MonsterGenerated.Lua
{
    unsafe partial class Bindings
    {

        /// <summary>
        /// Builds the Lua meta for NuclearGenerator[], registers it under metaName, binds it as the
        /// global shortName, and returns the meta that AddGenType produced.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_NuclearGenerator_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			// Declared before the local function so the closure captures the variable itself, not
			// its current value; it stays null until AddGenType returns.
			LuaApi.LuaMeta metaObj = null;
			// Lets CreateReserve reach this type's meta lazily. The function table is built before
			// metaObj is assigned, so reading metaObj at that moment would give null, while the
			// getter reads it only when reserve actually runs.
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            // The table ends with a default LuaRegister, the empty sentinel entry that Lua-style
            // registration arrays use to mark their end. The free entry is bound to the same
            // closeFunc as __close, so an explicit free from a script and Lua's to-be-closed
            // handling run identical code, while __gc, the collector's finalizer hook, uses
            // gcFunc.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearGenerator[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.NuclearGenerator[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    // Any failure while reading arguments or indexing is caught and handed to
                    // HandleError, so no managed exception leaves this callback into the Lua
                    // runtime that invoked it.
                    try
                    {
                        // Stack slot 1 is the receiver, the array object the script calls Get on.
                        Monster.Gameplay.Objects.NuclearGenerator[] arr = api.CheckObj< Monster.Gameplay.Objects.NuclearGenerator[] >(lua, 1);
                        // CheckInteger yields a 64-bit Lua integer, and in the default unchecked
                        // context the cast keeps only the low 32 bits, so 4294967297 (2^32 + 1)
                        // becomes 1 and quietly reads element 1.
                        Int32 index = (Int32)lua.CheckInteger(2);
                        // This is plain zero-based C# indexing with no shift from Lua's usual
                        // 1-based convention. On a 3-element array, indices 0 to 2 work, while 3
                        // or -1 throws IndexOutOfRangeException, which ends up in HandleError.
                        Monster.Gameplay.Objects.NuclearGenerator val = arr[index];
                        // The element is passed to api.SetObj with stack index 3, and the
                        // function's return count stays 0 regardless.
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    // Zero tells Lua that no values were pushed as results, both on success and
                    // after HandleError returns.
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.NuclearGenerator[] arr = api.CheckObj< Monster.Gameplay.Objects.NuclearGenerator[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        // Slot 3 holds the value to store and is checked before the array is
                        // touched, so if this check throws, the array is left unchanged.
                        Monster.Gameplay.Objects.NuclearGenerator val = api.CheckObj< Monster.Gameplay.Objects.NuclearGenerator >(lua, 3);
                        // The store happens only after all three arguments have passed their
                        // checks. An out-of-range index throws here and leaves every element as it
                        // was.
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        // Slot 1 here is a meta, not an array instance, so create is called on the
                        // type itself. CheckMeta returns metaRef through its out parameter, and it
                        // is passed unchanged to SetObj below.
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						// A size of 0 gives an empty array on which every Get and Set throws. A
						// negative size makes the allocation below throw OverflowException, which
						// HandleError receives, and no array is attached.
						int size = (Int32)lua.CheckInteger(2);
						// The new array is attached through the meta found at slot 1 together with
						// metaRef, not through metaObj directly.
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.NuclearGenerator[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            // Runs after AddGenType has returned, so metaObj is already assigned when the short
            // global name is bound.
            metaObj.SetGlobal(shortName);
            // This is the same object that ElementMetaGetter later hands to reserve.
            return metaObj;
        }

        /// <summary>
        /// Registers PalmReader[] for scripts with the same entries and stack layout as the
        /// NuclearGenerator[] registration above, and returns its meta.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PalmReader_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			// Captures metaObj by reference, so reserve sees the PalmReader[] meta once
			// registration finishes, not the null that metaObj holds while the table is being
			// built.
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PalmReader[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PalmReader[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PalmReader[] arr = api.CheckObj< Monster.Gameplay.Objects.PalmReader[] >(lua, 1);
                        // With a 2-element array, index 1 selects the second element. A script
                        // loop running 1 to n over an n-element array skips element 0 and throws
                        // at n.
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.PalmReader val = arr[index];
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        // After HandleError returns, execution falls through to return 0 just as
                        // on success.
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PalmReader[] arr = api.CheckObj< Monster.Gameplay.Objects.PalmReader[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.PalmReader val = api.CheckObj< Monster.Gameplay.Objects.PalmReader >(lua, 3);
                        // This replaces what the slot holds. Values already handed out by earlier
                        // Get calls are not changed by this store.
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						// CheckInteger also accepts a float with an exact integer value, so a size
						// of 4.0 allocates 4 elements.
						int size = (Int32)lua.CheckInteger(2);
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.PalmReader[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers PalmScanner[] and returns its meta. The registered names reserve, isType, Get,
        /// Set, create, __close, __gc and free are the ones scripts call on this type.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PalmScanner_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PalmScanner[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PalmScanner[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PalmScanner[] arr = api.CheckObj< Monster.Gameplay.Objects.PalmScanner[] >(lua, 1);
                        // 2147483648 truncates to -2147483648 here, which then fails below as an
                        // out-of-range index rather than reading anything.
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.PalmScanner val = arr[index];
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PalmScanner[] arr = api.CheckObj< Monster.Gameplay.Objects.PalmScanner[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.PalmScanner val = api.CheckObj< Monster.Gameplay.Objects.PalmScanner >(lua, 3);
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						int size = (Int32)lua.CheckInteger(2);
						// A requested size of 2147483648 truncates to -2147483648 in the cast
						// above, so this allocation throws OverflowException instead of creating a
						// huge array.
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.PalmScanner[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            // Binding the global last means shortName refers to a meta whose function table is
            // already complete.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers PlainDoor[] and returns its meta. Its Get, Set and create read arguments by
        /// fixed stack position, so the receiver must come first, then the integer, then any value.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PlainDoor_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PlainDoor[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PlainDoor[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PlainDoor[] arr = api.CheckObj< Monster.Gameplay.Objects.PlainDoor[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        // Nothing checks the index before this access, so the array's own bounds
                        // check is the only range check, and its exception is the error
                        // HandleError sees.
                        Monster.Gameplay.Objects.PlainDoor val = arr[index];
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PlainDoor[] arr = api.CheckObj< Monster.Gameplay.Objects.PlainDoor[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.PlainDoor val = api.CheckObj< Monster.Gameplay.Objects.PlainDoor >(lua, 3);
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						int size = (Int32)lua.CheckInteger(2);
						// Only the array is allocated and no PlainDoor objects are constructed, so
						// every slot holds the element type's default value until Set fills it.
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.PlainDoor[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            // Runs once per call to this method, binding shortName to the meta created on that
            // call.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers Portal[] and returns its meta. That same object is both the return value and
        /// what reserve later reads through ElementMetaGetter.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Portal_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Portal[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Portal[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.Portal[] arr = api.CheckObj< Monster.Gameplay.Objects.Portal[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.Portal val = arr[index];
                        // SetObj receives the element exactly as stored, including the element
                        // type's default value for a slot that Set never wrote.
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.Portal[] arr = api.CheckObj< Monster.Gameplay.Objects.Portal[] >(lua, 1);
                        // Argument order is array, index, value. If a script swaps index and
                        // value, the integer check on slot 2 fails and HandleError is called
                        // before any store.
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.Portal val = api.CheckObj< Monster.Gameplay.Objects.Portal >(lua, 3);
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						int size = (Int32)lua.CheckInteger(2);
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.Portal[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    // Returns 0 even when an array was created, so a script gets nothing back from
                    // create through the return count.
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers PowerNode[] and returns its meta. Construction, element access and teardown
        /// all go through the function table given to AddGenType.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PowerNode_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PowerNode[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PowerNode[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PowerNode[] arr = api.CheckObj< Monster.Gameplay.Objects.PowerNode[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.PowerNode val = arr[index];
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        // HandleError is the single exit for failures in Get, and this function
                        // pushes no results either way.
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PowerNode[] arr = api.CheckObj< Monster.Gameplay.Objects.PowerNode[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.PowerNode val = api.CheckObj< Monster.Gameplay.Objects.PowerNode >(lua, 3);
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        // The meta used here is whichever meta CheckMeta finds at slot 1, not
                        // necessarily metaObj, and the new array is attached through that returned
                        // meta.
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						int size = (Int32)lua.CheckInteger(2);
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.PowerNode[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            metaObj.SetGlobal(shortName);
            // Hands the PowerNode[] meta back to the caller after the global has been bound.
            return metaObj;
        }

        /// <summary>
        /// Registers PowerSwitch[] and returns its meta, with the same callbacks and argument
        /// layout as the other registrations here.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PowerSwitch_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PowerSwitch[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PowerSwitch[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PowerSwitch[] arr = api.CheckObj< Monster.Gameplay.Objects.PowerSwitch[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        // On a 5-element array, index 4 reads the last element and index 5 throws
                        // before anything reaches SetObj.
                        Monster.Gameplay.Objects.PowerSwitch val = arr[index];
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.PowerSwitch[] arr = api.CheckObj< Monster.Gameplay.Objects.PowerSwitch[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.PowerSwitch val = api.CheckObj< Monster.Gameplay.Objects.PowerSwitch >(lua, 3);
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						int size = (Int32)lua.CheckInteger(2);
						// Each call allocates a new array, so two creates of size 3 give two
						// independent 3-element arrays, and Set on one never changes the other.
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.PowerSwitch[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers RivetObstacle[] and returns its meta. Its script functions use the stack
        /// positions described for the first registration.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_RivetObstacle_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.RivetObstacle[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.RivetObstacle[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.RivetObstacle[] arr = api.CheckObj< Monster.Gameplay.Objects.RivetObstacle[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.RivetObstacle val = arr[index];
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.RivetObstacle[] arr = api.CheckObj< Monster.Gameplay.Objects.RivetObstacle[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        // The value's type is checked on its own, so a valid RivetObstacle can be
                        // stored into any index the array accepts.
                        Monster.Gameplay.Objects.RivetObstacle val = api.CheckObj< Monster.Gameplay.Objects.RivetObstacle >(lua, 3);
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						int size = (Int32)lua.CheckInteger(2);
						// Size comes from slot 2 only after slot 1 has been confirmed as a meta,
						// so a bad meta argument fails before the size is read.
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.RivetObstacle[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers SequenceEntrance[] and returns its meta, following the same sequence: build
        /// the table, register it, bind shortName, return the meta.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SequenceEntrance_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SequenceEntrance[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.SequenceEntrance[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.SequenceEntrance[] arr = api.CheckObj< Monster.Gameplay.Objects.SequenceEntrance[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.SequenceEntrance val = arr[index];
                        // Stack index 3 is used as the output position even though Get reads only
                        // slots 1 and 2.
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.SequenceEntrance[] arr = api.CheckObj< Monster.Gameplay.Objects.SequenceEntrance[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.SequenceEntrance val = api.CheckObj< Monster.Gameplay.Objects.SequenceEntrance >(lua, 3);
                        // The write goes straight into the array object that slot 1 refers to, so
                        // every script holding that array sees the new element.
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						int size = (Int32)lua.CheckInteger(2);
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.SequenceEntrance[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Registers TilemapMorph[] and returns its meta, completing the set of array registrations
        /// here.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TilemapMorph_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta ElementMetaGetter() => metaObj;
			
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TilemapMorph[]), metaName, new[]
            {
				new LuaRegister { name = "reserve", function = CreateReserve(ElementMetaGetter) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.TilemapMorph[]>() },
                new LuaRegister { name = "Get", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.TilemapMorph[] arr = api.CheckObj< Monster.Gameplay.Objects.TilemapMorph[] >(lua, 1);
                        // The same 64-bit to 32-bit truncation applies, so an index such as
                        // 4294967296 (2^32) becomes 0 and reads the first element.
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.TilemapMorph val = arr[index];
                        api.SetObj(lua, 3, val);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "Set", function = new LuaFunction((state) =>
                {
                    try
                    {
                        Monster.Gameplay.Objects.TilemapMorph[] arr = api.CheckObj< Monster.Gameplay.Objects.TilemapMorph[] >(lua, 1);
                        Int32 index = (Int32)lua.CheckInteger(2);
                        Monster.Gameplay.Objects.TilemapMorph val = api.CheckObj< Monster.Gameplay.Objects.TilemapMorph >(lua, 3);
                        arr[index] = val;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int metaRef;
                        LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out metaRef);
						int size = (Int32)lua.CheckInteger(2);
						// A zero size is allowed and produces an empty TilemapMorph array that any
						// later Get or Set rejects through an index exception.
						meta.SetObj(metaRef, new Monster.Gameplay.Objects.TilemapMorph[size]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister()
            }, 0);
            // As in the other registrations, the global is bound only after AddGenType has
            // assigned metaObj.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

    }
}
