/*
 * Registers three gameplay sequence types with the Lua runtime so scripts can construct them, call
 * their methods and read or write their exposed members. Each Generate_ method builds a
 * LuaRegister table ending in an empty entry, passes it to api.AddGenType with the CLR type and
 * metaName, and then publishes the resulting metatable as a Lua global under shortName. Every
 * wrapper reads its receiver from stack slot 1 and its arguments from the slots after it. Object
 * results are not pushed; they are written into a slot the caller supplies just after the
 * arguments, so those wrappers report zero results, while boolean results are pushed and counted.
 * Exceptions from argument checks or the wrapped call are handed to HandleError.
 */
using System;
using KeraLua;

namespace MonsterGenerated.Lua {
    internal partial class Bindings {

        /// <summary>
        /// Marked unsafe because RequireMarker writes its Vector2 result through a raw pointer into
        /// the value slot the script passed. The metatable it returns is the same object the
        /// reserve entry later yields.
        /// </summary>
        private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    // metaObj is declared null first and read through a lambda. This lets reserve see the
    // metatable AddGenType returns, not the null value it held while this array was being built.
    metaObj = api.AddGenType (typeof (Monster.Gameplay.Sequences.SequenceCode), metaName, new LuaRegister[] {
        new LuaRegister() { name = "reserve", function = CreateReserve(() => { return metaObj; }) },
        new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Sequences.SequenceCode>() },
        new LuaRegister() { name = "CreateParentObjectSystem", function = (state) => {
	        try {
	        	// Slot 1 must hold a SequenceCode. With any other value, CheckObj fails before the
	        	// call, and the catch below passes that failure to HandleError.
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
	        	// CheckInteger yields a 64-bit integer. In an unchecked context the uint cast
	        	// keeps the low 32 bits, so -1 from a script arrives as 4294967295.
	        	uint bits = (uint)lua.CheckInteger(3);
	        	Monster.Scene.ObjectSystem ret = self.CreateParentObjectSystem(parent, bits);
	        	// The ObjectSystem is stored into the object slot the script supplied at index 4
	        	// rather than pushed, which is why this wrapper still returns zero results.
	        	api.SetObj(lua, 4, ret);
	        }
	        catch (Exception exc) {
		        // HandleError receives the exception instead of letting it propagate out of the
		        // callback. If it returns, the wrapper falls through to report zero results.
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "Initialize", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
	        	// The long is narrowed to int. In an unchecked context, 4294967297 becomes 1, so
	        	// out-of-range subsequence numbers wrap rather than fail here.
	        	int subsequence = (int)lua.CheckInteger(3);
	        	Monster.Gameplay.Sequences.SequenceCode ret = self.Initialize(parent, subsequence);
	        	api.SetObj(lua, 4, ret);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "InitializeScripted", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
	        	// The script name is passed unchanged to InitializeScripted; this wrapper does no
	        	// lookup of its own.
	        	string scriptName = lua.CheckString (3);
	        	Monster.Gameplay.Sequences.SequenceCode ret = self.InitializeScripted(parent, scriptName);
	        	api.SetObj(lua, 4, ret);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "InitializeForLoad", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
	        	// InitializeForLoad returns nothing, so unlike Initialize there is no result slot
	        	// to fill.
	        	self.InitializeForLoad(parent);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "PostLevelLoad", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	self.PostLevelLoad();
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "RequireObject", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	string name = lua.CheckString (2);
	        	// The GameObject result goes to slot 3 because only the receiver and the name come
	        	// before it.
	        	Monster.Engine.GameObject ret = self.RequireObject(name);
	        	api.SetObj(lua, 3, ret);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "RequirePolygon", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	string name = lua.CheckString (2);
	        	Microsoft.Xna.Framework.Vector2[] ret = self.RequirePolygon(name);
	        	// The Vector2 array travels through the same SetObj path as class results, as an
	        	// object in slot 3.
	        	api.SetObj(lua, 3, ret);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "RequireMarker", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	string name = lua.CheckString (2);
	        	Microsoft.Xna.Framework.Vector2 ret = self.RequireMarker(name);
	        	// Vector2 is a struct, so the result is copied into the value buffer CheckVal
	        	// returns for slot 3 rather than stored with SetObj. The script must supply a
	        	// Vector2 value in that slot before calling.
	        	unsafe { *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3)) = ret; }
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "Update", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	self.Update();
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "Draw", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	Monster.Graphics.BatchManager list = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
	        	self.Draw(list);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "DrawUI", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	Monster.Graphics.BatchManager list = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
	        	self.DrawUI(list);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "create", function = (state) => {
	        try {
		        // CheckMeta reads the metatable at slot 1 and reports in idx where the new
		        // instance belongs. A SequenceCode from the parameterless constructor is then
		        // stored there.
		        var m = api.CheckMeta(lua, 1, out int idx);
	        	unsafe { m.SetObj(idx, new Monster.Gameplay.Sequences.SequenceCode()); }
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "get_Context", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 1);
	        	// Context is read at call time, so slot 2 receives whatever the property holds at
	        	// that moment.
	        	unsafe { api.SetObj(lua, 2, self.Context); }
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "__close", function = closeFunc },
        new LuaRegister() { name = "__gc", function = gcFunc },
        new LuaRegister() { name = "free", function = closeFunc },
        new LuaRegister(),
    }, 0);
    // Exposes the metatable as a global named shortName, so scripts reach create, reserve and
    // isType through that name.
    metaObj.SetGlobal(shortName);
    return metaObj; }

/// <summary>
/// Uses the same registration pattern for SequenceActorController. It is unsafe because several
/// wrappers read Vector2 arguments by dereferencing CheckVal pointers.
/// </summary>
private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Sequences_SequenceActorController(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    metaObj = api.AddGenType (typeof (Monster.Gameplay.Sequences.SequenceActorController), metaName, new LuaRegister[] {
        new LuaRegister() { name = "reserve", function = CreateReserve(() => { return metaObj; }) },
        new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Sequences.SequenceActorController>() },
        new LuaRegister() { name = "Initialize", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
	        	Monster.Scene.Pathfinder p = api.CheckObj<Monster.Scene.Pathfinder>(lua, 3);
	        	// The neighbour callback must already be an object in slot 4 that CheckObj accepts
	        	// as an OnNeighborsRequest.
	        	Monster.Scene.Pathfinder.OnNeighborsRequest onReq = api.CheckObj<Monster.Scene.Pathfinder.OnNeighborsRequest>(lua, 4);
	        	// Lua numbers arrive as double and are narrowed to float here. The repeated float
	        	// casts in the call below change nothing.
	        	float gridUnit = (float)lua.CheckNumber(5);
	        	float zoom = (float)lua.CheckNumber(6);
	        	int pathLimit = (int)lua.CheckInteger(7);
	        	float curveScale = (float)lua.CheckNumber(8);
	        	Monster.Gameplay.Sequences.SequenceActorController ret = self.Initialize(parent, p, onReq, (float)gridUnit, (float)zoom, pathLimit, (float)curveScale);
	        	// The receiver and seven arguments fill slots 1 to 8, so the returned controller
	        	// goes to slot 9.
	        	api.SetObj(lua, 9, ret);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "DrawDebug", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
	        	self.DrawDebug(batch);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "Reset", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	self.Reset();
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "Update", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	self.Update();
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "SetupController1", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	float x = (float)lua.CheckNumber(2);
	        	float y = (float)lua.CheckNumber(3);
	        	float z = (float)lua.CheckNumber(4);
	        	// SetupController1 and SetupController2 take the same three numbers from slots 2
	        	// to 4 and differ only in the method they forward to.
	        	self.SetupController1((float)x, (float)y, (float)z);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "SetupController2", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	float x = (float)lua.CheckNumber(2);
	        	float y = (float)lua.CheckNumber(3);
	        	float z = (float)lua.CheckNumber(4);
	        	self.SetupController2((float)x, (float)y, (float)z);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "SetOwner", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	Monster.Engine.GameObject o = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
	        	self.SetOwner(o);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "FollowFloat", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	float maxSpeed = (float)lua.CheckNumber(2);
	        	// The destination is copied out of the Vector2 buffer at slot 3. Changes the
	        	// script makes to that value afterwards do not affect this call.
	        	Microsoft.Xna.Framework.Vector2 destination = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
	        	float stopDist = (float)lua.CheckNumber(4);
	        	bool ret = self.FollowFloat((float)maxSpeed, destination, (float)stopDist);
	        	// Unlike the object-returning wrappers, the bool is pushed onto the stack, and the
	        	// function declares one result.
	        	lua.PushBoolean(ret);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 1;
        } },
        new LuaRegister() { name = "Follow", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	float maxSpeed = (float)lua.CheckNumber(2);
	        	Microsoft.Xna.Framework.Vector2 destination = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
	        	// ToBoolean is used here instead of a check, so a missing or nil fourth argument
	        	// reads as false. Any value other than nil or false reads as true.
	        	var few = lua.ToBoolean (4);
	        	bool ret = self.Follow((float)maxSpeed, destination, few);
	        	lua.PushBoolean(ret);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 1;
        } },
        new LuaRegister() { name = "DoUtility", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	self.DoUtility();
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "Aim", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	// Both vectors are copied from the value buffers at slots 2 and 3 before Aim runs.
	        	Microsoft.Xna.Framework.Vector2 velocity = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
	        	Microsoft.Xna.Framework.Vector2 facing = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
	        	self.Aim(velocity, facing);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "create", function = (state) => {
	        try {
		        var m = api.CheckMeta(lua, 1, out int idx);
	        	unsafe { m.SetObj(idx, new Monster.Gameplay.Sequences.SequenceActorController()); }
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "set_floaterConstraint", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	// The setter stores the array reference CheckObj returns, and the getter below
	        	// writes that same field to slot 2. A script that changes the array through either
	        	// reference affects what the controller sees.
	        	self.floaterConstraint = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 2);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "get_floaterConstraint", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceActorController>(lua, 1);
	        	unsafe { api.SetObj(lua, 2, self.floaterConstraint); }
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "__close", function = closeFunc },
        new LuaRegister() { name = "__gc", function = gcFunc },
        new LuaRegister() { name = "free", function = closeFunc },
        new LuaRegister(),
    }, 0);
    metaObj.SetGlobal(shortName);
    return metaObj; }

