/*
 * Exposes the engine's PowerSwitch object to Lua by building a table of named native functions and
 * registering it as a metatable that is also published under a global name. Each instance wrapper
 * reads the PowerSwitch receiver from Lua stack index 1 and its arguments from the indices after
 * it, converting Lua integers, numbers, booleans and value handles into the C# types the method
 * takes. Object and struct results are not pushed: they are written into a slot the caller
 * supplies at the next free index, and the wrapper returns 0. Boolean properties are pushed and
 * return 1. Each body runs inside a try block, so an exception is given to HandleError rather than
 * leaving the callback directly.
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
            /// <summary>
            /// Builds the registration table in full, passes it to AddGenType under metaName, and
            /// binds the resulting metatable to the Lua global shortName. The order matters because
            /// the table has to exist before the metatable can be created.
            /// </summary>
            private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PowerSwitch(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
            {
                // Starts as null and is assigned only after AddGenType returns at the end of this
                // method. Anything that needs the finished metatable earlier has to read it
                // through the retriever below.
                LuaApi.LuaMeta metaObj = null;
                // The lambda captures the variable metaObj, not its value at this moment. That
                // lets CreateReserve be built while the table is still being assembled and still
                // see the final metatable when the reserve function later runs. Calling the
                // retriever before AddGenType returns would give null.
                var objMetaRetriever = new Func<LuaApi.LuaMeta>(() => { return metaObj; });
                // API for type "PowerSwitch"
                var structApi = new LuaRegister[]{
                    new LuaRegister() { name = "reserve", function = CreateReserve(objMetaRetriever) },
                    new LuaRegister() { name = "isType", function = CreateIsType<PowerSwitch>() },
                   new LuaRegister() {
                        name = "CreateParentObjectSystem",
                        function = new LuaFunction((state) => {
                            try{
                                // Index 1 holds the receiver for every instance wrapper in this
                                // table. A Lua script therefore calls these with colon syntax, as
                                // in sw:Update(), or passes the object explicitly as the first
                                // argument.
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                var subsi = api.CheckObj< GameSystem>(lua, 2);
                                // CheckInteger yields a 64-bit integer, and in an unchecked
                                // context the cast to uint keeps only its low 32 bits. For
                                // example, 5 stays 5, but -1 becomes 4294967295.
                                var width = (uint)lua.CheckInteger( 3);
                                var val = obj.CreateParentObjectSystem(subsi, width);
                                // The result is not returned on the Lua stack. It is stored into
                                // the holder the caller placed at index 4, and the wrapper returns
                                // 0, so the script must supply that holder itself.
                                api.SetObj(lua, 4, val);
                            } catch (Exception e) {
                                // Argument-check failures and exceptions thrown by the called
                                // method both end up here.
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "InitializeForLoad",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                var system = api.CheckObj< GameSystem>(lua, 2);
                                obj.InitializeForLoad(system);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "Initialize",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                var system = api.CheckObj< GameSystem>(lua, 2);
                                // Index 3 must be a value handle. CheckVal gives a raw pointer to
                                // its storage, and the dereference on the next line copies the
                                // Vector2 into a local, so later edits to the Lua-side vector do
                                // not affect this call.
                                var positionRef = api.CheckVal(lua, 3);
                                var position = *((Microsoft.Xna.Framework.Vector2*)positionRef);
                                // ToBoolean follows Lua truthiness: only nil and false give false,
                                // so 0 counts as true, and an omitted argument reads as false. The
                                // same holds for indices 5, 9 and 10.
                                var enabled = lua.ToBoolean( 4);
                                var isLocked = lua.ToBoolean( 5);
                                // CheckNumber returns a double, and narrowing it to float drops
                                // precision beyond roughly seven significant digits. Index 11 is
                                // converted the same way.
                                var orientation = (float)lua.CheckNumber( 6);
                                // Values outside the int range keep only their low 32 bits after
                                // this cast.
                                var node_nodeid_nm = (int)lua.CheckInteger( 7);
                                // The integer is cast straight to the enum with no range check.
                                // The values published by the PowerSwitchVariant bindings come
                                // through as themselves, and any other int yields an unnamed enum
                                // value.
                                var variant = (PowerSwitchVariant) ((int)lua.CheckInteger( 8));
                                var renderShadows = lua.ToBoolean( 9);
                                var automatic = lua.ToBoolean( 10);
                                var timeUntilActivated = (float)lua.CheckNumber( 11);
                                // The arguments sit at indices 2 through 11 in this exact order.
                                // Shifting one in a Lua call misreads the ones after it without
                                // necessarily raising an error, because the boolean reads never
                                // reject a value.
                                var val = obj.Initialize(system, position, enabled, isLocked, (float)orientation, node_nodeid_nm, variant, renderShadows, automatic, (float)timeUntilActivated);
                                // The result goes into the output holder at index 12, the first
                                // index after the ten arguments.
                                api.SetObj(lua, 12, val);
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
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                obj.Update();
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "Draw",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                var batch = api.CheckObj< BatchManager>(lua, 2);
                                obj.Draw(batch);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "_Interactive_OnStartInteraction",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                var character = api.CheckObj< MonsterNode>(lua, 2);
                                // Both interaction callbacks take the character at index 2 and the
                                // physics body being interacted with at index 3.
                                var nodeInteractingWith = api.CheckObj< Body>(lua, 3);
                                obj._Interactive_OnStartInteraction(character, nodeInteractingWith);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "_Interactive_OnStopInteraction",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                var character = api.CheckObj< MonsterNode>(lua, 2);
                                var nodeInteractingWith = api.CheckObj< Body>(lua, 3);
                                obj._Interactive_OnStopInteraction(character, nodeInteractingWith);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "_ImpersonationInteractive_OnImpersonationInteraction",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                var item = api.CheckObj< GameObject>(lua, 2);
                                var positionRef = api.CheckVal(lua, 3);
                                // As in Initialize, the Vector2 at index 3 is copied out of the
                                // handle's memory before the call.
                                var position = *((Microsoft.Xna.Framework.Vector2*)positionRef);
                                obj._ImpersonationInteractive_OnImpersonationInteraction(item, position);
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
                                // create has no PowerSwitch receiver. Index 1 is checked as a
                                // metatable-backed holder, and the outRef that CheckMeta returns
                                // tells SetObj where to place the newly constructed PowerSwitch.
                                var setObj = api.CheckMeta(lua, 1, out int outRef);
                                setObj.SetObj(outRef, new PowerSwitch());
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_CircuitNode",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                // CircuitNode and EnabledState are object-typed, so, like method
                                // results, they are written into the holder at index 2 and nothing
                                // is pushed.
                                api.SetObj(lua, 2, obj.CircuitNode);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get_EnabledState",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                api.SetObj(lua, 2, obj.EnabledState);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get__Interactive_DisablesCloak",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                // Boolean properties are pushed onto the Lua stack instead of
                                // written into a holder, and the wrapper returns 1 so Lua receives
                                // the value as an ordinary return value.
                                lua.PushBoolean(obj._Interactive_DisablesCloak);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 1;
                        })
                     },
                    new LuaRegister() {
                        name = "get__Interactive_CanInteractWithCobweb",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                lua.PushBoolean(obj._Interactive_CanInteractWithCobweb);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 1;
                        })
                     },
                    new LuaRegister() {
                        name = "get__Interactive_CanInteract",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                lua.PushBoolean(obj._Interactive_CanInteract);
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 1;
                        })
                     },
                    new LuaRegister() {
                        name = "get_Position",
                        function = new LuaFunction((state) => {
                            try{
                                // Position is written by value into the Vector2 storage behind the
                                // handle at index 2, so the caller must pass an existing vector to
                                // be filled.
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.Position;
                            } catch (Exception e) {
                                HandleError(e);
                            }
                            return 0;
                        })
                     },
                    new LuaRegister() {
                        name = "get__ImpersonationInteractive_CanDisplayPrompt",
                        function = new LuaFunction((state) => {
                            try{
                                var obj = api.CheckObj<PowerSwitch>(lua, 1);
                                lua.PushBoolean(obj._ImpersonationInteractive_CanDisplayPrompt);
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
                // Before this call, the table ends with __close and free, which share closeFunc,
                // then __gc, then a null entry marking the end of the list as Lua register arrays
                // require. Once this returns, the retriever captured above yields the metatable.
                metaObj = api.AddGenType(typeof(PowerSwitch), metaName, structApi, 0);
                // Publishing the metatable under shortName gives scripts direct access to create,
                // reserve and isType.
                metaObj.SetGlobal(shortName);
                return metaObj;
            }
        }
    }
}
