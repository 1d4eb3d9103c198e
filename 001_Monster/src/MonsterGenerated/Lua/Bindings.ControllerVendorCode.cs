/*
 * Registers Lua bindings for the engine's input types: controller vendor codes, gamepad
 * identification, key combination management, poll modes, input types, raw input state, and key
 * combination values and entries. Each Generate_ method fills a KeraLua.LuaRegister array with
 * named native callbacks and passes it to api.AddGenType with the CLR type, the metatable name and
 * an element size. It then stores the returned meta and publishes it as a Lua global under
 * shortName. The callbacks read arguments by stack position, with the target object at index 1,
 * and call the engine member. They either push the result or hand it to a caller-supplied slot
 * through api.SetObj or api.CheckVal, and they route exceptions to HandleError.
 */
using System;
using System.Linq;
using Monster.Engine;

namespace MonsterGenerated.Lua {
    internal partial class Bindings {

/// <summary>
/// Builds the ControllerVendorCode table: each vendor constant is a parameterless get_ callback
/// that pushes the member as a Lua integer, with AUTO as an extra constant. Eleven of the twelve
/// register slots are filled, so the trailing slot keeps its default value.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Engine_Input_ControllerVendorCode(
string metaName, string shortName,
LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {

// Stays null until AddGenType returns. The lambda captures the variable, not its current value, so
// a later call through getMeta sees whatever was assigned at that time.
LuaApi.LuaMeta metaObj = null;
Func<LuaApi.LuaMeta> getMeta = () => metaObj;

var regs =new KeraLua.LuaRegister[12];
// reserve receives the getMeta accessor rather than metaObj because metaObj is still null while
// the array is being built; passing it directly would freeze that null into the callback.
regs[0] =new KeraLua.LuaRegister() 
{ name="reserve", function=CreateReserve(getMeta) };
// AUTO is not read from the enum, unlike the other constants in this table; the callback pushes a
// computed integer instead.
regs[1] =new KeraLua.LuaRegister() 
{ name="get_AUTO", function=new KeraLua.LuaFunction((IntPtr state) => {
    // Each callback wraps its body so that a managed exception is handed to HandleError instead of
    // propagating out of the native Lua callback.
    try {
        // ~(0) flips every bit of zero, giving -1, which is pushed as the Lua integer -1.
        lua.PushInteger((long) (~(0)));
    }
    catch(Exception e) {
        HandleError(e);
    }
    // The return value tells Lua how many values this callback left on the stack, here the single
    // pushed integer.
    return 1;
}) };
regs[2] =new KeraLua.LuaRegister() 
{ name="get_XBOX", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        // The enum member is widened to long because PushInteger takes a 64-bit Lua integer; Lua
        // code receives a plain number, not an enum object.
        lua.PushInteger((long) Monster.Engine.Input.ControllerVendorCode.XBOX);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[3] =new KeraLua.LuaRegister() 
{ name="get_PLAYSTATION", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.ControllerVendorCode.PLAYSTATION);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[4] =new KeraLua.LuaRegister() 
{ name="get_NINTENDO", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.ControllerVendorCode.NINTENDO);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[5] =new KeraLua.LuaRegister() 
{ name="get_NINTENDO_SWITCH", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.ControllerVendorCode.NINTENDO_SWITCH);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[6] =new KeraLua.LuaRegister() 
{ name="get_NINTENDO_SWITCH_PRO", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.ControllerVendorCode.NINTENDO_SWITCH_PRO);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[7] =new KeraLua.LuaRegister() 
{ name="get_COUNT", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        // COUNT is pushed like any other member, so Lua code can read it as a number alongside the
        // vendor constants.
        lua.PushInteger((long) Monster.Engine.Input.ControllerVendorCode.COUNT);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
// __close and the explicit free entry share closeFunc, so closing a to-be-closed variable and
// calling free run the same release path.
regs[8] =new KeraLua.LuaRegister() 
{ name="__close", function=closeFunc };
// __gc uses a separate gcFunc, which runs when Lua's collector reclaims the userdata.
regs[9] =new KeraLua.LuaRegister() 
{ name="__gc", function=gcFunc };
regs[10] =new KeraLua.LuaRegister() 
{ name="free", function=closeFunc };
// Element size 4 is used here and for the other enum tables, while the object-backed types below
// pass 0.
var added =api.AddGenType(typeof(Monster.Engine.Input.ControllerVendorCode), metaName, regs, /* elementSize */ 4);
// The assignment must happen before any Lua call to reserve, because reserve reads metaObj through
// the getMeta closure.
metaObj=added;
// Makes the table reachable from Lua scripts by shortName; metaName is the separate key passed to
// AddGenType.
added.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// Exposes only the static IdentifyGamepad function. This table has no reserve, isType, constructor
/// or lifecycle entries, and its element size is 0.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Engine_Input_GamepadIdentification(
string metaName, string shortName,
LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {

LuaApi.LuaMeta metaObj = null;

var regs =new KeraLua.LuaRegister[2];
regs[0] =new KeraLua.LuaRegister() 
{ name="IdentifyGamepad", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        // Both arguments are narrowed from Lua's 64-bit integer to int, then cast to
        // ControllerVendorCode with no range check; for example, 99 becomes
        // (ControllerVendorCode)99 rather than an error.
        var luaCheck_vidpid =(Monster.Engine.Input.ControllerVendorCode)(int)lua.CheckInteger(1);
        var luaCheck_pid =(Monster.Engine.Input.ControllerVendorCode)(int)lua.CheckInteger(2);
        // special
        var results = Monster.Engine.Input.GamepadIdentification.IdentifyGamepad(luaCheck_vidpid, luaCheck_pid);
        // The results are emitted in a fixed order: vendorId as an integer, then controllerId
        // through api.SetObj with stack index 3, then the VendorDefined flag as a boolean.
        lua.PushInteger((long) results.vendorId);
        api.SetObj(lua, 3, results.controllerId);
        lua.PushBoolean(results.VendorDefined);
        // 3 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 2;
}) };
var added =api.AddGenType(typeof(Monster.Engine.Input.GamepadIdentification), metaName, regs, /* elementSize */ 0);
metaObj=added;
added.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// Binds KeyCombinationManager: instance wrappers for GetInputStateForCode, Free, Clear and Update,
/// a constructor that takes a GameInput, and a getter for the input field.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationManager(
string metaName, string shortName,
LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {

LuaApi.LuaMeta metaObj = null;
Func<LuaApi.LuaMeta> getMeta = () => metaObj;

var regs =new KeraLua.LuaRegister[12];
regs[0] =new KeraLua.LuaRegister() 
{ name="reserve", function=CreateReserve(getMeta) };
// isType is generated for the concrete CLR type, so Lua code can test a value against
// KeyCombinationManager.
regs[1] =new KeraLua.LuaRegister() 
{ name="isType", function=CreateIsType<Monster.Engine.Input.KeyCombinationManager>() };
regs[2] =new KeraLua.LuaRegister() 
{ name="GetInputStateForCode", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        // CheckObj resolves argument 1 to the managed instance; every instance wrapper in this
        // table takes self first.
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 1);
        // The key code is cast from the Lua integer without a range check, as elsewhere in this
        // file.
        var luaCheck_code =(Monster.Engine.Input.GameKeyCode)lua.CheckInteger(2);
        // special
        var results = luaCheck_self.GetInputStateForCode(luaCheck_code);
        // The result is not pushed. It is handed to api.SetObj with index 3, the slot after self
        // and code, so the callback returns a count of 0.
        api.SetObj(lua, 3, results);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[3] =new KeraLua.LuaRegister() 
{ name="Free", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 1);
        // Free takes the same self and code arguments as GetInputStateForCode but produces no
        // output.
        var luaCheck_code =(Monster.Engine.Input.GameKeyCode)lua.CheckInteger(2);
        // special
        luaCheck_self.Free(luaCheck_code);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[4] =new KeraLua.LuaRegister() 
{ name="Clear", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 1);
        // special
        luaCheck_self.Clear();
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[5] =new KeraLua.LuaRegister() 
{ name="Update", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 1);
        // special
        luaCheck_self.Update();
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[6] =new KeraLua.LuaRegister() 
{ name="create", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        // CheckMeta reads argument 1 as the target being constructed and returns the meta used to
        // attach the new instance to it.
        var selfMeta =api.CheckMeta(lua, 1, out var luaCheck_self);
        // The GameInput dependency must already be a bound object at argument 2; it is passed
        // straight to the constructor.
        var luaCheck_input =api.CheckObj<Monster.Engine.Input.GameInput>(lua, 2);
        // call
        var luaCall = new Monster.Engine.Input.KeyCombinationManager(luaCheck_input);
        // Binds the newly constructed manager to the Lua-side target from argument 1, so the
        // constructor itself returns no values.
        selfMeta.SetObj(luaCheck_self, luaCall);
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[7] =new KeraLua.LuaRegister() 
{ name="get_input", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationManager>(lua, 1);
        // func_obj(obj)
        var retVal = luaCheck_self.input;
        api.SetObj(lua, 2, retVal);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[8] =new KeraLua.LuaRegister() 
{ name="__close", function=closeFunc };
regs[9] =new KeraLua.LuaRegister() 
{ name="__gc", function=gcFunc };
regs[10] =new KeraLua.LuaRegister() 
{ name="free", function=closeFunc };
// Element size 0 matches the other object-backed tables, whose instances are reached through
// CheckObj rather than CheckVal.
var added =api.AddGenType(typeof(Monster.Engine.Input.KeyCombinationManager), metaName, regs, /* elementSize */ 0);
metaObj=added;
added.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// KeyPollMode table: three constant getters plus the shared lifecycle hooks, in an eight-slot
/// array with seven entries filled.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyPollMode(
string metaName, string shortName,
LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {

LuaApi.LuaMeta metaObj = null;
Func<LuaApi.LuaMeta> getMeta = () => metaObj;

var regs =new KeraLua.LuaRegister[8];
regs[0] =new KeraLua.LuaRegister() 
{ name="reserve", function=CreateReserve(getMeta) };
regs[1] =new KeraLua.LuaRegister() 
{ name="get_IS_PRESSED", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.KeyPollMode.IS_PRESSED);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[2] =new KeraLua.LuaRegister() 
{ name="get_IS_DOWN", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.KeyPollMode.IS_DOWN);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[3] =new KeraLua.LuaRegister() 
{ name="get_IS_UP", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.KeyPollMode.IS_UP);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[4] =new KeraLua.LuaRegister() 
{ name="__close", function=closeFunc };
regs[5] =new KeraLua.LuaRegister() 
{ name="__gc", function=gcFunc };
regs[6] =new KeraLua.LuaRegister() 
{ name="free", function=closeFunc };
var added =api.AddGenType(typeof(Monster.Engine.Input.KeyPollMode), metaName, regs, /* elementSize */ 4);
metaObj=added;
added.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// InputType table: constant getters for NONE, KEYBOARD, MOUSE, GAMEPAD and KEYBOARD_AND_MOUSE,
/// plus the shared lifecycle hooks.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Engine_Input_InputType(
string metaName, string shortName,
LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {

LuaApi.LuaMeta metaObj = null;
Func<LuaApi.LuaMeta> getMeta = () => metaObj;

var regs =new KeraLua.LuaRegister[10];
regs[0] =new KeraLua.LuaRegister() 
{ name="reserve", function=CreateReserve(getMeta) };
regs[1] =new KeraLua.LuaRegister() 
{ name="get_NONE", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.InputType.NONE);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[2] =new KeraLua.LuaRegister() 
{ name="get_KEYBOARD", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.InputType.KEYBOARD);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[3] =new KeraLua.LuaRegister() 
{ name="get_MOUSE", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.InputType.MOUSE);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[4] =new KeraLua.LuaRegister() 
{ name="get_GAMEPAD", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.InputType.GAMEPAD);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[5] =new KeraLua.LuaRegister() 
{ name="get_KEYBOARD_AND_MOUSE", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        lua.PushInteger((long) Monster.Engine.Input.InputType.KEYBOARD_AND_MOUSE);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[6] =new KeraLua.LuaRegister() 
{ name="__close", function=closeFunc };
regs[7] =new KeraLua.LuaRegister() 
{ name="__gc", function=gcFunc };
regs[8] =new KeraLua.LuaRegister() 
{ name="free", function=closeFunc };
var added =api.AddGenType(typeof(Monster.Engine.Input.InputType), metaName, regs, /* elementSize */ 4);
metaObj=added;
added.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// Declared unsafe because the axis accessors read and write a Vector2 through a raw pointer
/// obtained from api.CheckVal.
/// </summary>
private unsafe LuaApi.LuaMeta Generate_Monster_Engine_Input_RawInputState(
string metaName, string shortName,
LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {

LuaApi.LuaMeta metaObj = null;
Func<LuaApi.LuaMeta> getMeta = () => metaObj;

var regs =new KeraLua.LuaRegister[20];
regs[0] =new KeraLua.LuaRegister() 
{ name="reserve", function=CreateReserve(getMeta) };
regs[1] =new KeraLua.LuaRegister() 
{ name="isType", function=CreateIsType<Monster.Engine.Input.RawInputState>() };
regs[2] =new KeraLua.LuaRegister() 
{ name="Update", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        // Update takes a GameInput object at argument 2 and delivers its result through api.SetObj
        // at index 3.
        var luaCheck_field =api.CheckObj<Monster.Engine.Input.GameInput>(lua, 2);
        // special
        var results = luaCheck_self.Update(luaCheck_field);
        api.SetObj(lua, 3, results);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[3] =new KeraLua.LuaRegister() 
{ name="Reset", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        // special
        luaCheck_self.Reset();
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[4] =new KeraLua.LuaRegister() 
{ name="Equals", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        // Both sides must be bound RawInputState objects; CheckObj resolves each one before the
        // instance Equals is called.
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        var luaCheck_other =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 2);
        // func(bool)
        var retVal = luaCheck_self.Equals(luaCheck_other);
        // A plain boolean is pushed, so this wrapper returns 1, unlike the object-returning
        // wrappers that return 0.
        lua.PushBoolean(retVal);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[5] =new KeraLua.LuaRegister() 
{ name="create", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var selfMeta =api.CheckMeta(lua, 1, out var luaCheck_self);
        // call
        var luaCall = new Monster.Engine.Input.RawInputState();
        selfMeta.SetObj(luaCheck_self, luaCall);
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[6] =new KeraLua.LuaRegister() 
{ name="set_code", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        // The Lua integer is cast directly to GameKeyCode, with no check that it names a defined
        // key.
        var luaCheck_val =(Monster.Engine.Input.GameKeyCode)lua.CheckInteger(2);
        luaCheck_self.code = luaCheck_val;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[7] =new KeraLua.LuaRegister() 
{ name="get_code", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        var field_code = luaCheck_self.code;
        lua.PushInteger((long) field_code);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[8] =new KeraLua.LuaRegister() 
{ name="set_level", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        // The 64-bit Lua integer is narrowed to int before it is stored in level.
        var luaCheck_val =(int)lua.CheckInteger(2);
        luaCheck_self.level = luaCheck_val;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[9] =new KeraLua.LuaRegister() 
{ name="get_level", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        var field_level = luaCheck_self.level;
        lua.PushInteger((long) field_level);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[10] =new KeraLua.LuaRegister() 
{ name="set_state", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        // ToBoolean uses Lua truthiness: only nil and false become false, so a Lua number 0 sets
        // state to true, and a missing argument counts as false.
        var luaCheck_val =lua.ToBoolean(2);
        luaCheck_self.state = luaCheck_val;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[11] =new KeraLua.LuaRegister() 
{ name="get_state", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        var field_state = luaCheck_self.state;
        lua.PushBoolean(field_state);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[12] =new KeraLua.LuaRegister() 
{ name="set_oldState", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        // Same truthiness rule as set_state; oldState is written independently, so Lua code can
        // set it to any value regardless of state.
        var luaCheck_val =lua.ToBoolean(2);
        luaCheck_self.oldState = luaCheck_val;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[13] =new KeraLua.LuaRegister() 
{ name="get_oldState", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        var field_oldState = luaCheck_self.oldState;
        lua.PushBoolean(field_oldState);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[14] =new KeraLua.LuaRegister() 
{ name="set_axis", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        // CheckVal yields a pointer to the Vector2 held by the argument 2 value. Dereferencing it
        // copies the struct into axis, so later changes to the Lua-side vector do not affect the
        // stored field.
        Microsoft.Xna.Framework.Vector2* luaCheck_valStruct =( Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 2);
        luaCheck_self.axis = *luaCheck_valStruct;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[15] =new KeraLua.LuaRegister() 
{ name="get_axis", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.RawInputState>(lua, 1);
        // The getter does not push a value. The caller passes a Vector2 value at argument 2, and
        // axis is copied into its memory through the pointer.
        var retVal = luaCheck_self.axis;
        *( Microsoft.Xna.Framework.Vector2*) api.CheckVal(lua, 2) = retVal;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[16] =new KeraLua.LuaRegister() 
{ name="__close", function=closeFunc };
regs[17] =new KeraLua.LuaRegister() 
{ name="__gc", function=gcFunc };
regs[18] =new KeraLua.LuaRegister() 
{ name="free", function=closeFunc };
var added =api.AddGenType(typeof(Monster.Engine.Input.RawInputState), metaName, regs, /* elementSize */ 0);
metaObj=added;
added.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// KeyCombinationValue is handled as a fixed-size value. Its table exposes Contains,
/// AppendToGlyphedString, Equals, GetHashCode, three constructors, an indexer, read-only field
/// getters and a static maxSize getter.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationValue(
string metaName, string shortName,
LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {

LuaApi.LuaMeta metaObj = null;
Func<LuaApi.LuaMeta> getMeta = () => metaObj;

var regs =new KeraLua.LuaRegister[17];
regs[0] =new KeraLua.LuaRegister() 
{ name="reserve", function=CreateReserve(getMeta) };
regs[1] =new KeraLua.LuaRegister() 
{ name="Contains", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationValue>(lua, 1);
        var luaCheck_code =(Monster.Engine.Input.GameKeyCode)lua.CheckInteger(2);
        // special
        var results = luaCheck_self.Contains(luaCheck_code);
        lua.PushBoolean(results);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[2] =new KeraLua.LuaRegister() 
{ name="AppendToGlyphedString", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationValue>(lua, 1);
        // Unlike CheckInteger, ToString raises no type error: a Lua number is converted to text,
        // and other non-string values produce no string.
        var luaCheck_glyphedString =(string)lua.ToString(2);
        // special
        luaCheck_self.AppendToGlyphedString(luaCheck_glyphedString);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[3] =new KeraLua.LuaRegister() 
{ name="Equals", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationValue>(lua, 1);
        var luaCheck_other =api.CheckObj<Monster.Engine.Input.KeyCombinationValue>(lua, 2);
        // func(bool)
        var retVal = luaCheck_self.Equals(luaCheck_other);
        lua.PushBoolean(retVal);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[4] =new KeraLua.LuaRegister() 
{ name="GetHashCode", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationValue>(lua, 1);
        // func(long)
        var retVal = luaCheck_self.GetHashCode();
        lua.PushInteger((long) retVal);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[5] =new KeraLua.LuaRegister() 
{ name="create", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
    
        // The no-argument overload is registered as create, and the other constructors follow as
        // create_0 and create_1, so Lua code selects an overload by name.
        var selfMeta =api.CheckMeta(lua, 1, out var luaCheck_self);
        // call
        var luaCall = new Monster.Engine.Input.KeyCombinationValue();
        selfMeta.SetObj(luaCheck_self, luaCall);
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[6] =new KeraLua.LuaRegister() 
{ name="create_0", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
    
        var selfMeta =api.CheckMeta(lua, 1, out var luaCheck_self);
        // create_0 builds the value from a glyph string read with ToString, so a non-string
        // argument is not rejected here.
        var luaCheck_glyphs =(string)lua.ToString(2);
        // call
        var luaCall = new Monster.Engine.Input.KeyCombinationValue(luaCheck_glyphs);
        selfMeta.SetObj(luaCheck_self, luaCall);
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[7] =new KeraLua.LuaRegister() 
{ name="create_1", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
    
        var selfMeta =api.CheckMeta(lua, 1, out var luaCheck_self);
        // create_1 builds a combination from a single GameKeyCode cast from the Lua integer.
        var luaCheck_value =(Monster.Engine.Input.GameKeyCode)lua.CheckInteger(2);
        // call
        var luaCall = new Monster.Engine.Input.KeyCombinationValue(luaCheck_value);
        selfMeta.SetObj(luaCheck_self, luaCall);
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[8] =new KeraLua.LuaRegister() 
{ name="get_Item", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationValue>(lua, 1);
        // The index is cast to uint; in the default unchecked context, a Lua value of -1 becomes
        // 4294967295 rather than being rejected.
        var luaCheck_i =(uint)lua.CheckInteger(2);
        // special
        var results = luaCheck_self[luaCheck_i];
        // The indexer result is pushed as an integer, so this wrapper returns 1.
        lua.PushInteger((long) results);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[9] =new KeraLua.LuaRegister() 
{ name="get_key0", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationValue>(lua, 1);
        // key0, key1 and count are read-only from Lua; this table registers getters for them but
        // no setters.
        var field_key0 = luaCheck_self.key0;
        lua.PushInteger((long) field_key0);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[10] =new KeraLua.LuaRegister() 
{ name="get_key1", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationValue>(lua, 1);
        var field_key1 = luaCheck_self.key1;
        lua.PushInteger((long) field_key1);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[11] =new KeraLua.LuaRegister() 
{ name="get_count", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationValue>(lua, 1);
        var field_count = luaCheck_self.count;
        lua.PushInteger((long) field_count);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
// static property
regs[12] =new KeraLua.LuaRegister() 
{ name="get_maxSize", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        // maxSize is static, so this getter reads no self argument and can be called on the table
        // itself.
        var retVal = Monster.Engine.Input.KeyCombinationValue.maxSize;
        lua.PushInteger((long) retVal);
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[13] =new KeraLua.LuaRegister() 
{ name="__close", function=closeFunc };
regs[14] =new KeraLua.LuaRegister() 
{ name="__gc", function=gcFunc };
regs[15] =new KeraLua.LuaRegister() 
{ name="free", function=closeFunc };
// The element size of 12 is the per-value storage size AddGenType receives for
// KeyCombinationValue, in contrast to the 0 used for the object-backed types.
var added =api.AddGenType(typeof(Monster.Engine.Input.KeyCombinationValue), metaName, regs, /* elementSize */ 12);
metaObj=added;
added.SetGlobal(shortName);
return metaObj;
}

/// <summary>
/// Declared unsafe because the combination accessors and the full constructor move
/// KeyCombinationValue structs through raw pointers from api.CheckVal.
/// </summary>
private unsafe LuaApi.LuaMeta Generate_Monster_Engine_Input_KeyCombinationEntry(
string metaName, string shortName,
LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {

LuaApi.LuaMeta metaObj = null;
Func<LuaApi.LuaMeta> getMeta = () => metaObj;

var regs =new KeraLua.LuaRegister[16];
regs[0] =new KeraLua.LuaRegister() 
{ name="reserve", function=CreateReserve(getMeta) };
regs[1] =new KeraLua.LuaRegister() 
{ name="isType", function=CreateIsType<Monster.Engine.Input.KeyCombinationEntry>() };
regs[2] =new KeraLua.LuaRegister() 
{ name="create", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var selfMeta =api.CheckMeta(lua, 1, out var luaCheck_self);
        // call
        var luaCall = new Monster.Engine.Input.KeyCombinationEntry();
        selfMeta.SetObj(luaCheck_self, luaCall);
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[3] =new KeraLua.LuaRegister() 
{ name="create_0", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
    
        var selfMeta =api.CheckMeta(lua, 1, out var luaCheck_self);
        // The argument order for this overload is inputType at 2, combination at 3 and pollMode at
        // 4, matching the constructor's parameter order.
        var luaCheck_inputType =(Monster.Engine.Input.InputType)lua.CheckInteger(2);
        // The combination must be a KeyCombinationValue value at argument 3; CheckVal yields a
        // pointer to its storage.
        Monster.Engine.Input.KeyCombinationValue* luaCheck_combinationStruct =( Monster.Engine.Input.KeyCombinationValue*) api.CheckVal(lua, 3);
        var luaCheck_pollMode =(Monster.Engine.Input.KeyPollMode)lua.CheckInteger(4);
        // call
        var luaCall = new Monster.Engine.Input.KeyCombinationEntry(luaCheck_inputType, *luaCheck_combinationStruct, luaCheck_pollMode);
        selfMeta.SetObj(luaCheck_self, luaCall);
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[4] =new KeraLua.LuaRegister() 
{ name="set_state", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationEntry>(lua, 1);
        // The state is stored as a reference to the KeyCombinationState object resolved from
        // argument 2, not as a copy of a value.
        var luaCheck_val =api.CheckObj<Monster.Engine.Input.KeyCombinationState>(lua, 2);
        luaCheck_self.state = luaCheck_val;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[5] =new KeraLua.LuaRegister() 
{ name="get_state", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationEntry>(lua, 1);
        var field_state = luaCheck_self.state;
        // An object-typed field is returned through api.SetObj at index 2, so this getter returns
        // 0, unlike the integer getters for inputType and pollMode.
        api.SetObj(lua, 2, field_state);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[6] =new KeraLua.LuaRegister() 
{ name="set_combination", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationEntry>(lua, 1);
        Monster.Engine.Input.KeyCombinationValue* luaCheck_valStruct =( Monster.Engine.Input.KeyCombinationValue*) api.CheckVal(lua, 2);
        // Assigning through the dereferenced pointer copies all of the struct's fields into the
        // entry's combination.
        luaCheck_self.combination = *luaCheck_valStruct;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[7] =new KeraLua.LuaRegister() 
{ name="get_combination", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationEntry>(lua, 1);
        // The caller supplies a KeyCombinationValue at argument 2, and the stored combination is
        // copied into its memory instead of being pushed.
        var retVal = luaCheck_self.combination;
        *( Monster.Engine.Input.KeyCombinationValue*) api.CheckVal(lua, 2) = retVal;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[8] =new KeraLua.LuaRegister() 
{ name="set_inputType", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationEntry>(lua, 1);
        // InputType is cast from the Lua integer without checking that it is a defined member.
        var luaCheck_val =(Monster.Engine.Input.InputType)lua.CheckInteger(2);
        luaCheck_self.inputType = luaCheck_val;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[9] =new KeraLua.LuaRegister() 
{ name="get_inputType", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationEntry>(lua, 1);
        var field_inputType = luaCheck_self.inputType;
        lua.PushInteger((long) field_inputType);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[10] =new KeraLua.LuaRegister() 
{ name="set_pollMode", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationEntry>(lua, 1);
        // pollMode is written from a plain integer; Lua code can read the KeyPollMode table's
        // getters to obtain the constants to pass here.
        var luaCheck_val =(Monster.Engine.Input.KeyPollMode)lua.CheckInteger(2);
        luaCheck_self.pollMode = luaCheck_val;
        // 0 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 0;
}) };
regs[11] =new KeraLua.LuaRegister() 
{ name="get_pollMode", function=new KeraLua.LuaFunction((IntPtr state) => {
    try {
        var luaCheck_self =api.CheckObj<Monster.Engine.Input.KeyCombinationEntry>(lua, 1);
        var field_pollMode = luaCheck_self.pollMode;
        lua.PushInteger((long) field_pollMode);
        // 1 return value(s)
    }
    catch(Exception e) {
        HandleError(e);
    }
    return 1;
}) };
regs[12] =new KeraLua.LuaRegister() 
{ name="__close", function=closeFunc };
regs[13] =new KeraLua.LuaRegister() 
{ name="__gc", function=gcFunc };
regs[14] =new KeraLua.LuaRegister() 
{ name="free", function=closeFunc };
// Element size 0 here, although this entry embeds a KeyCombinationValue, which its own table
// registers with size 12.
var added =api.AddGenType(typeof(Monster.Engine.Input.KeyCombinationEntry), metaName, regs, /* elementSize */ 0);
metaObj=added;
added.SetGlobal(shortName);
return metaObj;
}
    }
}
