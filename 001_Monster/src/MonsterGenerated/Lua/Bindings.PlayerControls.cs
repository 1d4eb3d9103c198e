/*
 * Exposes five engine input types to Lua (PlayerControls, VibrationCurves, VibrationSetting,
 * VibrationSweep and ControlsLayout), each through a Generate_ method. Each method fills a
 * LuaRegister array with named callbacks, hands it to api.AddGenType with the CLR type and
 * metaName, publishes the result as a Lua global under shortName, and returns the metatable
 * handle. Each inline callback reads its arguments from fixed Lua stack positions through the
 * shared lua and api members and calls straight into the engine object. Every one of them catches
 * any exception and passes it to HandleError. Object and vector results are written into a stack
 * slot the caller supplies, while booleans and integers are pushed and counted in the return
 * value.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua;

internal unsafe partial class Bindings {

    /// <summary>
    /// Builds the PlayerControls table. It has a reserve/create pair for construction, an isType
    /// check, one wrapper per exposed method, and get_/set_ entries for properties and fields. The
    /// __close, __gc and free entries all point at shared functions, and free reuses closeFunc. An
    /// explicit free from a script therefore runs the same code as leaving a to-be-closed scope.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_Input_PlayerControls(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null) {
        // Starts as null and is assigned only after AddGenType returns. Nothing created while the
        // register array is being built can read the finished metatable directly.
        LuaApi.LuaMeta? metaObj = null;
        // The lambda captures the variable, not its current value. CreateReserve therefore gets a
        // getter that yields the finished metatable once the assignment further down has run.
        // Passing metaObj itself at this point would pass null.
        Func<LuaApi.LuaMeta?> metaGetter = () => metaObj;
        // Follows the luaL_Reg convention: the list ends with a default LuaRegister whose name and
        // function are unset, marking the end of the entries.
        LuaRegister[] regs = new LuaRegister[] {
            new LuaRegister {
                // The reserve entry is built by CreateReserve from metaGetter. The create entry
                // below gets an index back from api.CheckMeta and stores the new object under that
                // index.
                name = "reserve",
                function = CreateReserve(metaGetter)
            },
            new LuaRegister {
                name = "isType",
                function = CreateIsType<Monster.Engine.Input.PlayerControls>()
            },
            new LuaRegister {
                name = "RemoveListeners",
                function = (state) => {
                    // A failure in argument checking or in the engine call is caught here and
                    // passed to HandleError, so the exception does not leave the callback into the
                    // Lua runtime that invoked it. Execution then falls through to the return
                    // statement.
                    try {
                        // Slot 1 holds the receiver. Every method wrapper and accessor in this
                        // table resolves it through api.CheckObj as a PlayerControls before doing
                        // anything else; only create does it differently.
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        obj.RemoveListeners();
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    // Returning 0 tells Lua that the callback pushed no values.
                    return 0;
                }
            },
            new LuaRegister {
                name = "SwitchToVariant",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        // The integer in slot 2 is cast straight to ControlsVariant. A C# enum
                        // cast does not check that the number names a defined member, so, for
                        // example, 7 converts even if the enum has fewer members. A non-integer
                        // argument is left to CheckInteger to reject.
                        var arg1 = (Monster.Engine.Input.ControlsVariant)lua.CheckInteger(2);
                        obj.SwitchToVariant(arg1);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "Poll",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        obj.Poll();
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "Update",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        // Update and UpdateInFrame are separate entries that reach different C#
                        // methods. This binding imposes no order between them or relative to Poll,
                        // so any per-frame sequence is up to the script.
                        obj.Update();
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "UpdateInFrame",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        obj.UpdateInFrame();
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "Reset",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        obj.Reset();
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "DrawDebug",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        // The second argument is resolved as a BatchManager with the same typed
                        // lookup used for the receiver, and is passed on unchanged. Nothing is
                        // returned to Lua.
                        var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        obj.DrawDebug(arg1);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "create",
                function = (state) => {
                    try {
                        // Here slot 1 is not an instance; it is checked with api.CheckMeta. That
                        // call returns an object whose SetObj stores into the index it reports
                        // through reserveIdx.
                        var self = api.CheckMeta(lua, 1, out var reserveIdx);
                        // Constructor arguments follow slot 1: the EngineSystem is in slot 2 and
                        // the GameInput in slot 3. Each is checked by type through CheckObj before
                        // the constructor runs.
                        var arg1 = api.CheckObj<Monster.EngineSystem>(lua, 2);
                        var arg2 = api.CheckObj<Monster.Engine.Input.GameInput>(lua, 3);
                        // The new PlayerControls is stored at the reserved index instead of being
                        // pushed, which is why create returns 0.
                        self.SetObj(reserveIdx, new Monster.Engine.Input.PlayerControls(arg1, arg2));
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_Player",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        // Player is an object, so it is not pushed. It goes to api.SetObj with
                        // slot 2 as the target, meaning the caller has to supply that slot. The
                        // value travels through the slot, and the callback reports 0 results.
                        var res = obj.Player;
                        api.SetObj(lua, 2, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_CurrentVariant",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        var res = obj.CurrentVariant;
                        // CurrentVariant is pushed as its integer value, the same form
                        // SwitchToVariant accepts, so a value read here can be passed back there
                        // unchanged. The return of 1 reports this single pushed value.
                        lua.PushInteger((int)res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "get_monster",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        // Delivered the same way as Player: written into slot 2 through
                        // api.SetObj, with no value pushed.
                        var res = obj.monster;
                        api.SetObj(lua, 2, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_human",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        // Uses the same slot-2 delivery as the other object getters in this table.
                        var res = obj.human;
                        api.SetObj(lua, 2, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "set_isActive",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        // lua.ToBoolean follows Lua truthiness rather than requiring a boolean.
                        // Only nil and false give false, so passing 0 sets isActive to true, while
                        // leaving the argument out sets it to false.
                        obj.isActive = lua.ToBoolean(2);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_isActive",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        var res = obj.isActive;
                        // The field is pushed as a Lua boolean and counted by the return of 1.
                        // Unlike the object getters, it needs no slot from the caller.
                        lua.PushBoolean(res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "set_isActiveWithoutAiming",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        // Uses the same truthiness rule as set_isActive: any value other than nil
                        // or false turns the flag on.
                        obj.isActiveWithoutAiming = lua.ToBoolean(2);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_isActiveWithoutAiming",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        var res = obj.isActiveWithoutAiming;
                        lua.PushBoolean(res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "set_blockNonMenuKeys",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        // Any value other than nil or false sets blockNonMenuKeys, so a numeric 0
                        // from a script still blocks the keys.
                        obj.blockNonMenuKeys = lua.ToBoolean(2);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_blockNonMenuKeys",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 1);
                        var res = obj.blockNonMenuKeys;
                        lua.PushBoolean(res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc
            },
            new LuaRegister {
                name = "free",
                function = closeFunc
            },
            new LuaRegister()
        };
        // Registration happens only after the whole array exists. From this assignment on, metaObj
        // is no longer null, so the metaGetter held by reserve returns this result.
        metaObj = api.AddGenType(typeof(Monster.Engine.Input.PlayerControls), metaName, regs);
        // Publishes the table as a Lua global under shortName. metaName was the key used at
        // registration and is passed separately, so the two names need not match.
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// Builds a table of read-only accessors for the static members of VibrationCurves. It has no
    /// reserve, create, isType, __gc, __close or free entry, so scripts can only read the listed
    /// values, not construct or release an instance through it.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_Input_VibrationCurves(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null) {
        LuaApi.LuaMeta? metaObj = null;
        // No metaGetter is created because no entry needs the finished metatable; metaObj is only
        // assigned and returned.
        LuaRegister[] regs = new LuaRegister[] {
            new LuaRegister {
                name = "get_grab",
                function = (state) => {
                    try {
                        // This is a static read with no receiver, so the result goes to slot 1,
                        // not to slot 2 as in the instance getters.
                        var res = Monster.Engine.Input.VibrationCurves.grab;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_cobweb",
                function = (state) => {
                    try {
                        // The lambda reads the static member on every call, so a script sees
                        // whatever cobweb holds at that moment, not a value captured at
                        // registration.
                        var res = Monster.Engine.Input.VibrationCurves.cobweb;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_cobwebCapture",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.cobwebCapture;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_wiggling",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.wiggling;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_eating",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.eating;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_decapitation",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.decapitation;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_lightBending",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.lightBending;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_lightBendingOff",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.lightBendingOff;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_spikeArmor",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.spikeArmor;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_spikeArmorOff",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.spikeArmorOff;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_spikeArmorImpale",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.spikeArmorImpale;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_keratosis",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.keratosis;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_keratosisOff",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.keratosisOff;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_hurt",
                function = (state) => {
                    try {
                        // Follows the same static pattern as every other entry in this table: read
                        // the member and write it into slot 1.
                        var res = Monster.Engine.Input.VibrationCurves.hurt;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_dash",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.dash;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_dashNoTarget",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.dashNoTarget;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_tentacleVortex",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.tentacleVortex;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_tentacleVortexReturn",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.tentacleVortexReturn;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_explosion",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.explosion;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_upgrade",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.upgrade;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_impersonationLaunch",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.impersonationLaunch;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_impersonation",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.impersonation;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_shoot",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.shoot;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_taserShoot",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.taserShoot;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_flamethrowerShoot",
                function = (state) => {
                    try {
                        var res = Monster.Engine.Input.VibrationCurves.flamethrowerShoot;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_test",
                function = (state) => {
                    try {
                        // get_test is bound exactly like the other curves; nothing in this binding
                        // treats it differently.
                        var res = Monster.Engine.Input.VibrationCurves.test;
                        api.SetObj(lua, 1, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister()
        };
        // The CLR type passed here is VibrationCurves, although this table offers no way to create
        // an instance of it.
        metaObj = api.AddGenType(typeof(Monster.Engine.Input.VibrationCurves), metaName, regs);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// Builds the VibrationSetting table, which offers construction and read-only accessors. There
    /// are no set_ entries, so once create has run, a script cannot change the values through this
    /// table.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_Input_VibrationSetting(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null) {
        LuaApi.LuaMeta? metaObj = null;
        // Deferred getter for reserve, as in the PlayerControls table; it yields null until
        // AddGenType has returned below.
        Func<LuaApi.LuaMeta?> metaGetter = () => metaObj;
        LuaRegister[] regs = new LuaRegister[] {
            new LuaRegister {
                name = "reserve",
                function = CreateReserve(metaGetter)
            },
            new LuaRegister {
                name = "isType",
                function = CreateIsType<Monster.Engine.Input.VibrationSetting>()
            },
            new LuaRegister {
                name = "create",
                function = (state) => {
                    try {
                        // Uses the same reserve-then-store construction as PlayerControls. Slot 1
                        // carries the reservation, and the seven constructor arguments occupy
                        // slots 2 to 8.
                        var self = api.CheckMeta(lua, 1, out var reserveIdx);
                        // CheckInteger returns a 64-bit Lua integer, which is narrowed to int
                        // before being passed to the constructor.
                        var arg1 = (int)lua.CheckInteger(2);
                        // api.CheckVal yields a pointer to the value stored for slot 3.
                        // Dereferencing it as a Vector3 copies the struct into arg2, so later
                        // changes to the Lua-side value do not reach what the constructor
                        // received. The class is declared unsafe to allow these pointer reads.
                        var arg2 = *(Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 3);
                        var arg3 = *(Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 4);
                        // Slots 5 and 6 are read as Vector2 values of two floats each, copied by
                        // the same pointer dereference as the Vector3 arguments.
                        var arg4 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
                        var arg5 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6);
                        // Slots 7 and 8 use Lua truthiness, so a missing trailing argument gives
                        // false rather than an error.
                        var arg6 = lua.ToBoolean(7);
                        var arg7 = lua.ToBoolean(8);
                        self.SetObj(reserveIdx, new Monster.Engine.Input.VibrationSetting(arg1, arg2, arg3, arg4, arg5, arg6, arg7));
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_overtakeSamePriority",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSetting>(lua, 1);
                        // overtakeSamePriority and lerp are each pushed as a Lua boolean and
                        // counted as one result.
                        var res = obj.overtakeSamePriority;
                        lua.PushBoolean(res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "get_lerp",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSetting>(lua, 1);
                        var res = obj.lerp;
                        lua.PushBoolean(res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "get_priority",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSetting>(lua, 1);
                        var res = obj.priority;
                        // priority goes out as a Lua integer through an int cast, and the return
                        // of 1 reports it.
                        lua.PushInteger((int)res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "get_hiFreqCurve",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSetting>(lua, 1);
                        // Vector results are written by pointer into the value held in slot 2. The
                        // caller passes a Vector3 holder there and reads the copy back from it.
                        // Nothing is pushed, hence the return of 0.
                        var res = obj.hiFreqCurve;
                        *(Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 2) = res;
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_lowFreqCurve",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSetting>(lua, 1);
                        // Uses the same pointer write as hiFreqCurve, so slot 2 again has to
                        // resolve to Vector3-sized storage.
                        var res = obj.lowFreqCurve;
                        *(Microsoft.Xna.Framework.Vector3*)api.CheckVal(lua, 2) = res;
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_hiFreqTiming",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSetting>(lua, 1);
                        // Works like the curve getters but writes a Vector2, so slot 2 has to hold
                        // a Vector2 holder, not a Vector3 one.
                        var res = obj.hiFreqTiming;
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = res;
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_lowFreqTiming",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSetting>(lua, 1);
                        var res = obj.lowFreqTiming;
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = res;
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc
            },
            new LuaRegister {
                name = "free",
                function = closeFunc
            },
            new LuaRegister()
        };
        // Registered with __close, __gc and free, so instances made by create share the lifetime
        // hooks of the other instance types.
        metaObj = api.AddGenType(typeof(Monster.Engine.Input.VibrationSetting), metaName, regs);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// Builds the VibrationSweep table: construction from an EngineSystem, wrappers for Play,
    /// Update and DrawDebug, a read-only IsActive flag, and a gamepad index that can be read and
    /// written.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_Input_VibrationSweep(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null) {
        LuaApi.LuaMeta? metaObj = null;
        // Same deferred getter as in the other instance tables; reserve reads metaObj only after
        // registration.
        Func<LuaApi.LuaMeta?> metaGetter = () => metaObj;
        LuaRegister[] regs = new LuaRegister[] {
            new LuaRegister {
                name = "reserve",
                function = CreateReserve(metaGetter)
            },
            new LuaRegister {
                name = "isType",
                function = CreateIsType<Monster.Engine.Input.VibrationSweep>()
            },
            new LuaRegister {
                name = "Play",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSweep>(lua, 1);
                        // Play takes an int from slot 2, a VibrationSetting object from slot 3 and
                        // three numbers from slots 4 to 6. CheckNumber returns a double that is
                        // narrowed to float. For example, 0.1 arrives as the nearest float, about
                        // 0.100000001.
                        var arg1 = (int)lua.CheckInteger(2);
                        var arg2 = api.CheckObj<Monster.Engine.Input.VibrationSetting>(lua, 3);
                        var arg3 = (float)lua.CheckNumber(4);
                        var arg4 = (float)lua.CheckNumber(5);
                        var arg5 = (float)lua.CheckNumber(6);
                        obj.Play(arg1, arg2, (float)arg3, (float)arg4, (float)arg5);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "Update",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSweep>(lua, 1);
                        // Update is exposed on its own. Nothing in this binding calls it after
                        // Play, so the script drives the sweep step by step.
                        obj.Update();
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "DrawDebug",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSweep>(lua, 1);
                        var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                        obj.DrawDebug(arg1);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "create",
                function = (state) => {
                    try {
                        var self = api.CheckMeta(lua, 1, out var reserveIdx);
                        var arg1 = api.CheckObj<Monster.EngineSystem>(lua, 2);
                        // The sweep is built from the EngineSystem in slot 2 alone and stored at
                        // the reserved index, not pushed.
                        self.SetObj(reserveIdx, new Monster.Engine.Input.VibrationSweep(arg1));
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_IsActive",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSweep>(lua, 1);
                        // IsActive can only be read here; the table has no set_IsActive entry.
                        var res = obj.IsActive;
                        lua.PushBoolean(res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "set_gamepad",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSweep>(lua, 1);
                        // gamepad is narrowed from the Lua integer to int before assignment.
                        // Rejecting a non-integer is left to CheckInteger, and this binding does
                        // not check the number against any range.
                        obj.gamepad = (int)lua.CheckInteger(2);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_gamepad",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.VibrationSweep>(lua, 1);
                        var res = obj.gamepad;
                        // Pushes the stored index back, so a value written through set_gamepad
                        // reads back unchanged if it fit in an int.
                        lua.PushInteger((int)res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc
            },
            new LuaRegister {
                name = "free",
                function = closeFunc
            },
            new LuaRegister()
        };
        metaObj = api.AddGenType(typeof(Monster.Engine.Input.VibrationSweep), metaName, regs);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// Builds the ControlsLayout table: wrappers for Rebuild, BuildCodeToStringCache,
    /// GetCodeToGlyphedString and RemoveListeners, plus read access to Scheme and MustRebuild.
    /// </summary>
    LuaApi.LuaMeta Generate_Monster_Engine_Input_ControlsLayouts_ControlsLayout(string metaName, string shortName, LuaApi.LuaMeta? genMeta = null, LuaApi.LuaMeta? elementMeta = null, LuaApi.LuaMeta? elementArrMeta = null) {
        LuaApi.LuaMeta? metaObj = null;
        // Deferred getter for reserve; it returns null until metaObj is assigned after AddGenType.
        Func<LuaApi.LuaMeta?> metaGetter = () => metaObj;
        LuaRegister[] regs = new LuaRegister[] {
            new LuaRegister {
                name = "reserve",
                function = CreateReserve(metaGetter)
            },
            new LuaRegister {
                name = "isType",
                function = CreateIsType<Monster.Engine.Input.ControlsLayouts.ControlsLayout>()
            },
            new LuaRegister {
                name = "Rebuild",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ControlsLayout>(lua, 1);
                        // Rebuild and BuildCodeToStringCache are separate entries, and this
                        // binding imposes no order between them. get_MustRebuild lets a script
                        // read the flag before deciding to call Rebuild.
                        obj.Rebuild();
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "BuildCodeToStringCache",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ControlsLayout>(lua, 1);
                        obj.BuildCodeToStringCache();
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "GetCodeToGlyphedString",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ControlsLayout>(lua, 1);
                        // CheckString reads slot 2 as a string. The GlyphedString in slot 3 and
                        // the truthiness-based flag in slot 4 are passed on unchanged.
                        var arg1 = lua.CheckString(2);
                        var arg2 = api.CheckObj<Monster.Graphics.GlyphedString>(lua, 3);
                        var arg3 = lua.ToBoolean(4);
                        // Nothing from this call is pushed and the callback returns 0. Lua gets no
                        // return value, and anything the call produces can be seen only through
                        // objects it changes, such as the GlyphedString it was given.
                        obj.GetCodeToGlyphedString(arg1, arg2, arg3);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "RemoveListeners",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ControlsLayout>(lua, 1);
                        // Calls RemoveListeners on the layout; like the PlayerControls wrapper of
                        // the same name, it takes no arguments beyond the receiver.
                        obj.RemoveListeners();
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_Scheme",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ControlsLayout>(lua, 1);
                        var res = obj.Scheme;
                        // Scheme is an object, so it is written into the caller's slot 2 instead
                        // of being pushed.
                        api.SetObj(lua, 2, res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 0;
                }
            },
            new LuaRegister {
                name = "get_MustRebuild",
                function = (state) => {
                    try {
                        var obj = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ControlsLayout>(lua, 1);
                        // MustRebuild is pushed as one boolean result.
                        var res = obj.MustRebuild;
                        lua.PushBoolean(res);
                    }
                    catch (Exception err) {
                        HandleError(err);
                    }
                    return 1;
                }
            },
            new LuaRegister {
                name = "__close",
                function = closeFunc
            },
            new LuaRegister {
                name = "__gc",
                function = gcFunc
            },
            new LuaRegister {
                name = "free",
                function = closeFunc
            },
            new LuaRegister()
        };
        // Registers ControlsLayout with the same reserve, create and lifetime entries as the other
        // instance types, then publishes it under shortName.
        metaObj = api.AddGenType(typeof(Monster.Engine.Input.ControlsLayouts.ControlsLayout), metaName, regs);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
}
