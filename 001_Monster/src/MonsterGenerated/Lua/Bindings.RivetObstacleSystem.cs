/*
 * Registers five class types and two enum types with a Lua state. For each one it builds an array
 * of named native callbacks, gives it to api.AddGenType, and publishes the resulting meta object
 * as a global under shortName. Instance callbacks read their receiver from stack slot 1 with
 * api.CheckObj and their arguments from the slots after it, call the matching C# member, and pass
 * any exception to HandleError. Method results and property values go to api.SetObj at the slot
 * after the last argument rather than being pushed, so those callbacks report zero Lua results;
 * only the enum constant getters push a value. Each of the three system types has an Add entry for
 * its element type, plus load, update and draw entries; the two element types also have
 * per-instance Initialize and CreateParentObjectSystem entries.
 */
using KeraLua;
using System;
using Monster.Engine;
using Monster.Scene;
using INT_PTR = System.IntPtr;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// Builds the callback list for RivetObstacleSystem and registers it under metaName. The
        /// meta object is also published as a global named shortName, so scripts can use either
        /// name. Returns the registered meta so the caller can keep it or pass it on.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_RivetObstacleSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
        {
            // Declared before the array and assigned only after AddGenType returns. The reserve
            // entry's lambda captures this variable rather than its current null value, so calling
            // reserve later sees the registered meta.
            LuaApi.LuaMeta metaObj = null;
            // Each entry pairs the name a script calls with a LuaFunction. The trailing default
            // LuaRegister has a null name and marks the end of the list, so any new entry must go
            // before it.
            LuaRegister[] menuFuncs = {
                new LuaRegister
                {
                    // Passes a delegate instead of metaObj itself because metaObj is still null
                    // while this array is being built; the helper reads it only when the callback
                    // runs.
                    name = "reserve",
                    function = CreateReserve(() => metaObj),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.RivetObstacleSystem>(),
                },
                new LuaRegister
                {
                    name = "Add",
                    function = new LuaFunction((INT_PTR state) => {
                        // Stack layout: slot 1 is the system and slot 2 the obstacle to add. If
                        // either CheckObj throws, control jumps to the catch block and Add is
                        // never called.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.RivetObstacleSystem>(lua, 1);
                            var obj = api.CheckObj<Monster.Gameplay.Objects.RivetObstacle>(lua, 2);
                            self.Add(obj);
                        } catch(Exception e) {
                            // The exception is handed off here instead of propagating out of the
                            // native callback. Unless HandleError itself leaves, execution
                            // continues to the return below.
                            HandleError(e);
                        }
                        // Zero tells Lua that no values are returned; Add is called only for its
                        // side effect on the system.
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "InitializeForLoad",
                    function = new LuaFunction((INT_PTR state) => {
                        // Slot 2 must hold a GameSystem. It is passed through unchanged as the
                        // mode argument of InitializeForLoad.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.RivetObstacleSystem>(lua, 1);
                            var mode = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            self.InitializeForLoad(mode);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Update",
                    function = new LuaFunction((INT_PTR state) => {
                        // Only slot 1 is read, so any extra arguments a script passes are ignored.
                        try {
                            var self = (api.CheckObj<Monster.Gameplay.Objects.RivetObstacleSystem>(lua, 1));
                            self.Update();
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "DrawBackground1",
                    function = new LuaFunction((INT_PTR state) => {
                        // The BatchManager in slot 2 is handed directly to DrawBackground1; this
                        // callback does no drawing of its own.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.RivetObstacleSystem>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.DrawBackground1(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "DrawForeground1",
                    function = new LuaFunction((INT_PTR state) => {
                        // Same shape as DrawBackground1: self in slot 1, batch in slot 2, nothing
                        // returned to Lua.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.RivetObstacleSystem>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.DrawForeground1(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "create",
                    function = new LuaFunction((INT_PTR state) => {
                        // Slot 1 is checked by api.CheckMeta, which also supplies retMeta. A new
                        // RivetObstacleSystem built with its parameterless constructor is then
                        // handed to that meta's SetObj under retMeta. No value is pushed, so the
                        // function reports zero results.
                        try {
                            int retMeta;
                            api.CheckMeta(lua, 1, out retMeta).SetObj(retMeta, new Monster.Gameplay.Objects.RivetObstacleSystem());
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // This assignment is what the reserve closure from the top of the method will read.
            // Reordering it after code that calls reserve would leave that callback with null.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.RivetObstacleSystem), metaName, menuFuncs);
            // The global name can differ from metaName, so scripts may reach the same meta object
            // under both names.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers RivetObstacle, the element type that the system above takes through its Add
        /// entry. Besides lifecycle and draw callbacks, it exposes CreateParentObjectSystem and
        /// Initialize, which both hand a result back through a stack slot.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_RivetObstacle(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] menuFuncs = {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(() => metaObj),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.RivetObstacle>(),
                },
                new LuaRegister
                {
                    name = "CreateParentObjectSystem",
                    function = new LuaFunction((INT_PTR state) => {
                        // Layout: slot 1 obstacle, slot 2 GameSystem, slot 3 integer callback id,
                        // and slot 4 receives the result.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.RivetObstacle>(lua, 1);
                            var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // CheckInteger yields a 64-bit Lua integer, and the cast keeps its low
                            // 32 bits in C#'s default unchecked context. For example, -1 becomes
                            // 4294967295 and 4294967296 becomes 0.
                            var callbackId = (uint) lua.CheckInteger(3);
                            var retVal = self.CreateParentObjectSystem(system, callbackId);
                            // The return value is given to api.SetObj at index 4, the slot after
                            // the three inputs, instead of being pushed. The callback still
                            // reports zero results.
                            api.SetObj(lua, 4, retVal);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "InitializeForLoad",
                    function = new LuaFunction((INT_PTR state) => {
                        // Identical in shape to the system's InitializeForLoad: self in slot 1,
                        // GameSystem in slot 2.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.RivetObstacle>(lua, 1);
                            var mode = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            self.InitializeForLoad(mode);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Initialize",
                    function = new LuaFunction((INT_PTR state) => {
                        // Layout: slot 1 obstacle, slot 2 GameSystem, slot 3 a Vector2 value, slot
                        // 4 the integer sequenceId, and slot 5 receives the result.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.RivetObstacle>(lua, 1);
                            var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // An unsafe block is needed because the Vector2 argument arrives as a
                            // raw pointer from api.CheckVal.
                            unsafe {
                                // CheckVal's result is treated as the address of a Vector2. It is
                                // dereferenced only in the Initialize call below, so that memory
                                // must stay valid at least until then.
                                var ptr_position = (Vector2*) api.CheckVal(lua, 3);
                                // The (int) cast keeps the low 32 bits of the Lua integer in the
                                // default unchecked context. For example, 4294967297 becomes 1 and
                                // 2147483648 becomes -2147483648.
                                var sequenceId = (int) lua.CheckInteger(4);
                                // The pointer is dereferenced here, so Initialize receives the
                                // Vector2 stored in slot 3.
                                var retVal = self.Initialize(system, *ptr_position, sequenceId);
                                // Slot 5 sits one past the four inputs and receives Initialize's
                                // result through api.SetObj.
                                api.SetObj(lua, 5, retVal);
                            }
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Update",
                    function = new LuaFunction((INT_PTR state) => {
                        // No arguments beyond the receiver; the obstacle updates itself.
                        try {
                            var self = (api.CheckObj<Monster.Gameplay.Objects.RivetObstacle>(lua, 1));
                            self.Update();
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Draw",
                    function = new LuaFunction((INT_PTR state) => {
                        // The obstacle's own draw entry. It is named Draw, while the system's draw
                        // entries are DrawBackground1 and DrawForeground1.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.RivetObstacle>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.Draw(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "DrawForeground",
                    function = new LuaFunction((INT_PTR state) => {
                        // Second per-object draw entry; it receives the same BatchManager type
                        // from slot 2 as Draw.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.RivetObstacle>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.DrawForeground(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "create",
                    function = new LuaFunction((INT_PTR state) => {
                        // Creation follows the same pattern as the system: the meta in slot 1 is
                        // checked, and the new obstacle is stored through SetObj under retMeta.
                        try {
                            int retMeta;
                            api.CheckMeta(lua, 1, out retMeta).SetObj(retMeta, new Monster.Gameplay.Objects.RivetObstacle());
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // Registers the obstacle list; from here on the reserve closure in this method sees a
            // non-null meta.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.RivetObstacle), metaName, menuFuncs);
            // Exposes the obstacle meta globally as shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers SequenceEntranceSystem. It accepts SequenceEntrance elements through Add and
        /// has a single draw entry, DrawLevelBackground, instead of the numbered background and
        /// foreground entries.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SequenceEntranceSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] menuFuncs = {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(() => metaObj),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.SequenceEntranceSystem>(),
                },
                new LuaRegister
                {
                    name = "Add",
                    function = new LuaFunction((INT_PTR state) => {
                        // Slot 2 must be a SequenceEntrance; the rest matches
                        // RivetObstacleSystem.Add.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntranceSystem>(lua, 1);
                            var obj = api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 2);
                            self.Add(obj);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "InitializeForLoad",
                    function = new LuaFunction((INT_PTR state) => {
                        // Forwards the GameSystem from slot 2 to the entrance system's load setup.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntranceSystem>(lua, 1);
                            var mode = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            self.InitializeForLoad(mode);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Update",
                    function = new LuaFunction((INT_PTR state) => {
                        // Per-frame entry with only the receiver read from the stack.
                        try {
                            var self = (api.CheckObj<Monster.Gameplay.Objects.SequenceEntranceSystem>(lua, 1));
                            self.Update();
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "DrawLevelBackground",
                    function = new LuaFunction((INT_PTR state) => {
                        // Passes the batch in slot 2 to the system's level-background pass.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntranceSystem>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.DrawLevelBackground(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "create",
                    function = new LuaFunction((INT_PTR state) => {
                        // Constructs an empty SequenceEntranceSystem and stores it through the
                        // meta checked in slot 1.
                        try {
                            int retMeta;
                            api.CheckMeta(lua, 1, out retMeta).SetObj(retMeta, new Monster.Gameplay.Objects.SequenceEntranceSystem());
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // Registered like the other class types, without the extra trailing argument the enum
            // registrations pass.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SequenceEntranceSystem), metaName, menuFuncs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers the SequenceEntranceAnimationState enum. It has no isType or create entry,
        /// only getters that expose its three named constants as Lua integers.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SequenceEntranceAnimationState(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
        {
            // Captured by the reserve lambda below for the same deferred read as in the class
            // registrations.
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] menuFuncs = {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(() => metaObj),
                },
                new LuaRegister {
                    name = "get_OPENED",
                    function = new LuaFunction((INT_PTR state) => {
                        // Takes no stack arguments; it only pushes the constant.
                        try {
                            // The enum value is cast to uint and then widened to a Lua integer
                            // when pushed, so a script compares it as a plain number.
                            lua.PushInteger((uint)Monster.Gameplay.Objects.SequenceEntranceAnimationState.OPENED);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 1; // +1 return value
                    })
                },
                new LuaRegister {
                    name = "get_CLOSED",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Same as get_OPENED, for CLOSED.
                            lua.PushInteger((uint)Monster.Gameplay.Objects.SequenceEntranceAnimationState.CLOSED);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 1; // +1 return value
                    })
                },
                new LuaRegister {
                    name = "get_DESTROYED",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Same as get_OPENED, for DESTROYED. The get_DestroyedState property
                            // of SequenceEntrance is read separately through SetObj, not through
                            // this getter.
                            lua.PushInteger((uint)Monster.Gameplay.Objects.SequenceEntranceAnimationState.DESTROYED);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 1; // +1 return value
                    })
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // Unlike the class registrations, the enum registrations pass a fourth argument, 4, to
            // AddGenType.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SequenceEntranceAnimationState), metaName, menuFuncs, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers the SequenceEntranceScreen enum, whose integer values are what
        /// SequenceEntrance.Initialize reads from its slot 4.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SequenceEntranceScreen(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] menuFuncs = {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(() => metaObj),
                },
                new LuaRegister {
                    name = "get_SEQUENCE0",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Pushes SEQUENCE0 as an integer. A script can pass this value back as
                            // the screen argument of Initialize.
                            lua.PushInteger((uint)Monster.Gameplay.Objects.SequenceEntranceScreen.SEQUENCE0);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 1; // +1 return value
                    })
                },
                new LuaRegister {
                    name = "get_SEQUENCE1",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Pushes SEQUENCE1 in the same way.
                            lua.PushInteger((uint)Monster.Gameplay.Objects.SequenceEntranceScreen.SEQUENCE1);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 1; // +1 return value
                    })
                },
                new LuaRegister {
                    name = "get_SEQUENCE2",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Pushes SEQUENCE2 in the same way.
                            lua.PushInteger((uint)Monster.Gameplay.Objects.SequenceEntranceScreen.SEQUENCE2);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 1; // +1 return value
                    })
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // Uses the same trailing argument 4 as the other enum registration.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SequenceEntranceScreen), metaName, menuFuncs, 4);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers SequenceEntrance. Besides the lifecycle entries it has the widest Initialize
        /// in this file, read-only getters for CircuitNode and DestroyedState, and a get/set pair
        /// for screenSprite.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SequenceEntrance(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] menuFuncs = {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(() => metaObj),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.SequenceEntrance>(),
                },
                new LuaRegister
                {
                    name = "CreateParentObjectSystem",
                    function = new LuaFunction((INT_PTR state) => {
                        // Same layout as RivetObstacle's: slot 3 is the callback id and slot 4
                        // receives the result.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 1);
                            var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            // Wraps out-of-range values in the same way as the obstacle version;
                            // for example, -2 becomes 4294967294.
                            var callbackId = (uint) lua.CheckInteger(3);
                            var retVal = self.CreateParentObjectSystem(system, callbackId);
                            api.SetObj(lua, 4, retVal);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "InitializeForLoad",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Reads a GameSystem from slot 2 for the entrance's load setup.
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 1);
                            var mode = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            self.InitializeForLoad(mode);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Initialize",
                    function = new LuaFunction((INT_PTR state) => {
                        // Layout: 1 entrance, 2 GameSystem, 3 Vector2, 4 screen as an integer, 5
                        // relative path string, 6 postBloom flag, and 7 receives the result.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 1);
                            var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            unsafe {
                                // Same pointer rule as in the obstacle's Initialize: the memory
                                // must remain valid until the call below dereferences it.
                                var ptr_position = (Vector2*) api.CheckVal(lua, 3);
                                // The Lua integer is cut to int and then cast to the enum. C# does
                                // not check enum casts, so a value matching none of SEQUENCE0 to
                                // SEQUENCE2 is still passed to Initialize.
                                var screen = (Monster.Gameplay.Objects.SequenceEntranceScreen) (int) lua.CheckInteger(4);
                                // CheckString follows luaL_checklstring, so a number in slot 5 is
                                // accepted and converted to its string form.
                                var relativePath = lua.CheckString(5);
                                // Lua truthiness applies: only nil and false give false. A missing
                                // sixth argument reads as nil and gives false, while 0 or an empty
                                // string gives true.
                                var postBloom = lua.ToBoolean(6);
                                // Dereferences the Vector2 pointer and passes all five decoded
                                // arguments.
                                var retVal = self.Initialize(system, *ptr_position, screen, relativePath, postBloom);
                                // The result goes to slot 7, one past the six inputs.
                                api.SetObj(lua, 7, retVal);
                            }
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Update",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Update reads only the receiver.
                            var self = (api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 1));
                            self.Update();
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Draw",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Hands the batch in slot 2 to the entrance's single draw method.
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.Draw(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "create",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            int retMeta;
                            // Builds a SequenceEntrance with its parameterless constructor;
                            // Initialize is a separate entry a script calls afterwards.
                            api.CheckMeta(lua, 1, out retMeta).SetObj(retMeta, new Monster.Gameplay.Objects.SequenceEntrance());
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get_CircuitNode",
                    function = new LuaFunction((INT_PTR state) => {
                        // Read-only property getter: the value is passed to SetObj at slot 2
                        // rather than pushed, and there is no matching setter.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 1);
                            api.SetObj(lua, 2, self.CircuitNode);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get_DestroyedState",
                    function = new LuaFunction((INT_PTR state) => {
                        // Read-only like CircuitNode: the current DestroyedState is passed to
                        // SetObj at slot 2.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 1);
                            api.SetObj(lua, 2, self.DestroyedState);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister {
                    name = "set_screenSprite",
                    function = new LuaFunction((INT_PTR state) => {
                        // Setter: the SpriteCollection in slot 2 is assigned to screenSprite on
                        // the entrance in slot 1. If either check throws, the assignment does not
                        // happen.
                        try {
                            api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 1).screenSprite =
                                api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get_screenSprite",
                    function = new LuaFunction((INT_PTR state) => {
                        // Getter paired with the setter above. Here slot 2 is the output slot
                        // rather than an input.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.SequenceEntrance>(lua, 1);
                            api.SetObj(lua, 2, self.screenSprite);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // Registers SequenceEntrance with the default AddGenType arguments used for class
            // types.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SequenceEntrance), metaName, menuFuncs);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers TilemapMorphSystem, which has the most draw passes here (level background,
        /// foreground 2, light mask, additive) plus chamber activate and deactivate hooks.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TilemapMorphSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta=null, LuaApi.LuaMeta elementMeta=null, LuaApi.LuaMeta elementArrMeta=null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] menuFuncs = {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(() => metaObj),
                },
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.TilemapMorphSystem>(),
                },
                new LuaRegister
                {
                    name = "Add",
                    function = new LuaFunction((INT_PTR state) => {
                        // Add takes a TilemapMorph from slot 2.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.TilemapMorphSystem>(lua, 1);
                            var obj = api.CheckObj<Monster.Gameplay.Objects.TilemapMorph>(lua, 2);
                            self.Add(obj);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "InitializeForLoad",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Forwards the GameSystem from slot 2 to the morph system's load
                            // setup.
                            var self = api.CheckObj<Monster.Gameplay.Objects.TilemapMorphSystem>(lua, 1);
                            var mode = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            self.InitializeForLoad(mode);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Update",
                    function = new LuaFunction((INT_PTR state) => {
                        try {
                            // Per-frame update with only the receiver read.
                            var self = (api.CheckObj<Monster.Gameplay.Objects.TilemapMorphSystem>(lua, 1));
                            self.Update();
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "DrawLevelBackground",
                    function = new LuaFunction((INT_PTR state) => {
                        // Level-background pass, with the batch from slot 2.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.TilemapMorphSystem>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.DrawLevelBackground(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "DrawForeground2",
                    function = new LuaFunction((INT_PTR state) => {
                        // Foreground pass. This system exposes only DrawForeground2 and no other
                        // foreground entry.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.TilemapMorphSystem>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.DrawForeground2(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "DrawLightMask",
                    function = new LuaFunction((INT_PTR state) => {
                        // Light-mask pass: the same batch argument, passed to DrawLightMask.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.TilemapMorphSystem>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.DrawLightMask(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "DrawAdditive",
                    function = new LuaFunction((INT_PTR state) => {
                        // Additive pass; like the other draw entries, the callback forwards the
                        // batch and returns nothing to Lua.
                        try {
                            var self = api.CheckObj<Monster.Gameplay.Objects.TilemapMorphSystem>(lua, 1);
                            var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
                            self.DrawAdditive(batch);
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "OnChamberActivate",
                    function = new LuaFunction((INT_PTR state) => {
                        // Activation hook that takes no arguments beyond the receiver.
                        try {
                            var self = (api.CheckObj<Monster.Gameplay.Objects.TilemapMorphSystem>(lua, 1));
                            self.OnChamberActivate();
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "OnChamberDeactivate",
                    function = new LuaFunction((INT_PTR state) => {
                        // Counterpart to OnChamberActivate, with the same single-argument layout.
                        try {
                            var self = (api.CheckObj<Monster.Gameplay.Objects.TilemapMorphSystem>(lua, 1));
                            self.OnChamberDeactivate();
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "create",
                    function = new LuaFunction((INT_PTR state) => {
                        // Constructs a TilemapMorphSystem and stores it through the meta checked
                        // in slot 1.
                        try {
                            int retMeta;
                            api.CheckMeta(lua, 1, out retMeta).SetObj(retMeta, new Monster.Gameplay.Objects.TilemapMorphSystem());
                        } catch(Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc,
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc,
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc,
                },
                new LuaRegister(),
            };
            // Last registration in this part of Bindings; its reserve entry sees metaObj only
            // after this assignment.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TilemapMorphSystem), metaName, menuFuncs);
            // Publishes the morph system's meta as the global shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
