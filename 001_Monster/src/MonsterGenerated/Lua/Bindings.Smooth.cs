/*
 * Builds the Lua method tables for a set of gameplay logic node types and one compound type, with
 * one builder method per type. Each builder fills a KeraLua.LuaRegister array with wrappers. A
 * wrapper reads its target object from stack slot 1, converts the remaining arguments, calls the
 * matching C# member and passes any result to api.SetObj at the next free slot index. The builder
 * then hands the finished array to api.AddGenType and binds the resulting meta to shortName
 * through SetGlobal. Every wrapper catches exceptions, sends them to HandleError and returns 0.
 * The builders share no state with each other, and each one's metaObj is filled in only after its
 * table is complete.
 */
using KeraLua;
using System;
using Monster.Gameplay.Logic.Nodes;
using Monster.Engine;
using Monster.Gameplay.Logic.Nodes.Compounds;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// Builds the table for Smooth nodes: reserve, isType, Initialize with three numbers,
        /// ReceiveSignal, Update, a parameterless create, and the shared close and collect
        /// handlers. It returns the meta that AddGenType produced, after that meta has been bound
        /// to the global name.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Smooth(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj stays null until AddGenType runs at the end of this method. Anything that
            // needs this type's meta while the table is being built has to reach it through
            // metaGet, not through this variable.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The lambda captures the variable metaObj, not its present value. When the function
            // made by CreateReserve later calls metaGet, it sees the meta assigned by AddGenType
            // rather than the null held at this point. Passing metaObj itself here would give
            // CreateReserve a null.
            var metaGet = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            // In this array, "__close" and "free" both map to closeFunc, so an explicit free from
            // Lua and a to-be-closed variable leaving scope take the same path, while "__gc" goes
            // to gcFunc. The last entry, default(LuaRegister), has a null name and function and
            // ends the list, as in the Lua C API convention for registration arrays.
            var funcs = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaGet) },
                new KeraLua.LuaRegister{ name = "isType", function = this.CreateIsType<Monster.Gameplay.Logic.Nodes.Smooth>() },
                new KeraLua.LuaRegister{ name = "Initialize", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    // The try covers the whole call, so a .NET exception does not unwind through
                    // the native Lua frame that invoked this delegate. On failure, HandleError
                    // receives the exception and the wrapper still returns 0.
                    try {
                        // Slot 1 is the receiver, resolved through api.CheckObj as a Smooth. Every
                        // wrapper in this file ignores the state pointer it is given and works
                        // through the lua and api members instead.
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Smooth>(lua, 1);
                        // lua.CheckNumber yields a double, and the cast narrows it to Single. For
                        // example, 0.1 becomes about 0.1000000015, and a value beyond about 3.4e38
                        // becomes infinity.
                        var in_speed = (Single)lua.CheckNumber(2);
                        // Acceleration is read from slot 3 and tolerance from slot 4, in the same
                        // order as Initialize's parameters. Because all three are plain numbers,
                        // swapping them on the Lua side passes silently.
                        var in_acceleration = (Single)lua.CheckNumber(3);
                        var in_tolerance = (Single)lua.CheckNumber(4);
                        // Initialize's return value is not pushed as a Lua result. It goes out
                        // only through the SetObj call below.
                        var ret = obj_0.Initialize(in_speed, in_acceleration, in_tolerance);
                        // Index 5 is the first slot after the receiver and the three numbers.
                        // Since the wrapper returns 0, this SetObj call is the only way the result
                        // leaves the wrapper. Adding a parameter to Initialize means moving this
                        // index one slot further.
                        api.SetObj(lua, 5, ret);
                        // Returning 0 tells Lua that no values were pushed as results.
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "ReceiveSignal", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Smooth>(lua, 1);
                        // The signal is resolved as the CircuitNode type, so any object that
                        // CheckObj accepts as a CircuitNode can be passed in slot 2.
                        var in_signal = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
                        obj_0.ReceiveSignal(in_signal);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Smooth>(lua, 1);
                        // Update takes only the receiver and gives nothing back to Lua. Its effect
                        // is whatever it changes inside the node.
                        obj_0.Update();
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        // create expects no instance in slot 1. api.CheckMeta resolves that slot
                        // to a meta plus an index, written to index_0.
                        var meta_0 = api.CheckMeta(lua, 1, out var index_0);
                        // The new object is stored into the meta at index_0, so construction and
                        // placement happen in one step and Lua receives no return value. In this
                        // table, values for a Smooth are passed only through Initialize.
                        meta_0.SetObj(index_0, new Monster.Gameplay.Logic.Nodes.Smooth());
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "__close", function = this.closeFunc },
                new KeraLua.LuaRegister{ name = "__gc", function = this.gcFunc },
                new KeraLua.LuaRegister{ name = "free", function = this.closeFunc },
                default(KeraLua.LuaRegister)
            };;
            // AddGenType receives the C# type, metaName and the finished array. From this
            // assignment on, metaGet returns this meta instead of null.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Smooth), metaName, funcs, 0);
            // The meta is published under shortName, which is a separate parameter from metaName.
            // Two builders given the same shortName would both write to one global.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the table for State nodes. It has the same shape as the Smooth builder, except
        /// that Initialize takes a single number.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_State(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            var metaGet = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            var funcs = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaGet) },
                new KeraLua.LuaRegister{ name = "isType", function = this.CreateIsType<Monster.Gameplay.Logic.Nodes.State>() },
                new KeraLua.LuaRegister{ name = "Initialize", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.State>(lua, 1);
                        // The state is narrowed from double to Single in the same way as Smooth's
                        // numbers.
                        var in_state = (Single)lua.CheckNumber(2);
                        var ret = obj_0.Initialize(in_state);
                        // Index 3 follows the receiver in slot 1 and the number in slot 2.
                        api.SetObj(lua, 3, ret);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "ReceiveSignal", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.State>(lua, 1);
                        var in_signal = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
                        obj_0.ReceiveSignal(in_signal);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.State>(lua, 1);
                        obj_0.Update();
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var meta_0 = api.CheckMeta(lua, 1, out var index_0);
                        meta_0.SetObj(index_0, new Monster.Gameplay.Logic.Nodes.State());
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "__close", function = this.closeFunc },
                new KeraLua.LuaRegister{ name = "__gc", function = this.gcFunc },
                new KeraLua.LuaRegister{ name = "free", function = this.closeFunc },
                default(KeraLua.LuaRegister)
            };;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.State), metaName, funcs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the table for Sum nodes. It has no Initialize entry, so from Lua a Sum can only
        /// be created, sent signals and updated.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Sum(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            var metaGet = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            var funcs = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaGet) },
                new KeraLua.LuaRegister{ name = "isType", function = this.CreateIsType<Monster.Gameplay.Logic.Nodes.Sum>() },
                new KeraLua.LuaRegister{ name = "ReceiveSignal", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Sum>(lua, 1);
                        // As in the other nodes, the incoming signal is resolved as the
                        // CircuitNode type.
                        var in_signal = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
                        obj_0.ReceiveSignal(in_signal);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Sum>(lua, 1);
                        obj_0.Update();
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var meta_0 = api.CheckMeta(lua, 1, out var index_0);
                        // The parameterless constructor is the only way this table offers to
                        // construct a Sum.
                        meta_0.SetObj(index_0, new Monster.Gameplay.Logic.Nodes.Sum());
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "__close", function = this.closeFunc },
                new KeraLua.LuaRegister{ name = "__gc", function = this.gcFunc },
                new KeraLua.LuaRegister{ name = "free", function = this.closeFunc },
                default(KeraLua.LuaRegister)
            };;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Sum), metaName, funcs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the table for Sweep nodes. Initialize takes object arguments instead of numbers,
        /// and a getter exposes the CameraSweep property.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Sweep(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            var metaGet = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            var funcs = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaGet) },
                new KeraLua.LuaRegister{ name = "isType", function = this.CreateIsType<Monster.Gameplay.Logic.Nodes.Sweep>() },
                new KeraLua.LuaRegister{ name = "Initialize", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Sweep>(lua, 1);
                        // Slot 2 must resolve as a GameSystem and slot 3 as a CameraSweep. If
                        // either CheckObj fails, the exception is caught below and Initialize is
                        // never called.
                        var in_game = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        var in_camera = api.CheckObj<Monster.Engine.CameraSweep>(lua, 3);
                        var ret = obj_0.Initialize(in_game, in_camera);
                        // Index 4 follows the receiver and the two object arguments.
                        api.SetObj(lua, 4, ret);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "ReceiveSignal", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Sweep>(lua, 1);
                        var in_signal = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
                        obj_0.ReceiveSignal(in_signal);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Sweep>(lua, 1);
                        obj_0.Update();
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var meta_0 = api.CheckMeta(lua, 1, out var index_0);
                        meta_0.SetObj(index_0, new Monster.Gameplay.Logic.Nodes.Sweep());
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "get_CameraSweep", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        // Getters follow the same pattern as methods. The receiver is in slot 1,
                        // and the value leaves through SetObj, here at slot 2.
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Sweep>(lua, 1);
                        // The table has no matching setter, so Lua can read CameraSweep but cannot
                        // assign it directly.
                        api.SetObj(lua, 2, obj_0.CameraSweep);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                    }) },
                new KeraLua.LuaRegister{ name = "__close", function = this.closeFunc },
                new KeraLua.LuaRegister{ name = "__gc", function = this.gcFunc },
                new KeraLua.LuaRegister{ name = "free", function = this.closeFunc },
                default(KeraLua.LuaRegister)
            };;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Sweep), metaName, funcs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the table for Switch nodes. Besides Initialize, it exposes SetState, which takes
        /// the same single number but returns nothing.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Switch(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            var metaGet = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            var funcs = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaGet) },
                new KeraLua.LuaRegister{ name = "isType", function = this.CreateIsType<Monster.Gameplay.Logic.Nodes.Switch>() },
                new KeraLua.LuaRegister{ name = "Initialize", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Switch>(lua, 1);
                        // The number is narrowed to Single in the same way as in SetState below.
                        // For example, 1.0000001 from Lua becomes 1.0000001192 as a float.
                        var in_state = (Single)lua.CheckNumber(2);
                        var ret = obj_0.Initialize(in_state);
                        // The result is written at index 3, while SetState below has no SetObj
                        // call at all.
                        api.SetObj(lua, 3, ret);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "SetState", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Switch>(lua, 1);
                        // SetState reads only slot 2 and ignores any slot 3 argument.
                        var in_state = (Single)lua.CheckNumber(2);
                        obj_0.SetState(in_state);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "ReceiveSignal", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Switch>(lua, 1);
                        var in_signal = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
                        obj_0.ReceiveSignal(in_signal);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Switch>(lua, 1);
                        obj_0.Update();
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var meta_0 = api.CheckMeta(lua, 1, out var index_0);
                        meta_0.SetObj(index_0, new Monster.Gameplay.Logic.Nodes.Switch());
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "__close", function = this.closeFunc },
                new KeraLua.LuaRegister{ name = "__gc", function = this.gcFunc },
                new KeraLua.LuaRegister{ name = "free", function = this.closeFunc },
                default(KeraLua.LuaRegister)
            };;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Switch), metaName, funcs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the table for Threshold nodes. It has no Initialize; instead, it has two
        /// constructor entries, create and create_0.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Threshold(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            var metaGet = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            var funcs = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaGet) },
                new KeraLua.LuaRegister{ name = "isType", function = this.CreateIsType<Monster.Gameplay.Logic.Nodes.Threshold>() },
                new KeraLua.LuaRegister{ name = "ReceiveSignal", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Threshold>(lua, 1);
                        var in_signal = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
                        obj_0.ReceiveSignal(in_signal);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Threshold>(lua, 1);
                        obj_0.Update();
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var meta_0 = api.CheckMeta(lua, 1, out var index_0);
                        // This entry uses the parameterless constructor.
                        meta_0.SetObj(index_0, new Monster.Gameplay.Logic.Nodes.Threshold());
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "create_0", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        // Lua has no overloading, so the constructor that takes a number gets the
                        // separate name create_0. The meta and index still come from slot 1.
                        var meta_0 = api.CheckMeta(lua, 1, out var index_0);
                        // The threshold's starting number is read from slot 2 and narrowed to
                        // Single before it reaches the constructor.
                        var in_state = (Single)lua.CheckNumber(2);
                        meta_0.SetObj(index_0, new Monster.Gameplay.Logic.Nodes.Threshold(in_state));
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "__close", function = this.closeFunc },
                new KeraLua.LuaRegister{ name = "__gc", function = this.gcFunc },
                new KeraLua.LuaRegister{ name = "free", function = this.closeFunc },
                default(KeraLua.LuaRegister)
            };;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Threshold), metaName, funcs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the table for WaitForEvent nodes. It mirrors Sweep, but the second Initialize
        /// argument has a different camera type.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_WaitForEvent(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            var metaGet = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            var funcs = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaGet) },
                new KeraLua.LuaRegister{ name = "isType", function = this.CreateIsType<Monster.Gameplay.Logic.Nodes.WaitForEvent>() },
                new KeraLua.LuaRegister{ name = "Initialize", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.WaitForEvent>(lua, 1);
                        var in_game = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        // Slot 3 is checked as a CameraSweepEvent, not the CameraSweep that
                        // Sweep's Initialize takes, so the two nodes are given different objects.
                        var in_camera = api.CheckObj<Monster.Engine.CameraSweepEvent>(lua, 3);
                        var ret = obj_0.Initialize(in_game, in_camera);
                        // Index 4 follows the receiver, the GameSystem and the event argument.
                        api.SetObj(lua, 4, ret);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "ReceiveSignal", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.WaitForEvent>(lua, 1);
                        var in_signal = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
                        obj_0.ReceiveSignal(in_signal);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.WaitForEvent>(lua, 1);
                        obj_0.Update();
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var meta_0 = api.CheckMeta(lua, 1, out var index_0);
                        meta_0.SetObj(index_0, new Monster.Gameplay.Logic.Nodes.WaitForEvent());
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "__close", function = this.closeFunc },
                new KeraLua.LuaRegister{ name = "__gc", function = this.gcFunc },
                new KeraLua.LuaRegister{ name = "free", function = this.closeFunc },
                default(KeraLua.LuaRegister)
            };;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.WaitForEvent), metaName, funcs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the table for Xor nodes: reserve, isType, ReceiveSignal, Update and a
        /// parameterless create, with no Initialize.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Xor(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            var metaGet = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            var funcs = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaGet) },
                new KeraLua.LuaRegister{ name = "isType", function = this.CreateIsType<Monster.Gameplay.Logic.Nodes.Xor>() },
                new KeraLua.LuaRegister{ name = "ReceiveSignal", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Xor>(lua, 1);
                        var in_signal = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
                        obj_0.ReceiveSignal(in_signal);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Xor>(lua, 1);
                        obj_0.Update();
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var meta_0 = api.CheckMeta(lua, 1, out var index_0);
                        // The parameterless constructor is the only way this table offers to
                        // construct an Xor.
                        meta_0.SetObj(index_0, new Monster.Gameplay.Logic.Nodes.Xor());
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                }) },
                new KeraLua.LuaRegister{ name = "__close", function = this.closeFunc },
                new KeraLua.LuaRegister{ name = "__gc", function = this.gcFunc },
                new KeraLua.LuaRegister{ name = "free", function = this.closeFunc },
                default(KeraLua.LuaRegister)
            };;
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Xor), metaName, funcs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the table for Compound. It has no create, Initialize, ReceiveSignal or Update
        /// entries, only the Input and Output getters plus reserve, isType and the close and
        /// collect handlers.
        /// </summary>
        private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Logic_Nodes_Compounds_Compound(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            var metaGet = new Func<Monster.Engine.LuaApi.LuaMeta>(() => { return metaObj; });
            var funcs = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metaGet) },
                new KeraLua.LuaRegister{ name = "isType", function = this.CreateIsType<Monster.Gameplay.Logic.Nodes.Compounds.Compound>() },
                new KeraLua.LuaRegister{ name = "get_Input", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Compounds.Compound>(lua, 1);
                        // Input is passed to SetObj at slot 2, following the getter pattern used
                        // for Sweep.
                        api.SetObj(lua, 2, obj_0.Input);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                    }) },
                new KeraLua.LuaRegister{ name = "get_Output", function = new KeraLua.LuaFunction((IntPtr state) =>  {
                    try {
                        var obj_0 = api.CheckObj<Monster.Gameplay.Logic.Nodes.Compounds.Compound>(lua, 1);
                        // Output goes out the same way through slot 2. The table has no setters,
                        // so Input and Output are read-only from Lua.
                        api.SetObj(lua, 2, obj_0.Output);
                        return 0;
                    } catch(Exception e) { HandleError(e); return 0; }
                    }) },
                new KeraLua.LuaRegister{ name = "__close", function = this.closeFunc },
                new KeraLua.LuaRegister{ name = "__gc", function = this.gcFunc },
                new KeraLua.LuaRegister{ name = "free", function = this.closeFunc },
                default(KeraLua.LuaRegister)
            };;
            // As in every builder in this file, metaObj becomes non-null only at this point, after
            // which the reserve function's metaGet sees it.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Logic.Nodes.Compounds.Compound), metaName, funcs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
