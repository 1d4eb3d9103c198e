/*
 * Publishes the PowerSwitchVariant enumeration to Lua as getters that each push one constant's
 * integer value. Scripts pass these integers to PowerSwitch Initialize, which casts them back to
 * the enum. The table carries reserve and the close and gc entries but has no create or isType, so
 * this binding offers no way to construct or test instances.
 */
using System;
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
            private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PowerSwitchVariant(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
            {
                LuaApi.LuaMeta metaObj = null;
                // Lets the reserve entry reach the metatable that is assigned only after
                // AddGenType returns.
                var objMetaRetriever = new Func<LuaApi.LuaMeta>(() => { return metaObj; });
                // API for type "PowerSwitchVariant"
                var structApi = new LuaRegister[]{
                    new LuaRegister() { name = "reserve", function = CreateReserve(objMetaRetriever) },
                        new LuaRegister() {
                            name = "get_SLIDE",
                            function = new LuaFunction((state) => {
                                try{
                                    // Pushes the constant as an integer, and the wrapper returns 1
                                    // so Lua receives it as the result. These getters read nothing
                                    // from the stack, so it makes no difference whether an
                                    // argument is passed.
                                    lua.PushInteger( (int) PowerSwitchVariant.SLIDE);
                                } catch (Exception e) {
                                    HandleError(e);
                                }
                                return 1;
                            })
                         },
                        new LuaRegister() {
                            name = "get_LEVER",
                            function = new LuaFunction((state) => {
                                try{
                                    lua.PushInteger( (int) PowerSwitchVariant.LEVER);
                                } catch (Exception e) {
                                    HandleError(e);
                                }
                                return 1;
                            })
                         },
                        new LuaRegister() {
                            name = "get_DETONATOR",
                            function = new LuaFunction((state) => {
                                try{
                                    lua.PushInteger( (int) PowerSwitchVariant.DETONATOR);
                                } catch (Exception e) {
                                    HandleError(e);
                                }
                                return 1;
                            })
                         },
                        new LuaRegister() {
                            name = "get_DERELICT",
                            function = new LuaFunction((state) => {
                                try{
                                    lua.PushInteger( (int) PowerSwitchVariant.DERELICT);
                                } catch (Exception e) {
                                    HandleError(e);
                                }
                                return 1;
                            })
                         },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister() { name = null, function = null },
                };
                // The other generators pass 0 as the final argument to AddGenType, while this one
                // passes 4.
                metaObj = api.AddGenType(typeof(PowerSwitchVariant), metaName, structApi, 4);
                // Scripts read the variant constants through this global.
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
        }
    }
}
