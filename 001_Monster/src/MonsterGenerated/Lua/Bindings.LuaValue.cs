/*
 * Exposes engine types to Lua scripts: a tagged value struct, an object-pool interface and its
 * state constant, frame-timing meters and graphs, a PID controller and a render-target pool. Each
 * generator builds a table of name-to-callback entries, registers it with api.AddGenType under
 * metaName, publishes it as a global under shortName and returns the resulting meta object. The
 * inline callbacks read arguments from the shared lua stack at 1-based indexes, with the receiver
 * or meta at index 1. Each one calls the managed member, pushes at most one result and hands any
 * exception to HandleError. Some calls return nothing to Lua and instead write their result into a
 * value or object slot that the caller passes as an extra argument.
 */
using System;
using KeraLua;
using Monster;
using Monster.Engine;
using Monster.Common;
using Monster.Graphics;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Binds the LuaValue struct through raw pointers, so it needs an unsafe context. It has no
        /// isType and no create entry: scripts get values through the Create entries, which fill a
        /// LuaValue slot the caller supplies.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Engine_LuaValue(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts null and is assigned only after AddGenType returns. The reserve lambda
            // captures the variable, not its current value, so it yields the registered meta only
            // when invoked after registration.
            LuaApi.LuaMeta metaObj = null;
            // Each entry maps a name visible to Lua to a callback. The empty LuaRegister at the
            // end terminates the list, as Lua's function-registration arrays require.
            LuaRegister[] funcRegs = new LuaRegister[]{
            new LuaRegister {
                // The factory receives a getter rather than metaObj itself, because metaObj is
                // still null while this array is being built.
                name = "reserve",
                function = CreateReserve(()=> metaObj)
            },
            new LuaRegister {
                name = "Create",
                function = (IntPtr state) =>  {
                    // The three Create entries are one managed overload set, split by argument
                    // type because Lua cannot choose between them: Create takes a boolean,
                    // Create_0 an integer and Create_1 a number. The result is stored through the
                    // pointer at stack index 2, not pushed.
                    try {
                        // ToBoolean follows Lua truthiness: nil and false give false, and
                        // everything else gives true, including 0 and "". A missing argument reads
                        // as nil, so it yields false without raising an error.
                        var res = LuaValue.Create(lua.ToBoolean(1 + 0));
                        *(LuaValue*)api.CheckVal(lua, 2 + 0) = res;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    // Nothing was pushed, so zero results are reported. The caller reads the
                    // LuaValue it passed at index 2.
                    return 0;
                }
            },
            new LuaRegister {
                name = "Create_0",
                function = (IntPtr state) =>  {
                    try {
                        // CheckInteger accepts integers, floats with an exact integer value and
                        // numeric strings: 3.0 becomes 3, but 3.5 raises an argument error.
                        var res = LuaValue.Create(lua.CheckInteger(1 + 0));
                        *(LuaValue*)api.CheckVal(lua, 2 + 0) = res;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "Create_1",
                function = (IntPtr state) =>  {
                    try {
                        // CheckNumber converts integers and numeric strings to double, so 3
                        // arrives as 3.0.
                        var res = LuaValue.Create(lua.CheckNumber(1 + 0));
                        *(LuaValue*)api.CheckVal(lua, 2 + 0) = res;
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "set_type",
                function = (IntPtr state) =>  {
                    try {
                        // Index 1 is the LuaValue being modified and index 2 is the new value.
                        // Writes go through the returned pointer, so they land in the slot
                        // CheckVal resolves and not in a copy.
                        var self = (LuaValue*)api.CheckVal(lua, 1 + 0);
                        // The Lua integer is cast to int and then to the enum with no range check,
                        // so any int is stored even if it is not a defined member. Under default
                        // unchecked casting, 4294967297 keeps only its low 32 bits and becomes 1.
                        self->type = (LuaValueType)(int)lua.CheckInteger(2 + 0);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_type",
                function = (IntPtr state) => {
                    try {
                    var self = (LuaValue*)api.CheckVal(lua, 1 + 0);
                    // Pushes the enum's integer value, so scripts compare type against plain
                    // numbers.
                    lua.PushInteger((int)self->type);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    // Reports one result: the integer pushed above.
                    return 1;
                }
            },
            new LuaRegister {
                name = "set__integer",
                function = (IntPtr state) =>  {
                    try {
                        var self = (LuaValue*)api.CheckVal(lua, 1 + 0);
                        // Writes only the payload field and leaves type as it was. If the tag
                        // should match the payload, the script must also call set_type.
                        self->_integer = lua.CheckInteger(2 + 0);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get__integer",
                function = (IntPtr state) => {
                    try {
                    var self = (LuaValue*)api.CheckVal(lua, 1 + 0);
                    lua.PushInteger(self->_integer);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "set__number",
                function = (IntPtr state) =>  {
                    try {
                        var self = (LuaValue*)api.CheckVal(lua, 1 + 0);
                        // Stores the double from CheckNumber without narrowing. As with the other
                        // setters, type is left unchanged.
                        self->_number = lua.CheckNumber(2 + 0);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get__number",
                function = (IntPtr state) => {
                    try {
                    var self = (LuaValue*)api.CheckVal(lua, 1 + 0);
                    lua.PushNumber(self->_number);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "set__bool",
                function = (IntPtr state) =>  {
                    try {
                        var self = (LuaValue*)api.CheckVal(lua, 1 + 0);
                        // A missing or nil second argument stores false, because ToBoolean never
                        // raises an error.
                        self->_bool = lua.ToBoolean(2 + 0);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get__bool",
                function = (IntPtr state) => {
                    try {
                    var self = (LuaValue*)api.CheckVal(lua, 1 + 0);
                    // Pushes a real Lua boolean, so scripts can test the result directly in
                    // conditions.
                    lua.PushBoolean(self->_bool);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc,
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc,
            },
            new LuaRegister {
                name = "free",
                function = closeFunc,
            },
            new LuaRegister(),
            };
            // Registering here completes the reserve closure above. LuaValue passes 16 as the last
            // argument, while every reference-type binding in this class passes 0.
            metaObj = api.AddGenType(typeof(LuaValue), metaName, funcRegs, 16);
            // Publishes the meta under shortName, so scripts reach these functions through that
            // global name.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds the pool interface read-only: it has no create entry, so scripts can only query
        /// Count on pools obtained elsewhere.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_IObjectPool(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] funcRegs = new LuaRegister[]{
            new LuaRegister {
                name = "reserve",
                function = CreateReserve(()=> metaObj)
            },
            new LuaRegister {
                name = "isType",
                function = CreateIsType<IObjectPool>()
            },
            new LuaRegister {
                name = "get_Count",
                function = (IntPtr state) => {
                    try {
                    // CheckObj resolves the object at index 1 as IObjectPool. Any exception from
                    // that lookup or from Count lands in the catch below.
                    var self = api.CheckObj<IObjectPool>(lua, 1 + 0);
                    // Count is pushed as a Lua integer.
                    lua.PushInteger(self.Count);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc,
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc,
            },
            new LuaRegister {
                name = "free",
                function = closeFunc,
            },
            new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(IObjectPool), metaName, funcRegs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Exposes one static value. It has no reserve, isType, close or gc entries, because
        /// scripts never hold PoolState instances.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_PoolState(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] funcRegs = new LuaRegister[]{
            new LuaRegister {
                name = "get_Dead",
                function = (IntPtr state) => {
                    try {
                    // Reads no receiver, so the getter ignores every argument and always pushes
                    // PoolState.Dead as an integer.
                    lua.PushInteger(PoolState.Dead);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(PoolState), metaName, funcRegs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds the performance graph. The three Set entries feed it timing values, and the three
        /// Plot entries draw into a BatchManager and return an integer.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_PerformanceGraph(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] funcRegs = new LuaRegister[]{
            new LuaRegister {
                name = "reserve",
                function = CreateReserve(()=> metaObj)
            },
            new LuaRegister {
                name = "isType",
                function = CreateIsType<PerformanceGraph>()
            },
            new LuaRegister {
                name = "SetUpdateTime",
                function = (IntPtr state) =>  {
                    try {
                        var self = api.CheckObj<PerformanceGraph>(lua, 1 + 0);
                        // The double from index 2 is passed on unchanged; only numeric arguments
                        // are accepted.
                        double time = lua.CheckNumber(2 + 0);
                        self.SetUpdateTime(time);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "SetRenderTime",
                function = (IntPtr state) =>  {
                    try {
                        var self = api.CheckObj<PerformanceGraph>(lua, 1 + 0);
                        double time = lua.CheckNumber(2 + 0);
                        self.SetRenderTime(time);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "SetTotalTime",
                function = (IntPtr state) =>  {
                    try {
                        var self = api.CheckObj<PerformanceGraph>(lua, 1 + 0);
                        double time = lua.CheckNumber(2 + 0);
                        self.SetTotalTime(time);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "PlotUpdateTime",
                function = (IntPtr state) => {
                    try {
                    // Argument order is graph at 1, BatchManager at 2, then two integers at 3 and
                    // 4, each cast to int. Under unchecked casting, 2147483648 arrives as
                    // -2147483648. The int result is pushed as the single return value.
                    var res = api.CheckObj<PerformanceGraph>(lua, 1 + 0).PlotUpdateTime(api.CheckObj<BatchManager>(lua, 2 + 0),(int)lua.CheckInteger(3 + 0),(int)lua.CheckInteger(4 + 0));
                    lua.PushInteger(res);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "PlotDrawTime",
                function = (IntPtr state) => {
                    try {
                    // Same argument layout and result handling as PlotUpdateTime, calling
                    // PlotDrawTime instead.
                    var res = api.CheckObj<PerformanceGraph>(lua, 1 + 0).PlotDrawTime(api.CheckObj<BatchManager>(lua, 2 + 0),(int)lua.CheckInteger(3 + 0),(int)lua.CheckInteger(4 + 0));
                    lua.PushInteger(res);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "PlotTotalTime",
                function = (IntPtr state) => {
                    try {
                    // Same argument layout and result handling again, for the total-time plot.
                    var res = api.CheckObj<PerformanceGraph>(lua, 1 + 0).PlotTotalTime(api.CheckObj<BatchManager>(lua, 2 + 0),(int)lua.CheckInteger(3 + 0),(int)lua.CheckInteger(4 + 0));
                    lua.PushInteger(res);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "create",
                function = (IntPtr state) =>  {
                    try {
                        int objIndex;
                        // CheckMeta returns the meta at index 1 and the slot index through
                        // objIndex. If the constructor throws, SetObj is never reached and the
                        // slot keeps its prior contents.
                        var self = api.CheckMeta(lua, 1 + 0, out objIndex);
                        // The constructor needs the EngineSystem at stack index 2.
                        self.SetObj(objIndex, new PerformanceGraph(api.CheckObj<EngineSystem>(lua, 2 + 0)));
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc,
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc,
            },
            new LuaRegister {
                name = "free",
                function = closeFunc,
            },
            new LuaRegister(),
            };
            // Registered with a trailing 0, like the other reference-type bindings.
            metaObj = api.AddGenType(typeof(PerformanceGraph), metaName, funcRegs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds the frame-timing meter. Its instance methods take no arguments, the allocation
        /// pair is static and the remaining getters push doubles.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_PerformanceMeter(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] funcRegs = new LuaRegister[]{
            new LuaRegister {
                name = "reserve",
                function = CreateReserve(()=> metaObj)
            },
            new LuaRegister {
                name = "isType",
                function = CreateIsType<PerformanceMeter>()
            },
            new LuaRegister {
                name = "CountFramerate",
                function = (IntPtr state) =>  {
                    try {
                        // Calls pass straight through, and the binding enforces no order between
                        // the measuring calls. Any ordering the meter needs has to come from the
                        // script.
                        api.CheckObj<PerformanceMeter>(lua, 1 + 0).CountFramerate();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "StartMeasuring",
                function = (IntPtr state) =>  {
                    try {
                        api.CheckObj<PerformanceMeter>(lua, 1 + 0).StartMeasuring();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "MeasureUpdate",
                function = (IntPtr state) =>  {
                    try {
                        api.CheckObj<PerformanceMeter>(lua, 1 + 0).MeasureUpdate();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "MeasureRender",
                function = (IntPtr state) =>  {
                    try {
                        api.CheckObj<PerformanceMeter>(lua, 1 + 0).MeasureRender();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "SubStartMeasuring",
                function = (IntPtr state) =>  {
                    try {
                        api.CheckObj<PerformanceMeter>(lua, 1 + 0).SubStartMeasuring();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "SubMeasurePhysics",
                function = (IntPtr state) =>  {
                    try {
                        api.CheckObj<PerformanceMeter>(lua, 1 + 0).SubMeasurePhysics();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "SubMeasureSound",
                function = (IntPtr state) =>  {
                    try {
                        api.CheckObj<PerformanceMeter>(lua, 1 + 0).SubMeasureSound();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "SubMeasureGameplay",
                function = (IntPtr state) =>  {
                    try {
                        api.CheckObj<PerformanceMeter>(lua, 1 + 0).SubMeasureGameplay();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "StarMeasuringAllocations",
                function = (IntPtr state) =>  {
                    try {
                        // This static call reads nothing from the stack, so scripts may call it
                        // with or without a receiver.
                        PerformanceMeter.StarMeasuringAllocations();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "MeasureAllocations",
                function = (IntPtr state) => {
                    try {
                    // Also static: the result is pushed as an integer, and any receiver passed is
                    // ignored.
                    var res = PerformanceMeter.MeasureAllocations();
                    lua.PushInteger(res);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "create",
                function = (IntPtr state) =>  {
                    try {
                        int objIndex;
                        var self = api.CheckMeta(lua, 1 + 0, out objIndex);
                        // Constructs the meter with no arguments; only the meta at index 1 and its
                        // slot index are used.
                        self.SetObj(objIndex, new PerformanceMeter());
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_Framerate",
                function = (IntPtr state) => {
                    try {
                    var self = api.CheckObj<PerformanceMeter>(lua, 1 + 0);
                    // Each getter pushes the property as a Lua number. The getters are read-only,
                    // because no setters are registered.
                    lua.PushNumber(self.Framerate);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "get_UpdateTime",
                function = (IntPtr state) => {
                    try {
                    var self = api.CheckObj<PerformanceMeter>(lua, 1 + 0);
                    lua.PushNumber(self.UpdateTime);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "get_RenderTime",
                function = (IntPtr state) => {
                    try {
                    var self = api.CheckObj<PerformanceMeter>(lua, 1 + 0);
                    lua.PushNumber(self.RenderTime);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "get_GameplayTime",
                function = (IntPtr state) => {
                    try {
                    var self = api.CheckObj<PerformanceMeter>(lua, 1 + 0);
                    lua.PushNumber(self.GameplayTime);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "get_SoundTime",
                function = (IntPtr state) => {
                    try {
                    var self = api.CheckObj<PerformanceMeter>(lua, 1 + 0);
                    lua.PushNumber(self.SoundTime);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "get_PhysicsTime",
                function = (IntPtr state) => {
                    try {
                    var self = api.CheckObj<PerformanceMeter>(lua, 1 + 0);
                    lua.PushNumber(self.PhysicsTime);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc,
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc,
            },
            new LuaRegister {
                name = "free",
                function = closeFunc,
            },
            new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(PerformanceMeter), metaName, funcRegs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds the PID controller: create with three gains, then Update and Reset on the
        /// instance.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Common_PIDController(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] funcRegs = new LuaRegister[]{
            new LuaRegister {
                name = "reserve",
                function = CreateReserve(()=> metaObj)
            },
            new LuaRegister {
                name = "isType",
                function = CreateIsType<PIDController>()
            },
            new LuaRegister {
                name = "Reset",
                function = (IntPtr state) =>  {
                    try {
                        api.CheckObj<PIDController>(lua, 1 + 0).Reset();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "Update",
                function = (IntPtr state) => {
                    try {
                    // The Lua double is narrowed to float, and the float result is widened back
                    // when pushed, so precision is lost both ways. For example, 0.1 returns as
                    // about 0.100000001490116.
                    var res = api.CheckObj<PIDController>(lua, 1 + 0).Update((float)lua.CheckNumber(2 + 0));
                    lua.PushNumber(res);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "create",
                function = (IntPtr state) =>  {
                    try {
                        int objIndex;
                        var self = api.CheckMeta(lua, 1 + 0, out objIndex);
                        // The values at indexes 2, 3 and 4 are each narrowed to float and passed
                        // to the constructor in that order.
                        self.SetObj(objIndex, new PIDController((float)lua.CheckNumber(2 + 0),(float)lua.CheckNumber(3 + 0),(float)lua.CheckNumber(4 + 0)));
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc,
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc,
            },
            new LuaRegister {
                name = "free",
                function = closeFunc,
            },
            new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(PIDController), metaName, funcRegs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Binds the render-target pool. Its one query returns a texture through an output slot
        /// rather than as a Lua result.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_RenderTargetPool(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] funcRegs = new LuaRegister[]{
            new LuaRegister {
                name = "reserve",
                function = CreateReserve(()=> metaObj)
            },
            new LuaRegister {
                name = "isType",
                function = CreateIsType<RenderTargetPool>()
            },
            new LuaRegister {
                name = "PrintDiagnostics",
                function = (IntPtr state) =>  {
                    try {
                        api.CheckObj<RenderTargetPool>(lua, 1 + 0).PrintDiagnostics();
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "GetRenderTexture",
                function = (IntPtr state) =>  {
                    try {
                        // Takes two integers cast to int and a truthiness boolean. The texture is
                        // stored through api.SetObj into the object at stack index 5, which the
                        // script must supply, and the callback reports zero results.
                        var out0 = api.CheckObj<RenderTargetPool>(lua, 1 + 0).GetRenderTexture((int)lua.CheckInteger(2 + 0),(int)lua.CheckInteger(3 + 0),lua.ToBoolean(4 + 0));
                        api.SetObj(lua, 5 + 0, out0);
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "create",
                function = (IntPtr state) =>  {
                    try {
                        int objIndex;
                        var self = api.CheckMeta(lua, 1 + 0, out objIndex);
                        // The pool's constructor takes the EngineSystem at index 2, like
                        // PerformanceGraph's.
                        self.SetObj(objIndex, new RenderTargetPool(api.CheckObj<EngineSystem>(lua, 2 + 0)));
                    } catch (Exception e) {
                        HandleError(e);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc,
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc,
            },
            new LuaRegister {
                name = "free",
                function = closeFunc,
            },
            new LuaRegister(),
            };
            // After this point, the reserve closure in this method sees a non-null meta object.
            metaObj = api.AddGenType(typeof(RenderTargetPool), metaName, funcRegs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
