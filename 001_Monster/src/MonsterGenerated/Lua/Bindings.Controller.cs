/*
 * Exposes three engine types to Lua scripts through KeraLua: the Controller object,
 * DisposableResource and the static EngineMath helpers. Each Generate_ method builds an array of
 * LuaRegister entries. Each inline entry is a closure that reads its arguments from the shared lua
 * stack, converts them to C# values, calls one member and pushes the results. It then returns how
 * many values it pushed, and any exception it catches goes to HandleError. Vectors cross the
 * boundary as plain {x, y} tables through CheckEngineVector2 and PushEngineVector2, and lists
 * cross as Lua sequences keyed from 1. Once the array is built, AddGenType registers it and
 * SetGlobal publishes the metatable. The metaObj variable is assigned only after that, so handlers
 * that use it (reserve, PushType) rely on being called later.
 */
using System;
using System.Collections.Generic;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Graphics;
namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Reads the value at index as an engine Vector2 by looking up its x and y fields. It is
        /// used for every vector argument and for each element while walking a point list. Because
        /// ToNumber follows Lua coercion, {x = "4", y = 2} gives (4, 2), while {x = "a", y = 2}
        /// gives (0, 2).
        /// </summary>
        Monster.Engine.Maths.Vector2 CheckEngineVector2(int index)
        {
            // Converting to an absolute index first is required, because each GetField below
            // pushes a value and a negative index would then point at the wrong slot.
            index = lua.AbsIndex(index);
            // Raises a Lua argument error when the value is not a table, so nil, a number or
            // userdata is refused here. IsFinite_0 tests for nil before calling so that nil can
            // pass as a null vector.
            lua.CheckType(index, LuaType.Table);
            lua.GetField(index, "x");
            // A missing or non-numeric x or y gives 0 through ToNumber rather than an error; only
            // the outer value is checked to be a table.
            var x = (System.Single)lua.ToNumber(-1);
            lua.Pop(1);
            lua.GetField(index, "y");
            // Each field is a Lua double narrowed to float, so a coordinate of 0.1 is stored as
            // the nearest float, about 0.10000000149.
            var y = (System.Single)lua.ToNumber(-1);
            lua.Pop(1);
            // Exactly two values are pushed and popped, so the stack is left as it was on entry.
            return new Monster.Engine.Maths.Vector2(x, y);
        }
        /// <summary>
        /// Counterpart of CheckEngineVector2: writes the vector as a new table with x and y keys,
        /// so a script can pass the result straight back as a vector argument. Used for each
        /// element of returned lists and for the optional normal of BeamSegmentDistTest.
        /// </summary>
        void PushEngineVector2(Monster.Engine.Maths.Vector2 value)
        {
            // Leaves one new table on the stack holding x and y; callers count it as one result.
            lua.CreateTable(0, 0);
            lua.PushString("x");
            // The component is pushed as its float value widened to a Lua number, so 0.1f reads
            // back in Lua as 0.10000000149011612, not 0.1.
            lua.PushNumber((System.Single)value.x);
            // Index -3 is the table, because the key and value sit above it; SetTable pops both.
            lua.SetTable(-3);
            lua.PushString("y");
            lua.PushNumber((System.Single)value.y);
            lua.SetTable(-3);
        }
        /// <summary>
        /// Builds the Lua metatable for Controller: methods, a get_/set_ pair per field, and
        /// __close, __gc and free entries that share the handlers kept in closeFunc and gcFunc.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_Controller(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // The delegate captures metaObj by reference, so the reserve entry sees the metatable
            // assigned only after AddGenType returns.
            var metaReserve = new System.Func<LuaApi.LuaMeta>(delegate () {
                return metaObj;
            });

            // Entry order is reserve and isType, then one entry per Controller method, then a
            // set_/get_ pair per field, then the lifetime entries and the empty terminating entry.
            // Every handler works on the lua field and returns the count of values it left for the
            // caller.
            KeraLua.LuaRegister[] funcDefs = {
                new LuaRegister(){name="reserve", function=CreateReserve(metaReserve)},
                new LuaRegister(){name="isType",function=CreateIsType<Monster.Engine.Controller>()},
                										new LuaRegister() { name = "Update", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Argument 1 is the Controller itself, which a script
											 // supplies implicitly with colon syntax such as
											 // ctrl:Update(). The checks run before the member
											 // call, so Update is never reached with an unchecked
											 // receiver.
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
self.Update();
											} catch (System.Exception ex) {
												// If HandleError returns, the handler goes on to its
												// return statement, so the declared result count is
												// still reported after a caught exception.
												HandleError(ex);
											}
											// Zero results: a script call such as ctrl:Update()
											// evaluates to nothing.
											return 0;
										})},
										new LuaRegister() { name = "DrawDebug", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// The manager must be a registered BatchManager object at argument 2. With colon syntax that is
// the first explicit argument, as in ctrl:DrawDebug(manager).
var manager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
self.DrawDebug(manager);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "IsAimMode", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// The integer is cut to a byte before the enum cast, so values outside 0 to 255 wrap, e.g. 257
// becomes 1, and no check is made that the result is a defined member.
var check = (Monster.Engine.ControllerAimMode)(byte)lua.CheckInteger(2);
var ret = self.IsAimMode(check);
// The C# bool becomes a real Lua boolean, which is the one result declared below.
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "ResetValuesToDefault", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// Takes only self and pushes nothing; the effect is visible to a script only by reading fields
// back through the get_ entries.
self.ResetValuesToDefault();
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "Reset", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// Same shape as ResetValuesToDefault: self at argument 1, no further arguments and no results.
self.Reset();
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "set_x", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// Numeric setters use CheckNumber, so ctrl:set_x(nil) or ctrl:set_x("a") is refused, unlike the
// boolean setters further down. The Lua double is then narrowed to float.
var val = (System.Single)lua.CheckNumber(2);
// The binding passes the value straight through and adds no range check of its own, so NaN or
// infinity given from Lua reach the field unchanged.
self.x = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_x", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.x;
// Widened back to a Lua number, so after ctrl:set_x(0.1) a call to ctrl:get_x() returns about
// 0.10000000149, the float round trip of 0.1.
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_y", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// Same CheckNumber and float narrowing as set_x; y follows x's rules.
var val = (System.Single)lua.CheckNumber(2);
self.y = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_y", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.y;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_aimX", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = (System.Single)lua.CheckNumber(2);
// aimX and aimY follow the same round trip as x and y: checked and narrowed on write, widened on
// read.
self.aimX = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_aimX", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.aimX;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_aimY", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = (System.Single)lua.CheckNumber(2);
self.aimY = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_aimY", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.aimY;
// One numeric result, pushed even when aimY was never set from Lua, since it reads whatever the
// field currently holds.
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_isDefaultAim", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// ToBoolean follows Lua truth: only nil and false give false, so 0 or an empty string set the flag
// to true, and a missing argument sets it to false.
var val = lua.ToBoolean(2);
self.isDefaultAim = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_isDefaultAim", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.isDefaultAim;
// Returned as a real Lua boolean, so a flag set with ctrl:set_isDefaultAim(0) reads back as true,
// not as 0.
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_isMoving", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// Any string is truthy here, so ctrl:set_isMoving("no") sets the flag to true.
var val = lua.ToBoolean(2);
self.isMoving = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_isMoving", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.isMoving;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_isRotating", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.isRotating = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_isRotating", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.isRotating;
// Each boolean getter returns exactly one value, true or false, never nil.
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_isAlarmed", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.isAlarmed = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_isAlarmed", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.isAlarmed;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_interaction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// interaction, interactionTrigger and interactionSpecial are three separate fields, each with its
// own set_/get_ pair. Setting one does not touch the others through this binding.
var val = lua.ToBoolean(2);
self.interaction = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_interaction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.interaction;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_interactionTrigger", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.interactionTrigger = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_interactionTrigger", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.interactionTrigger;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_interactionSpecial", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.interactionSpecial = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_interactionSpecial", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.interactionSpecial;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_offensiveAction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// The action flags (offensive, defensive, utility, split) follow the same truthiness rule as the
// other boolean setters.
var val = lua.ToBoolean(2);
self.offensiveAction = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_offensiveAction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.offensiveAction;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_defensiveAction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.defensiveAction = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_defensiveAction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.defensiveAction;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_utilityAction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.utilityAction = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_utilityAction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.utilityAction;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_splitAction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.splitAction = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_splitAction", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.splitAction;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_impersonation", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.impersonation = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_impersonation", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.impersonation;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_isSneaking", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// isSneaking and isRunning are independent fields here; the binding does not clear one when the
// other is set.
var val = lua.ToBoolean(2);
self.isSneaking = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_isSneaking", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.isSneaking;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_isRunning", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.isRunning = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_isRunning", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.isRunning;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_isDroppingWeapon", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.isDroppingWeapon = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_isDroppingWeapon", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.isDroppingWeapon;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_isSwitching", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var val = lua.ToBoolean(2);
self.isSwitching = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_isSwitching", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.isSwitching;
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "set_aimMode", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
// A negative input wraps as well, for example -1 becomes the mode whose byte value is 255.
var val = (Monster.Engine.ControllerAimMode)(byte)lua.CheckInteger(2);
self.aimMode = val;
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "get_aimMode", function = new KeraLua.LuaFunction((state) => {
											try {
											 var self = api.CheckObj<Monster.Engine.Controller>(lua, 1);
var ret = self.aimMode;
// Pushed as its byte value so it round-trips through set_aimMode.
lua.PushInteger((long)(byte)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
                new LuaRegister(){name="__close", function=closeFunc},
                new LuaRegister(){name="__gc", function=gcFunc},
                new LuaRegister(){name="free", function=closeFunc},
                new LuaRegister(),
            };
            // The trailing 0 is passed through to AddGenType unchanged.
            metaObj = api.AddGenType(typeof(Monster.Engine.Controller), metaName, funcDefs, 0);
            // Publishes the metatable under shortName as a Lua global.
            metaObj.SetGlobal(shortName);
            // The same LuaMeta object is both returned to the caller and published as a global, so
            // both refer to one metatable.
            return metaObj;
        }
        /// <summary>
        /// Exposes Dispose to Lua; free and __close go through the same closeFunc as every other
        /// generated type.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_DisposableResource(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            var metaReserve = new System.Func<LuaApi.LuaMeta>(delegate () {
                return metaObj;
            });

            // The array has the same layout as Controller's: reserve and isType, a single Dispose
            // entry, then __close, __gc and free, then the empty terminating entry.
            KeraLua.LuaRegister[] funcDefs = {
                new LuaRegister(){name="reserve", function=CreateReserve(metaReserve)},
                new LuaRegister(){name="isType",function=CreateIsType<Monster.Engine.DisposableResource>()},
                										new LuaRegister() { name = "Dispose", function = new KeraLua.LuaFunction((state) => {
											try {
											 // self must be a DisposableResource object; scripts
											 // call it as res:Dispose().
											 var self = api.CheckObj<Monster.Engine.DisposableResource>(lua, 1);
// Calls the C# Dispose directly rather than going through closeFunc, which the free and __close
// entries use.
self.Dispose();
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											// No results: res:Dispose() evaluates to nothing.
											return 0;
										})},
                new LuaRegister(){name="__close", function=closeFunc},
                new LuaRegister(){name="__gc", function=gcFunc},
                new LuaRegister(){name="free", function=closeFunc},
                new LuaRegister(),
            };
            // Registration and publishing match the Controller builder: the table is added under
            // metaName and exposed as the global shortName.
            metaObj = api.AddGenType(typeof(Monster.Engine.DisposableResource), metaName, funcDefs, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Static helpers only: there is no reserve, isType or lifetime entry, since no EngineMath
        /// instance is ever passed to Lua.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Engine_EngineMath(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Assigned only at the end, yet the ComputePolyWinding and GetWinding handlers read it
            // at call time, when it is already set.
            LuaApi.LuaMeta metaObj = null;

            // No entry here takes a self, so arguments start at index 1 and scripts call with a
            // dot, as in M.QuickSin(1.0) where M is the global named by shortName. Overloads of
            // one C# method get suffixed names such as QuickCos, QuickCos_0 and QuickCos_1,
            // because a Lua table maps each key to only one function.
            KeraLua.LuaRegister[] funcDefs = {
                										new LuaRegister() { name = "InitLookupTables", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Takes no arguments and pushes nothing, so the call
											 // evaluates to nothing in Lua.
											 Monster.Engine.EngineMath.InitLookupTables();
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 0;
										})},
										new LuaRegister() { name = "QuickCos", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Float overload: the angle is read as a number and
											 // narrowed to float. QuickCos_0 and QuickCos_1 reach
											 // the Int32 and Byte overloads of the same name.
											 var angle = (System.Single)lua.CheckNumber(1);
var ret = Monster.Engine.EngineMath.QuickCos(angle);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "QuickSin", function = new KeraLua.LuaFunction((state) => {
											try {
											 var angle = (System.Single)lua.CheckNumber(1);
var ret = Monster.Engine.EngineMath.QuickSin(angle);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "QuickCos_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 // CheckInteger refuses a number with a fractional
											 // part, for example 1.5, because it has no exact
											 // integer form. The 64-bit result is then cut to 32
											 // bits.
											 var angle = (System.Int32)lua.CheckInteger(1);
var ret = Monster.Engine.EngineMath.QuickCos(angle);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "QuickSin_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 var angle = (System.Int32)lua.CheckInteger(1);
var ret = Monster.Engine.EngineMath.QuickSin(angle);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "QuickCos_1", function = new KeraLua.LuaFunction((state) => {
											try {
											 // The integer is cut to a byte with no range check,
											 // so 256 arrives as 0.
											 var angle = (System.Byte)lua.CheckInteger(1);
var ret = Monster.Engine.EngineMath.QuickCos(angle);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "QuickSin_1", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Same byte cut as QuickCos_1, so 300 arrives as 44.
											 var angle = (System.Byte)lua.CheckInteger(1);
var ret = Monster.Engine.EngineMath.QuickSin(angle);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "Smooth01", function = new KeraLua.LuaFunction((state) => {
											try {
											 // No clamping is done in the binding; a value outside
											 // 0 to 1 is passed through after narrowing to float.
											 var progressRatio = (System.Single)lua.CheckNumber(1);
var ret = Monster.Engine.EngineMath.Smooth01(progressRatio);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "Dir8", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Cut to a signed byte, so 200 arrives as -56.
											 var dir = (System.SByte)lua.CheckInteger(1);
var ret = Monster.Engine.EngineMath.Dir8(dir);
// The result is pushed as its unsigned byte value.
lua.PushInteger((long)(byte)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "PingPong01", function = new KeraLua.LuaFunction((state) => {
											try {
											 var t = (System.Single)lua.CheckNumber(1);
// Same passthrough as Smooth01: any numeric t is narrowed to float and handed on.
var ret = Monster.Engine.EngineMath.PingPong01(t);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "Loop", function = new KeraLua.LuaFunction((state) => {
											try {
											 var t = (System.Single)lua.CheckNumber(1);
var length = (System.Single)lua.CheckNumber(2);
// Float overload of Loop: both t and length are narrowed to float before the call.
var ret = Monster.Engine.EngineMath.Loop(t, length);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "Loop_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Double overload: no narrowing happens, so Lua's
											 // full double precision reaches Loop and its double
											 // result is pushed unchanged.
											 var t = (System.Double)lua.CheckNumber(1);
var length = (System.Double)lua.CheckNumber(2);
var ret = Monster.Engine.EngineMath.Loop(t, length);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "ApproxAtan", function = new KeraLua.LuaFunction((state) => {
											try {
											 // ToNumber never raises here, so a missing or
											 // non-numeric argument becomes 0 rather than an
											 // error, unlike CheckNumber arguments.
											 var x = (System.Single)((System.Double)lua.ToNumber(1));
var ret = Monster.Engine.EngineMath.ApproxAtan(x);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "ApproxAtan2", function = new KeraLua.LuaFunction((state) => {
											try {
											 var y = (System.Single)lua.CheckNumber(1);
// Only y is checked, while x goes through ToNumber, so ApproxAtan2(1) runs with x = 0 instead of
// raising.
var x = (System.Single)((System.Double)lua.ToNumber(2));
var ret = Monster.Engine.EngineMath.ApproxAtan2(y, x);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "SimpleApproxAtan2", function = new KeraLua.LuaFunction((state) => {
											try {
											 var y = (System.Single)lua.CheckNumber(1);
// Both arguments are checked here, so SimpleApproxAtan2(1) with x missing raises, unlike
// ApproxAtan2.
var x = (System.Single)lua.CheckNumber(2);
var ret = Monster.Engine.EngineMath.SimpleApproxAtan2(y, x);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "IsFinite", function = new KeraLua.LuaFunction((state) => {
											try {
											 var value = (System.Single)lua.CheckNumber(1);
// Narrowing to float can turn a large finite Lua number into infinity. For example, 1e300 becomes
// float infinity before IsFinite sees it.
var ret = Monster.Engine.EngineMath.IsFinite(value);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "IsFinite_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 // nil or a missing argument passes a null Vector2?
											 // instead of raising.
											 var value = lua.IsNoneOrNil(1) ? (Monster.Engine.Maths.Vector2?)null : CheckEngineVector2(1);
// The nullable is passed as is, so the nil case reaches IsFinite as a null value rather than as a
// zero vector.
var ret = Monster.Engine.EngineMath.IsFinite(value);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "Clamp", function = new KeraLua.LuaFunction((state) => {
											try {
											 var value = (System.Single)lua.CheckNumber(1);
var min = (System.Single)lua.CheckNumber(2);
var max = (System.Single)lua.CheckNumber(3);
// Float form; Clamp_0, Clamp_1 and Clamp_2 cover Int32, Int16 and Byte, and those integer forms
// push their result back as a Lua integer.
var ret = Monster.Engine.EngineMath.Clamp(value, min, max);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "Clamp_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 var value = (System.Int32)lua.CheckInteger(1);
var min = (System.Int32)lua.CheckInteger(2);
var max = (System.Int32)lua.CheckInteger(3);
var ret = Monster.Engine.EngineMath.Clamp(value, min, max);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "Clamp_1", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Int16 and byte overloads truncate their arguments
											 // silently, e.g. 70000 arrives as 4464 in the Int16
											 // form.
											 var value = (System.Int16)lua.CheckInteger(1);
var min = (System.Int16)lua.CheckInteger(2);
var max = (System.Int16)lua.CheckInteger(3);
var ret = Monster.Engine.EngineMath.Clamp(value, min, max);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "Clamp_2", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Byte cut: -1 arrives as 255 and 300 as 44, before
											 // any clamping happens.
											 var value = (System.Byte)lua.CheckInteger(1);
var min = (System.Byte)lua.CheckInteger(2);
var max = (System.Byte)lua.CheckInteger(3);
var ret = Monster.Engine.EngineMath.Clamp(value, min, max);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "AngleBetweenCCW", function = new KeraLua.LuaFunction((state) => {
											try {
											 var a = (System.Single)lua.CheckNumber(1);
var b = (System.Single)lua.CheckNumber(2);
// Angles are plain numbers narrowed to float; AngleBetweenCCW_0 takes two {x, y} tables instead.
var ret = Monster.Engine.EngineMath.AngleBetweenCCW(a, b);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "AngleBetweenCCW_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 var v1 = CheckEngineVector2(1);
var v2 = CheckEngineVector2(2);
var ret = Monster.Engine.EngineMath.AngleBetweenCCW(v1, v2);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "AbsoluteAngleDifference", function = new KeraLua.LuaFunction((state) => {
											try {
											 var a = (System.Single)lua.CheckNumber(1);
var b = (System.Single)lua.CheckNumber(2);
var ret = Monster.Engine.EngineMath.AbsoluteAngleDifference(a, b);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "AbsoluteAngleDifference_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Integer overload: both angles are cut to 32 bits
											 // and the result is pushed as a Lua integer, not a
											 // float.
											 var a = (System.Int32)lua.CheckInteger(1);
var b = (System.Int32)lua.CheckInteger(2);
var ret = Monster.Engine.EngineMath.AbsoluteAngleDifference(a, b);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "AngleDifferenceWithSide", function = new KeraLua.LuaFunction((state) => {
											try {
											 var a = (System.Single)lua.CheckNumber(1);
var b = (System.Single)lua.CheckNumber(2);
var ret = Monster.Engine.EngineMath.AngleDifferenceWithSide(a, b);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "AngleDifferenceWithSide_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 var a = (System.Int32)lua.CheckInteger(1);
var b = (System.Int32)lua.CheckInteger(2);
var ret = Monster.Engine.EngineMath.AngleDifferenceWithSide(a, b);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "AngleLerpCCW", function = new KeraLua.LuaFunction((state) => {
											try {
											 // from and to are checked integers, and the result is
											 // pushed as an integer, so any fractional part of the
											 // interpolated angle is not returned to Lua.
											 var from = (System.Int32)lua.CheckInteger(1);
var to = (System.Int32)lua.CheckInteger(2);
// A missing fraction is read as 0 rather than raising.
var fraction = (System.Single)((System.Double)lua.ToNumber(3));
var ret = Monster.Engine.EngineMath.AngleLerpCCW(from, to, fraction);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "ComputePolyWinding", function = new KeraLua.LuaFunction((state) => {
											try {
											 // The polygon must be a table at argument 1; each of
											 // its values is read as an {x, y} vector, whatever
											 // its key.
											 lua.CheckType(1,LuaType.Table);
var points = new List<Monster.Engine.Maths.Vector2>();
// A nil starting key makes Next begin at the first entry. While entries remain, Next replaces the
// key with the next key and value, and at the end it pushes nothing.
lua.PushNil();
// lua_next walks pairs in no fixed order, so vertex order is only kept for tables whose traversal
// happens to follow the keys; every value must be a table with x and y or CheckEngineVector2
// raises.
while(lua.Next(1)) {
    // The value sits at the top of the stack, and the relative index is made absolute inside
    // CheckEngineVector2 before the fields are pushed, so -1 stays valid across its GetField
    // calls.
    points.Add(CheckEngineVector2(-1));
    // Only the value is popped, which leaves the key on top for the next lua.Next call; popping
    // two would break the traversal.
    lua.Pop(1);
}
// An empty table reaches the call as an empty list.
var ret = Monster.Engine.EngineMath.ComputePolyWinding(points);
// The winding result goes through the metatable's PushType, not PushInteger, so a script gets
// whatever PushType produces for WindingType.
metaObj.PushType((Monster.Engine.Maths.WindingType)ret, this.lua);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "EnsureConvexWinding", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Same table walk as ComputePolyWinding: argument 1
											 // must be a table of {x, y} tables.
											 lua.CheckType(1,LuaType.Table);
var points = new List<Monster.Engine.Maths.Vector2>();
lua.PushNil();
while(lua.Next(1)) {
    points.Add(CheckEngineVector2(-1));
    lua.Pop(1);
}
// The returned sequence is copied element by element into a fresh Lua table, so the script gets a
// copy, not the C# list.
var ret = Monster.Engine.EngineMath.EnsureConvexWinding(points);
// The result table is pushed only after the call succeeds, so when no exception occurs the one
// declared result is this table.
lua.CreateTable(0, 0);
var index = 0;
foreach (var item in ret) {
    // Keys start at 1 so the result is a Lua sequence that # and ipairs can read; an empty result
    // gives an empty table.
    lua.PushNumber(index+1);
    PushEngineVector2(item);
    // SetTable(-3) stores the pair in the table, which sits below the numeric key and the vector
    // table just pushed, and pops both.
    lua.SetTable(-3);
    index++;
}
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "GetWinding", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Both points must be userdata registered for Point;
											 // a plain {x, y} table is rejected here.
											 var source = api.CheckObj<Microsoft.Xna.Framework.Point>(lua, 1);
var target = api.CheckObj<Microsoft.Xna.Framework.Point>(lua, 2);
// The direction is cut to a byte before the enum cast, so 260 is read as 4.
var direction = (Monster.Engine.Geometry.Direction4)(byte)lua.CheckInteger(3);
var ret = Monster.Engine.EngineMath.GetWinding(source, target, direction);
metaObj.PushType((Monster.Engine.Maths.WindingType)ret, this.lua);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "DistanceToLine", function = new KeraLua.LuaFunction((state) => {
											try {
											 // All three arguments are {x, y} tables read by
											 // CheckEngineVector2.
											 var point = CheckEngineVector2(1);
var d0 = CheckEngineVector2(2);
var d1 = CheckEngineVector2(3);
var ret = Monster.Engine.EngineMath.DistanceToLine(point, d0, d1);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "SegmentFilledRectIntersection", function = new KeraLua.LuaFunction((state) => {
											try {
											 var segmentStart = CheckEngineVector2(1);
var segmentEnd = CheckEngineVector2(2);
// Mixed argument kinds: two vector tables, then a registered RectangleF object at argument 3.
var filledRect = api.CheckObj<Monster.Engine.Geometry.Primitives.RectangleF>(lua, 3);
var ret = Monster.Engine.EngineMath.SegmentFilledRectIntersection(segmentStart, segmentEnd, filledRect);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "CircleSegmentTest", function = new KeraLua.LuaFunction((state) => {
											try {
											 // The circle is a registered object at argument 1,
											 // while the beam ends are {x, y} tables at 2 and 3.
											 var circle = api.CheckObj<Monster.Engine.Geometry.Primitives.Circle>(lua, 1);
var beamStart = CheckEngineVector2(2);
var beamEnd = CheckEngineVector2(3);
// Missing epsilon becomes 0 because ToNumber is used.
var beamEpsilon = (System.Single)((System.Double)lua.ToNumber(4));
var ret = Monster.Engine.EngineMath.CircleSegmentTest(circle, beamStart, beamEnd, beamEpsilon);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "BeamSegmentDistTest", function = new KeraLua.LuaFunction((state) => {
											try {
											 var beamStart = CheckEngineVector2(1);
var beamEnd = CheckEngineVector2(2);
// Epsilon sits between the beam and segment arguments, at position 3. A nil there becomes 0, while
// the segment tables must still be at positions 4 and 5.
var epsilon = (System.Single)((System.Double)lua.ToNumber(3));
var segmentStart = CheckEngineVector2(4);
var segmentEnd = CheckEngineVector2(5);
// These receive their values from the out parameters of the call and are pushed only after it
// returns.
System.Boolean doIntersect;
System.Single? s;
System.Single? distance;
Monster.Engine.Maths.Vector2? normal;
var ret = Monster.Engine.EngineMath.BeamSegmentDistTest(beamStart, beamEnd, epsilon, segmentStart, segmentEnd, out doIntersect, out s, out distance, out normal);
// The numeric result and the intersection flag are the first two results and are always real
// values.
lua.PushNumber(ret);
lua.PushBoolean(doIntersect);
	// The three nullable outputs each take a result slot in the same order, pushed as nil when
	// absent, so a script can always unpack ret, doIntersect, s, distance, normal positionally.
	if(s != null) {
	// The explicit cast unwraps the nullable; the preceding null test guarantees a value is
	// present.
	lua.PushNumber((System.Single)s);
} else {
	lua.PushNil();
}
	if(distance != null) {
	lua.PushNumber((System.Single)distance);
} else {
	lua.PushNil();
}
	if(normal != null) {
	// When present, the normal comes back as an {x, y} table, so it can be passed straight on as a
	// vector argument.
	PushEngineVector2(normal.Value);
} else {
	lua.PushNil();
}
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											// Five results are always declared, but if an
											// exception is caught partway through, fewer values
											// may have been pushed, so a script can receive stale
											// stack slots in place of some results.
											return 5;
										})},
										new LuaRegister() { name = "IntLog2", function = new KeraLua.LuaFunction((state) => {
											try {
											 var x = (System.Int32)lua.CheckInteger(1);
// x is cut to 32 bits before the call, and the result is pushed as a Lua integer.
var ret = Monster.Engine.EngineMath.IntLog2(x);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "TriangulatePoly", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Same table walk as ComputePolyWinding for the
											 // polygon at argument 1.
											 lua.CheckType(1,LuaType.Table);
var poly = new List<Monster.Engine.Maths.Vector2>();
lua.PushNil();
while(lua.Next(1)) {
    poly.Add(CheckEngineVector2(-1));
    lua.Pop(1);
}
// Whatever sequence TriangulatePoly returns is copied in order into the result table, with keys
// counting from 1.
var ret = Monster.Engine.EngineMath.TriangulatePoly(poly);
lua.CreateTable(0, 0);
var index = 0;
foreach (var item in ret) {
    lua.PushNumber(index+1);
    PushEngineVector2(item);
    lua.SetTable(-3);
    index++;
}
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "AngleToVector2", function = new KeraLua.LuaFunction((state) => {
											try {
											 var angle = (System.Single)lua.CheckNumber(1);
var ret = Monster.Engine.EngineMath.AngleToVector2(angle);
// The table is built inline with the same x and y keys as PushEngineVector2, so the result can be
// passed back as a vector argument.
lua.CreateTable(0, 0);
lua.PushString("x");
lua.PushNumber((System.Single)ret.x);
lua.SetTable(-3);
lua.PushString("y");
lua.PushNumber((System.Single)ret.y);
lua.SetTable(-3);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "AngleToVector2_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Integer angle overload; the result table has the
											 // same shape as AngleToVector2.
											 var angle = (System.Int32)lua.CheckInteger(1);
var ret = Monster.Engine.EngineMath.AngleToVector2(angle);
lua.CreateTable(0, 0);
lua.PushString("x");
lua.PushNumber((System.Single)ret.x);
lua.SetTable(-3);
lua.PushString("y");
lua.PushNumber((System.Single)ret.y);
lua.SetTable(-3);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "IsVectorBetweenVectors", function = new KeraLua.LuaFunction((state) => {
											try {
											 var angle = (System.Int32)lua.CheckInteger(1);
var min = (System.Int32)lua.CheckInteger(2);
var max = (System.Int32)lua.CheckInteger(3);
// reflex is false when omitted, because ToBoolean of a missing argument is false.
var reflex = lua.ToBoolean(4);
var ret = Monster.Engine.EngineMath.IsVectorBetweenVectors(angle, min, max, reflex);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "IsVectorBetweenVectors_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 var angle = (System.Int32)lua.CheckInteger(1);
var min = (System.Int32)lua.CheckInteger(2);
var max = (System.Int32)lua.CheckInteger(3);
var notReflex = lua.ToBoolean(4);
// Both flags use Lua truthiness, so IsVectorBetweenVectors_0(a, lo, hi, 0) passes notReflex as
// true and reflex as false.
var reflex = lua.ToBoolean(5);
var ret = Monster.Engine.EngineMath.IsVectorBetweenVectors(angle, min, max, notReflex, reflex);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "IsVectorBetweenVectorsNonReflex", function = new KeraLua.LuaFunction((state) => {
											try {
											 var angle = (System.Int32)lua.CheckInteger(1);
var min = (System.Int32)lua.CheckInteger(2);
var max = (System.Int32)lua.CheckInteger(3);
// No flag argument: only the three checked integers are read.
var ret = Monster.Engine.EngineMath.IsVectorBetweenVectorsNonReflex(angle, min, max);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "IsPointInPoly", function = new KeraLua.LuaFunction((state) => {
											try {
											 // The point is a table at argument 1 and the polygon
											 // is a table at argument 2, so this walk calls
											 // Next(2) rather than Next(1).
											 var point = CheckEngineVector2(1);
lua.CheckType(2,LuaType.Table);
var poly = new List<Monster.Engine.Maths.Vector2>();
lua.PushNil();
while(lua.Next(2)) {
    poly.Add(CheckEngineVector2(-1));
    lua.Pop(1);
}
var ret = Monster.Engine.EngineMath.IsPointInPoly(point, poly);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "IsPointInPoly_0", function = new KeraLua.LuaFunction((state) => {
											try {
											 var point = CheckEngineVector2(1);
lua.CheckType(2,LuaType.Table);
var poly = new List<Monster.Engine.Maths.Vector2>();
lua.PushNil();
while(lua.Next(2)) {
    poly.Add(CheckEngineVector2(-1));
    lua.Pop(1);
}
// Both tables are read through the same traversal as the polygon, so edgeNormals only line up with
// poly edges when Lua iterates the two tables in matching order.
lua.CheckType(3,LuaType.Table);
var edgeNormals = new List<Monster.Engine.Maths.Vector2>();
lua.PushNil();
while(lua.Next(3)) {
    edgeNormals.Add(CheckEngineVector2(-1));
    lua.Pop(1);
}
// The winding value is given as a byte-range integer, whereas ComputePolyWinding hands it back
// through PushType, so a script may need to convert between the two.
var polyWinding = (Monster.Engine.Maths.WindingType)(byte)lua.CheckInteger(4);
var ret = Monster.Engine.EngineMath.IsPointInPoly(point, poly, edgeNormals, polyWinding);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "IsPointInPoly_1", function = new KeraLua.LuaFunction((state) => {
											try {
											 // This overload wants a registered Pointf object at
											 // argument 1, while IsPointInPoly and IsPointInPoly_0
											 // take a plain {x, y} table.
											 var point = api.CheckObj<Monster.Engine.Geometry.Primitives.Pointf>(lua, 1);
lua.CheckType(2,LuaType.Table);
var poly = new List<Monster.Engine.Maths.Vector2>();
lua.PushNil();
while(lua.Next(2)) {
    poly.Add(CheckEngineVector2(-1));
    lua.Pop(1);
}
lua.CheckType(3,LuaType.Table);
var edgeNormals = new List<Monster.Engine.Maths.Vector2>();
lua.PushNil();
while(lua.Next(3)) {
    edgeNormals.Add(CheckEngineVector2(-1));
    lua.Pop(1);
}
var polyWinding = (Monster.Engine.Maths.WindingType)(byte)lua.CheckInteger(4);
var ret = Monster.Engine.EngineMath.IsPointInPoly(point, poly, edgeNormals, polyWinding);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "IsPointInPoly_2", function = new KeraLua.LuaFunction((state) => {
											try {
											 // This Point is the engine's
											 // Geometry.Primitives.Point, a different type from
											 // the Xna Point that GetWinding takes.
											 var point = api.CheckObj<Monster.Engine.Geometry.Primitives.Point>(lua, 1);
lua.CheckType(2,LuaType.Table);
var poly = new List<Monster.Engine.Maths.Vector2>();
lua.PushNil();
while(lua.Next(2)) {
    poly.Add(CheckEngineVector2(-1));
    lua.Pop(1);
}
lua.CheckType(3,LuaType.Table);
var edgeNormals = new List<Monster.Engine.Maths.Vector2>();
lua.PushNil();
while(lua.Next(3)) {
    edgeNormals.Add(CheckEngineVector2(-1));
    lua.Pop(1);
}
var polyWinding = (Monster.Engine.Maths.WindingType)(byte)lua.CheckInteger(4);
var ret = Monster.Engine.EngineMath.IsPointInPoly(point, poly, edgeNormals, polyWinding);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "ApproximateCatenary", function = new KeraLua.LuaFunction((state) => {
											try {
											 var p1 = CheckEngineVector2(1);
var p2 = CheckEngineVector2(2);
// A missing length is read as 0 instead of raising, because ToNumber is used.
var length = (System.Single)((System.Double)lua.ToNumber(3));
System.Int32 iterMax;
System.Int32 subdivJerk;
System.Double convergenceRatio;
// The three out values are filled by the call and pushed after the point table.
var ret = Monster.Engine.EngineMath.ApproximateCatenary(p1, p2, length, out iterMax, out subdivJerk, out convergenceRatio);
lua.CreateTable(0, 0);
var index = 0;
foreach (var item in ret) {
    lua.PushNumber(index+1);
    PushEngineVector2(item);
    lua.SetTable(-3);
    index++;
}
// These pushes happen after the table is complete, so the table stays at the bottom of the four
// results.
lua.PushInteger((long)iterMax);
lua.PushInteger((long)subdivJerk);
lua.PushNumber((System.Double)convergenceRatio);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											// The point table comes first, then iterMax,
											// subdivJerk and convergenceRatio; the out values are
											// pushed in the order the call declares them, so keep
											// both in step.
											return 4;
										})},
										new LuaRegister() { name = "ApproximateCatenaryCore", function = new KeraLua.LuaFunction((state) => {
											try {
											 var p1 = CheckEngineVector2(1);
var p2 = CheckEngineVector2(2);
// Same argument layout as ApproximateCatenary; only the out values differ.
var length = (System.Single)((System.Double)lua.ToNumber(3));
System.Single lowerBoundAngle;
System.Single upperBoundAngle;
var ret = Monster.Engine.EngineMath.ApproximateCatenaryCore(p1, p2, length, out lowerBoundAngle, out upperBoundAngle);
lua.CreateTable(0, 0);
var index = 0;
foreach (var item in ret) {
    lua.PushNumber(index+1);
    PushEngineVector2(item);
    lua.SetTable(-3);
    index++;
}
lua.PushNumber((System.Single)lowerBoundAngle);
lua.PushNumber((System.Single)upperBoundAngle);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											// Returns the point table followed by the lower and
											// upper bound angles, in that order.
											return 3;
										})},
										new LuaRegister() { name = "GetRelativeNormal", function = new KeraLua.LuaFunction((state) => {
											try {
											 var a1 = CheckEngineVector2(1);
var a2 = CheckEngineVector2(2);
// Both arguments are {x, y} tables, and the result comes back as a new {x, y} table built inline.
var ret = Monster.Engine.EngineMath.GetRelativeNormal(a1, a2);
lua.CreateTable(0, 0);
lua.PushString("x");
lua.PushNumber((System.Single)ret.x);
lua.SetTable(-3);
lua.PushString("y");
lua.PushNumber((System.Single)ret.y);
lua.SetTable(-3);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "ClampAvg", function = new KeraLua.LuaFunction((state) => {
											try {
											 var value = (System.Single)lua.CheckNumber(1);
var av1 = (System.Single)lua.CheckNumber(2);
var av2 = (System.Single)lua.CheckNumber(3);
// All three values are checked numbers narrowed to float before the call.
var ret = Monster.Engine.EngineMath.ClampAvg(value, av1, av2);
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "LCM", function = new KeraLua.LuaFunction((state) => {
											try {
											 var a = (System.Int32)lua.CheckInteger(1);
var b = (System.Int32)lua.CheckInteger(2);
// Both integers are cut to 32 bits first, so 4294967297 arrives as 1.
var ret = Monster.Engine.EngineMath.LCM(a, b);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "GCD", function = new KeraLua.LuaFunction((state) => {
											try {
											 var a = (System.Int32)lua.CheckInteger(1);
var b = (System.Int32)lua.CheckInteger(2);
// Same 32-bit cut as LCM; the result is pushed as a Lua integer.
var ret = Monster.Engine.EngineMath.GCD(a, b);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "MakeSquare", function = new KeraLua.LuaFunction((state) => {
											try {
											 var width = (System.Int32)lua.CheckInteger(1);
var height = (System.Int32)lua.CheckInteger(2);
// isTile uses Lua truthiness, so omitting it passes false.
var isTile = lua.ToBoolean(3);
var ret = Monster.Engine.EngineMath.MakeSquare(width, height, isTile);
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "QuadraticBezierCurve", function = new KeraLua.LuaFunction((state) => {
											try {
											 // argOffset is 1 when the first argument is a table,
											 // which shifts start, controlPoint and end one place
											 // right. Otherwise start is argument 1.
											 var argOffset = lua.Type(1) == LuaType.Table ? 1 : 0;
System.Int32 pointCount;
					// A table holding a numeric pointCount field may come first; when given, the
					// value read here is overwritten by the out parameter, which is returned to Lua
					// after the point table.
					if(argOffset == 1) {
					if(lua.GetField(1,"pointCount") == LuaType.Number) {
						// The number is cut toward zero, so a pointCount of 4.9 is read as 4.
						pointCount = (System.Int32)lua.ToNumber(-1);
					} else {
						// A leading table without a numeric pointCount is refused with this
						// exception, which the catch below hands to HandleError.
						throw new System.Exception("Missing pointCount for out variable");
					}
					// Removes the field value pushed by GetField, so that only the arguments
					// remain before the result table is pushed.
					lua.Pop(1);
					}
var start = api.CheckObj<Monster.Engine.Geometry.Primitives.Linef>(lua, 1 + argOffset);
var controlPoint = CheckEngineVector2(2 + argOffset);
var end = api.CheckObj<Monster.Engine.Geometry.Primitives.Linef>(lua, 3 + argOffset);
// pointCount is always overwritten by the out parameter, whatever the leading table held.
var points = Monster.Engine.EngineMath.QuadraticBezierCurve(out pointCount, start, controlPoint, end);
lua.CreateTable(0, 0);
var index1 = 0;
foreach (var item1 in points) {
    lua.PushNumber(index1+1);
    PushEngineVector2(item1);
    lua.SetTable(-3);
    index1++;
}
// Pushed second, so a script reads local pts, n = M.QuadraticBezierCurve(...).
lua.PushInteger((long)pointCount);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 2;
										})},
										new LuaRegister() { name = "CubicBezierCurve", function = new KeraLua.LuaFunction((state) => {
											try {
											 var argOffset = lua.Type(1) == LuaType.Table ? 1 : 0;
System.Int32 pointCount;
					// Same contract as QuadraticBezierCurve: an optional leading table with a
					// numeric pointCount may be given; the out value that comes back is pushed
					// after the point table.
					if(argOffset == 1) {
					if(lua.GetField(1,"pointCount") == LuaType.Number) {
						pointCount = (System.Int32)lua.ToNumber(-1);
					} else {
						throw new System.Exception("Missing pointCount for out variable");
					}
					lua.Pop(1);
					}
var start = api.CheckObj<Monster.Engine.Geometry.Primitives.Linef>(lua, 1 + argOffset);
var startControlPoint = CheckEngineVector2(2 + argOffset);
var endControlPoint = CheckEngineVector2(3 + argOffset);
// end is argument 4, or 5 when the leading table is present.
var end = api.CheckObj<Monster.Engine.Geometry.Primitives.Linef>(lua, 4 + argOffset);
var points = Monster.Engine.EngineMath.CubicBezierCurve(out pointCount, start, startControlPoint, endControlPoint, end);
lua.CreateTable(0, 0);
var index2 = 0;
foreach (var item2 in points) {
    lua.PushNumber(index2+1);
    PushEngineVector2(item2);
    lua.SetTable(-3);
    index2++;
}
lua.PushInteger((long)pointCount);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 2;
										})},
										new LuaRegister() { name = "GetSimpleRandRaw", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Takes no arguments.
											 var ret = Monster.Engine.EngineMath.GetSimpleRandRaw();
// The raw value is pushed as a Lua integer with no scaling applied.
lua.PushInteger((long)ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "ValidateSeed", function = new KeraLua.LuaFunction((state) => {
											try {
											 // The Lua integer is truncated to 32 bits without a
											 // range check, so a negative input wraps, e.g. -1
											 // becomes 4294967295.
											 var seed = (System.UInt32)lua.CheckInteger(1);
										// The one-element array gives the ref parameter a storage
										// slot; the value ValidateSeed leaves in it is what gets
										// pushed back, so a script reads the possibly adjusted
										// seed as the first result and the validity flag as the
										// second.
										var seed_ptr = new System.UInt32[]{seed};
var ret = Monster.Engine.EngineMath.ValidateSeed(ref seed_ptr[0]);
											lua.PushInteger((long)seed_ptr[0]);
lua.PushBoolean(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 2;
										})},
										new LuaRegister() { name = "get_safeEpsilon", function = new KeraLua.LuaFunction((state) => {
											try {
											 // From here on the statics have only get_ entries, so
											 // this table gives scripts a way to read them but not
											 // to assign them.
											 var ret = Monster.Engine.EngineMath.safeEpsilon;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_raycastEpsilon", function = new KeraLua.LuaFunction((state) => {
											try {
											 // The static is read on each call rather than copied
											 // once at registration.
											 var ret = Monster.Engine.EngineMath.raycastEpsilon;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_invByte", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.invByte;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_fSqrt2", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.fSqrt2;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_fPI", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.fPI;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_fHalfPI", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.fHalfPI;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_fQuarterPI", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.fQuarterPI;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_TAU", function = new KeraLua.LuaFunction((state) => {
											try {
											 // TAU and fTAU are separate entries, each pushed as a
											 // Lua number through its own getter.
											 var ret = Monster.Engine.EngineMath.TAU;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_fTAU", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.fTAU;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_RadTo256", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.RadTo256;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_degToRad", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.degToRad;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_radToDeg", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.radToDeg;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_simpleRandScaler", function = new KeraLua.LuaFunction((state) => {
											try {
											 // Like the other getters, this returns exactly one
											 // number and takes no arguments.
											 var ret = Monster.Engine.EngineMath.simpleRandScaler;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
										new LuaRegister() { name = "get_simpleRandToFloat", function = new KeraLua.LuaFunction((state) => {
											try {
											 var ret = Monster.Engine.EngineMath.simpleRandToFloat;
lua.PushNumber(ret);
											} catch (System.Exception ex) {
												HandleError(ex);
											}
											return 1;
										})},
                new LuaRegister(),
            };
            metaObj = api.AddGenType(typeof(Monster.Engine.EngineMath), metaName, funcDefs, 0);
            // Scripts reach every entry above through the global named shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
