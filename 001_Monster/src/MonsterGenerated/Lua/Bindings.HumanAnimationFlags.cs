/*
 * Builds the Lua metatables that expose three engine types to scripts: the HumanAnimationFlags
 * enum, the Human game object and the Mech game object. Each generator method does the same three
 * things. It fills a KeraLua.LuaRegister array with named C# lambdas, passes that array and the
 * CLR type to api.AddGenType under metaName, then publishes the result under shortName and returns
 * it. Every lambda follows one shape: fetch the target through api.obj.Get(), read arguments by
 * stack position, call the member, push any result, and return how many values it pushed. The
 * local metaObj is captured by several closures, so entries built before AddGenType runs still see
 * the finished metatable when they are called.
 */
namespace MonsterGenerated.Lua {
	// This is an automatically generated code that provides the Lua generated bindings to Monster Engine
	internal partial class Bindings {
		/// <summary>
		/// Registers one getter per HumanAnimationFlags constant and nothing else, so the table has
		/// no reserve, isType, create or lifetime entries and offers only constant reads. Each
		/// getter ignores L and its stack contents and pushes the same constant on every call. No
		/// argument can make these entries fail or behave differently.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanAnimationFlags( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null ) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// Each entry pairs a Lua-visible name with a function. The get_ prefix matches the
			// accessor naming used for properties in the Human and Mech tables below, where
			// set_propAction and get_propAction handle values of this same enum.
			var metaRegs = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister(){ name = "get_NONE", function = (L) => {
					{
					// PushEnum places the constant on the Lua stack. The following return 1 tells
					// Lua that one value was pushed, and that value is what the script receives.
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.NONE );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_WEAPON_VISIBLE", function = (L) => {
					{
					// Every getter below repeats this push-then-return-1 shape. A constant that
					// has no entry here cannot be reached by name through this table.
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.WEAPON_VISIBLE );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_LYING", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.LYING );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_WALKING_NOD", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.WALKING_NOD );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_LOCK_MOVEMENT", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.LOCK_MOVEMENT );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_HAS_REVERSED_SKIN", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.HAS_REVERSED_SKIN );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_SPECIAL_ACTION", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.SPECIAL_ACTION );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_INTERACTION", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.INTERACTION );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_USING_PROP", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.USING_PROP );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_RUNNING", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.RUNNING );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_TURNING_BACK", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.TURNING_BACK );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_LOCK_FACING", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.LOCK_FACING );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_CLIMBING", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.CLIMBING );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_IMPERSONATION", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.IMPERSONATION );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_ANTENNA_FRONT", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.ANTENNA_FRONT );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_BOTH_ARMS_FRONT", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.BOTH_ARMS_FRONT );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_SUBSYSTEM", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.SUBSYSTEM );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_CALM", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.CALM );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_PANIC", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.PANIC );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(){ name = "get_ONE_SHOT", function = (L) => {
					{
					api.PushEnum( Monster.Gameplay.Objects.HumanAnimationFlags.ONE_SHOT );
					return 1;
					}
				} },
				new KeraLua.LuaRegister(),
			};
			// The empty LuaRegister just above has a null name and a null function and ends the
			// list, following the Lua C API convention for register arrays. The whole array,
			// terminator included, is handed to AddGenType together with the enum's CLR type.
			metaObj = api.AddGenType( typeof( Monster.Gameplay.Objects.HumanAnimationFlags ), metaName, metaRegs, 0 );
			// SetGlobal runs only after AddGenType has produced metaObj, because it acts on that
			// object. shortName is the name passed here, while metaName went to AddGenType.
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
		/// <summary>
		/// Exposes Human's methods, properties and fields to Lua. Every instance entry begins by
		/// casting api.obj.Get() to Human, so if the current object is any other type the cast
		/// throws InvalidCastException. Only the static factories CreateAIHuman and
		/// CreatePlayerHuman and the constructor entry create skip that cast.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Human( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null ) {
			// Starts as null and is assigned at the end of the method. The lambdas passed to
			// CreateReserve and VerifyPushStruct capture this variable, not its current value, so
			// they read the finished metatable when they run. A call made before AddGenType
			// returns would see null.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// The first two entries come from helpers. CreateReserve receives a lambda that
			// returns metaObj rather than metaObj itself, which keeps the capture described above.
			// CreateIsType is specialized for Human.
			var metaRegs = new KeraLua.LuaRegister[]{
				new KeraLua.LuaRegister(){ name = "reserve", function = CreateReserve( () => metaObj ) },
				new KeraLua.LuaRegister(){ name ="isType", function = this.CreateIsType<Monster.Gameplay.Objects.Human>() },
				new KeraLua.LuaRegister(){ name = "PanicBreathing", function = (L) => {
					// Void methods push nothing, so wrappers like this one return 0 results to Lua
					// after making the call.
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.PanicBreathing();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "Draw", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					// Argument 1 is the draw info and argument 2 is the layer. The null check on
					// the next line is the only validation made. The out LuaType is never read
					// afterwards.
					var drawInfo = api.GetObject<Monster.Toolkit.Helpers.Extensions.SpriteDrawInfo>( 1, out t1 );
					if (drawInfo == null) api.LuaError( $"Cannot convert parameter '{drawInfo}' as 'Monster.Toolkit.Helpers.Extensions.SpriteDrawInfo'" );
					// t1 is reused as the out target for the second argument, which overwrites the
					// type reported for the first. Nothing reads it either way. The layer is
					// converted to int.
					var layer = (int)api.ToObject<int>( 2, out t1 );
					o.Draw(drawInfo, layer);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "DrawAdditive", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					// Uses the same argument layout as Draw, with the draw info at position 1 and
					// the layer at position 2. It also reports a null draw info through
					// api.LuaError.
					var drawInfo = api.GetObject<Monster.Toolkit.Helpers.Extensions.SpriteDrawInfo>( 1, out t1 );
					if (drawInfo == null) api.LuaError( $"Cannot convert parameter '{drawInfo}' as 'Monster.Toolkit.Helpers.Extensions.SpriteDrawInfo'" );
					var layer = (int)api.ToObject<int>( 2, out t1 );
					o.DrawAdditive(drawInfo, layer);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "OnRevive", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.OnRevive();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "ConfigureArmorAndVariant", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					// The four booleans are read from positions 1 to 4 in the same order as the C#
					// parameters. Because all four share the bool type, reordering these reads
					// would silently swap flags. For example, a script call (true, false, false,
					// true) arrives as isArmored = true and randomVariant = true.
					var isArmored = (bool)api.ToObject<bool>( 1, out t1 );
					KeraLua.LuaType t2;
					var isVariant = (bool)api.ToObject<bool>( 2, out t2 );
					KeraLua.LuaType t3;
					var randomArmor = (bool)api.ToObject<bool>( 3, out t3 );
					KeraLua.LuaType t4;
					var randomVariant = (bool)api.ToObject<bool>( 4, out t4 );
					o.ConfigureArmorAndVariant(isArmored, isVariant, randomArmor, randomVariant);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "OnReturnToPool", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.OnReturnToPool();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Hurtable_ForceVulnerability", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o._Hurtable_ForceVulnerability();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Hurtable_AbsorbsDamage", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					// The amount comes from position 1 as an int. The aggressor comes from
					// position 2 and is a reference, so only the aggressor gets a null check.
					var amount = (int)api.ToObject<int>( 1, out t1 );
					KeraLua.LuaType t2;
					var aggressor = api.GetObject<Monster.CollideableSystem>( 2, out t2 );
					if (aggressor == null) api.LuaError( $"Cannot convert parameter '{aggressor}' as 'Monster.CollideableSystem'" );
					var ret = o._Hurtable_AbsorbsDamage(amount, aggressor);
					// The method returns a value, so it is pushed with PushValue and the lambda
					// reports exactly one result.
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "_Hurtable_Hurt", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					var amount = (int)api.ToObject<int>( 1, out t1 );
					KeraLua.LuaType t2;
					// The Vector2 at position 2 is a struct, so it is read through
					// api.obj.GetNative rather than GetObject. No null check follows.
					var vector = api.obj.GetNative<Microsoft.Xna.Framework.Vector2>( 2, out t2 );
					KeraLua.LuaType t3;
					var materialID = (int)api.ToObject<int>( 3, out t3 );
					KeraLua.LuaType t4;
					var aggressor = api.GetObject<Monster.CollideableSystem>( 4, out t4 );
					// Argument 4 is the only reference-typed parameter among the five, so it is
					// the only one checked for null before the call.
					if (aggressor == null) api.LuaError( $"Cannot convert parameter '{aggressor}' as 'Monster.CollideableSystem'" );
					KeraLua.LuaType t5;
					var front = (bool)api.ToObject<bool>( 5, out t5 );
					// The method takes vector by ref, but only the local copy is passed and
					// nothing is pushed afterwards. Any change the method makes to the vector
					// stays in the C# local and is not returned to the script.
					o._Hurtable_Hurt(amount, ref vector, materialID, aggressor, front);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "KillMe", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.KillMe();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Character_FallDown", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o._Character_FallDown();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "BecomeZombie", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.BecomeZombie();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "DieQuietly", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					var fromSpell = (bool)api.ToObject<bool>( 1, out t1 );
					// fromSpell is read from position 1 and passed straight through. The wrapper
					// returns no results.
					o.DieQuietly(fromSpell);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Followable_Position", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					// The _Followable_ entries forward calls to Human members of the same name.
					var ret = o._Followable_Position();
					// Unlike PushStruct, VerifyPushStruct also receives the captured metaObj. Its
					// return value becomes the result count directly, so the number of values Lua
					// receives depends on that helper rather than being a fixed 1.
					return api.VerifyPushStruct(metaObj, L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "_Followable_JammerPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Followable_JammerPosition();
					// Takes the same VerifyPushStruct path as _Followable_Position, including its
					// reliance on metaObj already being assigned.
					return api.VerifyPushStruct(metaObj, L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "_Hearing_HearSound", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					var id = (int)api.ToObject<int>( 1, out t1 );
					KeraLua.LuaType t2;
					// The sound position at position 2 is read as a native Vector2. Positions 3 to
					// 5 hold three floats in the order maxVolume, minVolume, attenuation, which
					// matches the C# parameter order.
					var soundPos = api.obj.GetNative<Microsoft.Xna.Framework.Vector2>( 2, out t2 );
					KeraLua.LuaType t3;
					var maxVolume = (float)api.ToObject<float>( 3, out t3 );
					KeraLua.LuaType t4;
					var minVolume = (float)api.ToObject<float>( 4, out t4 );
					KeraLua.LuaType t5;
					var attenuation = (float)api.ToObject<float>( 5, out t5 );
					// soundPos is passed by ref from a local copy. As with _Hurtable_Hurt, the
					// script does not get back whatever the method leaves in it, because the
					// wrapper returns 0.
					o._Hearing_HearSound(id, ref soundPos, maxVolume, minVolume, attenuation);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_BombTarget_GetNewPart", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._BombTarget_GetNewPart();
					// A struct result goes through PushStruct, and the helper's return value is
					// used as the result count. The struct-valued properties further down use the
					// same path.
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "_BombTarget_ReceiveFullBlast", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._BombTarget_ReceiveFullBlast();
					// Pushed with PushValue, so the script receives the method's return value as a
					// single result.
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "_BombTarget_StickToBomb", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o._BombTarget_StickToBomb();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "SetEnabled", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					// The new enabled state is read from position 1 as a bool.
					var value = (bool)api.ToObject<bool>( 1, out t1 );
					o.SetEnabled(value);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Impaleable_GetClosestPart", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					// pos is read by value from position 1, so the method works on a copy. The
					// part it returns is the single pushed result.
					var pos = api.obj.GetNative<Microsoft.Xna.Framework.Vector2>( 1, out t1 );
					var ret = o._Impaleable_GetClosestPart(pos);
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "GetTargetBody", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.GetTargetBody();
					// No arguments are read. The body returned by GetTargetBody is pushed as one
					// result.
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "_Impaleable_GetImpalementPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					// The part is fetched through GetNative, the same path used for Vector2
					// values, not through GetObject. No null check follows.
					var part = api.obj.GetNative<Monster.StaticVisualPart>( 1, out t1 );
					KeraLua.LuaType t2;
					// The target position comes from position 2 and is passed by value, alongside
					// the part.
					var target = api.obj.GetNative<Microsoft.Xna.Framework.Vector2>( 2, out t2 );
					var ret = o._Impaleable_GetImpalementPosition(part, target);
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "_Impaleable_GetImpalementNormal", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					var part = api.obj.GetNative<Monster.StaticVisualPart>( 1, out t1 );
					// Takes only the part from position 1 and pushes the normal the method returns
					// as one result.
					var ret = o._Impaleable_GetImpalementNormal(part);
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "CreateAIHuman", function = (L) => {
					// This static factory makes no api.obj.Get() call, so it needs no current
					// object. The new Human is the single result.
					var ret = Monster.Gameplay.Objects.Human.CreateAIHuman();
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "CreatePlayerHuman", function = (L) => {
					// Like CreateAIHuman, this reads neither the current object nor any arguments
					// and pushes the returned Human.
					var ret = Monster.Gameplay.Objects.Human.CreatePlayerHuman();
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "CanUseWeaponAtTheMoment", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					var controlWeapon = api.GetObject<Monster.Items.Weapon>( 1, out t1 );
					// The weapon at position 1 must not resolve to null. A null is reported
					// through api.LuaError.
					if (controlWeapon == null) api.LuaError( $"Cannot convert parameter '{controlWeapon}' as 'Monster.Items.Weapon'" );
					var ret = o.CanUseWeaponAtTheMoment(controlWeapon);
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "InitializeForLoad", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					// InitializeForLoad and Initialize are separate entries. This table imposes no
					// order between them or relative to any other call, so the script decides the
					// sequence.
					o.InitializeForLoad();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "Initialize", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.Initialize();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Character_GetInVehicle", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					var controlVehicle = api.GetObject<Monster.Gameplay.Objects.Vehicle>( 1, out t1 );
					// The vehicle at position 1 goes through the same null check and error report
					// as other reference arguments.
					if (controlVehicle == null) api.LuaError( $"Cannot convert parameter '{controlVehicle}' as 'Monster.Gameplay.Objects.Vehicle'" );
					o._Character_GetInVehicle(controlVehicle);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Character_GetOutOfVehicle", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o._Character_GetOutOfVehicle();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "GettingUpProgress", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					// The value returned by GettingUpProgress is pushed as one result.
					var ret = o.GettingUpProgress();
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "AddForce", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					var vector2D = api.obj.GetNative<Microsoft.Xna.Framework.Vector2>( 1, out t1 );
					KeraLua.LuaType t2;
					// The force vector at position 1 and the affectAI flag at position 2 are
					// passed straight through to AddForce.
					var affectAI = (bool)api.ToObject<bool>( 2, out t2 );
					o.AddForce(vector2D, affectAI);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "SetFeetPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					// The new feet position is read from position 1 as a native Vector2 and passed
					// by value.
					var value = api.obj.GetNative<Microsoft.Xna.Framework.Vector2>( 1, out t1 );
					o.SetFeetPosition(value);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "Confuse", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					// A single bool from position 1 is passed as the confuse flag.
					var confuse = (bool)api.ToObject<bool>( 1, out t1 );
					o.Confuse(confuse);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "PlayInteraction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					var pos = api.obj.GetNative<Microsoft.Xna.Framework.Vector2>( 1, out t1 );
					KeraLua.LuaType t2;
					// GetEnum converts position 2 into Human.InteractionType, an enum nested in
					// Human. It is separate from the HumanAnimationFlags table above.
					var type = api.GetEnum<Monster.Gameplay.Objects.Human.InteractionType>( 2, out t2 );
					// pos is passed by ref, and the next line pushes it back. For example, a call
					// with a position of (10, 20) returns whatever vector the method leaves in
					// pos, which is (10, 20) if the method does not change it.
					o.PlayInteraction(ref pos, type);
					api.PushValue( pos );
					// One result is returned, the possibly updated position, even though
					// PlayInteraction itself is void.
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "DestroyTorso", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.DestroyTorso();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "DestroyLegs", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.DestroyLegs();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "PostPhysicsUpdate", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.PostPhysicsUpdate();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "TurnTo", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t1;
					var forceValue = (int)api.ToObject<int>( 1, out t1 );
					// forceValue is an int read from position 1 and handed to TurnTo unchanged.
					o.TurnTo(forceValue);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "Update", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					// Update, PostPhysicsUpdate and UpdateAISensors are each a separate entry with
					// no arguments. Nothing here runs them together or in any fixed order.
					o.Update();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "UpdateAISensors", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.UpdateAISensors();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "BeScared", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.BeScared();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "MountNearbyVehicle", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.MountNearbyVehicle();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "Scream", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					o.Scream();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "create", function = (L) => {
					// create calls the parameterless constructor. Like the factories, it reads no
					// current object and pushes the new instance.
					var ret = new Monster.Gameplay.Objects.Human();
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Followable_AABB", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Followable_AABB;
					// Struct-valued properties go through PushStruct, and its return value is the
					// result count. Reference and primitive properties use PushValue with a fixed
					// 1.
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get__Material_GetMaterial", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Material_GetMaterial;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_Affiliation", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.Affiliation;
					// Affiliation is an enum, so it uses PushEnum, as the defaultAffiliation
					// accessors further down do.
					api.PushEnum( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_Drop", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.Drop;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsUsingProp", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsUsingProp;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_HasTop", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.HasTop;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_HasBottom", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.HasBottom;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Impaleable_UsesTheWholeArmor", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Impaleable_UsesTheWholeArmor;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Character_IsVariant", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Character_IsVariant;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Character_HasCorpse", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Character_HasCorpse;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsUsingWeapon", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsUsingWeapon;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_Body", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.Body;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_Vehicle", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.Vehicle;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_AIIsBeingDetected", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.AIIsBeingDetected;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__HasBrain_AI", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._HasBrain_AI;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__HasBrain_Brain", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._HasBrain_Brain;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_IsPlatformerPhysics", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					// A writable property gets a set_ entry that takes the new value at position
					// 1, plus a matching get_ entry. Setters push nothing and return 0.
					o.IsPlatformerPhysics = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsPlatformerPhysics", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsPlatformerPhysics;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsLying", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					// IsLying has only a get_ entry, so scripts can read it but the table offers
					// no way to assign it.
					var ret = o.IsLying;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_IsClimbing", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					// IsClimbing is writable in both directions, unlike IsLying, which is
					// read-only.
					o.IsClimbing = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsClimbing", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsClimbing;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Character_Corpse", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Character_Corpse;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Character_IsCorpseSpawned", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Character_IsCorpseSpawned;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsGrounded", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsGrounded;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsArmored", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsArmored;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_CanDropWeapon", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					// The bool from position 1 is assigned directly to CanDropWeapon.
					o.CanDropWeapon = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_CanDropWeapon", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.CanDropWeapon;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_IsScientist", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.IsScientist = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsScientist", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsScientist;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsPlayingAnimation", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsPlayingAnimation;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_PlatformerPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = api.obj.GetNative<Microsoft.Xna.Framework.Vector2>( 1, out t );
					// PlatformerPosition is read as a native Vector2 from position 1 and assigned
					// whole. Its getter returns through PushStruct.
					o.PlatformerPosition = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_PlatformerPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.PlatformerPosition;
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get_CanPerformSpecialAction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.CanPerformSpecialAction;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_EyesPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.EyesPosition;
					// EyesPosition, DisplayEyesPosition and Position are all returned through
					// PushStruct. The result count is whatever that helper returns.
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get_DisplayEyesPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.DisplayEyesPosition;
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get_Position", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.Position;
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get_IsInteracting", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsInteracting;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Character_Variant", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Character_Variant;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsInVehicle", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsInVehicle;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsZombie", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.IsZombie;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Hurtable_IsStunned", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Hurtable_IsStunned;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Hurtable_IsDead", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Hurtable_IsDead;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Followable_ChamberPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Followable_ChamberPosition;
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get__Followable_Velocity", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._Followable_Velocity;
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get__HasBody_OwnBody", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._HasBody_OwnBody;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__BombTarget_BlastShield", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._BombTarget_BlastShield;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__BombTarget_IsTeleporting", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._BombTarget_IsTeleporting;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__BombTarget_TargetObject", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o._BombTarget_TargetObject;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_poolIndex", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (int)api.ToObject<int>( 1, out t );
					// Plain fields get the same get_/set_ pair as properties. The assignment
					// writes the field directly with no range check, so any int from Lua is
					// stored, including negative values.
					o.poolIndex = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_poolIndex", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.poolIndex;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_oldDirection", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (int)api.ToObject<int>( 1, out t );
					// oldDirection and dazeDirection are set from an int at position 1 with no
					// bounds applied.
					o.oldDirection = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_oldDirection", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.oldDirection;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_dazeDirection", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (int)api.ToObject<int>( 1, out t );
					o.dazeDirection = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_dazeDirection", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.dazeDirection;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_propAction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					// Uses GetEnum with HumanAnimationFlags, the enum whose constants the first
					// generator pushes through PushEnum.
					var value = api.GetEnum<Monster.Gameplay.Objects.HumanAnimationFlags>( 1, out t );
					o.propAction = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_propAction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.propAction;
					// The field is an enum, so it is pushed with PushEnum rather than PushValue.
					api.PushEnum( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_defaultAffiliation", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					// The new value is converted with GetEnum into the Affiliation type.
					var value = api.GetEnum<Monster.Gameplay.Objects.Affiliation>( 1, out t );
					o.defaultAffiliation = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_defaultAffiliation", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.defaultAffiliation;
					api.PushEnum( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_lastAggressor", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					// Unlike the method arguments above, this setter has no null check. Whatever
					// GetObject returns for position 1, including null, is stored in
					// lastAggressor.
					var value = api.GetObject<Monster.CollideableSystem>( 1, out t );
					o.lastAggressor = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_lastAggressor", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.lastAggressor;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_health", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (int)api.ToObject<int>( 1, out t );
					// Any int is written, including zero or negative values. The setter applies no
					// clamping and calls no damage path such as _Hurtable_Hurt.
					o.health = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_health", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.health;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isArmored", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					// This lower-case isArmored field is distinct from the read-only IsArmored
					// property. Lua names are case-sensitive, so get_isArmored and get_IsArmored
					// reach different members.
					o.isArmored = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isArmored", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.isArmored;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_armorType", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (int)api.ToObject<int>( 1, out t );
					// armorType is set from a raw int with no range applied.
					o.armorType = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_armorType", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.armorType;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_aiWantsToShoot", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					// aiWantsToShoot takes a bool straight from position 1.
					o.aiWantsToShoot = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_aiWantsToShoot", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.aiWantsToShoot;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_canClimb", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.canClimb = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_canClimb", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.canClimb;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isNearWallOnRight", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					// The wall, edge and ladder flags in this run all share one pattern: a bool
					// from position 1 is stored in the field of the same name, and a paired getter
					// pushes it back.
					o.isNearWallOnRight = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isNearWallOnRight", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.isNearWallOnRight;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isNearWallOnLeft", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.isNearWallOnLeft = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isNearWallOnLeft", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.isNearWallOnLeft;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isAboveHuman", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.isAboveHuman = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isAboveHuman", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.isAboveHuman;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isBelowHuman", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.isBelowHuman = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isBelowHuman", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.isBelowHuman;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isOnRightEdge", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.isOnRightEdge = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isOnRightEdge", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.isOnRightEdge;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isOnLeftEdge", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.isOnLeftEdge = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isOnLeftEdge", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.isOnLeftEdge;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isOnTopOfLadder", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.isOnTopOfLadder = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isOnTopOfLadder", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.isOnTopOfLadder;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isAtBottomOfLadder", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.isAtBottomOfLadder = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isAtBottomOfLadder", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.isAtBottomOfLadder;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_direction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (int)api.ToObject<int>( 1, out t );
					// direction is a plain int field, separate from the oldDirection field above
					// and from the TurnTo method.
					o.direction = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_direction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.direction;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_lastInteraction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					KeraLua.LuaType t;
					var value = (int)api.ToObject<int>( 1, out t );
					// lastInteraction is stored as an int and is not converted through GetEnum.
					o.lastInteraction = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_lastInteraction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.lastInteraction;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_spriteSkin", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					// From spriteSkin to the end, the members get only get_ entries, so scripts
					// can read them but not assign them.
					var ret = o.spriteSkin;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_bodyPartRadius", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.bodyPartRadius;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_midBodyPartRadius", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.midBodyPartRadius;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_bodyPartSeparation", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.bodyPartSeparation;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_bodyRadius", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.bodyRadius;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_fullHeight", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.fullHeight;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_sqrDeadSeparation", function = (L) => {
					var o = (Monster.Gameplay.Objects.Human)api.obj.Get();
					var ret = o.sqrDeadSeparation;
					// Like the other size values in this run, the value is pushed with PushValue
					// as one result.
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name ="__close", function = closeFunc },
				new KeraLua.LuaRegister(){ name ="__gc", function = gcFunc },
				new KeraLua.LuaRegister(){ name ="free", function = closeFunc },
				new KeraLua.LuaRegister() };
			// The last three named entries map __close and free to the same closeFunc and __gc to
			// gcFunc. An explicit free, a Lua to-be-closed variable leaving scope, and garbage
			// collection therefore use these shared handlers. The empty entry after them ends the
			// array.
			metaObj = api.AddGenType( typeof(Monster.Gameplay.Objects.Human), metaName, metaRegs, 0 );
			// Runs after AddGenType so that the captured metaObj is already set before the table
			// becomes reachable under shortName.
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
		/// <summary>
		/// Exposes Mech through the same pattern as Human, with fewer members. Its create entry
		/// requires a MechFrame at position 1 and passes it to the constructor. The only writable
		/// members are the two edge flags. Every other instance entry casts api.obj.Get() to Mech,
		/// so the cast throws on any other object type.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Mech( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null ) {
			// Serves the same purpose as in the Human generator. It is assigned at the end, and
			// reserve and the _Followable_ position entries read it through their closures.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			var metaRegs = new KeraLua.LuaRegister[]{
				new KeraLua.LuaRegister(){ name = "reserve", function = CreateReserve( () => metaObj ) },
				new KeraLua.LuaRegister(){ name ="isType", function = this.CreateIsType<Monster.Gameplay.Objects.Mech>() },
				new KeraLua.LuaRegister(){ name = "CreateParentObjectSystem", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					// The object system returned by CreateParentObjectSystem is pushed as one
					// result.
					var ret = o.CreateParentObjectSystem();
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "_Followable_Position", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Followable_Position();
					// Like Human's version, this returns VerifyPushStruct's count and depends on
					// the captured metaObj.
					return api.VerifyPushStruct(metaObj, L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "_Followable_JammerPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Followable_JammerPosition();
					return api.VerifyPushStruct(metaObj, L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "InitializeForLoad", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					o.InitializeForLoad();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "Initialize", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					o.Initialize();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "Update", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					o.Update();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "DrawPassenger", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					// Takes no arguments and pushes nothing back.
					o.DrawPassenger();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "Draw", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					KeraLua.LuaType t1;
					// Uses the same layout as Human.Draw: draw info at position 1, checked for
					// null, and layer at position 2.
					var drawInfo = api.GetObject<Monster.Toolkit.Helpers.Extensions.SpriteDrawInfo>( 1, out t1 );
					if (drawInfo == null) api.LuaError( $"Cannot convert parameter '{drawInfo}' as 'Monster.Toolkit.Helpers.Extensions.SpriteDrawInfo'" );
					var layer = (int)api.ToObject<int>( 2, out t1 );
					o.Draw(drawInfo, layer);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "DrawAdditive", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					KeraLua.LuaType t1;
					var drawInfo = api.GetObject<Monster.Toolkit.Helpers.Extensions.SpriteDrawInfo>( 1, out t1 );
					if (drawInfo == null) api.LuaError( $"Cannot convert parameter '{drawInfo}' as 'Monster.Toolkit.Helpers.Extensions.SpriteDrawInfo'" );
					var layer = (int)api.ToObject<int>( 2, out t1 );
					o.DrawAdditive(drawInfo, layer);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Interactive_OnStartInteraction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					KeraLua.LuaType t1;
					// The argument must resolve to a Human, the type bound by the generator above.
					// A null is reported through api.LuaError.
					var human1 = api.GetObject<Monster.Gameplay.Objects.Human>( 1, out t1 );
					if (human1 == null) api.LuaError( $"Cannot convert parameter '{human1}' as 'Monster.Gameplay.Objects.Human'" );
					o._Interactive_OnStartInteraction(human1);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Interactive_OnStopInteraction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					// Takes no arguments, unlike the start call, which needs the Human.
					o._Interactive_OnStopInteraction();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Hurtable_ForceVulnerability", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					o._Hurtable_ForceVulnerability();
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "_Hurtable_AbsorbsDamage", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					KeraLua.LuaType t1;
					var amount = (int)api.ToObject<int>( 1, out t1 );
					KeraLua.LuaType t2;
					var aggressor = api.GetObject<Monster.CollideableSystem>( 2, out t2 );
					if (aggressor == null) api.LuaError( $"Cannot convert parameter '{aggressor}' as 'Monster.CollideableSystem'" );
					// The value returned by the Mech's damage absorption is pushed as a single
					// result.
					var ret = o._Hurtable_AbsorbsDamage(amount, aggressor);
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "_Hurtable_Hurt", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					KeraLua.LuaType t1;
					var amount = (int)api.ToObject<int>( 1, out t1 );
					KeraLua.LuaType t2;
					var vector = api.obj.GetNative<Microsoft.Xna.Framework.Vector2>( 2, out t2 );
					KeraLua.LuaType t3;
					var materialID = (int)api.ToObject<int>( 3, out t3 );
					KeraLua.LuaType t4;
					var aggressor = api.GetObject<Monster.CollideableSystem>( 4, out t4 );
					if (aggressor == null) api.LuaError( $"Cannot convert parameter '{aggressor}' as 'Monster.CollideableSystem'" );
					KeraLua.LuaType t5;
					var front = (bool)api.ToObject<bool>( 5, out t5 );
					// As in Human's wrapper, vector is passed by ref from a local copy and no
					// updated value is returned to the script.
					o._Hurtable_Hurt(amount, ref vector, materialID, aggressor, front);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "Destroy", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					KeraLua.LuaType t1;
					// frameOnly is read from position 1 as a bool and passed to Destroy.
					var frameOnly = (bool)api.ToObject<bool>( 1, out t1 );
					o.Destroy(frameOnly);
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "create", function = (L) => {
					KeraLua.LuaType t1;
					// The MechFrame is read before any Mech exists, so this entry has no
					// api.obj.Get() step. A null frame is reported through api.LuaError.
					var controlFrame = api.GetObject<Monster.Gameplay.Objects.MechFrame>(1, out t1);
					if (controlFrame == null) api.LuaError($"Cannot convert parameter '{controlFrame}' as 'Monster.Gameplay.Objects.MechFrame'");
					// The frame from position 1 is the constructor's only argument, and the new
					// Mech is pushed as the single result.
					var ret = new Monster.Gameplay.Objects.Mech(controlFrame);
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsWallOnLeft", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o.IsWallOnLeft;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_IsWallOnRight", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o.IsWallOnRight;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_Direction", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					// Direction is pushed with PushValue, unlike Human's lower-case direction
					// field, which also has a setter.
					var ret = o.Direction;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get_ExitPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o.ExitPosition;
					// ExitPosition is a struct, so PushStruct's return value is used as the result
					// count.
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get__Followable_ChamberPosition", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Followable_ChamberPosition;
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get__Followable_Velocity", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Followable_Velocity;
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get_IsFrameDestroyed", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o.IsFrameDestroyed;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Hurtable_IsStunned", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Hurtable_IsStunned;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Hurtable_IsDead", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Hurtable_IsDead;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Interactive_DisablesCloak", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Interactive_DisablesCloak;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Interactive_CanInteractWithCobweb", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Interactive_CanInteractWithCobweb;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Interactive_CanInteract", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					// The _Interactive_ flags are read-only here and are each pushed as one
					// result.
					var ret = o._Interactive_CanInteract;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Followable_AABB", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Followable_AABB;
					return api.PushStruct(L, ret);
				} },
				new KeraLua.LuaRegister(){ name = "get_MainBody", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					// MainBody is pushed with PushValue.
					var ret = o.MainBody;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__HasBody_OwnBody", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._HasBody_OwnBody;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "get__Material_GetMaterial", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o._Material_GetMaterial;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isOnLeftEdge", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					// Besides set_isOnRightEdge, this is the only setter in the Mech table. It
					// stores the bool from position 1 directly.
					o.isOnLeftEdge = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isOnLeftEdge", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o.isOnLeftEdge;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name = "set_isOnRightEdge", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					KeraLua.LuaType t;
					var value = (bool)api.ToObject<bool>( 1, out t );
					o.isOnRightEdge = value;
					return 0;
				} },
				new KeraLua.LuaRegister(){ name = "get_isOnRightEdge", function = (L) => {
					var o = (Monster.Gameplay.Objects.Mech)api.obj.Get();
					var ret = o.isOnRightEdge;
					api.PushValue( ret );
					return 1;
				} },
				new KeraLua.LuaRegister(){ name ="__close", function = closeFunc },
				new KeraLua.LuaRegister(){ name ="__gc", function = gcFunc },
				new KeraLua.LuaRegister(){ name ="free", function = closeFunc },
				new KeraLua.LuaRegister() };
			// Passes the Mech type and the full register array, ending with its empty terminator,
			// to AddGenType. This assignment is the value that the earlier closures read.
			metaObj = api.AddGenType( typeof(Monster.Gameplay.Objects.Mech), metaName, metaRegs, 0 );
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
	}
}
