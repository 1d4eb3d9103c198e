/*
 * Exposes the .NET System.Array type and the Byte, Int32 and UInt32 value types to Lua scripts.
 * For each type it builds a table of named native functions and registers that table with the Lua
 * API. Each Generate method fills a LuaRegister array whose closures read arguments from fixed Lua
 * stack slots, call the matching .NET member, push any result and return how many values they
 * pushed. Overloads get suffixes such as Sort_0 or Copy_2 because a Lua table keys its functions
 * by name alone. Each inline closure sends exceptions to HandleError, and every table ends with
 * the same lifetime entries and a terminator with a null name and null function.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Linq;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        
/// <summary>
/// Builds the Lua binding for System.Array and returns the meta object from AddGenType. Array
/// instances are read as objects with CheckObj, unlike the number types further down, which travel
/// as plain Lua integers.
/// </summary>
private LuaApi.LuaMeta Generate_System_Array(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj stays null until AddGenType returns, so CreateReserve is handed the
            // getSelfMeta local function rather than the value itself. That function reads the
            // captured variable each time it runs, so it yields the registered meta once
            // registration has finished.
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta getSelfMeta() { return metaObj; }

            // The name fields are what Lua code calls, so renaming an entry breaks scripts that
            // use it. The closing entry with null name and function terminates the list in the
            // style of luaL_Reg arrays and must stay last.
            LuaRegister[] functions = new LuaRegister[]
            {    
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta)},
                new LuaRegister { name = "isType", function = CreateIsType<System.Array>()},
                new LuaRegister { name = "CopyTo", function = new LuaFunction(state => {try {
                        // Slot 1 holds the receiver for instance members. Slot 2 is the
                        // destination array and slot 3 is the start index in the destination.
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __arg0 = api.CheckObj<System.Array>(lua, 2);
                        // CheckInteger yields a 64-bit long, and the int cast keeps only its low
                        // 32 bits in an unchecked context, so 4294967297 would arrive as 1.
                        // CopyTo_0 below passes the long uncast instead.
                        var __arg1 = ((int) lua.CheckInteger(3));
                        __instance.CopyTo(__arg0, __arg1);
                    } catch (Exception e) { HandleError(e); }
                    // Returning 0 tells Lua that nothing was pushed, so a script call to CopyTo
                    // produces no values.
                    return 0;
                    })},
                new LuaRegister { name = "CopyTo_0", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __arg0 = api.CheckObj<System.Array>(lua, 2);
                        // Without a cast, the long index selects the Array.CopyTo(Array, long)
                        // overload; the _0 suffix is how a script chooses it over plain CopyTo.
                        var __arg1 = (lua.CheckInteger(3));
                        __instance.CopyTo(__arg0, __arg1);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Reverse", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        // Reverses the whole array in place, which is why nothing is pushed back.
                        System.Array.Reverse(__arg0);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Reverse_0", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = ((int) lua.CheckInteger(2));
                        var __arg2 = ((int) lua.CheckInteger(3));
                        // Reverses only the length elements (slot 3) that start at the index in
                        // slot 2. For [a,b,c,d,e,f] with index 1 and length 3, the array becomes
                        // [a,d,c,b,e,f].
                        System.Array.Reverse(__arg0, __arg1, __arg2);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Sort", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        // Uses the default comparer, so the elements must be mutually comparable.
                        // Otherwise .NET throws, and the exception reaches HandleError.
                        System.Array.Sort(__arg0);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Sort_0", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = api.CheckObj<System.Array>(lua, 2);
                        // Sorts the keys array in slot 1 and applies the same moves to the items
                        // array in slot 2. For keys [3,1,2] and items [c,a,b], the result is keys
                        // [1,2,3] and items [a,b,c].
                        System.Array.Sort(__arg0, __arg1);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Sort_1", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = ((int) lua.CheckInteger(2));
                        var __arg2 = ((int) lua.CheckInteger(3));
                        // Sorts only the range given by index and length. For [5,4,3,2,1] with
                        // index 1 and length 3, the array becomes [5,2,3,4,1].
                        System.Array.Sort(__arg0, __arg1, __arg2);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Sort_2", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = api.CheckObj<System.Array>(lua, 2);
                        var __arg2 = ((int) lua.CheckInteger(3));
                        var __arg3 = ((int) lua.CheckInteger(4));
                        // Same range rule as Sort_1, applied to the keys while the items array
                        // follows their moves.
                        System.Array.Sort(__arg0, __arg1, __arg2, __arg3);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Copy", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = api.CheckObj<System.Array>(lua, 2);
                        var __arg2 = ((int) lua.CheckInteger(3));
                        // Copies the first length elements of the source, starting at index 0,
                        // into the destination, also from index 0. The destination must have at
                        // least that many elements, or .NET throws.
                        System.Array.Copy(__arg0, __arg1, __arg2);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Copy_0", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = ((int) lua.CheckInteger(2));
                        var __arg2 = api.CheckObj<System.Array>(lua, 3);
                        var __arg3 = ((int) lua.CheckInteger(4));
                        var __arg4 = ((int) lua.CheckInteger(5));
                        // The stack layout interleaves arrays and integers: source, source index,
                        // destination, destination index, length. For example, Copy_0(src, 2, dst,
                        // 0, 3) copies src[2], src[3] and src[4] into dst[0] through dst[2].
                        System.Array.Copy(__arg0, __arg1, __arg2, __arg3, __arg4);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "ConstrainedCopy", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = ((int) lua.CheckInteger(2));
                        var __arg2 = api.CheckObj<System.Array>(lua, 3);
                        var __arg3 = ((int) lua.CheckInteger(4));
                        var __arg4 = ((int) lua.CheckInteger(5));
                        // Takes the same slot layout as Copy_0. .NET either copies the whole range
                        // or leaves the destination unchanged, and it refuses element conversions
                        // that Copy would allow.
                        System.Array.ConstrainedCopy(__arg0, __arg1, __arg2, __arg3, __arg4);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Clear", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = ((int) lua.CheckInteger(2));
                        var __arg2 = ((int) lua.CheckInteger(3));
                        // Resets length elements, starting at the index in slot 2, to their type's
                        // default value: 0 for numbers, null for references, false for booleans.
                        System.Array.Clear(__arg0, __arg1, __arg2);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "GetLength", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __arg0 = ((int) lua.CheckInteger(2));
                        // Dimensions are zero-based, so for a 3x4 array GetLength(0) is 3 and
                        // GetLength(1) is 4. The int result is widened to long because PushInteger
                        // takes a long.
                        var __ret = (__instance.GetLength(__arg0));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "GetUpperBound", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __arg0 = ((int) lua.CheckInteger(2));
                        // For a zero-based array of 5 elements this pushes 4; for an empty
                        // one-dimensional array it pushes -1.
                        var __ret = (__instance.GetUpperBound(__arg0));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "GetLowerBound", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __arg0 = ((int) lua.CheckInteger(2));
                        // Arrays created with C# array syntax have a lower bound of 0 in every
                        // dimension.
                        var __ret = (__instance.GetLowerBound(__arg0));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Initialize", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        // Runs the value type's parameterless constructor on every element. For
                        // reference-type element arrays .NET does nothing.
                        __instance.Initialize();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Copy_1", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = api.CheckObj<System.Array>(lua, 2);
                        // Same as Copy, but the length is a long, which selects the Int64 overload
                        // without an int cast.
                        var __arg2 = (lua.CheckInteger(3));
                        System.Array.Copy(__arg0, __arg1, __arg2);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "Copy_2", function = new LuaFunction(state => {try {
                        var __arg0 = api.CheckObj<System.Array>(lua, 1);
                        var __arg1 = (lua.CheckInteger(2));
                        var __arg2 = api.CheckObj<System.Array>(lua, 3);
                        var __arg3 = (lua.CheckInteger(4));
                        var __arg4 = (lua.CheckInteger(5));
                        // All three integers stay long, selecting the five-argument Int64 overload
                        // of Array.Copy with the same slot layout as Copy_0.
                        System.Array.Copy(__arg0, __arg1, __arg2, __arg3, __arg4);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                    })},
                new LuaRegister { name = "GetLongLength", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __arg0 = ((int) lua.CheckInteger(2));
                        // GetLongLength already returns a long, so the cast before pushing does
                        // not change the value.
                        var __ret = (__instance.GetLongLength(__arg0));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_Length", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        // Length counts the elements across all dimensions, so a 3x4 array pushes
                        // 12.
                        var __ret = (__instance.Length);
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_LongLength", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __ret = (__instance.LongLength);
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_Rank", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        // Rank is the number of dimensions: 1 for a plain vector, 2 for a 3x4
                        // array.
                        var __ret = (__instance.Rank);
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_IsReadOnly", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __ret = (__instance.IsReadOnly);
                        // Boolean properties are pushed as Lua booleans rather than integers, so
                        // scripts can test them directly.
                        lua.PushBoolean(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_IsFixedSize", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __ret = (__instance.IsFixedSize);
                        lua.PushBoolean(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_IsSynchronized", function = new LuaFunction(state => {try {
                        var __instance = api.CheckObj<System.Array>(lua, 1);
                        var __ret = (__instance.IsSynchronized);
                        lua.PushBoolean(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Registration happens only after every function exists. Storing the result into
            // metaObj is what lets getSelfMeta, and so reserve, see the meta from then on.
            metaObj = api.AddGenType(typeof(System.Array), metaName, functions, 0);
            // The same meta that was handed to SetGlobal with shortName is also returned to the
            // caller.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the binding for System.Byte. A byte travels as a Lua integer, not as an object,
        /// so the receiver in slot 1 of instance-style calls is just a number.
        /// </summary>
        private LuaApi.LuaMeta Generate_System_Byte(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta getSelfMeta() { return metaObj; }

            LuaRegister[] functions = new LuaRegister[]
            {    
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta)},
                new LuaRegister { name = "CompareTo", function = new LuaFunction(state => {try {
                        // The byte cast keeps the low 8 bits in an unchecked context, so 300
                        // arrives as 44 and -1 arrives as 255.
                        var __instance = ((byte) lua.CheckInteger(1));
                        var __arg0 = ((byte) lua.CheckInteger(2));
                        // Only the sign of the result is meaningful: negative when slot 1 is
                        // smaller, zero when equal, positive when larger.
                        var __ret = (__instance.CompareTo(__arg0));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Equals", function = new LuaFunction(state => {try {
                        var __instance = ((byte) lua.CheckInteger(1));
                        var __arg0 = ((byte) lua.CheckInteger(2));
                        // Both values are truncated before comparison, so 1 and 257 compare equal
                        // because 257 becomes 1.
                        var __ret = (__instance.Equals(__arg0));
                        lua.PushBoolean(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "GetHashCode", function = new LuaFunction(state => {try {
                        var __instance = ((byte) lua.CheckInteger(1));
                        var __ret = (__instance.GetHashCode());
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Parse", function = new LuaFunction(state => {try {
                        var __arg0 = ((string) lua.CheckString(1));
                        // Parses with the current culture. Text outside 0 to 255, such as "256",
                        // or text that is not a number makes .NET throw, and the exception goes to
                        // HandleError.
                        var __ret = (System.Byte.Parse(__arg0));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Parse_0", function = new LuaFunction(state => {try {
                        var __arg0 = ((string) lua.CheckString(1));
                        // The NumberStyles flags come in as a plain integer. For example, 515 is
                        // HexNumber (1 + 2 + 512), so Parse_0("ff", 515) pushes 255.
                        var __arg1 = ((System.Globalization.NumberStyles) lua.CheckInteger(2));
                        var __ret = (System.Byte.Parse(__arg0, __arg1));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "ToString", function = new LuaFunction(state => {try {
                        var __instance = ((byte) lua.CheckInteger(1));
                        var __ret = (__instance.ToString());
                        lua.PushString(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "ToString_0", function = new LuaFunction(state => {try {
                        var __instance = ((byte) lua.CheckInteger(1));
                        var __arg0 = ((string) lua.CheckString(2));
                        // Slot 2 is a .NET format string; for example, the value 10 with "X2"
                        // pushes "0A".
                        var __ret = (__instance.ToString(__arg0));
                        lua.PushString(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "GetTypeCode", function = new LuaFunction(state => {try {
                        var __instance = ((byte) lua.CheckInteger(1));
                        var __ret = (__instance.GetTypeCode());
                        // The TypeCode enum is pushed as its integer value; for Byte that is
                        // TypeCode.Byte, which is 6.
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_MaxValue", function = new LuaFunction(state => {try {
                        
                        // Static members read no stack slots, so scripts may call these with no
                        // arguments; this pushes 255.
                        var __ret = (System.Byte.MaxValue);
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_MinValue", function = new LuaFunction(state => {try {
                        
                        var __ret = (System.Byte.MinValue);
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Registers the Byte table in the same way as Array; the last argument differs between
            // types.
            metaObj = api.AddGenType(typeof(System.Byte), metaName, functions, 1);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Int32 binding with the same slot conventions as Byte. The listing order
        /// differs, but lookup is by name, so the order does not matter to scripts.
        /// </summary>
        private LuaApi.LuaMeta Generate_System_Int32(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta getSelfMeta() { return metaObj; }

            LuaRegister[] functions = new LuaRegister[]
            {    
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta)},
                new LuaRegister { name = "CompareTo", function = new LuaFunction(state => {try {
                        // The int cast keeps the low 32 bits in an unchecked context, so
                        // 2147483648 arrives as -2147483648.
                        var __instance = ((int) lua.CheckInteger(1));
                        var __arg0 = ((int) lua.CheckInteger(2));
                        var __ret = (__instance.CompareTo(__arg0));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Equals", function = new LuaFunction(state => {try {
                        var __instance = ((int) lua.CheckInteger(1));
                        var __arg0 = ((int) lua.CheckInteger(2));
                        var __ret = (__instance.Equals(__arg0));
                        lua.PushBoolean(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "GetHashCode", function = new LuaFunction(state => {try {
                        var __instance = ((int) lua.CheckInteger(1));
                        var __ret = (__instance.GetHashCode());
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "ToString", function = new LuaFunction(state => {try {
                        var __instance = ((int) lua.CheckInteger(1));
                        var __ret = (__instance.ToString());
                        lua.PushString(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "ToString_0", function = new LuaFunction(state => {try {
                        var __instance = ((int) lua.CheckInteger(1));
                        var __arg0 = ((string) lua.CheckString(2));
                        var __ret = (__instance.ToString(__arg0));
                        lua.PushString(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Parse", function = new LuaFunction(state => {try {
                        var __arg0 = ((string) lua.CheckString(1));
                        // Text outside the Int32 range, such as "2147483648", makes Parse throw,
                        // and the exception goes to HandleError.
                        var __ret = (System.Int32.Parse(__arg0));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Parse_0", function = new LuaFunction(state => {try {
                        var __arg0 = ((string) lua.CheckString(1));
                        var __arg1 = ((System.Globalization.NumberStyles) lua.CheckInteger(2));
                        // Flags combine as in .NET: 64 is AllowThousands, so Parse_0("1,000", 64)
                        // pushes 1000.
                        var __ret = (System.Int32.Parse(__arg0, __arg1));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "GetTypeCode", function = new LuaFunction(state => {try {
                        var __instance = ((int) lua.CheckInteger(1));
                        var __ret = (__instance.GetTypeCode());
                        // Pushes TypeCode.Int32 as its integer value, 9.
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_MaxValue", function = new LuaFunction(state => {try {

                        var __ret = (System.Int32.MaxValue);
                        // Both Int32 limits fit in Lua's 64-bit integer, so scripts see the exact
                        // values 2147483647 and -2147483648.
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_MinValue", function = new LuaFunction(state => {try {

                        var __ret = (System.Int32.MinValue);
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Registers the Int32 table in the same way as Byte.
            metaObj = api.AddGenType(typeof(System.Int32), metaName, functions, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the UInt32 binding. Unsigned values also travel as Lua integers, which works
        /// because a Lua integer is 64 bits wide.
        /// </summary>
        private LuaApi.LuaMeta Generate_System_UInt32(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta getSelfMeta() { return metaObj; }

            LuaRegister[] functions = new LuaRegister[]
            {    
                new LuaRegister { name = "reserve", function = CreateReserve(getSelfMeta)},
                new LuaRegister { name = "CompareTo", function = new LuaFunction(state => {try {
                        // The uint cast keeps the low 32 bits in an unchecked context, so -1 from
                        // Lua becomes 4294967295 and 4294967296 becomes 0.
                        var __instance = ((uint) lua.CheckInteger(1));
                        var __arg0 = ((uint) lua.CheckInteger(2));
                        var __ret = (__instance.CompareTo(__arg0));
                        // The int sign result is widened to long only so that it can be pushed.
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Equals", function = new LuaFunction(state => {try {
                        var __instance = ((uint) lua.CheckInteger(1));
                        var __arg0 = ((uint) lua.CheckInteger(2));
                        var __ret = (__instance.Equals(__arg0));
                        lua.PushBoolean(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "GetHashCode", function = new LuaFunction(state => {try {
                        var __instance = ((uint) lua.CheckInteger(1));
                        var __ret = (__instance.GetHashCode());
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "ToString", function = new LuaFunction(state => {try {
                        var __instance = ((uint) lua.CheckInteger(1));
                        var __ret = (__instance.ToString());
                        lua.PushString(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "ToString_0", function = new LuaFunction(state => {try {
                        var __instance = ((uint) lua.CheckInteger(1));
                        var __arg0 = ((string) lua.CheckString(2));
                        var __ret = (__instance.ToString(__arg0));
                        lua.PushString(__ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Parse", function = new LuaFunction(state => {try {
                        var __arg0 = ((string) lua.CheckString(1));
                        var __ret = (System.UInt32.Parse(__arg0));
                        // The uint result is widened to long, so values above 2147483647 stay
                        // positive in Lua; for example, "4294967295" pushes 4294967295.
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "Parse_0", function = new LuaFunction(state => {try {
                        var __arg0 = ((string) lua.CheckString(1));
                        var __arg1 = ((System.Globalization.NumberStyles) lua.CheckInteger(2));
                        var __ret = (System.UInt32.Parse(__arg0, __arg1));
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "GetTypeCode", function = new LuaFunction(state => {try {
                        var __instance = ((uint) lua.CheckInteger(1));
                        var __ret = (__instance.GetTypeCode());
                        // Pushes TypeCode.UInt32 as its integer value, 10.
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_MaxValue", function = new LuaFunction(state => {try {


                        // 4294967295 does not fit in an int but does fit in the long that
                        // PushInteger takes, so scripts see the exact maximum.
                        var __ret = (System.UInt32.MaxValue);
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "get_MinValue", function = new LuaFunction(state => {try {

                        var __ret = (System.UInt32.MinValue);
                        lua.PushInteger((long) __ret);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                    })},
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Registers the UInt32 table in the same way as Int32, with the same final argument.
            metaObj = api.AddGenType(typeof(System.UInt32), metaName, functions, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
