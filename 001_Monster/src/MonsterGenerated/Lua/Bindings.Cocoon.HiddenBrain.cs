/*
 * Exposes seven nested gameplay types to Lua scripts, one Generate_ method per type, each
 * returning the metatable it registers. Every method builds a table of native callbacks. The
 * callbacks read the receiver object and arguments from the Lua stack, call the matching C#
 * member, and hand back any result. Booleans and integers are pushed as Lua return values. Struct
 * and object results are written into a slot the script passed in. The table is then registered
 * under metaName and published as the global shortName. Each type also gets reserve, isType, a
 * constructor named create (plus create_0 for one second constructor) and free/__close/__gc hooks.
 */
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Scene;
using Microsoft.Xna.Framework;
using System;

#pragma warning disable 415
#pragma warning disable 811
#pragma warning disable 258

namespace MonsterGenerated.Lua
{
	unsafe partial class Bindings
	{

		/// <summary>
		/// Builds the metatable for Cocoon.HiddenBrain. It binds two methods that produce a
		/// Vector2, EndImpersonation, a constructor that needs the parent Cocoon, and getters for
		/// four booleans and three followable values.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Cocoon_HiddenBrain(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Starts as null and is assigned only at the end, by AddGenType; anything that reads
			// it before that point sees null.
			LuaApi.LuaMeta metaObj = null;
			// The lambda reads metaObj when it is invoked rather than when it is created. That
			// lets the reserve callback, which is built before the metatable exists, reach the
			// metatable registered at the end of the method.
			Func<LuaApi.LuaMeta> this_MetaObj = () => { return metaObj; };

			// Each entry pairs a Lua-visible name with a native callback. The final entry has a
			// null name and null function, the sentinel that ends a Lua function-registration
			// list; it must stay last or registration would read past the entries.
			var funcs = new KeraLua.LuaRegister[] {

				new KeraLua.LuaRegister {
					// reserve and isType come from shared factories; isType is specialised on the
					// bound type, so every binding's isType tests against its own class.
					name = "reserve",
					function = CreateReserve(this_MetaObj)
				},

				new KeraLua.LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.Cocoon.HiddenBrain>()
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain.BowelPosition),
					function = new KeraLua.LuaFunction ((state) => {
						// Any exception from argument checking or from the game call is caught and
						// passed to HandleError so it does not leave the callback; the fixed count
						// below is then still returned.
						try {

							// The receiver always comes from argument 1, so Lua calls must pass
							// the object first, as the colon call syntax does.
							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							// CheckNumber yields a double that is narrowed to float, so precision
							// is lost: 0.1 becomes 0.100000001 before BowelPosition sees it.
							float bowelDiameterFraction = (float)lua.CheckNumber(2);
							// The Vector2 result is not pushed. It is copied into the value object
							// the caller supplied as argument 3, so the script must preallocate
							// that Vector2 and the callback reports zero return values.
							Vector2 ret0 = hiddenBrain.BowelPosition(bowelDiameterFraction);
							*((Vector2*)api.CheckVal(lua, 3)) = ret0;
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain._Followable_Position),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							// Same shape as BowelPosition: receiver in slot 1, angle in slot 2
							// narrowed from double to float, and the resulting Vector2 written
							// into the caller's value object in slot 3.
							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							float offsetAngle = (float)lua.CheckNumber(2);
							Vector2 ret0 = hiddenBrain._Followable_Position(offsetAngle);
							*((Vector2*)api.CheckVal(lua, 3)) = ret0;
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain.EndImpersonation),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							// Takes only the receiver; any further Lua arguments are ignored.
							hiddenBrain.EndImpersonation();
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new KeraLua.LuaFunction ((state) => {
						try {

							// selfAddr receives the storage address of the object being
							// constructed, reported by CheckMeta.
							int selfAddr;
							// Argument 1 is the metatable or reserved object that will receive the
							// new instance, not an instance of HiddenBrain itself.
							var metaParent = api.CheckMeta(lua, 1, out selfAddr);
							var parentCocoon = api.CheckObj<Monster.Gameplay.Objects.Cocoon>(lua, 2);
							// The parent Cocoon is argument 2 and is passed straight to the
							// constructor; the new HiddenBrain exists only on the C# side until
							// the next line stores it.
							var tmp_object = new Monster.Gameplay.Objects.Cocoon.HiddenBrain(parentCocoon);
							// Attaches the new object to the Lua-side storage at selfAddr. Without
							// this the script's handle would not refer to the constructed
							// instance.
							metaParent.SetObj(selfAddr, tmp_object);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_" + nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain.IsImpersonableByTadpole),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							// Boolean getters push their result directly onto the Lua stack and
							// report one return value, unlike the struct getters below, which
							// write into a caller-supplied slot.
							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							lua.PushBoolean(hiddenBrain.IsImpersonableByTadpole);
						} catch (Exception e) {
							HandleError(e);
						}
						return 1; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_" + nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain.CanTransformInto),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							lua.PushBoolean(hiddenBrain.CanTransformInto);
						} catch (Exception e) {
							HandleError(e);
						}
						return 1; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_" + nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain.Monsterless),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							lua.PushBoolean(hiddenBrain.Monsterless);
						} catch (Exception e) {
							HandleError(e);
						}
						return 1; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_" + nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain.ShowCursor),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							lua.PushBoolean(hiddenBrain.ShowCursor);
						} catch (Exception e) {
							HandleError(e);
						}
						return 1; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_" + nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain._Followable_AABB),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							// The AABB is copied by value into the struct object the caller passed
							// as argument 2, so later changes on the HiddenBrain do not show in
							// the script's copy.
							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							*((AABB*)api.CheckVal(lua, 2)) = hiddenBrain._Followable_AABB;
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_" + nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain._Followable_ChamberPosition),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							// The chamber position is copied into the caller's Vector2 in argument
							// 2; a Lua caller reuses that value object to read the result.
							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							*((Vector2*)api.CheckVal(lua, 2)) = hiddenBrain._Followable_ChamberPosition;
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_" + nameof(Monster.Gameplay.Objects.Cocoon.HiddenBrain._Followable_Velocity),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var hiddenBrain = api.CheckObj<Monster.Gameplay.Objects.Cocoon.HiddenBrain>(lua, 1);
							*((Vector2*)api.CheckVal(lua, 2)) = hiddenBrain._Followable_Velocity;
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "__close",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = "__gc",
					function = gcFunc
				},

