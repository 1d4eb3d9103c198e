/*
 * Registers Lua metatables for three AI controller types and three camera-sweep types, and exposes
 * the sweep flag constants to scripts. Each Generate_ method builds a LuaRegister table of
 * closures and hands it with the CLR type to api.AddGenType. It then publishes the resulting meta
 * as a Lua global under shortName and returns it. Every closure takes the receiver from stack slot
 * 1 with api.CheckObj and its arguments from the following slots. Object results are written by
 * api.SetObj into the slot after the last argument, and Vector2 results go into a value buffer
 * from api.CheckVal. Booleans and flag constants are pushed, and any exception is passed to
 * HandleError instead of reaching Lua.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.AI;
using Monster.Graphics;
using KeraLua;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{




		/// <summary>
		/// Builds the binding table for ScoutDroneController, including Initialize, Follow, Update
		/// and a property pair for followedObject, then registers it and returns the meta.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_AI_ScoutDroneController(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj is null while the table is built, because AddGenType only returns the meta
			// afterwards. metaGetter captures the variable rather than its value, so the reserve
			// closure sees the assigned meta when a script calls it later.
			LuaApi.LuaMeta metaObj = null; 
			Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };

			// Each entry maps one script-visible name to a closure. Lua tables key on the name, so
			// overloads need distinct names, and the closing default LuaRegister with no name ends
			// the list.
			var funcs = new LuaRegister[] // List luaRegister bellow  
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(metaGetter) },
				new LuaRegister() { name = "isType", function = CreateIsType< ScoutDroneController>() },
				new LuaRegister() { name = "Initialize", function = new LuaFunction( ( state ) => { try {
// Slot layout: 1 is the controller, 2 the GameSystem, 3 the delta time; a missing or wrong-typed
// argument throws inside CheckObj or CheckNumber and lands in HandleError.
ScoutDroneController _this = api.CheckObj<  ScoutDroneController>(lua, 1);
GameSystem _system = api.CheckObj<  GameSystem>(lua, 2);
// CheckNumber yields a double, so the value is narrowed to float here and can lose precision.
float _deltaTime = (float)lua.CheckNumber(3);
ScoutDroneController _ret = _this.Initialize(_system, _deltaTime);
// The result is not pushed: SetObj writes it into slot 4, so a script wanting the returned
// controller passes a fourth argument to receive it, and the closure reports zero results.
api.SetObj(lua,4,_ret);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "InitializeForLoad", function = new LuaFunction( ( state ) => { try {
ScoutDroneController _this = api.CheckObj<  ScoutDroneController>(lua, 1);
GameSystem _system = api.CheckObj<  GameSystem>(lua, 2);
// Takes only the GameSystem and returns nothing, unlike Initialize, so no result slot is needed.
_this.InitializeForLoad(_system);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "DrawDebug", function = new LuaFunction( ( state ) => { try {
ScoutDroneController _this = api.CheckObj<  ScoutDroneController>(lua, 1);
BatchManager _batch = api.CheckObj<  BatchManager>(lua, 2);
// The BatchManager from slot 2 is passed straight through; the closure draws nothing itself.
_this.DrawDebug(_batch);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Reset", function = new LuaFunction( ( state ) => { try {
ScoutDroneController _this = api.CheckObj<  ScoutDroneController>(lua, 1);
_this.Reset();
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Follow", function = new LuaFunction( ( state ) => { try {
ScoutDroneController _this = api.CheckObj<  ScoutDroneController>(lua, 1);
// The Handle to follow is read from slot 2 as an object registered with the binding layer.
Handle _obj = api.CheckObj<  Handle>(lua, 2);
_this.Follow(_obj);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Update", function = new LuaFunction( ( state ) => { try {
ScoutDroneController _this = api.CheckObj<  ScoutDroneController>(lua, 1);
_this.Update();
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "create", function = new LuaFunction( ( state ) => { try {
int _id;
// CheckMeta validates slot 1 as a type meta and returns the id under which the new instance is
// stored; the object is attached to that id rather than pushed onto the stack.
LuaApi.LuaMeta _meta = api.CheckMeta(lua, 1, out _id);
_meta.SetObj(_id, new ScoutDroneController());
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "set_followedObject", function = new LuaFunction( ( state ) => { try {
ScoutDroneController _this = api.CheckObj<  ScoutDroneController>(lua, 1);
Handle _val = api.CheckObj<  Handle>(lua, 2);
// Assigns the field directly; no controller method runs as part of this setter.
_this.followedObject=_val;
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "get_followedObject", function = new LuaFunction( ( state ) => { try {
ScoutDroneController _obj = api.CheckObj<  ScoutDroneController>(lua, 1);
// Like the method results, the getter writes the field into slot 2 instead of pushing it, so the
// script supplies that slot.
api.SetObj(lua, 2, (object)_obj.followedObject);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			// Associates the table with the CLR type; once this assignment runs, metaGetter and
			// therefore reserve return the real meta.
			metaObj = api.AddGenType(typeof( ScoutDroneController), metaName, funcs, 0);
			// Makes the type reachable from scripts under shortName.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Same pattern for SentryDroneController. Its Initialize takes no delta time, so the
		/// result slot moves to 3, and it exposes no Follow or property accessors.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_AI_SentryDroneController(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null; 
			Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };

			var funcs = new LuaRegister[] // List luaRegister bellow  
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(metaGetter) },
				new LuaRegister() { name = "isType", function = CreateIsType< SentryDroneController>() },
				new LuaRegister() { name = "Initialize", function = new LuaFunction( ( state ) => { try {
SentryDroneController _this = api.CheckObj<  SentryDroneController>(lua, 1);
GameSystem _system = api.CheckObj<  GameSystem>(lua, 2);
// Slots are 1 receiver and 2 system, so SetObj below targets slot 3.
SentryDroneController _ret = _this.Initialize(_system);
api.SetObj(lua,3,_ret);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "InitializeForLoad", function = new LuaFunction( ( state ) => { try {
SentryDroneController _this = api.CheckObj<  SentryDroneController>(lua, 1);
GameSystem _system = api.CheckObj<  GameSystem>(lua, 2);
_this.InitializeForLoad(_system);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "DrawDebug", function = new LuaFunction( ( state ) => { try {
SentryDroneController _this = api.CheckObj<  SentryDroneController>(lua, 1);
BatchManager _batch = api.CheckObj<  BatchManager>(lua, 2);
_this.DrawDebug(_batch);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Reset", function = new LuaFunction( ( state ) => { try {
SentryDroneController _this = api.CheckObj<  SentryDroneController>(lua, 1);
_this.Reset();
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Update", function = new LuaFunction( ( state ) => { try {
SentryDroneController _this = api.CheckObj<  SentryDroneController>(lua, 1);
_this.Update();
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "create", function = new LuaFunction( ( state ) => { try {
int _id;
LuaApi.LuaMeta _meta = api.CheckMeta(lua, 1, out _id);
_meta.SetObj(_id, new SentryDroneController());
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof( SentryDroneController), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Binds TurretController, whose Initialize takes six values after the system, plus
		/// read-only Vector2 getters for FovAngle and EnemyPosition.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_AI_TurretController(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null; 
			Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };

			var funcs = new LuaRegister[] // List luaRegister bellow  
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(metaGetter) },
				new LuaRegister() { name = "isType", function = CreateIsType< TurretController>() },
				new LuaRegister() { name = "Initialize", function = new LuaFunction( ( state ) => { try {
TurretController _this = api.CheckObj<  TurretController>(lua, 1);
GameSystem _system = api.CheckObj<  GameSystem>(lua, 2);
// CheckInteger returns a long, and the explicit cast to int wraps values outside the int range in
// the default unchecked context. The same holds for the next four arguments.
int _maxDifficulty = (int)lua.CheckInteger(3);
int _roundsPerSecond = (int)lua.CheckInteger(4);
int _burstRounds = (int)lua.CheckInteger(5);
int _rotatingCount = (int)lua.CheckInteger(6);
int _childID = (int)lua.CheckInteger(7);
float _deltaTime = (float)lua.CheckNumber(8);
// Arguments occupy slots 2 through 8, for example maxDifficulty in 3 and deltaTime in 8, so the
// returned controller is written to slot 9.
TurretController _ret = _this.Initialize(_system, _maxDifficulty, _roundsPerSecond, _burstRounds, _rotatingCount, _childID, _deltaTime);
api.SetObj(lua,9,_ret);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "InitializeForLoad", function = new LuaFunction( ( state ) => { try {
TurretController _this = api.CheckObj<  TurretController>(lua, 1);
GameSystem _system = api.CheckObj<  GameSystem>(lua, 2);
_this.InitializeForLoad(_system);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "DrawDebug", function = new LuaFunction( ( state ) => { try {
TurretController _this = api.CheckObj<  TurretController>(lua, 1);
BatchManager _batch = api.CheckObj<  BatchManager>(lua, 2);
_this.DrawDebug(_batch);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Reset", function = new LuaFunction( ( state ) => { try {
TurretController _this = api.CheckObj<  TurretController>(lua, 1);
_this.Reset();
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Update", function = new LuaFunction( ( state ) => { try {
TurretController _this = api.CheckObj<  TurretController>(lua, 1);
_this.Update();
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "create", function = new LuaFunction( ( state ) => { try {
int _id;
LuaApi.LuaMeta _meta = api.CheckMeta(lua, 1, out _id);
_meta.SetObj(_id, new TurretController());
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "get_FovAngle", function = new LuaFunction( ( state ) => { try {
TurretController _obj = api.CheckObj<  TurretController>(lua, 1);
// CheckVal returns a pointer to the Vector2 storage held in slot 2, and the property value is
// copied into it. The script must pass a Vector2 there, and it sees the result in that object.
unsafe { *((Vector2*)api.CheckVal(lua, 2)) = _obj.FovAngle; }
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "get_EnemyPosition", function = new LuaFunction( ( state ) => { try {
TurretController _obj = api.CheckObj<  TurretController>(lua, 1);
// Same buffer-writing convention as FovAngle, for the enemy position.
unsafe { *((Vector2*)api.CheckVal(lua, 2)) = _obj.EnemyPosition; }
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof( TurretController), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Binds CameraSweepEvent, which exposes only Notify plus a parameterless constructor;
		/// instances are passed to CameraSweep.SweepNotify.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_CameraSweepEvent(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null; 
			Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };

			var funcs = new LuaRegister[] // List luaRegister bellow  
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(metaGetter) },
				new LuaRegister() { name = "isType", function = CreateIsType< CameraSweepEvent>() },
				new LuaRegister() { name = "Notify", function = new LuaFunction( ( state ) => { try {
CameraSweepEvent _this = api.CheckObj<  CameraSweepEvent>(lua, 1);
// Takes no arguments beyond the receiver and returns nothing.
_this.Notify();
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "create", function = new LuaFunction( ( state ) => { try {
int _id;
LuaApi.LuaMeta _meta = api.CheckMeta(lua, 1, out _id);
_meta.SetObj(_id, new CameraSweepEvent());
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof( CameraSweepEvent), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Exposes CameraSweepFlag values as integer getters only; there is no isType or create,
		/// since scripts use the numbers directly.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_CameraSweepFlag(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null; 
			Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };

			var funcs = new LuaRegister[] // List luaRegister bellow  
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(metaGetter) },
				new LuaRegister() { name = "get_DEFAULT", function = new LuaFunction( ( state ) => { try {
// 7 is 1 | 2 | 4, so DEFAULT has AI_DISABLED, CONTROLS_DISABLED and MONSTER_INVULNERABLE all set.
lua.PushInteger(7L);
 } catch (Exception ex) { HandleError(ex); } return 1;} ) },
				new LuaRegister() { name = "get_NONE", function = new LuaFunction( ( state ) => { try {
// 0 sets no flag.
lua.PushInteger(0L);
 } catch (Exception ex) { HandleError(ex); } return 1;} ) },
				new LuaRegister() { name = "get_AI_DISABLED", function = new LuaFunction( ( state ) => { try {
// The single flags are the powers of two 1, 2 and 4, so scripts can combine them with bitwise or,
// for example 1 | 4 = 5.
lua.PushInteger(1L);
 } catch (Exception ex) { HandleError(ex); } return 1;} ) },
				new LuaRegister() { name = "get_CONTROLS_DISABLED", function = new LuaFunction( ( state ) => { try {
lua.PushInteger(2L);
 } catch (Exception ex) { HandleError(ex); } return 1;} ) },
				new LuaRegister() { name = "get_MONSTER_INVULNERABLE", function = new LuaFunction( ( state ) => { try {
lua.PushInteger(4L);
 } catch (Exception ex) { HandleError(ex); } return 1;} ) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof( CameraSweepFlag), metaName, funcs, 4);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}



		/// <summary>
		/// Binds CameraSweep with its sweep queueing, update and query methods and two
		/// constructors; the _0 suffixes separate overloads that share a C# name.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Engine_CameraSweep(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null; 
			Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };

			var funcs = new LuaRegister[] // List luaRegister bellow  
			{
				new LuaRegister() { name = "reserve", function = CreateReserve(metaGetter) },
				new LuaRegister() { name = "isType", function = CreateIsType< CameraSweep>() },
				new LuaRegister() { name = "IsFlagSetAndSweeping", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
// The Lua integer is narrowed to int and cast to the enum with no range check here, so combined
// values such as 3 (AI_DISABLED and CONTROLS_DISABLED) pass through unchanged.
CameraSweepFlag _flag = (CameraSweepFlag)(int)lua.CheckInteger(2);
bool _ret = _this.IsFlagSetAndSweeping(_flag);
// This and the other boolean-returning entries push their value and report one result.
lua.PushBoolean(_ret);
 } catch (Exception ex) { HandleError(ex); } return 1;} ) },
				new LuaRegister() { name = "FastForward", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
_this.FastForward();
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "GetTarget", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
Camera _camera = api.CheckObj<  Camera>(lua, 2);
float _deltaTime = (float)lua.CheckNumber(3);
Vector2 _ret = _this.GetTarget(_camera, _deltaTime);
// The computed Vector2 is copied into the buffer passed in slot 4, after the camera and delta
// time.
unsafe { *((Vector2*)api.CheckVal(lua, 4)) = _ret; }
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "GetPosition", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
Camera _camera = api.CheckObj<  Camera>(lua, 2);
float _deltaTime = (float)lua.CheckNumber(3);
Vector2 _ret = _this.GetPosition(_camera, _deltaTime);
// Same slot layout as GetTarget, for the position instead of the target.
unsafe { *((Vector2*)api.CheckVal(lua, 4)) = _ret; }
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Initialize", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
// The system type is fully qualified as Monster.EngineSystem, unlike the GameSystem taken by the
// controllers.
Monster.EngineSystem _system = api.CheckObj<  Monster.EngineSystem>(lua, 2);
CameraSweepFlag _sweepFlag = (CameraSweepFlag)(int)lua.CheckInteger(3);
CameraSweep _ret = _this.Initialize(_system, _sweepFlag);
// Arguments fill slots 2 and 3, so the returned sweep goes to slot 4.
api.SetObj(lua,4,_ret);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Start", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
Camera _camera = api.CheckObj<  Camera>(lua, 2);
CameraSweep _ret = _this.Start(_camera);
// The result of Start goes to slot 3, right after the camera.
api.SetObj(lua,3,_ret);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Sweep", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
Camera _camera = api.CheckObj<  Camera>(lua, 2);
// A second CameraSweep is read from slot 3 and passed alongside the camera.
CameraSweep _other = api.CheckObj<  CameraSweep>(lua, 3);
_this.Sweep(_camera, _other);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Clear", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
// Clear takes no arguments, so its returned sweep is written to slot 2.
CameraSweep _ret = _this.Clear();
api.SetObj(lua,2,_ret);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "SweepTo", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
Vector2 _position;
// Copies the Vector2 out of slot 2's buffer, so later changes to that script object do not affect
// this call.
unsafe { _position = *((Vector2*)api.CheckVal(lua, 2)); }
float _speedMultyplier = (float)lua.CheckNumber(3);
// The speed multiplier comes from slot 3, and the returned sweep is written to slot 4.
CameraSweep _ret = _this.SweepTo(_position, _speedMultyplier);
api.SetObj(lua,4,_ret);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "SweepTo_0", function = new LuaFunction( ( state ) => { try {
// SweepTo_0 is the GameObject overload of SweepTo; the slot layout matches the Vector2 version,
// with the target in slot 2.
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
GameObject _gameObject = api.CheckObj<  GameObject>(lua, 2);
float _speedMultyplier = (float)lua.CheckNumber(3);
CameraSweep _ret = _this.SweepTo(_gameObject, _speedMultyplier);
api.SetObj(lua,4,_ret);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "SweepNotify", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
CameraSweepEvent _sweepEvent = api.CheckObj<  CameraSweepEvent>(lua, 2);
float _speedMultyplier = (float)lua.CheckNumber(3);
// Takes a CameraSweepEvent from slot 2 and a speed multiplier, and writes the returned sweep to
// slot 4.
CameraSweep _ret = _this.SweepNotify(_sweepEvent, _speedMultyplier);
api.SetObj(lua,4,_ret);
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Sweep_0", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
// Sweep_0 is the parameterless overload; the two-argument form is registered as Sweep.
_this.Sweep();
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "Upadate", function = new LuaFunction( ( state ) => { try {
CameraSweep _this = api.CheckObj<  CameraSweep>(lua, 1);
// Exposed to Lua as Upadate; it calls Update and pushes its boolean result.
bool _ret = _this.Update();
lua.PushBoolean(_ret);
 } catch (Exception ex) { HandleError(ex); } return 1;} ) },
				new LuaRegister() { name = "create", function = new LuaFunction( ( state ) => { try {
int _id;
LuaApi.LuaMeta _meta = api.CheckMeta(lua, 1, out _id);
// The parameterless constructor is stored under the id from slot 1, as in the other create
// entries.
_meta.SetObj(_id, new CameraSweep());
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "create_0", function = new LuaFunction( ( state ) => { try {
int _id;
LuaApi.LuaMeta _meta = api.CheckMeta(lua, 1, out _id);
Monster.EngineSystem _system = api.CheckObj<  Monster.EngineSystem>(lua, 2);
CameraSweepFlag _sweepFlag = (CameraSweepFlag)(int)lua.CheckInteger(3);
// create_0 uses the constructor that takes the system from slot 2 and the flag from slot 3, so
// scripts can build a ready sweep in one call.
_meta.SetObj(_id, new CameraSweep(_system,_sweepFlag));
 } catch (Exception ex) { HandleError(ex); } return 0;} ) },
				new LuaRegister() { name = "get_IsSweeping", function = new LuaFunction( ( state ) => { try {
CameraSweep _obj = api.CheckObj<  CameraSweep>(lua, 1);
// IsSweeping is read-only here; no setter is registered.
lua.PushBoolean(_obj.IsSweeping);
 } catch (Exception ex) { HandleError(ex); } return 1;} ) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			// The trailing 0 matches the controller and event bindings, while CameraSweepFlag
			// passes 4.
			metaObj = api.AddGenType(typeof( CameraSweep), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
	}
}
