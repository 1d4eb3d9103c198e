/*
 * Exposes ten engine array types to Lua scripts, each through its own builder method that
 * assembles a table of native functions and registers it with api.AddGenType under the array's
 * System.Type. Every table offers per-index Get and Set, a create that allocates a fixed-length
 * array and binds it to a reference given as the first argument, isType and reserve made by shared
 * helpers, and close/gc handlers shared with other types. A builder's meta object is stored only
 * after AddGenType returns, so its reserve entry can reach that object only once the builder has
 * finished. Exceptions inside any native function are caught and passed to HandleError, and every
 * function reports zero Lua return values.
 */
using Monster.Engine;
using System;
using KeraLua;
using static KeraLua.Lua;

namespace MonsterGenerated.Lua
{
    // DO NOT CHANGE - Auto-generated
    internal partial class Bindings
    {
        /// <summary>
        /// Builds the Lua meta for KeyCombinationState arrays, registers it under metaName,
        /// publishes it as a global named shortName and returns it.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationState_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null while the method table is being built and is filled in only once
            // AddGenType returns.
            LuaApi.LuaMeta metaObj = null;
            // A local function reads metaObj at the moment it is called, not when it is declared,
            // so the reserve helper can reach the finished meta even though the table is built
            // before the meta exists.
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            // Native functions the script can call on this type; the entry with a null name and
            // function must stay last, because it marks the end of the list in the Lua
            // registration convention.
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Input.KeyCombinationState[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        // Slot 1 must hold a KeyCombinationState array; CheckObj raises for
                        // anything else, and the catch below passes that to HandleError.
                        var arr = api.CheckObj<Monster.Engine.Input.KeyCombinationState[]>(lua, 1);
                        // Lua integers are 64-bit, so the cast narrows the value to int; indexing
                        // is zero-based as in C#, so a script passing 1 reads the second element.
                        int index = (int)lua.CheckInteger(2);
                        // A negative or too-large index throws IndexOutOfRangeException, which the
                        // catch passes to HandleError; for example, index 3 on a 3-element array
                        // fails.
                        var item = arr[index];
                        // The element is handed to SetObj with slot 3 as its target instead of
                        // being pushed, which is why the function reports 0 results.
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        // Set uses the same argument layout as Get: the array in slot 1, the index
                        // in slot 2 and the new value in slot 3.
                        var arr = api.CheckObj<Monster.Engine.Input.KeyCombinationState[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // The value is checked against the element type before the write, so a
                        // value of the wrong type fails without changing the array.
                        var item = api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 3);
                        // An out-of-range index throws before any store, so the array is left
                        // unchanged.
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        // Slot 1 must be a value that a registered meta recognizes; CheckMeta also
                        // gives back the reference number that the new array is bound to.
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        // The length comes from slot 2; 0 gives an empty array, and a negative
                        // length makes the allocation below throw OverflowException, which is
                        // caught and passed to HandleError.
                        int len = (int)lua.CheckInteger(2);
                        // Elements start at their type's default value (null for a reference type)
                        // until Set fills them; the array is bound to thisRef on thisMeta rather
                        // than returned to the script.
                        thisMeta.SetObj(thisRef, new Monster.Engine.Input.KeyCombinationState[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Ties the method table to the runtime type of KeyCombinationState arrays; from here
            // on, GetThisMeta no longer returns null.
            metaObj = api.AddGenType(typeof(Monster.Engine.Input.KeyCombinationState[]), metaName,
                methods, 0);
            // Makes the meta reachable from scripts under shortName.
            metaObj.SetGlobal(shortName);
            // The same object that GetThisMeta yields from now on.
            return metaObj;
        }
        /// <summary>
        /// Same construction as the KeyCombinationState builder, but for KeyBindingField arrays;
        /// genMeta, elementMeta and elementArrMeta are accepted but not read in this body.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Engine_Configuration_KeyBindingField_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // Captures the variable metaObj, not its current null value, so reserve later sees the
            // registered meta.
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            // In this table, free and __close both use closeFunc, so an explicit free call is
            // handled the same way as leaving a to-be-closed scope, while __gc has its own gcFunc.
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Configuration.KeyBindingField[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Engine.Configuration.KeyBindingField[]>(lua, 1);
                        // In C#'s default unchecked context, an out-of-int-range Lua integer wraps
                        // when cast; for example, 4294967297 becomes 1, so it reads element 1
                        // instead of failing.
                        int index = (int)lua.CheckInteger(2);
                        var item = arr[index];
                        // Nothing is returned to Lua; the element goes to slot 3 through SetObj.
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Engine.Configuration.KeyBindingField[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // CheckObj validates the new element before the array is touched, so a
                        // failed check leaves it unchanged.
                        var item = api.CheckObj<Monster.Engine.Configuration.KeyBindingField>(lua, 3);
                        // Replaces the slot in place; earlier Get calls on this index are not
                        // updated by this code.
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        // A length of 2 yields a two-element KeyBindingField array whose elements
                        // hold the type's default value.
                        int len = (int)lua.CheckInteger(2);
                        // The new array is bound to the reference taken from slot 1, so the script
                        // uses that reference as the array afterwards.
                        thisMeta.SetObj(thisRef, new Monster.Engine.Configuration.KeyBindingField[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // The trailing 0 is passed through to AddGenType unchanged, as in every builder here.
            metaObj = api.AddGenType(typeof(Monster.Engine.Configuration.KeyBindingField[]), metaName,
                methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers AnimationEventEntry arrays in the same way, with Get, Set and create reading
        /// their arguments from fixed stack slots.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_AnimationEventEntry_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Assigned only from AddGenType's result below; the methods table is complete before
            // that happens.
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Animation.AnimationEventEntry[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        // The array argument must be an AnimationEventEntry array; an array of any
                        // other element type in slot 1 is rejected by CheckObj.
                        var arr = api.CheckObj<Monster.Animation.AnimationEventEntry[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // With a five-element array, valid indices run from 0 to 4, and 5 throws
                        // and reaches HandleError.
                        var item = arr[index];
                        // As in the other Get functions, the result goes through SetObj into slot
                        // 3 instead of onto the return list.
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Animation.AnimationEventEntry[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // Only an AnimationEventEntry value in slot 3 passes; any failure aborts
                        // before the write.
                        var item = api.CheckObj<Monster.Animation.AnimationEventEntry>(lua, 3);
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        // If slot 1 is not meta-backed, CheckMeta raises, and no array is
                        // allocated.
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        int len = (int)lua.CheckInteger(2);
                        // The allocation happens only after both checks pass, so bad input never
                        // creates an unreferenced array.
                        thisMeta.SetObj(thisRef, new Monster.Animation.AnimationEventEntry[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Keyed by the array type itself, not the element type, so element and array metas are
            // registered separately.
            metaObj = api.AddGenType(typeof(Monster.Animation.AnimationEventEntry[]), metaName,
                methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builder for AnimationSkin arrays; its method table matches the earlier builders entry
        /// for entry.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_AnimationSkin_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // reserve receives this delegate instead of metaObj's value, because that value is
            // still null at this point.
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Animation.AnimationSkin[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        // Only an AnimationSkin array passes this check; anything else in slot 1
                        // throws into the catch.
                        var arr = api.CheckObj<Monster.Animation.AnimationSkin[]>(lua, 1);
                        // Whatever the script supplies is truncated to int before use as a
                        // zero-based index.
                        int index = (int)lua.CheckInteger(2);
                        var item = arr[index];
                        // Returns 0 results; the element is delivered only through SetObj on slot
                        // 3.
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Animation.AnimationSkin[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // The replacement must be an AnimationSkin; it is validated before the
                        // array is indexed.
                        var item = api.CheckObj<Monster.Animation.AnimationSkin>(lua, 3);
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        // For example, 4 gives an AnimationSkin array with indices 0 through 3.
                        int len = (int)lua.CheckInteger(2);
                        // Binds the fresh array to thisRef, replacing whatever SetObj held there
                        // before on thisMeta.
                        thisMeta.SetObj(thisRef, new Monster.Animation.AnimationSkin[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Registration must precede SetGlobal, because metaObj is null until this call
            // returns.
            metaObj = api.AddGenType(typeof(Monster.Animation.AnimationSkin[]), metaName,
                methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers AnimationConnection arrays with per-index access, fixed-length creation and
        /// the shared close handlers.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Animation_AnimationConnection_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // Lets CreateReserve reach this builder's own meta object once registration completes.
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Animation.AnimationConnection[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        // Slot 1 has to hold an AnimationConnection array; CheckObj throws
                        // otherwise.
                        var arr = api.CheckObj<Monster.Animation.AnimationConnection[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // A negative index throws IndexOutOfRangeException and goes through
                        // HandleError like any other failure here.
                        var item = arr[index];
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Animation.AnimationConnection[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // The value in slot 3 is checked as an AnimationConnection before the
                        // store.
                        var item = api.CheckObj< Monster.Animation.AnimationConnection>(lua, 3);
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        // Zero is allowed and gives an empty array on which every Get or Set index
                        // fails.
                        int len = (int)lua.CheckInteger(2);
                        thisMeta.SetObj(thisRef, new Monster.Animation.AnimationConnection[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Associates this table with the AnimationConnection array type.
            metaObj = api.AddGenType(typeof(Monster.Animation.AnimationConnection[]), metaName,
                methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers Obstacle arrays with the same Get, Set and create shape as the other builders.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Obstacle_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Obstacle[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        // An Obstacle array is required in slot 1 for Get.
                        var arr = api.CheckObj<Monster.Gameplay.Objects.Obstacle[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // With a three-element array, index 2 is the last valid one and 3 throws.
                        var item = arr[index];
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Gameplay.Objects.Obstacle[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // Slot 3 must hold an Obstacle, or the write is skipped and the error is
                        // passed to HandleError.
                        var item = api.CheckObj< Monster.Gameplay.Objects.Obstacle>(lua, 3);
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        // A length of -1 makes the allocation below throw OverflowException, which
                        // is caught.
                        int len = (int)lua.CheckInteger(2);
                        thisMeta.SetObj(thisRef, new Monster.Gameplay.Objects.Obstacle[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Registration after the table is built; from here on, GetThisMeta returns this
            // result.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Obstacle[]), metaName,
                methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers arrays of the nested AttachedSpike type, using its full nested name wherever
        /// the type is checked or allocated.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_SpikeArmorSkill_AttachedSpike_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        // CheckObj is asked for the nested AttachedSpike array type exactly, so
                        // other spike-related arrays do not pass.
                        var arr = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // Reads by zero-based position; out-of-range positions throw and are
                        // passed to HandleError.
                        var item = arr[index];
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // The element check uses the same nested type as the array, so only
                        // AttachedSpike values can be stored.
                        var item = api.CheckObj<Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike>(lua, 3);
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        int len = (int)lua.CheckInteger(2);
                        // Creates the nested-type array at the requested length and binds it to
                        // the reference from slot 1.
                        thisMeta.SetObj(thisRef, new Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // The type key is the nested AttachedSpike array type, matching the type used in
            // isType above.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.SpikeArmorSkill.AttachedSpike[]), metaName,
                methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers SingleSpriteFile arrays with the same entries as the other builders.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Graphics_SingleSpriteFile_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics.SingleSpriteFile[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        // Slot 1 must be a SingleSpriteFile array for the lookup to proceed.
                        var arr = api.CheckObj<Monster.Graphics.SingleSpriteFile[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        var item = arr[index];
                        // The element is written to slot 3 through SetObj; the function still
                        // reports 0 return values.
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Graphics.SingleSpriteFile[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // The new value in slot 3 must be a SingleSpriteFile.
                        var item = api.CheckObj< Monster.Graphics.SingleSpriteFile>(lua, 3);
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        // For example, a length of 6 gives valid indices 0 through 5.
                        int len = (int)lua.CheckInteger(2);
                        thisMeta.SetObj(thisRef, new Monster.Graphics.SingleSpriteFile[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Ties this method table to the SingleSpriteFile array type.
            metaObj = api.AddGenType(typeof(Monster.Graphics.SingleSpriteFile[]), metaName,
                methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers ArrangedSpritesFile arrays with the same Get, Set and create behavior as the
        /// other builders.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Graphics_ArrangedSpritesFile_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics.ArrangedSpritesFile[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        // Rejects any slot-1 value that is not an ArrangedSpritesFile array.
                        var arr = api.CheckObj<Monster.Graphics.ArrangedSpritesFile[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        var item = arr[index];
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Graphics.ArrangedSpritesFile[]>(lua, 1);
                        // The index is narrowed to int before the bounds check in the assignment
                        // below.
                        int index = (int)lua.CheckInteger(2);
                        var item = api.CheckObj< Monster.Graphics.ArrangedSpritesFile>(lua, 3);
                        // Stores the validated ArrangedSpritesFile at the zero-based position; a
                        // bad position leaves the array unchanged.
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        int len = (int)lua.CheckInteger(2);
                        // Allocation happens after both arguments are checked, so a bad reference
                        // or length creates nothing.
                        thisMeta.SetObj(thisRef, new Monster.Graphics.ArrangedSpritesFile[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // Associates the table with the ArrangedSpritesFile array type.
            metaObj = api.AddGenType(typeof(Monster.Graphics.ArrangedSpritesFile[]), metaName,
                methods, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers SpritesFile arrays, the last of the ten builders, in the same shape as the
        /// rest.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Graphics_SpritesFile_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaApi.LuaMeta GetThisMeta() => metaObj;
            var methods = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetThisMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics.SpritesFile[]>() },
                // Array types have to be retrieved per-index.
                new LuaRegister { name = "Get", function = new LuaFunction((IntPtr state) => { try {
                        // Slot 1 must hold a SpritesFile array; CheckObj asks for that exact array
                        // type.
                        var arr = api.CheckObj<Monster.Graphics.SpritesFile[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // A position past the end throws, and the catch passes it to HandleError
                        // without writing slot 3.
                        var item = arr[index];
                        api.SetObj(lua, 3, item);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "Set", function = new LuaFunction((IntPtr state) => { try {
                        var arr = api.CheckObj<Monster.Graphics.SpritesFile[]>(lua, 1);
                        int index = (int)lua.CheckInteger(2);
                        // Checks that slot 3 holds a SpritesFile before the array is modified.
                        var item = api.CheckObj< Monster.Graphics.SpritesFile>(lua, 3);
                        arr[index] = item;
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "create", function = new LuaFunction((IntPtr state) => { try {
                        var thisMeta = api.CheckMeta(lua, 1, out int thisRef);
                        int len = (int)lua.CheckInteger(2);
                        // Elements of the new SpritesFile array start at their type's default
                        // value until Set assigns them.
                        thisMeta.SetObj(thisRef, new Monster.Graphics.SpritesFile[len]);
                    } catch (System.Exception ex) { HandleError(ex); } return 0; }) },
                new LuaRegister { name = "__close", function = closeFunc }, new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };

            // After this call, this builder's reserve entry can reach the registered meta through
            // GetThisMeta.
            metaObj = api.AddGenType(typeof(Monster.Graphics.SpritesFile[]), metaName,
                methods, 0);
            // Publishes the SpritesFile array meta under shortName so scripts can reach its create
            // and other entries.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
