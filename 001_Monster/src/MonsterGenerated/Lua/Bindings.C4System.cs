/*
 * Builds the Lua metatables for the C4, instakill grid and sticky bomb gameplay objects, their
 * owning systems, and the sticky bomb mode enum. Each generator fills a LuaRegister array with
 * closures that read arguments from fixed Lua stack slots, call the matching C# member, and send
 * any exception to HandleError. It then passes the array to api.AddGenType and publishes the
 * result as a Lua global under the short name. Object results are written into a caller-supplied
 * stack slot through api.SetObj rather than pushed, so those closures report zero results; the
 * closures here push a value only for booleans and enum constants.
 */
using KeraLua;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Scene;
using Monster.Graphics;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {


        /// <summary>
        /// Exposes the C4 system to Lua. Add, InitializeForLoad and DrawBackground1 each take one
        /// checked argument in slot 2, after the receiver in slot 1. Update and OnChamberActivate
        /// take only the receiver. None of these calls yields a value, so every closure returns 0.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_C4System(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts null and is set only after AddGenType returns, so nothing built in the array
            // below can read it directly.
            LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable, not its current null value, so CreateReserve gets
            // the registered metatable once the AddGenType result is stored below. Passing metaObj
            // itself here would hand it null.
            Func<LuaApi.LuaMeta> meta_Func = () => { return metaObj; };
            // Slot 1 is the receiver in every instance call. Exceptions are caught per call and
            // passed to HandleError, so a bad argument from Lua does not unwind through the Lua
            // runtime. "create" reads a metatable and a size from slot 1 and stores a new C4System
            // through meta.SetObj. __close and free share closeFunc, so an explicit free and a
            // to-be-closed variable release through the same path. The trailing null entry marks
            // the end of the list, as Lua registration arrays require.
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(meta_Func) },
                new LuaRegister() { name = "isType", function = this.CreateIsType<C4System>() },
                new LuaRegister() { name = "Add", function = (state) => { try { var obj = api.CheckObj<C4System>(lua, 1);var arg_0 = api.CheckObj<C4>(lua, 2);obj.Add(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "InitializeForLoad", function = (state) => { try { var obj = api.CheckObj<C4System>(lua, 1);var arg_0 = api.CheckObj<GameSystem>(lua, 2);obj.InitializeForLoad(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Update", function = (state) => { try { var obj = api.CheckObj<C4System>(lua, 1);obj.Update();} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "OnChamberActivate", function = (state) => { try { var obj = api.CheckObj<C4System>(lua, 1);obj.OnChamberActivate();} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "DrawBackground1", function = (state) => { try { var obj = api.CheckObj<C4System>(lua, 1);var arg_0 = api.CheckObj<BatchManager>(lua, 2);obj.DrawBackground1(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "create", function = (state) => { try { var meta = api.CheckMeta(lua, 1, out int size); meta.SetObj(size, new C4System());} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister() { name = null, function = null },
            };

            // Registers the table for typeof(C4System) under metaName. The final 0 matches the
            // other class generators in this file, while the enum generator passes 4.
            metaObj = api.AddGenType(typeof(C4System), metaName, regs, 0);
            // Makes the metatable reachable from scripts as a global named shortName; the return
            // value lets the caller keep a reference as well.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Marked unsafe because Vector2 arguments and results travel as raw pointers returned by
        /// api.CheckVal and are dereferenced in place.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_C4(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // Must exist before the array is built, because CreateReserve consumes it while the
            // array is being built.
            Func<LuaApi.LuaMeta> meta_Func = () => { return metaObj; };
            // Initialize reads a GameSystem from slot 2, a boolean from slot 3, a Vector2 copied
            // out of slot 4, a Vector2[] from slot 5 and a boolean from slot 6, then writes its
            // result into slot 7. The booleans use Lua truthiness, so nil or an omitted argument
            // reads as false. CreateParentObjectSystem takes the C4 in slot 1 as a plain argument,
            // a GameSystem in slot 2 and an integer in slot 3 cast to uint, and writes its result
            // into slot 4. get_Position writes through the pointer in slot 2, so the caller must
            // supply Vector2 storage there. get_isLethal pushes a boolean and returns 1, while
            // set_isLethal returns 0.
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(meta_Func) },
                new LuaRegister() { name = "isType", function = this.CreateIsType<C4>() },
                new LuaRegister() { name = "CreateParentObjectSystem", function = (state) => { try { var arg_0 = api.CheckObj<C4>(lua, 1);var arg_1 = api.CheckObj<GameSystem>(lua, 2);var arg_2 = (uint)lua.CheckInteger(3); var ret = arg_0.CreateParentObjectSystem(arg_1, arg_2); api.SetObj(lua, 4, ret);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "InitializeForLoad", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);var arg_0 = api.CheckObj<GameSystem>(lua, 2);obj.InitializeForLoad(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Initialize", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);var arg_0 = api.CheckObj<GameSystem>(lua, 2);var arg_1 = lua.ToBoolean(3);var arg_2 = (*(Vector2*)api.CheckVal(lua, 4));var arg_3 = api.CheckObj<Vector2[]>(lua, 5);var arg_4 = lua.ToBoolean(6); var ret = obj.Initialize(arg_0, arg_1, arg_2, arg_3, arg_4); api.SetObj(lua, 7, ret);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Arm", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);obj.Arm();} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "MountWire", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);obj.MountWire();} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "OnChamberActivate", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);obj.OnChamberActivate();} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Update", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);obj.Update();} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Draw", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);var arg_0 = api.CheckObj<BatchManager>(lua, 2);obj.Draw(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "create", function = (state) => { try { var meta = api.CheckMeta(lua, 1, out int size); meta.SetObj(size, new C4());} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "get_Position", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);*((Vector2*)api.CheckVal(lua, 2)) =  obj.Position;} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "get_CircuitNode", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);api.SetObj(lua, 2, obj.CircuitNode);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "set_isLethal", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);obj.isLethal = lua.ToBoolean(2);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "get_isLethal", function = (state) => { try { var obj = api.CheckObj<C4>(lua, 1);lua.PushBoolean(obj.isLethal);} catch(Exception e) { HandleError(e); } return 1; } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister() { name = null, function = null },
            };

            // Dereferencing the Vector2 pointers copies the struct, so later changes to the
            // Lua-side storage do not reach the value C4 already received. get_Position likewise
            // copies the current position out.
            metaObj = api.AddGenType(typeof(C4), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Exposes the instakill grid system with the same shape as the C4 system generator. Add
        /// takes an InstakillGrid, and its drawing entry is DrawLevelBackground instead of
        /// DrawBackground1. It has no OnChamberActivate entry.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_InstakillGridSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // Deferred lookup for CreateReserve. It reads the metatable only after AddGenType has
            // assigned metaObj.
            Func<LuaApi.LuaMeta> meta_Func = () => { return metaObj; };
            // Each closure checks the receiver type in slot 1 before reading further slots, and
            // returns 0 because Update, Add, InitializeForLoad and DrawLevelBackground produce
            // nothing for Lua. "create" constructs the system with its parameterless constructor
            // and hands it to the metatable read from slot 1.
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(meta_Func) },
                new LuaRegister() { name = "isType", function = this.CreateIsType<InstakillGridSystem>() },
                new LuaRegister() { name = "Add", function = (state) => { try { var obj = api.CheckObj<InstakillGridSystem>(lua, 1);var arg_0 = api.CheckObj<InstakillGrid>(lua, 2);obj.Add(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "InitializeForLoad", function = (state) => { try { var obj = api.CheckObj<InstakillGridSystem>(lua, 1);var arg_0 = api.CheckObj<GameSystem>(lua, 2);obj.InitializeForLoad(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Update", function = (state) => { try { var obj = api.CheckObj<InstakillGridSystem>(lua, 1);obj.Update();} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "DrawLevelBackground", function = (state) => { try { var obj = api.CheckObj<InstakillGridSystem>(lua, 1);var arg_0 = api.CheckObj<BatchManager>(lua, 2);obj.DrawLevelBackground(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "create", function = (state) => { try { var meta = api.CheckMeta(lua, 1, out int size); meta.SetObj(size, new InstakillGridSystem());} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister() { name = null, function = null },
            };

            // Same registration as the other class types: the metatable is stored first, which is
            // what makes meta_Func useful, and then it is published globally.
            metaObj = api.AddGenType(typeof(InstakillGridSystem), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Unsafe for the two Vector2 pointer reads in Initialize.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_InstakillGrid(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // The closure lets CreateReserve resolve the metatable after registration rather than
            // at array construction, when it is still null.
            Func<LuaApi.LuaMeta> meta_Func = () => { return metaObj; };
            // Initialize reads a GameSystem from slot 2, two Vector2 values copied from slots 3
            // and 4, and a boolean from slot 5, then writes its result into slot 6. Update differs
            // from the other Update bindings in this file: its boolean result is pushed and the
            // closure returns 1. get_CircuitNode and get_DetectionState write into slot 2 through
            // api.SetObj, so a script must pass a holder there.
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(meta_Func) },
                new LuaRegister() { name = "isType", function = this.CreateIsType<InstakillGrid>() },
                new LuaRegister() { name = "CreateParentObjectSystem", function = (state) => { try { var arg_0 = api.CheckObj<InstakillGrid>(lua, 1);var arg_1 = api.CheckObj<GameSystem>(lua, 2);var arg_2 = (uint)lua.CheckInteger(3); var ret = arg_0.CreateParentObjectSystem(arg_1, arg_2); api.SetObj(lua, 4, ret);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "InitializeForLoad", function = (state) => { try { var obj = api.CheckObj<InstakillGrid>(lua, 1);var arg_0 = api.CheckObj<GameSystem>(lua, 2);obj.InitializeForLoad(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Initialize", function = (state) => { try { var obj = api.CheckObj<InstakillGrid>(lua, 1);var arg_0 = api.CheckObj<GameSystem>(lua, 2);var arg_1 = (*(Vector2*)api.CheckVal(lua, 3));var arg_2 = (*(Vector2*)api.CheckVal(lua, 4));var arg_3 = lua.ToBoolean(5); var ret = obj.Initialize(arg_0, arg_1, arg_2, arg_3); api.SetObj(lua, 6, ret);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Update", function = (state) => { try { var obj = api.CheckObj<InstakillGrid>(lua, 1); var ret = obj.Update(); lua.PushBoolean(ret);} catch(Exception e) { HandleError(e); } return 1; } },
                new LuaRegister() { name = "Draw", function = (state) => { try { var obj = api.CheckObj<InstakillGrid>(lua, 1);var arg_0 = api.CheckObj<BatchManager>(lua, 2);obj.Draw(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "create", function = (state) => { try { var meta = api.CheckMeta(lua, 1, out int size); meta.SetObj(size, new InstakillGrid());} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "get_CircuitNode", function = (state) => { try { var obj = api.CheckObj<InstakillGrid>(lua, 1);api.SetObj(lua, 2, obj.CircuitNode);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "get_DetectionState", function = (state) => { try { var obj = api.CheckObj<InstakillGrid>(lua, 1);api.SetObj(lua, 2, obj.DetectionState);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister() { name = null, function = null },
            };

            // Registers InstakillGrid with the class setting 0 and exposes it under shortName.
            metaObj = api.AddGenType(typeof(InstakillGrid), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Exposes the sticky bomb mode enum as read-only integer constants. Each get_ entry pushes
        /// its member cast to int and returns 1, so scripts compare plain integers against these
        /// values. There is no create or isType entry, so Lua cannot construct or type-test a mode
        /// value through this table.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_StickyBombMode(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // Kept for CreateReserve, the only entry here that needs the metatable.
            Func<LuaApi.LuaMeta> meta_Func = () => { return metaObj; };
            // Each constant closure ignores its arguments and reads no stack slot, so it can be
            // called with any receiver or none.
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(meta_Func) },
                new LuaRegister() { name = "get_NONE", function = (state) => { try { lua.PushInteger((int)StickyBombMode.NONE); } catch(Exception e) { HandleError(e); } return 1; } },
                new LuaRegister() { name = "get_START", function = (state) => { try { lua.PushInteger((int)StickyBombMode.START); } catch(Exception e) { HandleError(e); } return 1; } },
                new LuaRegister() { name = "get_DETECT", function = (state) => { try { lua.PushInteger((int)StickyBombMode.DETECT); } catch(Exception e) { HandleError(e); } return 1; } },
                new LuaRegister() { name = "get_STICK", function = (state) => { try { lua.PushInteger((int)StickyBombMode.STICK); } catch(Exception e) { HandleError(e); } return 1; } },
                new LuaRegister() { name = "get_REGENERATE", function = (state) => { try { lua.PushInteger((int)StickyBombMode.REGENERATE); } catch(Exception e) { HandleError(e); } return 1; } },
                new LuaRegister() { name = "get_TURNED_OFF", function = (state) => { try { lua.PushInteger((int)StickyBombMode.TURNED_OFF); } catch(Exception e) { HandleError(e); } return 1; } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister() { name = null, function = null },
            };

            // Registers the enum with a final argument of 4 rather than the 0 used for the class
            // types.
            metaObj = api.AddGenType(typeof(StickyBombMode), metaName, regs, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Exposes the sticky bomb system. Add takes a StickyBomb, and the system has two drawing
        /// entries, DrawLevelBackground and DrawForeground1, each reading a BatchManager from slot
        /// 2.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_StickyBombSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // Deferred metatable lookup for CreateReserve. It becomes valid once metaObj is
            // assigned after registration.
            Func<LuaApi.LuaMeta> meta_Func = () => { return metaObj; };
            // set_entities replaces the system's list reference with the List<StickyBomb> checked
            // from slot 2. Because List is a reference type, the system and whatever else holds
            // that list then share one list object. get_entities writes that same reference into
            // slot 2 through api.SetObj, so changes made from Lua to the returned list are visible
            // to the system.
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister() { name = "reserve", function = CreateReserve(meta_Func) },
                new LuaRegister() { name = "isType", function = this.CreateIsType<StickyBombSystem>() },
                new LuaRegister() { name = "InitializeForLoad", function = (state) => { try { var obj = api.CheckObj<StickyBombSystem>(lua, 1);var arg_0 = api.CheckObj<GameSystem>(lua, 2);obj.InitializeForLoad(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Add", function = (state) => { try { var obj = api.CheckObj<StickyBombSystem>(lua, 1);var arg_0 = api.CheckObj<StickyBomb>(lua, 2);obj.Add(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "Update", function = (state) => { try { var obj = api.CheckObj<StickyBombSystem>(lua, 1);obj.Update();} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "DrawLevelBackground", function = (state) => { try { var obj = api.CheckObj<StickyBombSystem>(lua, 1);var arg_0 = api.CheckObj<BatchManager>(lua, 2);obj.DrawLevelBackground(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "DrawForeground1", function = (state) => { try { var obj = api.CheckObj<StickyBombSystem>(lua, 1);var arg_0 = api.CheckObj<BatchManager>(lua, 2);obj.DrawForeground1(arg_0);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "create", function = (state) => { try { var meta = api.CheckMeta(lua, 1, out int size); meta.SetObj(size, new StickyBombSystem());} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "set_entities", function = (state) => { try { var obj = api.CheckObj<StickyBombSystem>(lua, 1);obj.entities = api.CheckObj<List<StickyBomb>>(lua, 2);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "get_entities", function = (state) => { try { var obj = api.CheckObj<StickyBombSystem>(lua, 1);api.SetObj(lua, 2, obj.entities);} catch(Exception e) { HandleError(e); } return 0; } },
                new LuaRegister() { name = "__close", function = closeFunc },
                new LuaRegister() { name = "__gc", function = gcFunc },
                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister() { name = null, function = null },
            };

            // Completes registration for the sticky bomb system and publishes it as a global,
            // returning the metatable to the caller.
            metaObj = api.AddGenType(typeof(StickyBombSystem), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
