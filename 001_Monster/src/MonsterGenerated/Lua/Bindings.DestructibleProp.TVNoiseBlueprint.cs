/*
 * Builds the Lua metatables for four blueprint types nested in DestructibleProp: TVNoiseBlueprint,
 * UrinalBlueprint, VendingMachineBlueprint and PropBlueprint. Each generator method fills an array
 * of named entries and passes it, together with the CLR type, to api.AddGenType. It then publishes
 * the result as a Lua global under shortName and returns it. Each method wrapper reads its
 * receiver from stack slot 1 and converts the later slots to DestructibleProp objects or Vector2
 * values. It calls the C# method and pushes no results. Every wrapper sends exceptions to
 * HandleError. In each table, __close and free map to closeFunc and __gc maps to gcFunc.
 */
using System;
using Monster.Engine;
using KeraLua;
using Lua = KeraLua.Lua;
using LuaState = System.IntPtr;
using Monster.Gameplay.Objects;
using static Monster.Gameplay.Objects.DestructibleProp;

namespace MonsterGenerated.Lua
{
    unsafe partial class Bindings
    {

        /// <summary>
        /// Registers TVNoiseBlueprint and returns its metatable. metaName is the name given to
        /// AddGenType, and shortName is the Lua global the metatable is stored under.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_TVNoiseBlueprint(string metaName, string shortName
                                                                        , LuaApi.LuaMeta genMeta = null
                                                                        , LuaApi.LuaMeta elementMeta = null
                                                                        , LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null until AddGenType assigns it at the end of this method.
            LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable metaObj itself, not its current value. A call to
            // getMeta made after the assignment below returns the registered metatable, and one
            // made before it returns null.
            var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);
            // Entries are handed to AddGenType in this order. The trailing default LuaRegister,
            // with no name and no function, follows the Lua library convention of ending a
            // registration array with an empty entry. Code that follows that convention stops
            // reading at it.
            var reg = new LuaRegister[]
            {
                        new LuaRegister()
                        {
                            // reserve is built from getMeta rather than from metaObj, because
                            // metaObj is still null while this array is being built.
                            name = "reserve",
                            function = CreateReserve(getMeta)
                        },
                        new LuaRegister()
                        {
                            name = "isType",
                            function = CreateIsType<TVNoiseBlueprint>()
                        },
                        new LuaRegister()
                        {
                            name = "Setup",
                            function = new LuaFunction(state => { try
                            {
                                // Arguments are checked in stack order. Slot 1 is the receiver,
                                // which a Lua colon call such as bp:Setup(owner, size, offset)
                                // fills automatically, and slot 2 is the owning prop. If a check
                                // throws, the catch passes the exception to HandleError and Setup
                                // is never reached.
                                var self = api.CheckObj<TVNoiseBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                // The pointer from CheckVal is reinterpreted as a Vector2 and
                                // dereferenced. siz and offset are therefore copies of the two
                                // floats, and Setup cannot change the Lua-side values through
                                // them. Slot 3 is expected to hold a value at least as large as a
                                // Vector2, which is eight bytes.
                                var siz = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                                var offset = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                                // The wrapper returns 0 whether Setup succeeds or throws, so Lua
                                // gets no return values from this call.
                                self.Setup(owner, siz, offset);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },                        new LuaRegister()
                        {
                            name = "OnDestroy",
                            function = new LuaFunction(state => { try
                            {
                                // OnDestroy uses the same receiver-then-owner layout as Setup but
                                // takes no vectors, so only slots 1 and 2 are read.
                                var self = api.CheckObj<TVNoiseBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                self.OnDestroy(owner);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "create",
                            function = new LuaFunction(state => { try
                            {
                                int p_id;
                                // Slot 1 must hold a value CheckMeta accepts. It returns the
                                // metatable and, through p_id, the id that SetObj then uses to
                                // store the new blueprint.
                                var meta = api.CheckMeta(lua, 1, out p_id);
                                // The blueprint is built with its parameterless constructor, and
                                // no Lua arguments after slot 1 are read.
                                meta.SetObj(p_id,  new TVNoiseBlueprint());
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "__close",
                            function = closeFunc
                        },
                        new LuaRegister()
                        {
                            name = "__gc",
                            function = gcFunc
                        },
                        new LuaRegister()
                        {
                            name = "free",
                            function = closeFunc
                        },
                        new LuaRegister(),
            };
            // Registration runs only after the array is complete. From then on, getMeta returns
            // this result.
            metaObj = api.AddGenType(typeof(TVNoiseBlueprint), metaName, reg);
            // Publishing under shortName is how Lua scripts reach create, isType and the method
            // wrappers by name.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Same layout as the TVNoiseBlueprint generator, with UrinalBlueprint as the checked and
        /// constructed type. The Setup, OnDestroy and create wrappers read the same stack slots.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_UrinalBlueprint(string metaName, string shortName
                                                                        , LuaApi.LuaMeta genMeta = null
                                                                        , LuaApi.LuaMeta elementMeta = null
                                                                        , LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);
            var reg = new LuaRegister[]
            {
                        new LuaRegister()
                        {
                            name = "reserve",
                            function = CreateReserve(getMeta)
                        },
                        new LuaRegister()
                        {
                            name = "isType",
                            function = CreateIsType<UrinalBlueprint>()
                        },
                        new LuaRegister()
                        {
                            name = "Setup",
                            function = new LuaFunction(state => { try
                            {
                                var self = api.CheckObj<UrinalBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                // Like the TV wrapper, slots 3 and 4 are copied out as Vector2
                                // size and offset before Setup is called.
                                var siz = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                                var offset = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                                self.Setup(owner, siz, offset);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },                        new LuaRegister()
                        {
                            name = "OnDestroy",
                            function = new LuaFunction(state => { try
                            {
                                var self = api.CheckObj<UrinalBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                self.OnDestroy(owner);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "create",
                            function = new LuaFunction(state => { try
                            {
                                int p_id;
                                var meta = api.CheckMeta(lua, 1, out p_id);
                                meta.SetObj(p_id,  new UrinalBlueprint());
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "__close",
                            function = closeFunc
                        },
                        new LuaRegister()
                        {
                            name = "__gc",
                            function = gcFunc
                        },
                        new LuaRegister()
                        {
                            name = "free",
                            function = closeFunc
                        },
                        new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(UrinalBlueprint), metaName, reg);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// VendingMachineBlueprint gets one more wrapper than the two generators above:
        /// SetupObstacle, registered between OnDestroy and create.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_VendingMachineBlueprint(string metaName, string shortName
                                                                        , LuaApi.LuaMeta genMeta = null
                                                                        , LuaApi.LuaMeta elementMeta = null
                                                                        , LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);
            var reg = new LuaRegister[]
            {
                        new LuaRegister()
                        {
                            name = "reserve",
                            function = CreateReserve(getMeta)
                        },
                        new LuaRegister()
                        {
                            name = "isType",
                            function = CreateIsType<VendingMachineBlueprint>()
                        },
                        new LuaRegister()
                        {
                            name = "Setup",
                            function = new LuaFunction(state => { try
                            {
                                var self = api.CheckObj<VendingMachineBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                // Size and offset are copied as Vector2 values exactly as in the
                                // other Setup wrappers.
                                var siz = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                                var offset = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                                self.Setup(owner, siz, offset);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },                        new LuaRegister()
                        {
                            name = "OnDestroy",
                            function = new LuaFunction(state => { try
                            {
                                var self = api.CheckObj<VendingMachineBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                self.OnDestroy(owner);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },                        new LuaRegister()
                        {
                            name = "SetupObstacle",
                            function = new LuaFunction(state => { try
                            {
                                // SetupObstacle reads only the receiver and the owner from slots 1
                                // and 2, with no vector arguments.
                                var self = api.CheckObj<VendingMachineBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                self.SetupObstacle(owner);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "create",
                            function = new LuaFunction(state => { try
                            {
                                int p_id;
                                var meta = api.CheckMeta(lua, 1, out p_id);
                                // As in the other create wrappers, the new instance is stored
                                // through meta.SetObj under p_id, and nothing is pushed.
                                meta.SetObj(p_id,  new VendingMachineBlueprint());
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "__close",
                            function = closeFunc
                        },
                        new LuaRegister()
                        {
                            name = "__gc",
                            function = gcFunc
                        },
                        new LuaRegister()
                        {
                            name = "free",
                            function = closeFunc
                        },
                        new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(VendingMachineBlueprint), metaName, reg);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Unlike the three generators above, this register list has no create entry. It has
        /// reserve, isType, OnDestroy, Setup, SetupObstacle and the shared close and gc handlers.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_PropBlueprint(string metaName, string shortName
                                                                        , LuaApi.LuaMeta genMeta = null
                                                                        , LuaApi.LuaMeta elementMeta = null
                                                                        , LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);
            var reg = new LuaRegister[]
            {
                        new LuaRegister()
                        {
                            name = "reserve",
                            function = CreateReserve(getMeta)
                        },
                        new LuaRegister()
                        {
                            name = "isType",
                            function = CreateIsType<PropBlueprint>()
                        },
                        new LuaRegister()
                        {
                            name = "OnDestroy",
                            function = new LuaFunction(state => { try
                            {
                                // OnDestroy is listed before Setup here, while the other
                                // blueprints list Setup first. Only the entry order differs; the
                                // slot layout is the same.
                                var self = api.CheckObj<PropBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                self.OnDestroy(owner);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "Setup",
                            function = new LuaFunction(state => { try
                            {
                                var self = api.CheckObj<PropBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                var siz = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                                var offset = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                                self.Setup(owner, siz, offset);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },                        new LuaRegister()
                        {
                            name = "SetupObstacle",
                            function = new LuaFunction(state => { try
                            {
                                // SetupObstacle reads the same two slots as in the vending-machine
                                // binding.
                                var self = api.CheckObj<PropBlueprint>(lua, 1);
                                var owner = api.CheckObj<DestructibleProp>(lua, 2);
                                self.SetupObstacle(owner);
                            }catch(Exception e)  { HandleError(e);} return 0; })
                        },
                        new LuaRegister()
                        {
                            name = "__close",
                            function = closeFunc
                        },
                        new LuaRegister()
                        {
                            name = "__gc",
                            function = gcFunc
                        },
                        new LuaRegister()
                        {
                            name = "free",
                            function = closeFunc
                        },
                        new LuaRegister(),
            };
            // The metatable is both returned to the caller and stored as the global shortName.
            metaObj = api.AddGenType(typeof(PropBlueprint), metaName, reg);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

    }
}
