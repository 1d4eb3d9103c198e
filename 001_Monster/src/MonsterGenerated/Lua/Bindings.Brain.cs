/*
 * Builds the Lua bindings for the gameplay types Brain and Burner and the GateBodiesRoundMode
 * enum. Each generator fills a table of named native callbacks, registers it with api.AddGenType
 * under a metatable name, and publishes it as a global under a short name. The method and field
 * callbacks written here read their receiver and arguments from the Lua stack by position and call
 * the matching C# member. They hand results back either by pushing a primitive and returning 1, or
 * by writing into an object or value slot the caller already placed on the stack and returning 0.
 * Each one catches exceptions and passes them to HandleError.
 */
namespace MonsterGenerated.Lua {
	internal partial class Bindings {

		/// <summary>
		/// Builds the Brain metatable: methods, read-only field getters and lifetime hooks. It is
		/// unsafe because several entries write Vector2 and AABB results through raw pointers into
		/// caller-supplied value slots. genMeta, elementMeta and elementArrMeta are not used in
		/// this body.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Components_Brain(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta=null, Monster.Engine.LuaApi.LuaMeta elementMeta=null, Monster.Engine.LuaApi.LuaMeta elementArrMeta=null) {
			// Stays null until AddGenType returns at the end of the method, so nothing may read it
			// while the register table is being built.
			Monster.Engine.LuaApi.LuaMeta metaObj=null;
			// The reserve entry needs the metatable, but the metatable only exists after the table
			// that contains reserve is registered. The lambda captures the variable rather than
			// its current value, so later calls see the assigned object instead of null.
			System.Func<Monster.Engine.LuaApi.LuaMeta> metatableCallback = () => {
				return metaObj;
			};
			// Each entry's name becomes the key Lua code uses to call the function. The trailing
			// default LuaRegister acts as the end-of-table sentinel, so it must stay last, after
			// the lifetime hooks.
			KeraLua.LuaRegister[] registers=new KeraLua.LuaRegister[] {
				//Reserve Function
				new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metatableCallback) },
				//Type reflection
				new KeraLua.LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.Components.Brain>() },
				//Method CompleteUltimateImpersonation
				new KeraLua.LuaRegister { name = "CompleteUltimateImpersonation", function =new KeraLua.LuaFunction(state => {
								// The try/catch keeps a managed exception from propagating out of
								// the native callback into the Lua runtime. Failures go to
								// HandleError instead.
								try {
									// Slot 1 holds the receiver, which is what Lua's colon-call
									// syntax supplies, so brain:CompleteUltimateImpersonation()
									// reaches this with the Brain at index 1.
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									brain.CompleteUltimateImpersonation();
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								// The wrapped method returns nothing, so the callback reports zero
								// results to Lua.
								return 0;
							}
							)},
				//Method _Followable_Position
				new KeraLua.LuaRegister { name = "_Followable_Position", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// CheckNumber yields a double, and the cast narrows it to the
									// float parameter the C# method takes, dropping precision
									// beyond float range.
									var increment=(float)lua.CheckNumber(2);
									// The Vector2 result is not pushed. It is copied into the
									// value object the caller passed at slot 3, so a call like
									// brain:_Followable_Position(0.5, out) leaves the answer in
									// out and returns 0.
									var result=brain._Followable_Position(increment);
									*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,3)=result;
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method BowelPosition
				new KeraLua.LuaRegister { name = "BowelPosition", function =new KeraLua.LuaFunction(state => {
								try {
									// Same calling shape as _Followable_Position: receiver at 1,
									// float at 2, and a Vector2 destination slot at 3 that gets
									// overwritten.
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									var increment=(float)lua.CheckNumber(2);
									var result=brain.BowelPosition(increment);
									*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,3)=result;
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method GetZeroedAim
				new KeraLua.LuaRegister { name = "GetZeroedAim", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// Dereferencing the pointer copies the Vector2 struct, so
									// GetZeroedAim works on a copy and cannot alter the caller's
									// value at slot 2. The result then goes into the separate slot
									// 3.
									var aim=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
									var result=brain.GetZeroedAim(aim);
									*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua,3)=result;
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method SetController
				new KeraLua.LuaRegister { name = "SetController", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// The Controller argument is resolved through CheckObj at slot
									// 2. The callback adds no handling of its own for a wrong type
									// there, beyond what the catch and HandleError provide.
									var cont=api.CheckObj<Monster.Engine.Controller>(lua, 2);
									brain.SetController(cont);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method SetAI
				new KeraLua.LuaRegister { name = "SetAI", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// Takes only the receiver; any extra Lua arguments are
									// ignored.
									brain.SetAI();
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method StartImpersonation
				new KeraLua.LuaRegister { name = "StartImpersonation", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// StartImpersonation needs three objects on the stack:
									// receiver at 1, Controller at 2 and PlayerImpersonation at 3.
									var control=api.CheckObj<Monster.Engine.Controller>(lua, 2);
									var impn=api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 3);
									// The returned object is stored through api.SetObj into slot
									// 4, which the caller supplies, and the callback still returns
									// 0 results.
									var result=brain.StartImpersonation(control, impn);
									api.SetObj(lua,4,result);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method EndImpersonation
				new KeraLua.LuaRegister { name = "EndImpersonation", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									brain.EndImpersonation();
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method Panic
				new KeraLua.LuaRegister { name = "Panic", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// The launch position is copied out of the value slot at 2
									// before the call, so Panic receives its own Vector2.
									var launchPosition=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
									brain.Panic(launchPosition);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method DrawTransformation
				new KeraLua.LuaRegister { name = "DrawTransformation", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// The argument is a BatchManager even though the local is
									// called game. It is forwarded unchanged to
									// DrawTransformation.
									var game=api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
									brain.DrawTransformation(game);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method DetectEnemy
				new KeraLua.LuaRegister { name = "DetectEnemy", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// Reads a Vector2 by value from slot 2 and passes it to
									// DetectEnemy; nothing is written back.
									var toBeImpersonated=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
									brain.DetectEnemy(toBeImpersonated);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method HearSound
				new KeraLua.LuaRegister { name = "HearSound", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									var soundToPlay=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
									// The distance modifier arrives as a Lua number at slot 3 and
									// is narrowed to float.
									var distModify=(float)lua.CheckNumber(3);
									// The Lua integer is narrowed to int and then cast to
									// AISoundType without a range check. For example, 2 becomes
									// (AISoundType)2 whether or not the enum names that value.
									var type=(Monster.Sounds.AISoundType)(int)lua.CheckInteger(4);
									brain.HearSound(soundToPlay, (float)distModify, type);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method Reset
				new KeraLua.LuaRegister { name = "Reset", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// Reset and Update here take only the receiver and forward the
									// call with no arguments.
									brain.Reset();
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method Update
				new KeraLua.LuaRegister { name = "Update", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									brain.Update();
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method RecognizeInteraction
				new KeraLua.LuaRegister { name = "RecognizeInteraction", function =new KeraLua.LuaFunction(state => {
								try {
									var brain=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// LocToken is taken as an object reference from slot 2, not as
									// a value slot.
									var token=api.CheckObj<Monster.Engine.LocToken>(lua, 2);
									brain.RecognizeInteraction(token);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get IsImpersonableByTadpole
				new KeraLua.LuaRegister { name = "get_IsImpersonableByTadpole", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// Boolean getters push their value directly and return 1, so
									// Lua gets a normal return value rather than filling a slot.
									lua.PushBoolean(obj.IsImpersonableByTadpole);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get CanTransformInto
				new KeraLua.LuaRegister { name = "get_CanTransformInto", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									lua.PushBoolean(obj.CanTransformInto);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get InteractionToken
				new KeraLua.LuaRegister { name = "get_InteractionToken", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// Reference-typed getters use the output-slot style instead.
									// InteractionToken is boxed to object and stored into the
									// object at slot 2, and the callback returns 0.
									api.SetObj(lua, 2, (object)obj.InteractionToken);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get RangeMultiplier
				new KeraLua.LuaRegister { name = "get_RangeMultiplier", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// RangeMultiplier is pushed with PushNumber, so Lua receives
									// it as a float-valued number.
									lua.PushNumber(obj.RangeMultiplier);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get Controller
				new KeraLua.LuaRegister { name = "get_Controller", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// Controller is handed back through slot 2 like
									// InteractionToken; Lua must pass a holder object there.
									api.SetObj(lua, 2, obj.Controller);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get IsBeingImpersonated
				new KeraLua.LuaRegister { name = "get_IsBeingImpersonated", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									lua.PushBoolean(obj.IsBeingImpersonated);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get CanInteract
				new KeraLua.LuaRegister { name = "get_CanInteract", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									lua.PushBoolean(obj.CanInteract);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get OverrideDistanceConstraint
				new KeraLua.LuaRegister { name = "get_OverrideDistanceConstraint", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									lua.PushBoolean(obj.OverrideDistanceConstraint);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get CanBreakImpersonation
				new KeraLua.LuaRegister { name = "get_CanBreakImpersonation", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									lua.PushBoolean(obj.CanBreakImpersonation);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get Monsterless
				new KeraLua.LuaRegister { name = "get_Monsterless", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									lua.PushBoolean(obj.Monsterless);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get ShowCursor
				new KeraLua.LuaRegister { name = "get_ShowCursor", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									lua.PushBoolean(obj.ShowCursor);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get _Followable_AABB
				new KeraLua.LuaRegister { name = "get__Followable_AABB", function =new KeraLua.LuaFunction(state => {
								try {
									// The AABB struct is copied wholesale into the value object
									// the caller passed at slot 2.
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									*(Monster.Engine.AABB*)api.CheckVal(lua, 2)=obj._Followable_AABB;
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get _Followable_ChamberPosition
				new KeraLua.LuaRegister { name = "get__Followable_ChamberPosition", function =new KeraLua.LuaFunction(state => {
								try {
									// The chamber position and the velocity below both follow the
									// same copy-into-slot-2 pattern as the AABB getter.
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)=obj._Followable_ChamberPosition;
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get _Followable_Velocity
				new KeraLua.LuaRegister { name = "get__Followable_Velocity", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)=obj._Followable_Velocity;
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get HostilityLevel
				new KeraLua.LuaRegister { name = "get_HostilityLevel", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// HostilityLevel is pushed as a Lua integer.
									lua.PushInteger(obj.HostilityLevel);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get ThreatLevel
				new KeraLua.LuaRegister { name = "get_ThreatLevel", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// ThreatLevel is converted to its int value before pushing, so
									// Lua sees a number, not an enum name.
									lua.PushInteger((int)obj.ThreatLevel);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get NodesWorth
				new KeraLua.LuaRegister { name = "get_NodesWorth", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									lua.PushInteger(obj.NodesWorth);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get parent
				new KeraLua.LuaRegister { name = "get_parent", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// parent is returned by storing it into slot 2, matching the
									// other object getters.
									api.SetObj(lua, 2, obj.parent);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get CameraOffset
				new KeraLua.LuaRegister { name = "get_CameraOffset", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// CameraOffset is pushed as a Lua number.
									lua.PushNumber(obj.CameraOffset);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get controlsVariant
				new KeraLua.LuaRegister { name = "get_controlsVariant", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 1);
									// controlsVariant is exposed as its underlying int value, the
									// same way ThreatLevel is.
									lua.PushInteger((int)obj.controlsVariant);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			// Registers the table for the Brain type and assigns metaObj, which from here on is
			// the value the reserve callback's closure returns.
			metaObj=api.AddGenType(typeof(Monster.Gameplay.Objects.Components.Brain), metaName, registers, 0);
			// Makes the metatable reachable from Lua as a global under shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the Burner metatable. Unlike Brain, it includes a create constructor and a setter
		/// for isBurning.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Components_Burner(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta=null, Monster.Engine.LuaApi.LuaMeta elementMeta=null, Monster.Engine.LuaApi.LuaMeta elementArrMeta=null) {
			// Null until AddGenType at the end of the method; read only through metatableCallback.
			Monster.Engine.LuaApi.LuaMeta metaObj=null;
			System.Func<Monster.Engine.LuaApi.LuaMeta> metatableCallback = () => {
				return metaObj;
			};
			KeraLua.LuaRegister[] registers=new KeraLua.LuaRegister[] {
				//Reserve Function
				new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metatableCallback) },
				//Type reflection
				new KeraLua.LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.Components.Burner>() },
				//Method Initialize
				new KeraLua.LuaRegister { name = "Initialize", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									var system=api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
									var parent=api.CheckObj<Monster.Engine.GameObject>(lua, 3);
									// burnLength is read as a Lua integer and narrowed to int
									// before the call.
									var burnLength=(int)lua.CheckInteger(4);
									// Initialize's result is written into the object slot at 5, so
									// callers must pass five stack values including the
									// destination.
									var result=obj.Initialize(system, parent, (int)burnLength);
									api.SetObj(lua,5,result);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method InitializeForLoad
				new KeraLua.LuaRegister { name = "InitializeForLoad", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									var system=api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
									// Only the GameSystem at slot 2 is needed here, compared with
									// the three arguments of Initialize.
									obj.InitializeForLoad(system);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method Burn
				new KeraLua.LuaRegister { name = "Burn", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									var aggressor=api.CheckObj<Monster.Engine.GameObject>(lua, 2);
									// The aggressor GameObject at slot 2 is passed straight to
									// Burn.
									obj.Burn(aggressor);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method Reset
				new KeraLua.LuaRegister { name = "Reset", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									obj.Reset();
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Method Update
				new KeraLua.LuaRegister { name = "Update", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									// Position and velocity are copied out of value slots 2 and 3,
									// so Update cannot modify the caller's vectors.
									var position=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
									var velocity=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
									// ToBoolean follows Lua truthiness: only nil and false become
									// false, so passing 0 here means facing left.
									var facingLeft=lua.ToBoolean(4);
									var tg=api.CheckObj<Monster.Engine.GameObject>(lua, 5);
									// The bool result is pushed, so this callback returns 1 value,
									// unlike the slot-based methods.
									var result=obj.Update(position, velocity, facingLeft, tg);
									lua.PushBoolean(result);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Method Draw
				new KeraLua.LuaRegister { name = "Draw", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									var batch=api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
									// Position and aim are read as Vector2 copies from value slots
									// 3 and 4, after the BatchManager at 2.
									var position=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
									var aim=*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
									obj.Draw(batch, position, aim);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction(state => {
								try {
									int metatable;
									// Resolves the metadata argument at slot 1, which also reports
									// an index through the out parameter. It then stores a freshly
									// constructed Burner there using that index, so the new object
									// reaches Lua through SetObj and nothing is pushed.
									api.CheckMeta(lua,1,out metatable).SetObj(metatable, new Monster.Gameplay.Objects.Components.Burner());
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get LastBurnTime
				new KeraLua.LuaRegister { name = "get_LastBurnTime", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									// LastBurnTime is pushed as a Lua number.
									lua.PushNumber(obj.LastBurnTime);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field get Aggressor
				new KeraLua.LuaRegister { name = "get_Aggressor", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									// Aggressor goes out through the object slot at 2 rather than
									// being pushed.
									api.SetObj(lua, 2, obj.Aggressor);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get IsActive
				new KeraLua.LuaRegister { name = "get_IsActive", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									lua.PushBoolean(obj.IsActive);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				//Field set isBurning
				new KeraLua.LuaRegister { name = "set_isBurning", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									// Uses Lua truthiness, so any value other than nil or false,
									// including 0, sets isBurning to true, and a missing argument
									// clears it.
									obj.isBurning=lua.ToBoolean(2);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 0;
							}
							)},
				//Field get isBurning
				new KeraLua.LuaRegister { name = "get_isBurning", function =new KeraLua.LuaFunction(state => {
								try {
									var obj=api.CheckObj<Monster.Gameplay.Objects.Components.Burner>(lua, 1);
									// The matching getter pushes the field's current bool and
									// returns 1.
									lua.PushBoolean(obj.isBurning);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			// Registers the table for Burner and assigns metaObj for the reserve closure.
			metaObj=api.AddGenType(typeof(Monster.Gameplay.Objects.Components.Burner), metaName, registers, 0);
			// Publishes the metatable as a global under shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the table for the GateBodiesRoundMode enum. It needs no unsafe context because
		/// nothing here dereferences a pointer.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Components_GateBodiesRoundMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta=null, Monster.Engine.LuaApi.LuaMeta elementMeta=null, Monster.Engine.LuaApi.LuaMeta elementArrMeta=null) {
			// Same deferred metatable reference as the other generators, read by the reserve entry
			// after registration.
			Monster.Engine.LuaApi.LuaMeta metaObj=null;
			System.Func<Monster.Engine.LuaApi.LuaMeta> metatableCallback = () => {
				return metaObj;
			};
			// Besides reserve and the lifetime hooks, this table has just the three constant
			// getters, with no isType or create.
			KeraLua.LuaRegister[] registers=new KeraLua.LuaRegister[] {
				//Reserve Function
				new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(metatableCallback) },
				new KeraLua.LuaRegister { name = "get_FLOOR", function = new KeraLua.LuaFunction(state => {
								try {
									// The getters ignore the stack and push fixed integers, so
									// FLOOR reads as 0 in Lua.
									lua.PushInteger(0);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				new KeraLua.LuaRegister { name = "get_ROUND", function = new KeraLua.LuaFunction(state => {
								try {
									// ROUND is exposed as 1.
									lua.PushInteger(1);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				new KeraLua.LuaRegister { name = "get_CEILING", function = new KeraLua.LuaFunction(state => {
								try {
									// CEILING is exposed as 2. Lua code comparing against these
									// must use the numbers, since no names are pushed.
									lua.PushInteger(2);
								} catch(System.Exception ex) {
									HandleError(ex);
								}
								return 1;
							}
							)},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister()
			};
			// Registers the enum type like the other generators, but passes 4 rather than 0 as the
			// last argument.
			metaObj=api.AddGenType(typeof(Monster.Gameplay.Objects.Components.GateBodiesRoundMode), metaName, registers, 4);
			// The enum table becomes a Lua global under shortName, like the class tables.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
