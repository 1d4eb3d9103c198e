/*
 * Registers two configuration field types with Lua, DisplayResolutionField and KeyBindingField,
 * and gives both the same layout. Each has a reserve and isType pair, FromString and ToString
 * wrappers, a create constructor, and shared close and gc handlers. FromString passes a script
 * string to the field and pushes its boolean result, and ToString pushes the field's text, so a
 * setting can round-trip through a string. Each create takes a ConfigurationFile object plus a
 * value copied out of a value slot: a DisplayResolution for one type and a KeyCombinationValue for
 * the other.
 */
using System;
using KeraLua;
using Monster.Engine.Input;
using Monster.Engine.Configuration;
using Monster.Engine;
using Monster.Graphics;
using Monster.Animation;
using Monster.Graphics3D;
using Microsoft.Xna.Framework;
	
namespace MonsterGenerated.Lua
{
    unsafe partial class Bindings 
    {

        /// <summary>
        /// Builds and registers the Lua metatable for DisplayResolutionField and returns its meta
        /// object.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Configuration_DisplayResolutionField(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {

            // The reserve lambda captures this variable, so it sees the meta object assigned after
            // AddGenType rather than the initial null.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

            LuaRegister[] metaRegs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve( () => metaObj)},
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Configuration.DisplayResolutionField>()},
                new LuaRegister {
                    name = "FromString",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Engine.Configuration.DisplayResolutionField>(lua, 1);
                            // CheckString raises for arguments Lua cannot treat as a string. A
                            // number is accepted and converted, as Lua's string check allows.
                            string str = lua.CheckString(2);
                            var result6 = realObj_this.FromString(str);
                            // The boolean from FromString is pushed as the single result, which
                            // the return of 1 reports.
                            lua.PushBoolean(result6);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 1;
                    }
                },
                new LuaRegister {
                    name = "ToString",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Engine.Configuration.DisplayResolutionField>(lua, 1);
                            // ToString runs on the managed field, and the string it produces is
                            // pushed for the script.
                            var result8 = realObj_this.ToString();
                            lua.PushString(result8);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 1;
                    }
                },
                new LuaRegister {
                    name = "create",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            int selfHandle;
                            // Slot 1 holds the meta object. CheckMeta returns, through selfHandle,
                            // the handle the new field is attached to below.
                            var metaobj_self = api.CheckMeta(lua, 1, out selfHandle);
                            var arg0 = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua, 2);
                            // The DisplayResolution is copied out of slot 3 by dereferencing the
                            // pointer CheckVal returns.
                            var arg1 = *(Monster.Graphics.DisplayResolution *)api.CheckVal(lua, 3);
                            var result10 = new Monster.Engine.Configuration.DisplayResolutionField(arg0, arg1);
                            // The field is stored against selfHandle rather than pushed, so the
                            // callback returns 0.
                            metaobj_self.SetObj(selfHandle, result10);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister { name = "__close", function = closeFunc},
                new LuaRegister { name = "__gc", function = gcFunc},
                new LuaRegister { name = "free", function = closeFunc},
                new LuaRegister { name = null, function = null}
            };
            

            metaObj = api.AddGenType(typeof(Monster.Engine.Configuration.DisplayResolutionField), metaName, metaRegs);
            metaObj.SetGlobal(shortName);

            return metaObj;

        }



        /// <summary>
        /// Registers KeyBindingField with the same pattern. Only the field type and the value type
        /// its constructor takes differ.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Configuration_KeyBindingField(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {

            Monster.Engine.LuaApi.LuaMeta metaObj = null;

            LuaRegister[] metaRegs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve( () => metaObj)},
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Configuration.KeyBindingField>()},
                new LuaRegister {
                    name = "FromString",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Engine.Configuration.KeyBindingField>(lua, 1);
                            // The string argument is checked the same way as in the display
                            // resolution field.
                            string str = lua.CheckString(2);
                            var result8 = realObj_this.FromString(str);
                            // The parse result is pushed as a boolean and counted by the return of
                            // 1.
                            lua.PushBoolean(result8);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 1;
                    }
                },
                new LuaRegister {
                    name = "ToString",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            var realObj_this = api.CheckObj<Monster.Engine.Configuration.KeyBindingField>(lua, 1);
                            var result10 = realObj_this.ToString();
                            lua.PushString(result10);
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 1;
                    }
                },
                new LuaRegister {
                    name = "create",
                    function = (IntPtr state) =>
                    {
                        try
                        {
                            int selfHandle;
                            var metaobj_self = api.CheckMeta(lua, 1, out selfHandle);
                            var arg0 = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua, 2);
                            // The key combination is copied out of slot 3 as a KeyCombinationValue
                            // through the CheckVal pointer.
                            var arg1 = *(Monster.Engine.Input.KeyCombinationValue *)api.CheckVal(lua, 3);
                            var result12 = new Monster.Engine.Configuration.KeyBindingField(arg0, arg1);
                            // The new field is attached to selfHandle instead of being pushed.
                            metaobj_self.SetObj(selfHandle, result12);
                            
                        }
                        catch (Exception e)
                        {
                            HandleError(e);
                        }
                        finally
                        {
                        }
                        return 0;
                    }
                },
                new LuaRegister { name = "__close", function = closeFunc},
                new LuaRegister { name = "__gc", function = gcFunc},
                new LuaRegister { name = "free", function = closeFunc},
                new LuaRegister { name = null, function = null}
            };
            

            metaObj = api.AddGenType(typeof(Monster.Engine.Configuration.KeyBindingField), metaName, metaRegs);
            // Publishes the KeyBindingField meta object as a Lua global named shortName.
            metaObj.SetGlobal(shortName);

            return metaObj;

        }


    }
}
