/*
 * Builds Lua metatables for three managed array types: sprite arrays, animation bone-reference
 * arrays and animation keyframe arrays. Each builder lists the same set of functions: reserve,
 * isType, Get, Set, create, explicit free and Lua's close and collection hooks. It registers them
 * with the array type through api.AddGenType and publishes the result as a Lua global. Get, Set
 * and create take their arguments from fixed Lua stack slots. Any exception they raise goes to
 * HandleError and is not rethrown, so a bad call from Lua still returns normally.
 */
using KeraLua;
using Monster.Engine;
using Monster.Graphics3D;
using Monster.Scene;
using System;

#pragma warning disable
namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        /// <summary>
        /// Builds the metatable for GenSprite arrays and returns it once it is registered and
        /// exposed under shortName; genMeta, elementMeta and elementArrMeta are not read in this
        /// body.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_GenSprite_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            // The array is handed to the Lua registration as a whole, and it ends with an empty
            // LuaRegister, following the Lua convention of closing a function list with a blank
            // entry.
            var luaRegs = new LuaRegister[] {
                new LuaRegister { name = "reserve", function =  CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.GenSprite[]>() },
                new LuaRegister {
                    name = "Get",
                    function = (IntPtr state) => {
                        try
                        {
                            // Slot 1 must hold the array object; the index and the output target
                            // follow in slots 2 and 3.
                            Monster.Scene.GenSprite[] csObj = api.CheckObj<Monster.Scene.GenSprite[]>(lua, 1);
                            // The index goes straight to the C# array, so it is zero-based: on a
                            // 3-element array, 0 to 2 are valid and 3 throws
                            // IndexOutOfRangeException, which the catch below handles.
                            int i1 = (int)lua.CheckInteger(2);
                            var val = csObj[i1];
                            // The element is written to slot 3 rather than returned, which is why
                            // the function reports zero results to Lua.
                            api.SetObj(lua, 3, (object)val);
                        }
                        catch (Exception e)
                        {
                            // The exception is handled here and execution falls through to the
                            // return, so Lua sees a normal call with no results.
                            HandleError(e);
                        }
                        // Returns zero because every outcome is passed back through the stack
                        // slots the caller supplied.
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Set",
                    function = (IntPtr state) => {
                        try
                        {
                            Monster.Scene.GenSprite[] csObj = api.CheckObj<Monster.Scene.GenSprite[]>(lua, 1);
                            int i1 = (int)lua.CheckInteger(2);
                            // The new value is checked as a GenSprite before the store, so a wrong
                            // type throws and the array is left unchanged.
                            var v = api.CheckObj<Monster.Scene.GenSprite>(lua, 3);
                            // Writes into the array object itself, so any other Lua reference to
                            // the same array sees the change.
                            csObj[i1] = v;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "create",
                    function = (IntPtr state) => {
                        try
                        {
                            // Slot 1 is a metatable, not an array, and CheckMeta also reports the
                            // stack index that receives the new array.
                            LuaApi.LuaMeta luaMetaObj = api.CheckMeta(lua, 1, out int index);
                            // Size 0 yields an empty array, and a negative size makes the array
                            // allocation throw OverflowException, which HandleError receives.
                            int size = (int)lua.CheckInteger(2);
                            // Each element of the new array starts as the default value of its
                            // element type.
                            luaMetaObj.SetObj(index, new Monster.Scene.GenSprite[size]);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            
            // Binds the function list to the GenSprite[] type; getMeta returns a usable value only
            // after this assignment.
            metaObj = api.AddGenType(typeof(Monster.Scene.GenSprite[]), metaName, luaRegs, 0);
            // Makes the metatable reachable from Lua scripts under shortName rather than the full
            // metaName.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
    }
}

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Same layout as the sprite builder, for BoneReference arrays.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimationClipData_BoneReference_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            var luaRegs = new LuaRegister[] {
                new LuaRegister { name = "reserve", function =  CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics3D.AnimationClipData.BoneReference[]>() },
                new LuaRegister {
                    name = "Get",
                    function = (IntPtr state) => {
                        try
                        {
                            Monster.Graphics3D.AnimationClipData.BoneReference[] csObj = api.CheckObj<Monster.Graphics3D.AnimationClipData.BoneReference[]>(lua, 1);
                            int i1 = (int)lua.CheckInteger(2);
                            // An out-of-range index throws here, before slot 3 is written.
                            var val = csObj[i1];
                            api.SetObj(lua, 3, val);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Set",
                    function = (IntPtr state) => {
                        try
                        {
                            Monster.Graphics3D.AnimationClipData.BoneReference[] csObj = api.CheckObj<Monster.Graphics3D.AnimationClipData.BoneReference[]>(lua, 1);
                            int i1 = (int)lua.CheckInteger(2);
                            // The value in slot 3 must check as a BoneReference before it is
                            // stored.
                            var v = api.CheckObj<Monster.Graphics3D.AnimationClipData.BoneReference>(lua, 3);
                            csObj[i1] = v;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "create",
                    function = (IntPtr state) => {
                        try
                        {
                            LuaApi.LuaMeta luaMetaObj = api.CheckMeta(lua, 1, out int index);
                            int size = (int)lua.CheckInteger(2);
                            // Creates a zero-filled array of the requested length and stores it at
                            // the index reported by CheckMeta.
                            luaMetaObj.SetObj(index, new Monster.Graphics3D.AnimationClipData.BoneReference[size]);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            
            // Registers the list for BoneReference[] and fills in the value that getMeta returns.
            metaObj = api.AddGenType(typeof(Monster.Graphics3D.AnimationClipData.BoneReference[]), metaName, luaRegs, 0);
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
    }
}

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Same layout again, for Keyframe arrays.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimationClipData_Keyframe_Arr(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => metaObj;

            var luaRegs = new LuaRegister[] {
                new LuaRegister { name = "reserve", function =  CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Graphics3D.AnimationClipData.Keyframe[]>() },
                new LuaRegister {
                    name = "Get",
                    function = (IntPtr state) => {
                        try
                        {
                            Monster.Graphics3D.AnimationClipData.Keyframe[] csObj = api.CheckObj<Monster.Graphics3D.AnimationClipData.Keyframe[]>(lua, 1);
                            int i1 = (int)lua.CheckInteger(2);
                            // Indexing is zero-based, as in the other two Get functions.
                            var val = csObj[i1];
                            api.SetObj(lua, 3, val);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "Set",
                    function = (IntPtr state) => {
                        try
                        {
                            Monster.Graphics3D.AnimationClipData.Keyframe[] csObj = api.CheckObj<Monster.Graphics3D.AnimationClipData.Keyframe[]>(lua, 1);
                            int i1 = (int)lua.CheckInteger(2);
                            var v = api.CheckObj<Monster.Graphics3D.AnimationClipData.Keyframe>(lua, 3);
                            // The store happens only after both the index and the value pass their
                            // checks.
                            csObj[i1] = v;
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister {
                    name = "create",
                    function = (IntPtr state) => {
                        try
                        {
                            LuaApi.LuaMeta luaMetaObj = api.CheckMeta(lua, 1, out int index);
                            int size = (int)lua.CheckInteger(2);
                            // A negative size throws before anything is stored, and HandleError
                            // receives the exception.
                            luaMetaObj.SetObj(index, new Monster.Graphics3D.AnimationClipData.Keyframe[size]);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        return 0;
                    }
                },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister(),
            };
            
            metaObj = api.AddGenType(typeof(Monster.Graphics3D.AnimationClipData.Keyframe[]), metaName, luaRegs, 0);
            // Exposes the Keyframe array metatable as a Lua global named shortName.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
    }
}
