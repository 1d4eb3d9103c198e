/*
 * Exposes three game types to Lua scripts by building, for each, a table of native functions,
 * registering it as a metatable through api.AddGenType and publishing it as a global under the
 * given short name. Each exposed method or accessor is a closure that takes the receiver from
 * stack index 1 with api.CheckObj, reads further arguments from later indices, and calls straight
 * into the C# object. Struct results such as Vector2 and AABB are not pushed: the script passes a
 * value buffer at the next index, the binding writes the struct into it through an unsafe pointer,
 * and the function returns zero results. Booleans and numbers are pushed and one result is
 * returned. Object results are stored into a caller-given slot with api.SetObj. Exceptions thrown
 * inside a closure are caught and passed to HandleError before control returns to Lua.
 */
using System;
using KeraLua;
using Monster.Engine;
using Microsoft.Xna.Framework;
using Monster.Sounds;

namespace MonsterGenerated.Lua
{
	partial class Bindings
	{
		/// <summary>
		/// Builds the Lua metatable for DummyFollowable. The position field gets a getter and a
		/// setter, the _Followable_ members are read-only, and create constructs the object with
		/// its parameterless constructor.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode_DummyFollowable(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj stays null until AddGenType returns below. The meta delegate captures the
			// variable, not its current value, so reserve is built before registration and still
			// sees the finished metatable when a script later calls it.
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> meta = () => metaObj;
			// The array ends with default(LuaRegister), whose null name marks the end of the list
			// as in a luaL_Reg array. __close and free share closeFunc, so a to-be-closed variable
			// and an explicit free call take the same path, while __gc uses gcFunc when Lua
			// collects the userdata.
			var recs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Sequences.SequenceCode.DummyFollowable>() },
				new LuaRegister { name = "_Followable_JammerPosition", function = new LuaFunction(state => {try {
						// Arguments are the receiver, then the float d, then a Vector2 buffer at
						// index 3 that receives the result. Nothing is pushed, so the function
						// returns 0.
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.DummyFollowable>(lua, 1);
						// CheckNumber yields a double and the cast narrows it to float. For
						// example, 2.5 survives exactly, while 1e40 exceeds the float range and
						// becomes positive infinity.
						var d = (float)lua.CheckNumber(2);
						Microsoft.Xna.Framework.Vector2 ret = _obj._Followable_JammerPosition((float)d);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = ret;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "_Followable_Position", function = new LuaFunction(state => {try {
						// Same layout as _Followable_JammerPosition: receiver, float d, and a
						// result buffer at index 3.
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.DummyFollowable>(lua, 1);
						var d = (float)lua.CheckNumber(2);
						Microsoft.Xna.Framework.Vector2 ret = _obj._Followable_Position((float)d);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = ret;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction(state => {try {
						// CheckMeta reads argument 1 as a type reference and gives back the id
						// under which SetObj stores the new instance. The object lives in that
						// slot instead of being returned on the stack.
						var typeMeta = api.CheckMeta(lua, 1, out var id);
						typeMeta.SetObj(id, new Monster.Gameplay.Sequences.SequenceCode.DummyFollowable());
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get__Followable_AABB", function = new LuaFunction(state => {try {
						// Read-only accessor that copies the AABB struct into the buffer at index
						// 2. This table has no matching setter.
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.DummyFollowable>(lua, 1);
						*(Monster.Engine.AABB*)api.CheckVal(lua, 2) = _obj._Followable_AABB;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get__Followable_ChamberPosition", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.DummyFollowable>(lua, 1);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = _obj._Followable_ChamberPosition;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get__Followable_Velocity", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.DummyFollowable>(lua, 1);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = _obj._Followable_Velocity;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "set_position", function = new LuaFunction(state => {try {
						// The buffer at index 2 must hold a Vector2, because its bytes are
						// reinterpreted without a type check. The struct is copied into the field,
						// so later changes to the buffer do not reach the object.
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.DummyFollowable>(lua, 1);
						byte* val = api.CheckVal(lua, 2);
						_obj.position = *(Microsoft.Xna.Framework.Vector2*)val;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get_position", function = new LuaFunction(state => {try {
						// Getter counterpart of set_position. It writes into a caller-supplied
						// buffer instead of pushing a value.
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.DummyFollowable>(lua, 1);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = _obj.position;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				default(LuaRegister)
			};
			// From this assignment on, the meta delegate handed to reserve returns the registered
			// metatable instead of null.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Sequences.SequenceCode.DummyFollowable), metaName, recs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the Lua metatable for Sequence. It covers the lifecycle calls Initialize,
		/// InitializeForLoad, PostLevelLoad, Update, Draw and DrawUI, the named lookups for
		/// objects, markers and polygons, and get/set pairs for three boolean flags.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode_Sequence(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Same deferred-meta pattern as the DummyFollowable generator: reserve reads metaObj
			// through the closure only after registration.
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> meta = () => metaObj;
			var recs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Sequences.SequenceCode.Sequence>() },
				new LuaRegister { name = "PostLevelLoad", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						_obj.PostLevelLoad();
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "Update", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						_obj.Update();
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "Draw", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						// The BatchManager at index 2 is passed through as is. DrawUI below uses
						// the same argument layout.
						var a = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						_obj.Draw(a);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "DrawUI", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						var a = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						_obj.DrawUI(a);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "AddObject", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						// Arguments are the receiver, a name string and a GameObject. The result
						// goes into the slot at index 4 via api.SetObj instead of being pushed,
						// hence the return of 0.
						var a = lua.CheckString(2);
						var a2 = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
						var ret = _obj.AddObject(a, a2);
						api.SetObj(lua, 4, ret);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "AddMarker", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						var a = lua.CheckString(2);
						// The input Vector2 is copied out of the buffer at index 3 before
						// AddMarker runs. Writing to the result buffer at index 4 therefore cannot
						// disturb the input, even if a script passes the same buffer for both.
						byte* val3 = api.CheckVal(lua, 3);
						var a3 = *(Microsoft.Xna.Framework.Vector2*)val3;
						Microsoft.Xna.Framework.Vector2 ret = _obj.AddMarker(a, a3);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4) = ret;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "AddPolygon", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						var a = lua.CheckString(2);
						// The polygon points arrive as a managed Vector2 array object, not as a
						// value buffer, so the script must pass an object handle at index 3.
						var a3 = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
						var ret = _obj.AddPolygon(a, a3);
						api.SetObj(lua, 4, ret);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "GetObject", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						var a = lua.CheckString(2);
						// GetObject and GetPolygon store their result into the slot at index 3
						// with SetObj. GetMarker instead writes a Vector2 into the buffer at index
						// 3.
						var ret = _obj.GetObject(a);
						api.SetObj(lua, 3, ret);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "GetMarker", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						var a = lua.CheckString(2);
						Microsoft.Xna.Framework.Vector2 ret = _obj.GetMarker(a);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = ret;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "GetPolygon", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						var a = lua.CheckString(2);
						var ret = _obj.GetPolygon(a);
						api.SetObj(lua, 3, ret);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "Initialize", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						// Initialize needs both the GameSystem and a SequenceCode object, and its
						// result is stored at index 4.
						var a = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						var a2 = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode>(lua, 3);
						var ret = _obj.Initialize(a, a2);
						api.SetObj(lua, 4, ret);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction(state => {try {
						// Unlike Initialize, InitializeForLoad takes only the GameSystem and hands
						// nothing back to the script.
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						var a = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						_obj.InitializeForLoad(a);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "set_isSavedInOverworld", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						// ToBoolean follows Lua truthiness: only nil and false give false. A value
						// of 0 or an empty string sets the flag to true, and a missing argument
						// clears it.
						_obj.isSavedInOverworld = lua.ToBoolean(2);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get_isSavedInOverworld", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						// Boolean getters push their value and return 1, unlike the struct
						// getters, which fill a buffer and return 0.
						lua.PushBoolean(_obj.isSavedInOverworld);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "set_saveCheckpoint", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						// Same truthiness rule as set_isSavedInOverworld: 0 sets the flag, nil or
						// false clears it.
						_obj.saveCheckpoint = lua.ToBoolean(2);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get_saveCheckpoint", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						lua.PushBoolean(_obj.saveCheckpoint);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "set_displayCells", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						// Same truthiness rule as the other boolean setters in this table.
						_obj.displayCells = lua.ToBoolean(2);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get_displayCells", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Sequences.SequenceCode.Sequence>(lua, 1);
						lua.PushBoolean(_obj.displayCells);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				default(LuaRegister)
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Sequences.SequenceCode.Sequence), metaName, recs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the Lua metatable for HumanBrain: impersonation control, perception inputs
		/// (DetectEnemy, HearSound, Panic), position queries and read-only status values. Its
		/// create function needs the owning Human for the constructor.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Human_HumanBrain(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> meta = () => metaObj;
			var recs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(meta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Human.HumanBrain>() },
				new LuaRegister { name = "CompleteUltimateImpersonation", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						_obj.CompleteUltimateImpersonation();
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "BowelPosition", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						// BowelPosition uses the same layout as _Followable_Position: a float at
						// index 2 narrowed from double, and a result buffer at index 3.
						var a = (float)lua.CheckNumber(2);
						Microsoft.Xna.Framework.Vector2 ret = _obj.BowelPosition((float)a);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = ret;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "Panic", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						byte* val = api.CheckVal(lua, 2);
						// The position is copied out of the buffer before the call, so Panic
						// receives its own Vector2 value.
						var a = *(Microsoft.Xna.Framework.Vector2*)val;
						_obj.Panic(a);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "_Followable_Position", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						var d = (float)lua.CheckNumber(2);
						Microsoft.Xna.Framework.Vector2 ret = _obj._Followable_Position((float)d);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = ret;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "DrawTransformation", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						var a = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						_obj.DrawTransformation(a);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "StartImpersonation", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						var a = api.CheckObj<Monster.Engine.Controller>(lua, 2);
						var a2 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 3);
						// StartImpersonation takes a Controller and a PlayerImpersonation, and its
						// result is placed in the slot at index 4.
						var ret = _obj.StartImpersonation(a, a2);
						api.SetObj(lua, 4, ret);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "EndImpersonation", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						_obj.EndImpersonation();
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "DetectEnemy", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						byte* val = api.CheckVal(lua, 2);
						var a = *(Microsoft.Xna.Framework.Vector2*)val;
						_obj.DetectEnemy(a);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "HearSound", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						byte* val = api.CheckVal(lua, 2);
						var a = *(Microsoft.Xna.Framework.Vector2*)val;
						var d2 = (float)lua.CheckNumber(3);
						// The 64-bit Lua integer is truncated to int, keeping the low 32 bits, so
						// 4294967297 becomes 1. It is then cast to AISoundType. C# enum casts do
						// not check membership, so a number with no named member still reaches
						// HearSound.
						var v3 = (AISoundType)(int)lua.CheckInteger(4);
						_obj.HearSound(a, (float)d2, v3);
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction(state => {try {
						var typeMeta = api.CheckMeta(lua, 1, out var id);
						// The Human at index 2 is handed to the HumanBrain constructor. As in the
						// other create functions, the new brain is bound to the id read from
						// argument 1.
						var a2 = api.CheckObj<Monster.Gameplay.Objects.Human>(lua, 2);
						typeMeta.SetObj(id, new Monster.Gameplay.Objects.Human.HumanBrain(a2));
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get_CanTransformInto", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						lua.PushBoolean(_obj.CanTransformInto);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "get_IsImpersonableByTadpole", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						lua.PushBoolean(_obj.IsImpersonableByTadpole);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "get_ShowCursor", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						lua.PushBoolean(_obj.ShowCursor);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "get_NodesWorth", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						// NodesWorth and HostilityLevel go out as Lua integers, while
						// RangeMultiplier goes out through PushNumber as a Lua float.
						lua.PushInteger(_obj.NodesWorth);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "get_RangeMultiplier", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						lua.PushNumber(_obj.RangeMultiplier);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "get__Followable_AABB", function = new LuaFunction(state => {try {
						// The _Followable_ accessors mirror those of DummyFollowable: each struct
						// is copied into the buffer at index 2 and the function returns 0.
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						*(Monster.Engine.AABB*)api.CheckVal(lua, 2) = _obj._Followable_AABB;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get_ThreatLevel", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						// ThreatLevel is cast to int before pushing, so scripts see its numeric
						// value, not a name.
						lua.PushInteger((int)_obj.ThreatLevel);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "get_HostilityLevel", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						lua.PushInteger(_obj.HostilityLevel);
					}catch(Exception e){HandleError(e);}return 1;
				}) },
				new LuaRegister { name = "get__Followable_ChamberPosition", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = _obj._Followable_ChamberPosition;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "get__Followable_Velocity", function = new LuaFunction(state => {try {
						var _obj = api.CheckObj<Monster.Gameplay.Objects.Human.HumanBrain>(lua, 1);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = _obj._Followable_Velocity;
					}catch(Exception e){HandleError(e);}return 0;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				default(LuaRegister)
			};
			// Registration follows the same order as the two generators above: AddGenType first,
			// then a global under shortName.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Human.HumanBrain), metaName, recs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
