/*
 * Registers five engine types with the Lua runtime. For each type it builds a table of native
 * callbacks, passes it to api.AddGenType, and publishes the resulting meta object as a global
 * under the caller's short name. Every callback follows one shape: fetch the receiver from Lua
 * argument 1 through api.CheckObj, read any further arguments from slots 2 and 3, and pass any
 * .NET exception to HandleError so it stays inside the callback. The layout field getters hand
 * their value to api.SetObj at slot 2 instead of pushing it, while the configuration bindings push
 * booleans and report one result. The generators share no state; each keeps its own local meta
 * reference, which its reserve callback reads only when called.
 */
using System;
using Monster;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine.Input;
using static Monster.Engine.LuaApi;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {

        /// <summary>
        /// Builds the Lua binding for ImpersonationLayout. It exposes the per-frame methods
        /// ProcessControls and UpdateInFrame, a create constructor, and ten read-only field
        /// getters: the four directional moves, look, run, interact, offensive, defensive and
        /// endHuman. It stores the meta object as a global named shortName and also returns it to
        /// the caller.
        /// </summary>
        LuaMeta Generate_Monster_Engine_Input_ControlsLayouts_ImpersonationLayout(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Starts as null because the meta object exists only after AddGenType runs at the end
            // of the method, while the callback table has to be built before that.
            LuaMeta metaObj = null;
            // The local function captures the variable, not its current value, so when Lua later
            // calls reserve, CreateReserve sees the meta assigned after registration rather than
            // the null held while the table is built.
            LuaMeta metaObj_accessor() { return metaObj; }

            // Each entry maps a Lua-visible name to a native callback. Names prefixed get_ read
            // fields, and __close and __gc are the Lua metamethods for to-be-closed variables and
            // collection. free is bound to the same closeFunc as __close, so an explicit free and
            // a scope exit run one routine. The final default entry has a null name and function,
            // which marks the end of a register array in the Lua convention.
            KeraLua.LuaRegister[] reg_table = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObj_accessor)},
                new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>() },
                new KeraLua.LuaRegister() { name = "ProcessControls", function = new LuaFunction( (IntPtr) => {

                    // ProcessControls expects the layout at argument 1 and a PlayerControls at
                    // argument 2, the order produced by a Lua colon call such as
                    // layout:ProcessControls(controls).
                    try
                    {
                                        // The lambda's own parameter (named IntPtr) is ignored;
                                        // the state is reached through lua and the receiver
                                        // through api.CheckObj at slot 1.
                                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        objnet.ProcessControls(api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 2));
                    }
                    catch (Exception e)
                    {
                        // Catching here covers both the argument lookups and the call itself.
                        // Whatever HandleError does, the exception does not leave a callback that
                        // native Lua code invoked.
                        HandleError(e);
                    }
                    // Reports zero results to Lua because ProcessControls is void.
                    return 0;
                })},new KeraLua.LuaRegister() { name = "UpdateInFrame", function = new LuaFunction( (IntPtr) => {

                    // UpdateInFrame takes the same arguments as ProcessControls: the layout at 1
                    // and PlayerControls at 2. It returns nothing either.
                    try
                    {
                                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        objnet.UpdateInFrame(api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 2));
                    }
                    catch (Exception e)
                    {
                        // Same handling as ProcessControls: any failure goes to HandleError and
                        // the callback still returns zero results.
                        HandleError(e);
                    }
                    return 0;
                })},new KeraLua.LuaRegister()
                {
                    name = "create",
                    function = new LuaFunction((nint) => {
                    // create does not return a new userdata. Argument 1 must resolve through
                    // CheckMeta, which yields a meta object and an index, and the constructed
                    // layout is stored at that index.
                    try
                    {
                        // The out index chooses where SetObj places the instance, so a Lua caller
                        // builds into a holder obtained beforehand rather than receiving a pushed
                        // value.
                        var objnet = api.CheckMeta(lua, 1, out var index);
                                // C# evaluates the EngineSystem (slot 2) and KeyCombinationManager
                                // (slot 3) lookups before the constructor runs. If either lookup
                                // or the constructor throws, SetObj is never reached.
                                objnet.SetObj(index, new Monster.Engine.Input.ControlsLayouts.ImpersonationLayout(api.CheckObj<Monster.EngineSystem>(lua, 2), api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 3)));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        // Zero results: the new instance is reached through the holder passed at
                        // argument 1, not through a return value.
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_moveLeft",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // Getter pattern used by all ten layout fields: the receiver comes from
                        // slot 1 and the field value goes to api.SetObj with slot 2 as the
                        // destination.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        // Because the value is written through slot 2 instead of pushed, the
                        // caller supplies the receiving value as the second argument and the
                        // callback reports zero results.
                        api.SetObj(lua, 2, objnet.moveLeft);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_moveRight",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // moveRight follows the moveLeft pattern exactly, so the caller again
                        // passes the destination at slot 2.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.moveRight);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_moveUp",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // moveUp is read the same way. Each directional move is a separate field
                        // here, whereas MonsterLayout below exposes a single move.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.moveUp);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_moveDown",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // moveDown completes the four directional getters and uses the same slot-2
                        // destination.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.moveDown);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_look",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // look exists on both ImpersonationLayout and MonsterLayout, but each
                        // getter is registered only in its own type's table and checks for its own
                        // type.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.look);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_run",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // run has no MonsterLayout counterpart in this file; it appears only in
                        // the impersonation table.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.run);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_interact",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // interact is handed to SetObj unchanged, like every other layout field.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.interact);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_offensive",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // offensive and the defensive field that follows also appear in the
                        // MonsterLayout table, each bound to its own class.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.offensive);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_defensive",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // defensive uses the same receiver-at-1, destination-at-2 arrangement.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.defensive);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_endHuman",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // endHuman is the last impersonation field getter. The lifecycle entries
                        // come right after it in the table.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.ImpersonationLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.endHuman);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister() { name = "__close", function = closeFunc }, new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } , new KeraLua.LuaRegister() { name = "free", function = closeFunc }, new KeraLua.LuaRegister()
            };

            // AddGenType ties the table to the ImpersonationLayout type under metaName, and the
            // result becomes the object the reserve accessor returns from now on.
            metaObj = api.AddGenType(typeof(Monster.Engine.Input.ControlsLayouts.ImpersonationLayout), metaName, reg_table);
            // Publishing under shortName lets scripts reach create, isType and the getters through
            // that global.
            metaObj.SetGlobal(shortName);
            // The returned object is the same one stored in metaObj, so the caller and the reserve
            // callback share it.
            return metaObj;
        }

        /// <summary>
        /// Builds the binding for MonsterLayout, using the same structure as the impersonation
        /// generator. Its ten getters cover move, look, tentacle, grab, roar, offensive, defensive,
        /// interact, impersonation and switchMonster, with a single move field in place of four
        /// directional ones.
        /// </summary>
        LuaMeta Generate_Monster_Engine_Input_ControlsLayouts_MonsterLayout(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Null until AddGenType returns, for the same reason as in the impersonation
            // generator.
            LuaMeta metaObj = null;
            // Gives CreateReserve deferred access to the meta object that is assigned at the end
            // of this method.
            LuaMeta metaObj_accessor() { return metaObj; }

            // Holds the same entry kinds as the impersonation table: reserve, isType, two
            // per-frame methods, create, field getters, then the lifecycle entries and the empty
            // terminator.
            KeraLua.LuaRegister[] reg_table = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObj_accessor)},
                new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Input.ControlsLayouts.MonsterLayout>() },
                new KeraLua.LuaRegister() { name = "ProcessControls", function = new LuaFunction( (IntPtr) => {

                    try
                    {
                                        // The receiver must be a MonsterLayout. The PlayerControls
                                        // argument is read from slot 2.
                                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        objnet.ProcessControls(api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 2));
                    }
                    catch (Exception e)
                    {
                        // Exceptions from the lookup or from ProcessControls go to HandleError.
                        HandleError(e);
                    }
                    // ProcessControls is void, so no result is reported.
                    return 0;
                })},new KeraLua.LuaRegister() { name = "UpdateInFrame", function = new LuaFunction( (IntPtr) => {

                    try
                    {
                                        // UpdateInFrame uses the same argument order as
                                        // ProcessControls: the layout first, then the
                                        // PlayerControls.
                                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        objnet.UpdateInFrame(api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 2));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    // Returns zero results whether the call succeeded or HandleError ran.
                    return 0;
                })},new KeraLua.LuaRegister()
                {
                    name = "create",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // As in the impersonation create, the holder and its index come from
                        // argument 1 through CheckMeta.
                        var objnet = api.CheckMeta(lua, 1, out var index);
                                // The constructor takes the same pair as ImpersonationLayout:
                                // EngineSystem at slot 2 and KeyCombinationManager at slot 3.
                                objnet.SetObj(index, new Monster.Engine.Input.ControlsLayouts.MonsterLayout(api.CheckObj<Monster.EngineSystem>(lua, 2), api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 3)));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        // Zero results, because the instance is stored into the holder rather than
                        // pushed.
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_move",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // move is the single movement field of this layout. It is written to slot
                        // 2 like the impersonation getters.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.move);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_look",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // look is read from the MonsterLayout instance, and this getter checks for
                        // MonsterLayout, not ImpersonationLayout.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.look);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_tentacle",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // tentacle, grab and roar have no counterparts in the impersonation table.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.tentacle);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_grab",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // grab uses the same slot-2 destination.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.grab);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_roar",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // roar uses the same slot-2 destination.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.roar);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_offensive",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // offensive here reads MonsterLayout's own field, not the impersonation
                        // one.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.offensive);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_defensive",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // defensive is handed to SetObj in the same way.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.defensive);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_interact",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // interact is read from the MonsterLayout at slot 1.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.interact);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_impersonation",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // impersonation is passed to SetObj without conversion, like the other
                        // fields.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.impersonation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_switchMonster",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // switchMonster is the last MonsterLayout field getter before the
                        // lifecycle entries.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.MonsterLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.switchMonster);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister() { name = "__close", function = closeFunc }, new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } , new KeraLua.LuaRegister() { name = "free", function = closeFunc }, new KeraLua.LuaRegister()
            };

            // Registers the table for MonsterLayout under metaName. The reserve accessor resolves
            // to this object from here on.
            metaObj = api.AddGenType(typeof(Monster.Engine.Input.ControlsLayouts.MonsterLayout), metaName, reg_table);
            // The global is named by shortName, which the caller chooses independently of
            // metaName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Smallest of the five tables: only ProcessControls and UpdateInFrame plus reserve, isType
        /// and the lifecycle entries. With no create and no getters, scripts can call methods on
        /// instances they already hold but cannot build one through this meta.
        /// </summary>
        LuaMeta Generate_Monster_Engine_Input_ControlsLayouts_PlayerControlsLayout(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Assigned after AddGenType, and read lazily through the accessor below.
            LuaMeta metaObj = null;
            LuaMeta metaObj_accessor() { return metaObj; }

            // With only the two methods here, scripts cannot read any field of a
            // PlayerControlsLayout through this meta.
            KeraLua.LuaRegister[] reg_table = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObj_accessor)},
                new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Input.ControlsLayouts.PlayerControlsLayout>() },
                new KeraLua.LuaRegister() { name = "ProcessControls", function = new LuaFunction( (IntPtr) => {

                    try
                    {
                                        // The receiver must check as PlayerControlsLayout, and
                                        // argument 2 as PlayerControls.
                                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.PlayerControlsLayout>(lua, 1);
                        objnet.ProcessControls(api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 2));
                    }
                    catch (Exception e)
                    {
                        // Failures are passed to HandleError, as in the other generators.
                        HandleError(e);
                    }
                    return 0;
                })},new KeraLua.LuaRegister() { name = "UpdateInFrame", function = new LuaFunction( (IntPtr) => {

                    try
                    {
                                        // UpdateInFrame uses the same argument order as
                                        // ProcessControls above.
                                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.PlayerControlsLayout>(lua, 1);
                        objnet.UpdateInFrame(api.CheckObj<Monster.Engine.Input.PlayerControls>(lua, 2));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    // Zero results for this void call.
                    return 0;
                })},new KeraLua.LuaRegister() { name = "__close", function = closeFunc }, new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } , new KeraLua.LuaRegister() { name = "free", function = closeFunc }, new KeraLua.LuaRegister()
            };

            // Registers the table for PlayerControlsLayout under metaName and keeps the meta for
            // the reserve callback.
            metaObj = api.AddGenType(typeof(Monster.Engine.Input.ControlsLayouts.PlayerControlsLayout), metaName, reg_table);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the binding for UIControlsLayout. It has a one-argument create and ten read-only
        /// fields: uiExit, uiBack, the four ui directions, uiAction, mouseClick, altMouseClick and
        /// fullScreenToggle. Unlike the other layouts it has no ProcessControls or UpdateInFrame
        /// entry.
        /// </summary>
        LuaMeta Generate_Monster_Engine_Input_ControlsLayouts_UIControlsLayout(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Null until registration completes, so the reserve entry reads it through the
            // accessor.
            LuaMeta metaObj = null;
            LuaMeta metaObj_accessor() { return metaObj; }

            // Contains only create, getters and lifecycle entries besides reserve and isType.
            KeraLua.LuaRegister[] reg_table = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObj_accessor)},
                new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>() },
                new KeraLua.LuaRegister()
                {
                    name = "create",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // The holder and index come from argument 1, as with the other create
                        // entries.
                        var objnet = api.CheckMeta(lua, 1, out var index);
                                // Construction needs only a KeyCombinationManager, read from slot
                                // 2. No EngineSystem is taken, so the argument positions differ
                                // from the player layouts by one.
                                objnet.SetObj(index, new Monster.Engine.Input.ControlsLayouts.UIControlsLayout(api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 2)));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        // Zero results, because the instance lands in the holder at argument 1.
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_uiExit",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // uiExit follows the layout getter pattern: receiver at 1, destination at
                        // 2.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.uiExit);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_uiBack",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // uiBack is written to slot 2 in the same way.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.uiBack);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_uiUp",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // uiUp, uiDown, uiLeft and uiRight are four separate fields, each with its
                        // own getter.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.uiUp);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_uiDown",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // uiDown uses the same slot-2 destination.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.uiDown);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_uiLeft",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // uiLeft uses the same slot-2 destination.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.uiLeft);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_uiRight",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // uiRight is the last of the four direction getters.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.uiRight);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_uiAction",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // uiAction is passed to SetObj unchanged.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.uiAction);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_mouseClick",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // mouseClick and altMouseClick are separate fields with their own getters.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.mouseClick);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_altMouseClick",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // altMouseClick uses the same slot-2 destination.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.altMouseClick);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_fullScreenToggle",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // fullScreenToggle is the last UI field before the lifecycle entries.
                        var objnet = api.CheckObj<Monster.Engine.Input.ControlsLayouts.UIControlsLayout>(lua, 1);
                        api.SetObj(lua, 2, objnet.fullScreenToggle);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 0;
                    })
                },new KeraLua.LuaRegister() { name = "__close", function = closeFunc }, new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } , new KeraLua.LuaRegister() { name = "free", function = closeFunc }, new KeraLua.LuaRegister()
            };

            // Registers the table for UIControlsLayout under metaName.
            metaObj = api.AddGenType(typeof(Monster.Engine.Input.ControlsLayouts.UIControlsLayout), metaName, reg_table);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }

        /// <summary>
        /// Builds the binding for ConfigurationField. Scripts can parse a value from text, raise
        /// its event, restore defaults, apply or discard, read IsChanged and IsDefault, and read or
        /// write isDefaultValueSaved. There is no create entry. Unlike the layout getters, these
        /// callbacks push booleans directly and report one result.
        /// </summary>
        LuaMeta Generate_Monster_Engine_Configuration_ConfigurationField(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Assigned once AddGenType returns, and read by reserve through the accessor.
            LuaMeta metaObj = null;
            LuaMeta metaObj_accessor() { return metaObj; }

            // The boolean-returning entries here return 1 and the void ones return 0.
            KeraLua.LuaRegister[] reg_table = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(metaObj_accessor)},
                new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Configuration.ConfigurationField>() },
                new KeraLua.LuaRegister()
                {
                    name = "FromString",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // The receiver is checked as ConfigurationField at slot 1, and the text to
                        // parse is read from argument 2.
                        var objnet = api.CheckObj<Monster.Engine.Configuration.ConfigurationField>(lua, 1);
                                // CheckString follows luaL_checklstring, so a Lua number at slot 2
                                // is converted to its string form and other types are rejected.
                                var val0 = lua.CheckString(2);
                                // FromString's bool result is pushed onto the Lua stack as-is.
                                var outObj0 = objnet.FromString(val0);
                                lua.PushBoolean(outObj0);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        // Reports one result to the Lua caller: the boolean pushed above.
                        return 1;
                    })
                },new KeraLua.LuaRegister() { name = "RaiseEvent", function = new LuaFunction( (IntPtr) => {

                    try
                    {
                        // RaiseEvent, RestoreDefaults, Apply and Discard take only the field at
                        // slot 1 and return nothing, so each one is a single chained call.
                        api.CheckObj<Monster.Engine.Configuration.ConfigurationField>(lua, 1).RaiseEvent();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                })},new KeraLua.LuaRegister() { name = "RestoreDefaults", function = new LuaFunction( (IntPtr) => {

                    try
                    {
                        // RestoreDefaults follows the same single-receiver, zero-result form.
                        api.CheckObj<Monster.Engine.Configuration.ConfigurationField>(lua, 1).RestoreDefaults();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                })},new KeraLua.LuaRegister() { name = "Apply", function = new LuaFunction( (IntPtr) => {

                    try
                    {
                        // Apply follows the same single-receiver, zero-result form.
                        api.CheckObj<Monster.Engine.Configuration.ConfigurationField>(lua, 1).Apply();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                })},new KeraLua.LuaRegister() { name = "Discard", function = new LuaFunction( (IntPtr) => {

                    try
                    {
                        // Discard follows the same single-receiver, zero-result form.
                        api.CheckObj<Monster.Engine.Configuration.ConfigurationField>(lua, 1).Discard();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                })},new KeraLua.LuaRegister()
                {
                    name = "get_IsChanged",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // IsChanged is pushed directly as a Lua boolean rather than through
                        // SetObj, so no destination argument is needed.
                        var objnet = api.CheckObj<Monster.Engine.Configuration.ConfigurationField>(lua, 1);
                                lua.PushBoolean(objnet.IsChanged);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        // One result: the IsChanged boolean.
                        return 1;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_IsDefault",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // IsDefault is read and pushed in the same way as IsChanged.
                        var objnet = api.CheckObj<Monster.Engine.Configuration.ConfigurationField>(lua, 1);
                                lua.PushBoolean(objnet.IsDefault);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        return 1;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "set_isDefaultValueSaved",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // This is the only setter in the file. Every other field entry reads.
                        var objnet = api.CheckObj<Monster.Engine.Configuration.ConfigurationField>(lua, 1);
                                // ToBoolean applies Lua truthiness: nil and false give false, and
                                // any other value gives true. For example,
                                // f:set_isDefaultValueSaved(0) stores true, and omitting argument
                                // 2 stores false.
                                objnet.isDefaultValueSaved = lua.ToBoolean(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        // The setter reports no results.
                        return 0;
                    })
                },new KeraLua.LuaRegister()
                {
                    name = "get_isDefaultValueSaved",
                    function = new LuaFunction((nint) => {
                    try
                    {
                        // Reads back the same field that set_isDefaultValueSaved writes.
                        var objnet = api.CheckObj<Monster.Engine.Configuration.ConfigurationField>(lua, 1);
                                lua.PushBoolean(objnet.isDefaultValueSaved);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                        // One result: the flag as a Lua boolean.
                        return 1;
                    })
                },new KeraLua.LuaRegister() { name = "__close", function = closeFunc }, new KeraLua.LuaRegister() { name = "__gc", function = gcFunc } , new KeraLua.LuaRegister() { name = "free", function = closeFunc }, new KeraLua.LuaRegister()
            };

            // Registers the table for ConfigurationField. Its lifecycle entries (__close, __gc and
            // free) match those of the layout types.
            metaObj = api.AddGenType(typeof(Monster.Engine.Configuration.ConfigurationField), metaName, reg_table);
            // Exposed under shortName like the other four types.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
