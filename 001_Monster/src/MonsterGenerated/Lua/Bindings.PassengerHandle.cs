/*
 * Exposes the PassengerHandle type to Lua scripts. One generator builds a table of named
 * callbacks, registers it with api.AddGenType under metaName, and publishes the resulting
 * metatable as the global shortName. Each callback reads its receiver from stack slot 1 and its
 * arguments from the slots after it. It then calls the matching member and either pushes the
 * result or writes it into a slot the caller supplies. The int each callback returns is the number
 * of values it leaves for Lua.
 */
using Microsoft.Xna.Framework;

using Monster;
using Monster.Engine;
using Monster.Gameplay.Objects.BaseObjects;
using System;
using KeraLua;
namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_BaseObjects_PassengerHandle(string metaName, string shortName,
            LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj is still null when reg is built. mObj captures the variable rather than its
            // value, so CreateReserve sees the metatable assigned by AddGenType whenever Lua later
            // calls reserve.
            LuaApi.LuaMeta metaObj = null;
            var mObj = new Func<LuaApi.LuaMeta>(() => metaObj);
            var reg = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(mObj)
                },

                // Check Type
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.BaseObjects.PassengerHandle>()
                },

                // Methods

                new LuaRegister
                {
                    name = "Equals",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // Slot 1 is the receiver and slot 2 the other handle. A mismatched
                            // argument, like any exception in the call, is caught and passed to
                            // HandleError instead of escaping the callback.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PassengerHandle>(lua, 1);
                            var p2 = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PassengerHandle>(lua, 2);
  
                        var result = obj.Equals(p2);
                            lua.PushBoolean(result);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        // Exactly one boolean is pushed on success, so one result is reported to
                        // Lua.
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "Equals_0",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PassengerHandle>(lua, 1);
                            // This overload compares against the base Handle type. The _0 suffix
                            // keeps its key distinct from the PassengerHandle overload, since
                            // every entry needs a unique name in the metatable.
                            var p2 = api.CheckObj<Monster.Engine.Handle>(lua, 2);
  
                        var result = obj.Equals(p2);
                            lua.PushBoolean(result);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "create",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            int idx;
                            // CheckMeta returns the metatable at slot 1 and, through idx, where
                            // the new object goes. The handle built from the GameObject in slot 2
                            // is stored there rather than pushed, so create reports zero results.
                            var selfMeta = api.CheckMeta(lua, 1, out idx);
                            var p0 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                            selfMeta.SetObj(idx, new Monster.Gameplay.Objects.BaseObjects.PassengerHandle(p0));
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },

                // Properties

                new LuaRegister
                {
                    name = "get_BaseValue",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PassengerHandle>(lua, 1);
                            // The property value is written into the object at slot 2, which the
                            // caller provides, instead of being pushed, which is why zero results
                            // are returned.
                            api.SetObj(lua, 2, obj.BaseValue);
                        } catch (Exception ex)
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
                new LuaRegister
                {
                    name = null,
                    function = null
                }
            };

            // The table ends with an entry whose name and function are null, which marks the end
            // of the list in the usual Lua registration style. AddGenType ties the CLR type and
            // metaName to these callbacks, and SetGlobal then exposes the same metatable to
            // scripts by the short name.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.BaseObjects.PassengerHandle), metaName, reg);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
