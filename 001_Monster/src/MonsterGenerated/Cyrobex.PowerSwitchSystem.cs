/*
 * Binds PowerSwitchSystem, which holds a List of PowerSwitch objects and accepts more through Add,
 * to Lua. Scripts can create a system, prepare it with InitializeForLoad, add switches, update it,
 * draw its level background, and replace or fetch the entities list. Arguments follow the same
 * layout as the other bindings, with the receiver at index 1, and the list getter writes into a
 * holder at index 2 rather than pushing. No pointers are involved, so this generator is not marked
 * unsafe.
 */
using System;
using System.Collections.Generic;
using Monster.Scene;
using KeraLua;
using Monster.Engine;
using Monster.Graphics;
using Monster.Gameplay.Objects;
using Monster.Physics.Bodies;

namespace MonsterGenerated
{
    namespace Lua
    {
        internal partial class Bindings
        {
            /// <summary>
            /// Builds the system's registration table, then registers it and binds it to the global
            /// shortName.
            /// </summary>
            private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PowerSwitchSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
            {
                LuaApi.LuaMeta metaObj = null;
                // Defers the read of metaObj so the reserve entry sees the metatable assigned at
                // the end of the method.
                var objMetaRetriever = new Func<LuaApi.LuaMeta>(() => { return metaObj; });
                // API for type "PowerSwitchSystem"
                var systemApi = new LuaRegister[]{
                    new LuaRegister() { name = "reserve", function = CreateReserve(objMetaRetriever) },
                    new LuaRegister() { name = "isType", function = CreateIsType<PowerSwitchSystem>() },
                    new LuaRegister() {
                        name = "InitializeForLoad",
                        function = new LuaFunction((state) => {
                            try{
                                // Index 1 holds the PowerSwitchSystem receiver for every wrapper
                                // in this table except create.
                                var obj = api.CheckObj<PowerSwitchSystem>(lua, 1);
                                var system = api.CheckObj< GameSystem>(lua, 2);
                                obj.InitializeForLoad(system);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "Add",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSystem>(lua, 1);
                                // This local e is the PowerSwitch argument. The catch clause's e
                                // is a separate variable scoped to the catch block, so the two
                                // names do not clash.
                                var e = api.CheckObj< PowerSwitch>(lua, 2);
                                obj.Add(e);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "Update",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSystem>(lua, 1);
                                obj.Update();
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "DrawLevelBackground",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSystem>(lua, 1);
                                var batch = api.CheckObj< BatchManager>(lua, 2);
                                // The sprite batch arrives at index 2 as an object reference.
                                obj.DrawLevelBackground(batch);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "create",
                        function = new LuaFunction((state) => {
                            try{
                                var setObj = api.CheckMeta(lua, 1, out int outRef);
                                // As with PowerSwitch, index 1 is a holder checked by CheckMeta,
                                // and outRef tells SetObj where the new system goes.
                                setObj.SetObj(outRef, new PowerSwitchSystem());
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "set_entities",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSystem>(lua, 1);
                                var val = api.CheckObj< List<PowerSwitch>>(lua, 2);
                                // Replaces the system's entities reference with the list that
                                // index 2 resolved to.
                                obj.entities = val;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                     new LuaRegister() {
                        name = "get_entities",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitchSystem>(lua, 1);
                                // The list is placed in the holder at index 2 rather than pushed,
                                // so the wrapper returns 0.
                                api.SetObj(lua, 2, obj.entities);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister() { name = null, function = null },
                };
                // systemApi has the same shape as the struct tables, ending with the shared close
                // function under __close and free, the __gc entry, and the null sentinel.
                metaObj = api.AddGenType(typeof(PowerSwitchSystem), metaName, systemApi, 0);
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
        }
    }
}