				new KeraLua.LuaRegister {
					name = "free",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = null,
					function = null
				},

			};

			// Registers the entries for the bound type under metaName; the trailing 0 is passed
			// unchanged to AddGenType. This is the point where metaObj stops being null for the
			// reserve callback.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Cocoon.HiddenBrain), metaName, funcs, 0);
			// Publishes the metatable as a Lua global under shortName, which may differ from the
			// fuller metaName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the metatable for NuclearGenerator.GeneratorState. It exposes its lifecycle calls
		/// (Initialize, InitializeForLoad, Update, UpdateProgress, Switch), circuit signal input, a
		/// parameterless constructor and the IsSpinningUp flag.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_NuclearGenerator_GeneratorState(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> this_MetaObj = () => { return metaObj; };

			var funcs = new KeraLua.LuaRegister[] {

				new KeraLua.LuaRegister {
					name = "reserve",
					function = CreateReserve(this_MetaObj)
				},

				new KeraLua.LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.NuclearGenerator.GeneratorState>()
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.NuclearGenerator.GeneratorState.Initialize),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var generatorState = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator.GeneratorState>(lua, 1);
							var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
							float xDistance = (float)lua.CheckNumber(3);
							// The float distance is argument 3, narrowed from double; the object
							// Initialize returns is not pushed but stored into the handle the
							// caller passed as argument 4.
							var tmp_ret0 = generatorState.Initialize(gameSystem, xDistance);
							// SetObj fills an existing Lua handle, so the script must provide that
							// handle before the call and the callback reports zero return values.
							api.SetObj(lua, 4, tmp_ret0);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.NuclearGenerator.GeneratorState.InitializeForLoad),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var generatorState = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator.GeneratorState>(lua, 1);
							var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
							// Takes the GameSystem from argument 2. This is the variant called
							// when restoring state, as opposed to Initialize, which also takes a
							// distance.
							generatorState.InitializeForLoad(gameSystem);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.NuclearGenerator.GeneratorState.ReceiveSignal),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var generatorState = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator.GeneratorState>(lua, 1);
							var parent = api.CheckObj<Monster.Gameplay.Logic.CircuitNode>(lua, 2);
							// The signalling circuit node is argument 2 and is forwarded unchanged
							// to the generator.
							generatorState.ReceiveSignal(parent);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.NuclearGenerator.GeneratorState.Update),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var generatorState = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator.GeneratorState>(lua, 1);
							generatorState.Update();
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.NuclearGenerator.GeneratorState.UpdateProgress),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var generatorState = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator.GeneratorState>(lua, 1);
							generatorState.UpdateProgress();
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.NuclearGenerator.GeneratorState.Switch),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var generatorState = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator.GeneratorState>(lua, 1);
							generatorState.Switch();
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new KeraLua.LuaFunction ((state) => {
						try {

							int selfAddr;
							var metaParent = api.CheckMeta(lua, 1, out selfAddr);
							// Parameterless construction; the instance is stored at selfAddr like
							// every other create callback.
							var tmp_object = new Monster.Gameplay.Objects.NuclearGenerator.GeneratorState();
							metaParent.SetObj(selfAddr, tmp_object);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_" + nameof(Monster.Gameplay.Objects.NuclearGenerator.GeneratorState.IsSpinningUp),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var generatorState = api.CheckObj<Monster.Gameplay.Objects.NuclearGenerator.GeneratorState>(lua, 1);
							// Pushed as a Lua boolean, so the getter returns one value.
							lua.PushBoolean(generatorState.IsSpinningUp);
						} catch (Exception e) {
							HandleError(e);
						}
						return 1; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "__close",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = "__gc",
					function = gcFunc
				},

				new KeraLua.LuaRegister {
					name = "free",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = null,
					function = null
				},

			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.NuclearGenerator.GeneratorState), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the metatable for Obstacle.DestroyEvent, which exposes only Invoke besides the
		/// common entries; it has no create entry, so Lua can wrap existing instances but cannot
		/// construct one.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Obstacle_DestroyEvent(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> this_MetaObj = () => { return metaObj; };

			var funcs = new KeraLua.LuaRegister[] {

				new KeraLua.LuaRegister {
					name = "reserve",
					function = CreateReserve(this_MetaObj)
				},

				new KeraLua.LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.Obstacle.DestroyEvent>()
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Obstacle.DestroyEvent.Invoke),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var destroyEvent = api.CheckObj<Monster.Gameplay.Objects.Obstacle.DestroyEvent>(lua, 1);
							// Invoke takes no arguments and returns nothing to Lua.
							destroyEvent.Invoke();
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "__close",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = "__gc",
					function = gcFunc
				},

				new KeraLua.LuaRegister {
					name = "free",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = null,
					function = null
				},

			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Obstacle.DestroyEvent), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the metatable for Obstacle.MonsterDamageTester, whose single bound method reports
		/// whether a monster would be damaged; it also has no create entry.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Obstacle_MonsterDamageTester(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> this_MetaObj = () => { return metaObj; };

			var funcs = new KeraLua.LuaRegister[] {

				new KeraLua.LuaRegister {
					name = "reserve",
					function = CreateReserve(this_MetaObj)
				},

				new KeraLua.LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.Obstacle.MonsterDamageTester>()
				},
				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Obstacle.MonsterDamageTester.Invoke),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var monsterDamageTester = api.CheckObj<Monster.Gameplay.Objects.Obstacle.MonsterDamageTester>(lua, 1);
							var monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
							// Dereferencing the pointer copies the Vector2 out of the Lua-held
							// value, so Invoke receives local copies and cannot alter the script's
							// vectors.
							var monsterVelocity = *((Vector2*)api.CheckVal(lua, 3));
							var monsterPosition = *((Vector2*)api.CheckVal(lua, 4));
							// ToBoolean is used instead of a checked read, so a missing or nil
							// argument 5 becomes false rather than an error. Following Lua
							// truthiness, 0 or an empty string would count as true.
							bool instantKill = lua.ToBoolean(5);
							// Damage is argument 6, checked as a number and narrowed to float.
							float damage = (float)lua.CheckNumber(6);
							// Arguments are passed in stack order 2 to 6: monster, velocity,
							// position, instantKill, damage.
							bool ret = monsterDamageTester.Invoke(monster, monsterVelocity, monsterPosition, instantKill, damage);
							lua.PushBoolean(ret);
						} catch (Exception e) {
							HandleError(e);
						}
						// The pushed boolean is the one return value reported to Lua.
						return 1; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "__close",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = "__gc",
					function = gcFunc
				},

				new KeraLua.LuaRegister {
					name = "free",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = null,
					function = null
				},

			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Obstacle.MonsterDamageTester), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the metatable for Obstacle.ObstacleSystem. It binds adding obstacles, load-time
		/// setup, chamber activation and deactivation, per-frame update, background drawing, moving
		/// objects between chambers, and a parameterless constructor.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Obstacle_ObstacleSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> this_MetaObj = () => { return metaObj; };

			var funcs = new KeraLua.LuaRegister[] {

				new KeraLua.LuaRegister {
					name = "reserve",
					function = CreateReserve(this_MetaObj)
				},

				new KeraLua.LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.Obstacle.ObstacleSystem>()
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Obstacle.ObstacleSystem.Add),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var obstacleSystem = api.CheckObj<Monster.Gameplay.Objects.Obstacle.ObstacleSystem>(lua, 1);
							var obstacle = api.CheckObj<Monster.Gameplay.Objects.Obstacle>(lua, 2);
							// The obstacle from argument 2 is handed to the system as is; no
							// duplicate check happens here.
							obstacleSystem.Add(obstacle);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Obstacle.ObstacleSystem.InitializeForLoad),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var obstacleSystem = api.CheckObj<Monster.Gameplay.Objects.Obstacle.ObstacleSystem>(lua, 1);
							var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
							obstacleSystem.InitializeForLoad(gameSystem);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Obstacle.ObstacleSystem.OnChamberActivate),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var obstacleSystem = api.CheckObj<Monster.Gameplay.Objects.Obstacle.ObstacleSystem>(lua, 1);
							obstacleSystem.OnChamberActivate();
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Obstacle.ObstacleSystem.OnChamberDeactivate),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var obstacleSystem = api.CheckObj<Monster.Gameplay.Objects.Obstacle.ObstacleSystem>(lua, 1);
							obstacleSystem.OnChamberDeactivate();
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Obstacle.ObstacleSystem.Update),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var obstacleSystem = api.CheckObj<Monster.Gameplay.Objects.Obstacle.ObstacleSystem>(lua, 1);
							obstacleSystem.Update();
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Obstacle.ObstacleSystem.DrawBackground2),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var obstacleSystem = api.CheckObj<Monster.Gameplay.Objects.Obstacle.ObstacleSystem>(lua, 1);
							var batchManager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
							// The BatchManager from argument 2 is forwarded unchanged to the draw
							// call.
							obstacleSystem.DrawBackground2(batchManager);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Obstacle.ObstacleSystem.TakeOverIntersectingObjects),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var obstacleSystem = api.CheckObj<Monster.Gameplay.Objects.Obstacle.ObstacleSystem>(lua, 1);
							var oldChamber = api.CheckObj<Monster.Scene.Chamber>(lua, 2);
							var newChamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
							// Argument order matters: slot 2 is the chamber objects come from and
							// slot 3 the one taking them over; swapping them reverses the
							// direction of the call.
							obstacleSystem.TakeOverIntersectingObjects(oldChamber, newChamber);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new KeraLua.LuaFunction ((state) => {
						try {

							int selfAddr;
							var metaParent = api.CheckMeta(lua, 1, out selfAddr);
							var tmp_object = new Monster.Gameplay.Objects.Obstacle.ObstacleSystem();
							metaParent.SetObj(selfAddr, tmp_object);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "__close",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = "__gc",
					function = gcFunc
				},

				new KeraLua.LuaRegister {
					name = "free",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = null,
					function = null
				},

			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Obstacle.ObstacleSystem), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the metatable for PlainDoor.ReactiveDoorState, which exposes only construction
		/// and the common entries.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PlainDoor_ReactiveDoorState(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> this_MetaObj = () => { return metaObj; };

			var funcs = new KeraLua.LuaRegister[] {

				new KeraLua.LuaRegister {
					name = "reserve",
					function = CreateReserve(this_MetaObj)
				},

				new KeraLua.LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.PlainDoor.ReactiveDoorState>()
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new KeraLua.LuaFunction ((state) => {
						try {

							int selfAddr;
							var metaParent = api.CheckMeta(lua, 1, out selfAddr);
							var parent = api.CheckObj<Monster.Gameplay.Objects.PlainDoor>(lua, 2);
							// Position and size are copied out of the caller's Vector2 values in
							// slots 3 and 4 before construction.
							var position = *((Vector2*)api.CheckVal(lua, 3));
							var size = *((Vector2*)api.CheckVal(lua, 4));
							// The trigger distance in slot 5 is narrowed from double to float.
							float triggerDistance = (float)lua.CheckNumber(5);
							var tmp_object = new Monster.Gameplay.Objects.PlainDoor.ReactiveDoorState(parent, position, size, triggerDistance);
							metaParent.SetObj(selfAddr, tmp_object);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "__close",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = "__gc",
					function = gcFunc
				},

				new KeraLua.LuaRegister {
					name = "free",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = null,
					function = null
				},

			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PlainDoor.ReactiveDoorState), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the metatable for Monster.BurnerParticleDamager. It has two constructors, one
		/// without and one with a parent Monster, plus load-time setup and getters for Affiliation
		/// and parent.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Monster_BurnerParticleDamager(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> this_MetaObj = () => { return metaObj; };

			var funcs = new KeraLua.LuaRegister[] {

				new KeraLua.LuaRegister {
					name = "reserve",
					function = CreateReserve(this_MetaObj)
				},

				new KeraLua.LuaRegister {
					name = "isType",
					function = CreateIsType<Monster.Gameplay.Objects.Monster.BurnerParticleDamager>()
				},

				new KeraLua.LuaRegister {
					name = nameof(Monster.Gameplay.Objects.Monster.BurnerParticleDamager.InitializeForLoad),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var burnerParticleDamager = api.CheckObj<Monster.Gameplay.Objects.Monster.BurnerParticleDamager>(lua, 1);
							var gameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
							// Takes the GameSystem from argument 2, as the other InitializeForLoad
							// bindings do.
							burnerParticleDamager.InitializeForLoad(gameSystem);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new KeraLua.LuaFunction ((state) => {
						try {

							int selfAddr;
							var metaParent = api.CheckMeta(lua, 1, out selfAddr);
							// The parameterless constructor is bound as plain create; it sets no
							// parent.
							var tmp_object = new Monster.Gameplay.Objects.Monster.BurnerParticleDamager();
							metaParent.SetObj(selfAddr, tmp_object);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "create" + "_0",
					function = new KeraLua.LuaFunction ((state) => {
						try {

							int selfAddr;
							var metaParent = api.CheckMeta(lua, 1, out selfAddr);
							// This callback is registered as create_0, the second constructor; it
							// takes the owning Monster from argument 2.
							var parent = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
							var tmp_object = new Monster.Gameplay.Objects.Monster.BurnerParticleDamager(parent);
							metaParent.SetObj(selfAddr, tmp_object);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_" + nameof(Monster.Gameplay.Objects.Monster.BurnerParticleDamager.Affiliation),
					function = new KeraLua.LuaFunction ((state) => {
						try {

							var burnerParticleDamager = api.CheckObj<Monster.Gameplay.Objects.Monster.BurnerParticleDamager>(lua, 1);
							// Affiliation is cast to long and pushed as a Lua integer, so scripts
							// see its numeric value rather than a name.
							lua.PushInteger((long)burnerParticleDamager.Affiliation);
						} catch (Exception e) {
							HandleError(e);
						}
						return 1; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "get_parent",
					function = new KeraLua.LuaFunction ((state) => {
						try {

							// get_parent uses a literal name instead of nameof because it reads
							// the parent field.
							var monsterPart = api.CheckObj<Monster.Gameplay.Objects.Monster.BurnerParticleDamager>(lua, 1);
							// The parent is written into the handle the caller supplied as
							// argument 2 instead of being pushed, hence zero return values.
							api.SetObj(lua, 2, monsterPart.parent);
						} catch (Exception e) {
							HandleError(e);
						}
						return 0; //number of return values
					})
				},

				new KeraLua.LuaRegister {
					name = "__close",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = "__gc",
					function = gcFunc
				},

				new KeraLua.LuaRegister {
					name = "free",
					function = closeFunc
				},

				new KeraLua.LuaRegister {
					name = null,
					function = null
				},

			};

			// Registration for this type follows the same steps as the others: register under
			// metaName, publish as shortName, and return the metatable to the caller.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster.BurnerParticleDamager), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

	}
}
