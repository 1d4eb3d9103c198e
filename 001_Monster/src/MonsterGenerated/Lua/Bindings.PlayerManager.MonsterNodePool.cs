/*
 * Exposes a set of game and engine types to Lua scripts by building, for each type, a table of
 * named native functions and registering it as a Lua meta. Each builder fills a LuaRegister array
 * (reserve, type test, constructors, methods, field accessors or enum constants, plus close and
 * collect hooks), passes it to api.AddGenType, publishes the result under shortName and returns
 * it. Every wrapper reads its arguments by stack position, with the target object at slot 1, calls
 * the .NET member, and returns results either by pushing them or by writing into a later argument
 * slot. Exceptions never escape a wrapper; they go to HandleError.
 */
#pragma warning disable CS0168
using System;
using System.Collections.Generic;
using KeraLua;
using Microsoft.Xna.Framework;
using System.Diagnostics.CodeAnalysis;

namespace MonsterGenerated.Lua {
    [ExcludeFromCodeCoverage]
    partial class Bindings
    {


        /// <summary>
        /// Builds the Lua meta for MonsterNodePool, with scripts able to construct a pool, take
        /// nodes with Get and give them back with Free. The method is unsafe because Get reads a
        /// Vector2 straight out of the memory behind a Lua value through a pointer. genMeta,
        /// elementMeta and elementArrMeta have defaults, so callers may pass only the two names.
        /// </summary>
        unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PlayerManager_MonsterNodePool(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            // Stays null while the function table is built and is assigned only by AddGenType
            // below, so nothing in the table can read it directly at construction time.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The delegate captures the variable itself, not its current null value, so the
            // reserve function created next sees the meta that AddGenType assigns later when a
            // script eventually calls it.
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            // Name-to-function table handed to AddGenType; the entry with null name and null
            // function at its end is the terminator that Lua registration lists use to mark where
            // the list stops.
            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PlayerManager.MonsterNodePool>(), },
                new LuaRegister { name = "Get", function = new LuaFunction((state) => {
                    try {
                        // Slot 1 always holds the pool the method is called on, so a script call
                        // like pool:Get(pos, kind, out) lines up pos at 2, kind at 3 and out at 4.
                        Monster.Gameplay.Objects.PlayerManager.MonsterNodePool obj = api.CheckObj<Monster.Gameplay.Objects.PlayerManager.MonsterNodePool>(lua, 1);
                        // CheckVal yields a pointer to the value stored at slot 2, and
                        // dereferencing it copies the Vector2, so later changes to the Lua-side
                        // value do not affect this call.
                        Vector2 position = *(Vector2*) api.CheckVal(lua, 2);
			// The cast performs no range check: any integer a script passes, including one
			// matching no named NodeResource member, becomes a NodeResource and is handed to Get
			// as is.
			Monster.Gameplay.Objects.PlayerManager.NodeResource nodeType = (Monster.Gameplay.Objects.PlayerManager.NodeResource) lua.CheckInteger(3);
                        // The returned node is not pushed; it is given to api.SetObj together with
                        // slot 4, so the script must supply a fourth argument to receive it.
                        var result = obj.Get( position, nodeType );
                        // Because the result goes into slot 4 rather than onto the stack, the
                        // function reports zero return values below.
                        api.SetObj(lua, 4, result);
                    }
                    catch (Exception exc) {
                        // Any exception from argument checks or from Get itself ends up here, so
                        // the script call does not unwind through the native boundary with a .NET
                        // exception.
                        HandleError(exc);
                    }
                    // Lua receives no return values; the only output of Get is whatever SetObj did
                    // with slot 4.
                    return 0;
                }) , },
                new LuaRegister { name = "Free", function = new LuaFunction((state) => {
                    try {
                        Monster.Gameplay.Objects.PlayerManager.MonsterNodePool obj = api.CheckObj<Monster.Gameplay.Objects.PlayerManager.MonsterNodePool>(lua, 1);
                        // The node to release is read from slot 2 and must be a MonsterNode object
                        // known to api.CheckObj.
                        Monster.Gameplay.Objects.MonsterNode node = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
                        // Hands the node back to the pool; nothing is returned to Lua, matching
                        // the zero return count below.
                        obj.Free( node );
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try {
                        // This local shadows the outer metaObj: it is the meta read from argument
                        // 1, with id naming the slot the new object goes into, not the meta being
                        // registered by this method.
                        var metaObj = api.CheckMeta(lua, 1, out var id);
                        // Constructor arguments follow the meta at slot 1: the GameSystem at slot
                        // 2 and the owning PlayerManager at slot 3.
                        Monster.Engine.GameSystem gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                        Monster.Gameplay.Objects.PlayerManager manager = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 3);
                        // The freshly built pool is stored under id in the meta from slot 1, so a
                        // script first reserves an entry and then calls create to fill it.
                        metaObj.SetObj(id, new Monster.Gameplay.Objects.PlayerManager.MonsterNodePool( gameSystem, manager));
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registers the table for the MonsterNodePool type; only after this assignment does
            // GetMetaObj return a non-null meta.
            metaObj = api.AddGenType(
                typeof(Monster.Gameplay.Objects.PlayerManager.MonsterNodePool),
                metaName, funcs, 0
            );

            // Publishes the meta under shortName so scripts can reach it by that global name,
            // while metaName is the name given to AddGenType.
            metaObj.SetGlobal(shortName);

            // The same meta is returned so the caller can keep or link it after registration.
            return metaObj;
        }

        /// <summary>
        /// Builds the Lua meta for EnemyDetectorTestResult, exposing its two fields nodeDetected
        /// and characterDetected as get_ and set_ function pairs; the table has no create entry, so
        /// scripts only handle instances produced elsewhere.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_AI_EnemyDetector_EnemyDetectorTestResult(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // Deferred lookup for reserve, needed for the same reason as in every builder here:
            // metaObj is assigned after the table is built.
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult>(), },
                new LuaRegister { name = "set_nodeDetected", function = new LuaFunction((state) => {
                    try {
                        Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult>(lua, 1);
                        // The new value must be a MonsterNode object at slot 2; CheckObj on a
                        // wrong type lands in the catch block and the field keeps its old value.
                        Monster.Gameplay.Objects.MonsterNode val = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
                        // Field writes go straight to the object, so every holder of the same
                        // EnemyDetectorTestResult reference sees the change.
                        obj.nodeDetected = val;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "get_nodeDetected", function = new LuaFunction((state) => {
                    try {
                        Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult>(lua, 1);
                        // Getters here follow the output-slot rule: the field value is handed to
                        // SetObj for slot 2 and the function returns zero values.
                        api.SetObj(lua, 2, obj.nodeDetected);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "set_characterDetected", function = new LuaFunction((state) => {
                    try {
                        Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult>(lua, 1);
                        // characterDetected is typed as GameObject, so slot 2 is checked against
                        // GameObject rather than MonsterNode.
                        Monster.Engine.GameObject val = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
                        // Setting one field leaves the other untouched; a result can hold a node,
                        // a character, both or neither.
                        obj.characterDetected = val;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "get_characterDetected", function = new LuaFunction((state) => {
                    try {
                        Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult>(lua, 1);
                        // Like get_nodeDetected, the value is delivered through slot 2, so scripts
                        // call it with a receiver as the second argument.
                        api.SetObj(lua, 2, obj.characterDetected);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // The last argument is 0 here, as for every class and delegate type in this file; only
            // the two enum builders pass 4.
            metaObj = api.AddGenType(
                typeof(Monster.Gameplay.AI.EnemyDetector.EnemyDetectorTestResult),
                metaName, funcs, 0
            );

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the Lua meta for the BeforeDetectEnemiesEvent delegate type, letting scripts
        /// invoke a delegate instance with a list of physics bodies; no create entry exists, so the
        /// delegate must come from native code.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_AI_EnemyDetector_BeforeDetectEnemiesEvent(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.AI.EnemyDetector.BeforeDetectEnemiesEvent>(), },
                new LuaRegister { name = "Invoke", function = new LuaFunction((state) => {
                    try {
                        Monster.Gameplay.AI.EnemyDetector.BeforeDetectEnemiesEvent obj = api.CheckObj<Monster.Gameplay.AI.EnemyDetector.BeforeDetectEnemiesEvent>(lua, 1);
                        // The list is read as one object at slot 2, not as a Lua table, so scripts
                        // must pass a List of Body values that api.CheckObj recognizes.
                        System.Collections.Generic.List<Monster.Physics.Bodies.Body> nodes = api.CheckObj<System.Collections.Generic.List<Monster.Physics.Bodies.Body>>(lua, 2);
                        // Calls the delegate with the list; whatever the delegate does to the list
                        // is done to that same object, and nothing is returned to Lua.
                        obj.Invoke( nodes );
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    // Zero return values: Invoke returns nothing a script could read.
                    return 0;
                }) , },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            metaObj = api.AddGenType(
                typeof(Monster.Gameplay.AI.EnemyDetector.BeforeDetectEnemiesEvent),
                metaName, funcs, 0
            );

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the Lua meta for CustomTestDelegate with only reserve, the type test and the
        /// lifecycle hooks, so scripts can hold, check and release such delegates but have no
        /// Invoke to call them through this table.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_AI_EnemyDetector_CustomTestDelegate(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.AI.EnemyDetector.CustomTestDelegate>(), },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registered like the other delegate types, with 0 as the final argument.
            metaObj = api.AddGenType(
                typeof(Monster.Gameplay.AI.EnemyDetector.CustomTestDelegate),
                metaName, funcs, 0
            );

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the Lua meta for the BehaviorMode enum, exposing the three members NORMAL, PANIC
        /// and ARMED as getter functions that push the numeric value; there is no isType or create
        /// entry for this type.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_AI_HumanController_BehaviorMode(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "get_NORMAL", function = new LuaFunction((state) => {
                    try {
                        // The enum value is cast to long because Lua integers are 64-bit; scripts
                        // compare these numbers with other values read from the same getters.
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.BehaviorMode.NORMAL);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    // One return value, the pushed integer; it is reported even when an exception
                    // reached HandleError before the push.
                    return 1;
                }) , },
                new LuaRegister { name = "get_PANIC", function = new LuaFunction((state) => {
                    try {
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.BehaviorMode.PANIC);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "get_ARMED", function = new LuaFunction((state) => {
                    try {
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.BehaviorMode.ARMED);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Enum types are the only ones in this file registered with 4 as the final AddGenType
            // argument.
            metaObj = api.AddGenType(
                typeof(Monster.Gameplay.AI.HumanController.BehaviorMode),
                metaName, funcs, 4
            );

            // Scripts read the constants through the global shortName, e.g. calling its get_PANIC
            // to obtain the number for PANIC.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the Lua meta for the ActionMode enum, exposing its nine members IDLE through
        /// WORKING as getter functions that each push the member's integer value.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_AI_HumanController_ActionMode(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "get_IDLE", function = new LuaFunction((state) => {
                    try {
                        // Each getter pushes exactly one constant and ignores any arguments on the
                        // stack, so it can be called with or without a receiver.
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.ActionMode.IDLE);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    // One return value per getter, the same convention as the BehaviorMode
                    // constants.
                    return 1;
                }) , },
                new LuaRegister { name = "get_THINKING", function = new LuaFunction((state) => {
                    try {
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.ActionMode.THINKING);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "get_WALKING", function = new LuaFunction((state) => {
                    try {
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.ActionMode.WALKING);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "get_AIMING", function = new LuaFunction((state) => {
                    try {
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.ActionMode.AIMING);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "get_CAUTIOUS", function = new LuaFunction((state) => {
                    try {
                        // Values are pushed as the enum's underlying numbers, so two different
                        // enums can produce equal integers; scripts must not mix BehaviorMode and
                        // ActionMode values.
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.ActionMode.CAUTIOUS);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "get_CLIMBING", function = new LuaFunction((state) => {
                    try {
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.ActionMode.CLIMBING);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "get_TERRIFIED", function = new LuaFunction((state) => {
                    try {
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.ActionMode.TERRIFIED);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "get_UTILITY", function = new LuaFunction((state) => {
                    try {
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.ActionMode.UTILITY);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "get_WORKING", function = new LuaFunction((state) => {
                    try {
                        // The last constant in this table; a member added to ActionMode is not
                        // visible to scripts until a matching get_ entry is added here.
                        lua.PushInteger((long) Monster.Gameplay.AI.HumanController.ActionMode.WORKING);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registered with 4 as the final argument, the same as BehaviorMode.
            metaObj = api.AddGenType(
                typeof(Monster.Gameplay.AI.HumanController.ActionMode),
                metaName, funcs, 4
            );

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the Lua meta for the OnEventNotify delegate type, letting scripts invoke a
        /// delegate instance that takes no arguments and returns nothing.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_CameraSweepEvent_OnEventNotify(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.CameraSweepEvent.OnEventNotify>(), },
                new LuaRegister { name = "Invoke", function = new LuaFunction((state) => {
                    try {
                        // Only the delegate itself at slot 1 is read; any further arguments a
                        // script passes are left on the stack and ignored.
                        Monster.Engine.CameraSweepEvent.OnEventNotify obj = api.CheckObj<Monster.Engine.CameraSweepEvent.OnEventNotify>(lua, 1);
                        // Runs the delegate synchronously inside the Lua call, so an exception
                        // thrown by its targets reaches HandleError here.
                        obj.Invoke();
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            metaObj = api.AddGenType(
                typeof(Monster.Engine.CameraSweepEvent.OnEventNotify),
                metaName, funcs, 0
            );

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the Lua meta for CameraSweep.SweepPoint, exposing GetPosition, Equals and
        /// get_/set_ pairs for its fields hasTarget, wrapper, target, dynamicTarget, sweepEvent and
        /// time. It is unsafe because target and the GetPosition result are moved as Vector2 values
        /// through pointers into Lua-held memory.
        /// </summary>
        unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_CameraSweep_SweepPoint(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.CameraSweep.SweepPoint>(), },
                new LuaRegister { name = "GetPosition", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        Monster.Engine.Camera camera = api.CheckObj<Monster.Engine.Camera>(lua, 2);
                        // A Lua number is a double and is narrowed here to float, so precision
                        // beyond single precision is lost; for example 16777217 becomes 16777216.
                        float time = (float) lua.CheckNumber(3);
                        // The result is not pushed: the next line writes it through the pointer
                        // from slot 4, overwriting the Vector2 the script supplied there in place.
                        var result = obj.GetPosition( camera, time );
                        *(Vector2*) api.CheckVal(lua, 4) = result;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    // Zero return values, because the position arrives only through the slot 4
                    // value.
                    return 0;
                }) , },
                new LuaRegister { name = "Equals", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        Monster.Engine.CameraSweep.SweepPoint other = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 2);
                        // Compares against the SweepPoint read from slot 2; both operands must
                        // pass CheckObj as SweepPoint or the catch block runs.
                        bool result = obj.Equals( other );
                        // The bool is pushed directly, so unlike the object getters this result is
                        // a real Lua return value.
                        lua.PushBoolean(result);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    // One return value, the pushed boolean.
                    return 1;
                }) , },
                new LuaRegister { name = "set_hasTarget", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // ToBoolean follows Lua truthiness rather than checking the type: only nil
                        // and false give false, so passing the number 0 or an empty string sets
                        // hasTarget to true.
                        bool val = lua.ToBoolean(2);
                        obj.hasTarget = val;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "get_hasTarget", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // Pushed as a Lua boolean and counted as one return value below.
                        lua.PushBoolean(obj.hasTarget);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "set_wrapper", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // Same truthiness rule as set_hasTarget: a missing second argument reads
                        // as nil and stores false.
                        bool val = lua.ToBoolean(2);
                        obj.wrapper = val;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "get_wrapper", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        lua.PushBoolean(obj.wrapper);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "set_target", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // The Vector2 is copied out of the slot 2 value, so the field does not
                        // follow later changes to that Lua value.
                        Vector2 val = *(Vector2*) api.CheckVal( lua, 2 );
                        obj.target = val;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "get_target", function = new LuaFunction((state) => {
                    try {
                        // The following line copies target into the Vector2 memory behind slot 2,
                        // so the script must pass an existing vector there to receive it.
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        *(Vector2*) api.CheckVal(lua, 2) = obj.target;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "set_dynamicTarget", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // dynamicTarget holds a Handle object, read and stored by reference rather
                        // than copied.
                        Monster.Engine.Handle val = api.CheckObj<Monster.Engine.Handle>(lua, 2);
                        obj.dynamicTarget = val;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "get_dynamicTarget", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // Delivered through slot 2 like the other object-typed getters, with zero
                        // return values.
                        api.SetObj(lua, 2, obj.dynamicTarget);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "set_sweepEvent", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // The sweep event is stored as the same CameraSweepEvent object the script
                        // passed, not a copy.
                        Monster.Engine.CameraSweepEvent val = api.CheckObj<Monster.Engine.CameraSweepEvent>(lua, 2);
                        obj.sweepEvent = val;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "get_sweepEvent", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // Output goes to slot 2; a call without a second argument gives SetObj
                        // nothing to fill.
                        api.SetObj(lua, 2, obj.sweepEvent);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "set_time", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // Narrowed from double to float, with the same rounding as the time
                        // argument of GetPosition.
                        float val = (float) lua.CheckNumber(2);
                        obj.time = val;
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "get_time", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.CameraSweep.SweepPoint obj = api.CheckObj<Monster.Engine.CameraSweep.SweepPoint>(lua, 1);
                        // float widens to double exactly, so reading back a value just set returns
                        // the float-rounded number, not the original double.
                        lua.PushNumber(obj.time);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    // One return value, the pushed number.
                    return 1;
                }) , },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registered with 0 as the final argument, like the other class types.
            metaObj = api.AddGenType(
                typeof(Monster.Engine.CameraSweep.SweepPoint),
                metaName, funcs, 0
            );

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the Lua meta for DefaultFloatComparer, letting scripts construct one and call
        /// Compare on two numbers; the integer result is pushed unchanged.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Comparers_DefaultFloatComparer(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Comparers.DefaultFloatComparer>(), },
                new LuaRegister { name = "Compare", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.Comparers.DefaultFloatComparer obj = api.CheckObj<Monster.Engine.Comparers.DefaultFloatComparer>(lua, 1);
                        // Both operands are narrowed to float before comparing, so doubles that
                        // round to the same float, such as 0.1 and 0.1000000001, are passed to
                        // Compare as equal values.
                        float a = (float) lua.CheckNumber(2);
                        float b = (float) lua.CheckNumber(3);
                        // The int result of Compare is passed through as is, with no mapping to
                        // -1, 0 or 1.
                        int result = obj.Compare( a, b );
                        // int widens to the 64-bit Lua integer without change.
                        lua.PushInteger(result);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try {
                        // As in the pool's create, this metaObj is the meta read from slot 1 with
                        // id naming the reserved entry, not the outer registration meta.
                        var metaObj = api.CheckMeta(lua, 1, out var id);
                        // The comparer takes no constructor arguments, so only the meta at slot 1
                        // is read.
                        metaObj.SetObj(id, new Monster.Engine.Comparers.DefaultFloatComparer());
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            metaObj = api.AddGenType(
                typeof(Monster.Engine.Comparers.DefaultFloatComparer),
                metaName, funcs, 0
            );

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the Lua meta for DefaultDoubleComparer, the double-precision counterpart of the
        /// float comparer binding, with the same Compare and create entries.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Comparers_DefaultDoubleComparer(
            [NotNull] string metaName, string shortName,
            Monster.Engine.LuaApi.LuaMeta genMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementMeta = null,
            Monster.Engine.LuaApi.LuaMeta elementArrMeta = null
        ) {
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<Monster.Engine.LuaApi.LuaMeta> GetMetaObj = () => metaObj;

            LuaRegister[] funcs = new[] {
                new LuaRegister { name = "reserve", function = CreateReserve(GetMetaObj) , },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Engine.Comparers.DefaultDoubleComparer>(), },
                new LuaRegister { name = "Compare", function = new LuaFunction((state) => {
                    try {
                        Monster.Engine.Comparers.DefaultDoubleComparer obj = api.CheckObj<Monster.Engine.Comparers.DefaultDoubleComparer>(lua, 1);
                        // No narrowing here: Lua numbers are already doubles, so values that the
                        // float comparer would merge stay distinct.
                        double a = lua.CheckNumber(2);
                        double b = lua.CheckNumber(3);
                        int result = obj.Compare( a, b );
                        // Pushed unchanged as a Lua integer, one return value.
                        lua.PushInteger(result);
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 1;
                }) , },
                new LuaRegister { name = "create", function = new LuaFunction((state) => {
                    try {
                        var metaObj = api.CheckMeta(lua, 1, out var id);
                        // Stored under id in the meta from slot 1, the same reserve-then-create
                        // sequence as the other constructible types.
                        metaObj.SetObj(id, new Monster.Engine.Comparers.DefaultDoubleComparer());
                    }
                    catch (Exception exc) {
                        HandleError(exc);
                    }
                    return 0;
                }) , },
                new LuaRegister { name = "__close", function = closeFunc, },
                new LuaRegister { name = "__gc", function = gcFunc , },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registered with 0 as the final argument.
            metaObj = api.AddGenType(
                typeof(Monster.Engine.Comparers.DefaultDoubleComparer),
                metaName, funcs, 0
            );

            // Publishes the meta under shortName before returning it, as every builder in this
            // class does.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }
    }
}