/// <summary>
/// Not marked unsafe, because none of these wrappers read or write Vector2 values through pointers.
/// Otherwise it follows the same registration pattern.
/// </summary>
private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCodeSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    metaObj = api.AddGenType (typeof (Monster.Gameplay.Sequences.SequenceCodeSystem), metaName, new LuaRegister[] {
        new LuaRegister() { name = "reserve", function = CreateReserve(() => { return metaObj; }) },
        new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.Sequences.SequenceCodeSystem>() },
        new LuaRegister() { name = "Add", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCodeSystem>(lua, 1);
	        	Monster.Gameplay.Sequences.SequenceCode code = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 2);
	        	// The argument must be an object CheckObj recognises as a SequenceCode, such as
	        	// one made through that type's own create entry.
	        	self.Add(code);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "InitializeForLoad", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCodeSystem>(lua, 1);
	        	Monster.Engine.GameSystem parent = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
	        	self.InitializeForLoad(parent);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "Update", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCodeSystem>(lua, 1);
	        	self.Update();
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "DrawForeground2", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCodeSystem>(lua, 1);
	        	Monster.Graphics.BatchManager list = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
	        	self.DrawForeground2(list);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "DrawUI", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCodeSystem>(lua, 1);
	        	Monster.Graphics.BatchManager list = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
	        	self.DrawUI(list);
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "PostLevelLoad", function = (state) => {
	        try {
	        	var self = api.CheckObj<Monster.Gameplay.Sequences.SequenceCodeSystem>(lua, 1);
	        	self.PostLevelLoad();
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "create", function = (state) => {
	        try {
		        var m = api.CheckMeta(lua, 1, out int idx);
	        	// Stores a new SequenceCodeSystem at the slot CheckMeta resolved, exactly as the
	        	// other two create entries do.
	        	m.SetObj(idx, new Monster.Gameplay.Sequences.SequenceCodeSystem());
	        }
	        catch (Exception exc) {
		        HandleError(exc);
	        }
	        return 0;
        } },
        new LuaRegister() { name = "__close", function = closeFunc },
        new LuaRegister() { name = "__gc", function = gcFunc },
        new LuaRegister() { name = "free", function = closeFunc },
        new LuaRegister(),
    }, 0);
    // Published under shortName like the other two types, and the metatable is returned to the
    // caller.
    metaObj.SetGlobal(shortName);
    return metaObj; }}
}
