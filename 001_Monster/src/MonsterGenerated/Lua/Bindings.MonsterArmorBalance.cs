using System;
using Monster.Engine;

namespace MonsterGenerated.Lua {
internal partial class Bindings {



	/// <summary>
	/// Builds the read-only script view of MonsterArmorBalance: three number getters and nothing
	/// else, so scripts cannot create, reserve or free it.
	/// </summary>
	private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterArmorBalance(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
		// Stays null until AddGenType returns near the end of this method. This type registers no
		// reserve entry, so nothing in the table reads metaObj before it is assigned.
		LuaApi.LuaMeta metaObj = null;


		// The table ends with an empty LuaRegister, which acts as the terminator. Entries placed
		// after it would not be registered.
		KeraLua.LuaRegister[] regsArr = {
			new KeraLua.LuaRegister() {
				// Each entry's name is the key scripts use. Getters here read public fields
				// directly and push them with lua.PushNumber, whereas the types below push through
				// PushMonoType and report whatever count that call returns.
				name = "get_balancedTierRange",
				function = (IntPtr state) => {
					// An exception from the argument check or the field read is caught and passed
					// to HandleError, so it does not leave the delegate that Lua called.
					try {
						// The IntPtr state parameter is not read. Every binding uses the captured
						// lua and api members instead. Slot 1 is the receiver, so with Lua's colon
						// syntax, armor:get_balancedTierRange() puts armor in slot 1.
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterArmorBalance>(lua, 1);
						// PushNumber widens the value to a Lua number (a double). The return 1
						// below reports this single value.
						lua.PushNumber(uw.balancedTierRange);
					}
					catch (Exception e) { HandleError(e);}
					// This returns 1 even when HandleError ran, so the reported count does not
					// depend on whether the push happened.
					return 1;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_oneHPDamageEquivalent",
				function = (IntPtr state) => {
					// Same shape as get_balancedTierRange. Only the field read differs, and the
					// single pushed number matches the return count of 1.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterArmorBalance>(lua, 1);
						// Like the other two fields, this value is pushed as a Lua number through
						// PushNumber rather than PushMonoType.
						lua.PushNumber(uw.oneHPDamageEquivalent);
					}
					catch (Exception e) { HandleError(e);}
					return 1;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_invBalancedTierScaler",
				function = (IntPtr state) => {
					// The third and last getter in this table. Its entry comes just before the
					// empty terminator, so any getter added to this type must also go before that
					// terminator.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterArmorBalance>(lua, 1);
						lua.PushNumber(uw.invBalancedTierScaler);
					}
					catch (Exception e) { HandleError(e);}
					return 1;
				},
			},
			new KeraLua.LuaRegister(),
		};
		// NoOriginate is passed to every type in this file. AddGenType receives the whole table,
		// terminator included.
		metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterArmorBalance), metaName, regsArr, LuaApi.MetaOptions.NoOriginate);
		// Publishes the metatable as a Lua global under shortName. Registering a second type with
		// the same shortName would replace the first one's global.
		metaObj.SetGlobal(shortName);

		// By the time the caller receives metaObj, the global named shortName already points at
		// it, so the returned reference and the global name the same metatable.
		return metaObj;
	}


	/// <summary>
	/// Builds the script view of MonsterJointPool: construction through create, joint creation, and
	/// lifetime hooks.
	/// </summary>
	private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterJointPool(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
		// Read by the GetMetaObj closure below. It holds null until the AddGenType call assigns
		// it, and it holds the registered metatable after that.
		LuaApi.LuaMeta metaObj = null;


		// The closure reads metaObj when it is called, not when it is built. CreateReserve is
		// constructed before AddGenType has assigned metaObj, so capturing the value directly here
		// would store null.
		Func<LuaApi.LuaMeta> GetMetaObj = () => { return metaObj; };
		// Entries fall into three groups: the reserve and isType helpers, the wrapped CreateJoint
		// and create calls, and the __close, __gc and free lifetime hooks. free and __close share
		// one delegate.
		KeraLua.LuaRegister[] regsArr = {
			new KeraLua.LuaRegister() {
				// reserve is registered for this type and the three below it. Only
				// MonsterArmorBalance lacks it.
				name = "reserve",
				function = CreateReserve(GetMetaObj),
			},
			new KeraLua.LuaRegister() {
				name = "isType",
				function = CreateIsType<Monster.Gameplay.Objects.MonsterJointPool>(),
			},
			new KeraLua.LuaRegister() {
				name = "CreateJoint",
				function = (IntPtr state) => {
					// Slots 2 to 6 map, in order, onto the five CreateJoint parameters. Slot 7 is
					// not an input, so a script passes seven stack values in all, the receiver
					// included.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterJointPool>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var arg1 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 3);
						// distance and dampingRatio are already floats after these casts, so the
						// (float) casts on the CreateJoint call line leave their values unchanged.
						var distance = (float)lua.CheckNumber(4);
						var dampingRatio = (float)lua.CheckNumber(5);
						// The Lua integer is reinterpreted as unsigned before the enum cast. A
						// negative value such as -1 therefore becomes a mask with all 64 bits set.
						var arg4 = (Monster.Physics.Bodies.CollisionMask)(UInt64)lua.CheckInteger(6);
						// The doubles are narrowed to float, so precision beyond about 7
						// significant digits is lost. For example, 0.1 becomes 0.100000001.
						var arg5 = uw.CreateJoint(arg0, arg1, (float)distance, (float)dampingRatio, arg4);
						// The new joint is written into slot 7, a holder the caller supplies, and
						// is not pushed as a return value. That is why this binding returns 0.
						api.SetObj(lua, 7, arg5);
					}
					catch (Exception e) { HandleError(e);}
					// Scripts read the joint back from the holder they passed in slot 7, not from
					// a return value.
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "create",
				function = (IntPtr state) => {
					// create has no MonsterJointPool receiver. Slot 1 carries the metatable, so
					// the first real constructor argument sits in slot 2.
					try {
						// Slot 1 must be a metatable object. CheckMeta also yields an index, and
						// SetObj later writes the constructed instance there.
						LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int arg0);
						// The only constructor argument is the GameSystem. A value of any other
						// type in slot 2 fails here, before the constructor runs.
						var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// If the constructor throws, SetObj never runs and the slot keeps whatever
						// it held before.
						meta.SetObj(arg0, new Monster.Gameplay.Objects.MonsterJointPool(arg1));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "__close",
				function = closeFunc,
			},
			new KeraLua.LuaRegister() {
				name = "__gc",
				function = gcFunc,
			},
			new KeraLua.LuaRegister() {
				name = "free",
				function = closeFunc,
			},
			new KeraLua.LuaRegister(),
		};
		// After this assignment, the GetMetaObj closure captured by reserve returns this metatable
		// instead of null. That is why the closure is built before the table and this line comes
		// after it.
		metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterJointPool), metaName, regsArr, LuaApi.MetaOptions.NoOriginate);
		// The metatable becomes reachable from scripts only from this point, so no reserve or
		// create call can reach it before the assignment on the previous line.
		metaObj.SetGlobal(shortName);

		// The caller receives the same object that now sits in the global named shortName.
		return metaObj;
	}


	/// <summary>
	/// Builds the script view of MonsterNode: methods, property getters and setters, a constructor,
	/// and lifetime hooks.
	/// </summary>
	private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterNode(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
		// Same deferred pattern as MonsterJointPool. It stays null until AddGenType runs at the
		// end of this method.
		LuaApi.LuaMeta metaObj = null;


		Func<LuaApi.LuaMeta> GetMetaObj = () => { return metaObj; };
		// This table holds the node's methods, then create, then the get_ and set_ accessors, then
		// the three lifetime hooks. Each delegate checks its own receiver in slot 1, except
		// create, where slot 1 holds the metatable.
		KeraLua.LuaRegister[] regsArr = {
			new KeraLua.LuaRegister() {
				name = "reserve",
				function = CreateReserve(GetMetaObj),
			},
			new KeraLua.LuaRegister() {
				name = "isType",
				function = CreateIsType<Monster.Gameplay.Objects.MonsterNode>(),
			},
			new KeraLua.LuaRegister() {
				name = "Interpolate",
				function = (IntPtr state) => {
					// Interpolate takes one number. A Lua integer such as 2 is accepted by
					// CheckNumber and becomes 2.0f.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (float)(lua.CheckNumber(2));
						uw.Interpolate(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_Followable_JammerPosition",
				function = (IntPtr state) => {
					// The only binding in this table that returns a variable number of values. The
					// count comes from the array length, not from a fixed value.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						// The cast to ushort keeps only the low 16 bits. For example, 65536
						// becomes 0 and -1 becomes 65535.
						var arg0 = (ushort)(lua.CheckInteger(2));
						// The array is read through api.CheckMonoType with the lua state passed
						// explicitly. Single Vector2 values elsewhere are read through
						// lua.CheckMonoType.
						Microsoft.Xna.Framework.Vector2[] arg1 = api.CheckMonoType<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
						// The method receives the converted array rather than the Lua-side value,
						// so results come back only through the push loop below, not through the
						// script's own table.
						uw._Followable_JammerPosition(arg0, arg1);
						// The array elements are pushed after the method runs, so Lua receives
						// the values the call wrote into the array.
						for (int i = 0;i < (arg1).Length;i++)
							PushMonoType((arg1)[i]);
						// The return count equals the array length. An empty array returns nothing
						// to Lua.
						return arg1.Length;
					}
					catch (Exception e) { HandleError(e);}
					// This path is reached only after an exception. Any elements already pushed
					// are then not counted in the return value.
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_Followable_Position",
				function = (IntPtr state) => {
					// The target in slot 2 must be an FComponent. The same holds for
					// _Camouflage_BypassInvisibility below.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Engine.FComponent>(lua, 2);
						uw._Followable_Position(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_Camouflage_BypassInvisibility",
				function = (IntPtr state) => {
					// Same argument shape as _Followable_Position: a node receiver and one
					// FComponent in slot 2, with no result returned.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Engine.FComponent>(lua, 2);
						uw._Camouflage_BypassInvisibility(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "InitializeForLoad",
				function = (IntPtr state) => {
					// Unlike every other method binding here, this one reads its argument before
					// its receiver. Both must still be MonsterNode objects.
					try {
						// Slot 2 is checked before slot 1, so a bad argument in slot 2 is reported
						// even if the receiver in slot 1 is also wrong.
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1).InitializeForLoad(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Die",
				function = (IntPtr state) => {
					// Die takes only a collision mask. With the unsigned reinterpretation, a
					// script value of 3 arrives as a mask with bits 0 and 1 set.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Monster.Physics.Bodies.CollisionMask)(UInt64)lua.CheckInteger(2);
						uw.Die(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "UpdateClassAppearance",
				function = (IntPtr state) => {
					// UpdateClassAppearance takes no arguments beyond the receiver, so any extra
					// stack values are ignored.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						uw.UpdateClassAppearance();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Initialize",
				function = (IntPtr state) => {
					// Initialize reads five arguments, in the order node, number, Vector2,
					// Monster, node, from slots 2 to 6. Swapping the two node slots would still
					// pass the type checks, since both are MonsterNode.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var arg1 = (float)(lua.CheckNumber(3));
						// The Vector2 comes through lua.CheckMonoType, and the outer cast only
						// restates its type.
						var arg2 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(4);
						var arg3 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 5);
						var arg4 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 6);
						uw.Initialize(arg0, (float)arg1, arg2, arg3, arg4);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "ResetAllTentacles",
				function = (IntPtr state) => {
					// ResetAllTentacles takes no arguments and reports no result, like the other
					// parameterless actions in this table.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						uw.ResetAllTentacles();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Connect",
				function = (IntPtr state) => {
					// Connect takes the node first and the mask second. Disconnect and
					// DisconnectAll take the mask first and the node second, so Lua slots 2 and 3
					// swap meaning between these bindings.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var arg1 = (Monster.Physics.Bodies.CollisionMask)(UInt64)lua.CheckInteger(3);
						// Only the low 8 bits reach ConnectType. For example, 256 becomes 0, so an
						// out-of-range integer silently maps onto another member.
						var arg2 = (Monster.Gameplay.Objects.MonsterNode.ConnectType)(byte)lua.CheckInteger(4);
						// ToBoolean performs no type check. nil or a missing argument gives false,
						// and any other value, including 0, gives true.
						var arg3 = lua.ToBoolean(5);
						// The sixth argument is narrowed from a Lua double to float before the
						// call.
						var arg4 = (float)(lua.CheckNumber(6));
						// PushMonoType reports its own count of pushed values, and the binding
						// returns that count directly.
						return PushMonoType(uw.Connect(arg0, arg1, arg2, (bool)arg3, (float)arg4));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "IsDamaging",
				function = (IntPtr state) => {
					// IsDamaging returns its result through PushMonoType. If CheckObj or
					// IsDamaging throws, the catch path returns 0 and the script gets no value.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						return PushMonoType(uw.IsDamaging(arg0));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "PutOutFire",
				function = (IntPtr state) => {
					// PutOutFire takes a mask, converted the same way as in Die, and pushes the
					// method's result.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Monster.Physics.Bodies.CollisionMask)(UInt64)lua.CheckInteger(2);
						return PushMonoType(uw.PutOutFire(arg0));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Disconnect",
				function = (IntPtr state) => {
					// Here the mask is in slot 2 and the node in slot 3. That is the reverse of
					// Connect.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Monster.Physics.Bodies.CollisionMask)(UInt64)lua.CheckInteger(2);
						var arg1 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 3);
					uw.Disconnect(arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DisconnectAlienNodes",
				function = (IntPtr state) => {
					// DisconnectAlienNodes takes only the mask and returns nothing to Lua.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Monster.Physics.Bodies.CollisionMask)(UInt64)lua.CheckInteger(2);
					uw.DisconnectAlienNodes(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DisconnectAll",
				function = (IntPtr state) => {
					// Same slot layout as Disconnect: mask in slot 2, node in slot 3.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Monster.Physics.Bodies.CollisionMask)(UInt64)lua.CheckInteger(2);
						var arg1 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 3);
					uw.DisconnectAll(arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "UngrabWithUserData",
				function = (IntPtr state) => {
					// The receiver is checked first, then the integer is converted to UserData
					// before UngrabWithUserData runs. The method's result is pushed back.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						// The cast to int keeps the low 32 bits of the 64-bit Lua integer before
						// it is converted to UserData.
						var arg0 = (Monster.Gameplay.UserData)(int)lua.CheckInteger(2);
						return PushMonoType(uw.UngrabWithUserData(arg0));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "ConnectAdjacentTogether",
				function = (IntPtr state) => {
					// A node and a Vector2 go in and the method's result comes back through
					// PushMonoType.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var arg1 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(3);
						return PushMonoType(uw.ConnectAdjacentTogether(arg0, (Microsoft.Xna.Framework.Vector2)arg1));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "SpreadFire",
				function = (IntPtr state) => {
					// SpreadFire acts on the receiver alone and pushes nothing.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						uw.SpreadFire();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "AddForce",
				function = (IntPtr state) => {
					// The Vector2 force is copied into the call, so changing the Lua-side vector
					// afterward has no effect on the force applied.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(2);
					uw.AddForce((Microsoft.Xna.Framework.Vector2)arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "MakeUnbreakableUntil",
				function = (IntPtr state) => {
					// The 32-bit truncation applies before MakeUnbreakableUntil sees the value.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						// This value is also truncated to 32 bits. For example, 4294967296 becomes
						// 0.
						var arg0 = (int)(lua.CheckInteger(2));
					uw.MakeUnbreakableUntil(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "GetRandomConnected",
				function = (IntPtr state) => {
					// Slots are mask, flag, node. A script that omits slot 3 still passes false
					// for the flag, but slot 4 must still hold a MonsterNode.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Monster.Physics.Bodies.CollisionMask)(UInt64)lua.CheckInteger(2);
						var arg1 = lua.ToBoolean(3);
						var arg2 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 4);
					// The bool read from slot 3 does not validate its argument, whereas the node
					// in slot 4 must be a MonsterNode.
					return PushMonoType(uw.GetRandomConnected(arg0, (bool)arg1, arg2));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "ReachPropelling",
				function = (IntPtr state) => {
					// ReachPropelling, Reach and ReachDelaySwitchingClass share one layout: a
					// target node in slot 2 and a Vector2 in slot 3, with no return value.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var arg1 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(3);
					uw.ReachPropelling(arg0, (Microsoft.Xna.Framework.Vector2)arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Reach",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var arg1 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(3);
					uw.Reach(arg0, (Microsoft.Xna.Framework.Vector2)arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "UpdateDeadStatus",
				function = (IntPtr state) => {
					// UpdateDeadStatus, Update, ReleaseAllTentaclesAndAdhesives, DashShoot,
					// SqueezeShoot and Reset all take only the receiver and return 0.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
					uw.UpdateDeadStatus();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Update",
				function = (IntPtr state) => {
					// Update runs once per script call. Nothing here repeats it or ties it to a
					// frame.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
					uw.Update();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "ReleaseAllTentaclesAndAdhesives",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
					uw.ReleaseAllTentaclesAndAdhesives();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DashShoot",
				function = (IntPtr state) => {
					// DashShoot takes only the receiver. So does SqueezeShoot below.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
					uw.DashShoot();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "SqueezeShoot",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
					uw.SqueezeShoot();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "ReachDelaySwitchingClass",
				function = (IntPtr state) => {
					// Same argument layout as Reach. Only the C# method called differs.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var arg1 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(3);
					uw.ReachDelaySwitchingClass(arg0, (Microsoft.Xna.Framework.Vector2)arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "OnChamberActivate",
				function = (IntPtr state) => {
					// The second (int) cast on the call line does not change the value, which is
					// already an int after this conversion.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (int)(lua.CheckInteger(2));
					uw.OnChamberActivate((int)arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Reset",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
					uw.Reset();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawConnections",
				function = (IntPtr state) => {
					// DrawConnections needs only a BatchManager in slot 2. The flagged draw calls
					// below put the flag in slot 2 and move the BatchManager to slot 3.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					uw.DrawConnections(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawMovementTentaclesBackground",
				function = (IntPtr state) => {
					// The flag is read with ToBoolean and is never rejected, but the BatchManager
					// in slot 3 is checked. A call with the flag left out shifts the batch into
					// slot 2, which then reads as true.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = lua.ToBoolean(2);
						var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
					uw.DrawMovementTentaclesBackground((bool)arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawTentacles",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = lua.ToBoolean(2);
						var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
					uw.DrawTentacles((bool)arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Draw",
				function = (IntPtr state) => {
					// Draw follows the flag-then-BatchManager layout shared by DrawTentacles,
					// DrawAdditive and DrawConnectionBody.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = lua.ToBoolean(2);
						var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
					uw.Draw((bool)arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawAdditive",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = lua.ToBoolean(2);
						var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
					uw.DrawAdditive((bool)arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawAdhesive",
				function = (IntPtr state) => {
					// DrawAdhesive takes a Vector2 in place of the flag, so slot 2 is checked
					// strictly here.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(2);
						var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
					uw.DrawAdhesive((Microsoft.Xna.Framework.Vector2)arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawClassChangeFeedback",
				function = (IntPtr state) => {
					// Only the BatchManager is needed. The same holds for DrawMouth below.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					uw.DrawClassChangeFeedback(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawConnectionBody",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = lua.ToBoolean(2);
						var arg1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 3);
					uw.DrawConnectionBody((bool)arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawLerpConnectionBody",
				function = (IntPtr state) => {
					// Slots are flag, number, BatchManager. The number is narrowed to float.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = lua.ToBoolean(2);
						var arg1 = (float)(lua.CheckNumber(3));
						var arg2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 4);
					uw.DrawLerpConnectionBody((bool)arg0, (float)arg1, arg2);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawCocoonBody",
				function = (IntPtr state) => {
					// Both flags are read with ToBoolean. Omitting both still requires the
					// BatchManager in slot 4.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = lua.ToBoolean(2);
						var arg1 = lua.ToBoolean(3);
						var arg2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 4);
					uw.DrawCocoonBody((bool)arg0, (bool)arg1, arg2);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "DrawMouth",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					uw.DrawMouth(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_Hurtable_ForceVulnerability",
				function = (IntPtr state) => {
					// _Hurtable_ForceVulnerability takes no arguments and returns nothing.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
					uw._Hurtable_ForceVulnerability();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_Hurtable_AbsorbsDamage",
				function = (IntPtr state) => {
					// Slot layout: context, amount, node, component, flag. Compared with
					// _Hurtable_Hurt, there is no mask, so the amount sits in slot 3 here but in
					// slot 4 there.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						// DamageContext is taken from the low 32 bits of the Lua integer. No
						// membership check happens here.
						var arg0 = (Monster.Gameplay.DamageContext)(int)lua.CheckInteger(2);
						// Truncated to 32 bits like the other int conversions. A script value of
						// 10 passes through as 10.
						var arg1 = (int)(lua.CheckInteger(3));
						var arg2 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 4);
						var arg3 = api.CheckObj<Monster.Engine.FComponent>(lua, 5);
						var arg4 = lua.ToBoolean(6);
						return PushMonoType(uw._Hurtable_AbsorbsDamage(arg0, (int)arg1, arg2, arg3, (bool)arg4));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_Hurtable_Hurt",
				function = (IntPtr state) => {
					// _Hurtable_Hurt reports nothing back to Lua, unlike _Hurtable_AbsorbsDamage,
					// which pushes its result.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Monster.Gameplay.DamageContext)(int)lua.CheckInteger(2);
						// Argument order must match the C# signature exactly: damage context,
						// mask, amount, source node, component, then flag.
						var arg1 = (Monster.Physics.Bodies.CollisionMask)(UInt64)lua.CheckInteger(3);
						var arg2 = (int)(lua.CheckInteger(4));
						var arg3 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 5);
						var arg4 = api.CheckObj<Monster.Engine.FComponent>(lua, 6);
						var arg5 = lua.ToBoolean(7);
						uw._Hurtable_Hurt(arg0, arg1, (int)arg2, arg3, arg4, (bool)arg5);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Equals",
				function = (IntPtr state) => {
					// The C# Equals overload called here takes two nodes. The receiver is only the
					// instance the call is made on.
					try {
						// The receiver in slot 1 must be a MonsterNode even though the two
						// compared nodes are passed separately in slots 2 and 3.
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var arg1 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 3);
						return PushMonoType(uw.Equals(arg0, arg1));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_Impaleable_GetClosestPart",
				function = (IntPtr state) => {
					// The three _Impaleable_ bindings share one shape: a Vector2 in slot 2 and a
					// pushed result.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(2);
						return PushMonoType(uw._Impaleable_GetClosestPart((Microsoft.Xna.Framework.Vector2)arg0));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_Impaleable_GetImpalementPosition",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(2);
						return PushMonoType(uw._Impaleable_GetImpalementPosition((Microsoft.Xna.Framework.Vector2)arg0));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_Impaleable_GetImpalementNormal",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(2);
						return PushMonoType(uw._Impaleable_GetImpalementNormal((Microsoft.Xna.Framework.Vector2)arg0));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "OnRevive",
				function = (IntPtr state) => {
					// OnRevive and OnReturnToPool take only the receiver and return 0.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
					uw.OnRevive();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "OnReturnToPool",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
					uw.OnReturnToPool();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_BombTarget_GetNewPart",
				function = (IntPtr state) => {
					// A position in slot 2 and an unsigned value in slot 3. A script value of 5
					// arrives unchanged as 5.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(2);
						// The Lua integer is reinterpreted as unsigned, so negative values become
						// large values. For example, -1 becomes 18446744073709551615.
						var arg1 = (UInt64)lua.CheckInteger(3);
						return PushMonoType(uw._BombTarget_GetNewPart((Microsoft.Xna.Framework.Vector2)arg0, arg1));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_BombTarget_ReceiveFullBlast",
				function = (IntPtr state) => {
					// The BombController in slot 2 must be a real BombController object. Nothing
					// is returned.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.BombController>(lua, 2);
					uw._BombTarget_ReceiveFullBlast(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "_BombTarget_StickToBomb",
				function = (IntPtr state) => {
					// Slots are Vector2, BombController, unsigned value. The last one uses the
					// same reinterpretation as in _BombTarget_GetNewPart.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(2);
						var arg1 = api.CheckObj<Monster.Gameplay.Objects.BombController>(lua, 3);
						var arg2 = (UInt64)lua.CheckInteger(4);
					uw._BombTarget_StickToBomb((Microsoft.Xna.Framework.Vector2)arg0, arg1, arg2);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "create",
				function = (IntPtr state) => {
					// As in the other create bindings, the metatable is in slot 1 and the new node
					// is stored at the index CheckMeta returns.
					try {
						LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int arg0);
						// The constructor order is node, flag, ObjectReference, then Monster. Slot
						// 3 is read with ToBoolean, so omitting it passes false.
						var arg1 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
						var arg2 = lua.ToBoolean(3);
						var arg3 = api.CheckObj<Monster.Engine.ObjectReference>(lua, 4);
						var arg4 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 5);
						// The node is stored only after all four arguments pass their checks. A
						// failure in any of them leaves the slot at arg0 unchanged.
						meta.SetObj(arg0, new Monster.Gameplay.Objects.MonsterNode(arg1, (bool)arg2, arg3, arg4));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_Burner",
				function = (IntPtr state) => {
					// get_Burner is the first of the accessors. Accessors with a set_ partner
					// exist only for Position, parent, wallDirection, dashClawsRandom, scale and
					// dashing.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						// Getters return whatever count PushMonoType reports for the property's
						// type.
						return PushMonoType(uw.Burner);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "set_Position",
				function = (IntPtr state) => {
					// Setters push nothing and always return 0, whether the assignment succeeded
					// or HandleError ran.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(2);
					// The Vector2 is copied into the property. Changing the Lua-side vector
					// afterward does not move the node.
					uw.Position = (Microsoft.Xna.Framework.Vector2)arg0;
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_Position",
				function = (IntPtr state) => {
					// The Position getter pushes the current value through PushMonoType, so a
					// script sees a value read at the time of the call.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.Position);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__Followable_AABB",
				function = (IntPtr state) => {
					// This and the following getters up to get__BombTarget_TargetObject have no
					// set_ entry, so scripts can read them here but cannot assign them through
					// this table.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._Followable_AABB);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__Followable_ChamberPosition",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._Followable_ChamberPosition);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__Followable_Velocity",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._Followable_Velocity);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__Camouflage_IsInvisible",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._Camouflage_IsInvisible);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_Affiliation",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.Affiliation);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_ConnectedNodes",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.ConnectedNodes);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_IsSubmerged",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.IsSubmerged);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__HasBody_OwnBody",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._HasBody_OwnBody);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_SinglePointBody",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.SinglePointBody);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_IsBurning",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.IsBurning);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_IsMorphingInWater",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.IsMorphingInWater);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_IsHurt",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.IsHurt);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__Material_GetMaterial",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._Material_GetMaterial);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_IsTouchingWalls",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.IsTouchingWalls);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_ConnectionNormal",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.ConnectionNormal);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_IsReached",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.IsReached);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__Hurtable_IsStunned",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._Hurtable_IsStunned);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__Hurtable_IsDead",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._Hurtable_IsDead);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__Impaleable_UsesTheWholeArmor",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._Impaleable_UsesTheWholeArmor);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__BombTarget_BlastShield",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._BombTarget_BlastShield);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__BombTarget_IsTeleporting",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._BombTarget_IsTeleporting);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get__BombTarget_TargetObject",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw._BombTarget_TargetObject);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "set_parent",
				function = (IntPtr state) => {
					// The argument must be a MonsterNode, so another object type in slot 2 is
					// rejected before the assignment.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 2);
					// The parent is assigned without any check that it differs from uw, so a node
					// can be made its own parent.
					uw.parent = arg0;
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_parent",
				function = (IntPtr state) => {
					// Reads back whatever node was last assigned, through set_parent or by C#
					// code.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.parent);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "set_wallDirection",
				function = (IntPtr state) => {
					// The Vector2 is copied into the field, so later edits to the Lua value do not
					// change wallDirection.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (Microsoft.Xna.Framework.Vector2)lua.CheckMonoType<Microsoft.Xna.Framework.Vector2>(2);
					uw.wallDirection = (Microsoft.Xna.Framework.Vector2)arg0;
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_wallDirection",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.wallDirection);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "set_dashClawsRandom",
				function = (IntPtr state) => {
					// Because ToBoolean is used, set_dashClawsRandom(0) stores true and
					// set_dashClawsRandom(nil) stores false.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = lua.ToBoolean(2);
					uw.dashClawsRandom = (bool)arg0;
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_dashClawsRandom",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.dashClawsRandom);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "set_scale",
				function = (IntPtr state) => {
					// The double is narrowed to float before it is stored.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = (float)(lua.CheckNumber(2));
					// The value is narrowed from a Lua double to float.
					uw.scale = (float)arg0;
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_scale",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.scale);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "set_dashing",
				function = (IntPtr state) => {
					// Follows the same ToBoolean rule as set_dashClawsRandom.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						var arg0 = lua.ToBoolean(2);
					uw.dashing = (bool)arg0;
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_dashing",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.dashing);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_gravityMultiplier",
				function = (IntPtr state) => {
					// The getters from here to get_invMaxAnimationOffset are read-only. Each
					// pushes the field's current value and returns the count PushMonoType reports.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.gravityMultiplier);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_maxSponge",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.maxSponge);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_maxRepel",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.maxRepel);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_concussionDamageMultiplier",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.concussionDamageMultiplier);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_growthRate",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.growthRate);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_velocityDecay",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.velocityDecay);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_singleNodeVelocityDecay",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.singleNodeVelocityDecay);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_collisionMask",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.collisionMask);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_attribMask",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.attribMask);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_movementTentaclesOperativeAmountForSmallMonster",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.movementTentaclesOperativeAmountForSmallMonster);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_movementTentaclesOperativeAmount",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.movementTentaclesOperativeAmount);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_movementTentaclesMaxAmount",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.movementTentaclesMaxAmount);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_maxAnimationOffset",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.maxAnimationOffset);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_invMaxAnimationOffset",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 1);
						return PushMonoType(uw.invMaxAnimationOffset);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "__close",
				function = closeFunc,
			},
			new KeraLua.LuaRegister() {
				name = "__gc",
				function = gcFunc,
			},
			new KeraLua.LuaRegister() {
				name = "free",
				function = closeFunc,
			},
			new KeraLua.LuaRegister(),
		};
		// Registers the full table under metaName, with the same options as the other object
		// types, before the metatable is exposed as a global.
		metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterNode), metaName, regsArr, LuaApi.MetaOptions.NoOriginate);
		metaObj.SetGlobal(shortName);

		return metaObj;
	}


	/// <summary>
	/// Publishes the TauntType members to scripts as integer getters.
	/// </summary>
	private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TauntType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
		// Unlike the object types, TauntType has reserve and the lifetime hooks but no isType or
		// create entries.
		LuaApi.LuaMeta metaObj = null;


		Func<LuaApi.LuaMeta> GetMetaObj = () => { return metaObj; };
		KeraLua.LuaRegister[] regsArr = {
			new KeraLua.LuaRegister() {
				name = "reserve",
				function = CreateReserve(GetMetaObj),
			},
			new KeraLua.LuaRegister() {
				name = "get_LIGHT_BIOMASS_ROAR",
				function = (IntPtr state) => {
					// Neither getter reads the stack, so a script can call these with no
					// arguments.
					try {
						// The member is widened to Int64 so scripts see it as a plain integer.
						lua.PushInteger((Int64)(Monster.Gameplay.Objects.TauntType.LIGHT_BIOMASS_ROAR));
					}
					catch (Exception e) { HandleError(e);}
					// The count is 1, matching the single integer pushed.
					return 1;
				},
			},
			new KeraLua.LuaRegister() {
				name = "get_DARK_BIOMASS_ROAR",
				function = (IntPtr state) => {
					// Pushes the second member the same way, as a 64-bit integer. Both getters
					// return 1.
					try {
						lua.PushInteger((Int64)(Monster.Gameplay.Objects.TauntType.DARK_BIOMASS_ROAR));
					}
					catch (Exception e) { HandleError(e);}
					return 1;
				},
			},
			new KeraLua.LuaRegister() {
				name = "__close",
				function = closeFunc,
			},
			new KeraLua.LuaRegister() {
				name = "__gc",
				function = gcFunc,
			},
			new KeraLua.LuaRegister() {
				name = "free",
				function = closeFunc,
			},
			new KeraLua.LuaRegister(),
		};
		// BitField is passed only for this enum among the types in this file. No create or isType
		// entries are registered for it.
		metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TauntType), metaName, regsArr, LuaApi.MetaOptions.NoOriginate | LuaApi.MetaOptions.BitField);
		// The two integers published here are the values Originate and OriginateNoSpread expect in
		// slot 3.
		metaObj.SetGlobal(shortName);

		return metaObj;
	}


	/// <summary>
	/// Builds the script view of MonsterTauntSystem: construction, taunt origination, update, draw,
	/// and lifetime hooks.
	/// </summary>
	private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterTauntSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
		// Follows the deferred pattern of the other reserve-bearing types. It stays null until
		// AddGenType returns.
		LuaApi.LuaMeta metaObj = null;


		Func<LuaApi.LuaMeta> GetMetaObj = () => { return metaObj; };
		KeraLua.LuaRegister[] regsArr = {
			new KeraLua.LuaRegister() {
				name = "reserve",
				function = CreateReserve(GetMetaObj),
			},
			new KeraLua.LuaRegister() {
				name = "isType",
				function = CreateIsType<Monster.Gameplay.Objects.MonsterTauntSystem>(),
			},
			new KeraLua.LuaRegister() {
				name = "OriginateNoSpread",
				function = (IntPtr state) => {
					// Slots are receiver, Monster, taunt type. Nothing is returned to Lua.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterTauntSystem>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
						// TauntType is narrowed through byte, so only the low 8 bits of the
						// integer select the taunt. The integers that the TauntType getters
						// publish are the intended inputs.
						var arg1 = (Monster.Gameplay.Objects.TauntType)(byte)lua.CheckInteger(3);
					uw.OriginateNoSpread(arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Originate",
				function = (IntPtr state) => {
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterTauntSystem>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
						// This uses the same byte narrowing as OriginateNoSpread. The two bindings
						// differ only in which C# method they call.
						var arg1 = (Monster.Gameplay.Objects.TauntType)(byte)lua.CheckInteger(3);
					uw.Originate(arg0, arg1);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Update",
				function = (IntPtr state) => {
					// Update takes only the receiver.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterTauntSystem>(lua, 1);
					uw.Update();
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "Draw",
				function = (IntPtr state) => {
					// Draw needs a BatchManager in slot 2, like the single-argument draw calls on
					// MonsterNode.
					try {
						var uw = api.CheckObj<Monster.Gameplay.Objects.MonsterTauntSystem>(lua, 1);
						var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					uw.Draw(arg0);
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "create",
				function = (IntPtr state) => {
					try {
						// The new system is stored through the metatable index, like the other
						// create bindings. Slot 2 takes the GameSystem and slot 3 takes the
						// PlayerManager.
						LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int arg0);
						var arg1 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						var arg2 = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 3);
						meta.SetObj(arg0, new Monster.Gameplay.Objects.MonsterTauntSystem(arg1, arg2));
					}
					catch (Exception e) { HandleError(e);}
					return 0;
				},
			},
			new KeraLua.LuaRegister() {
				name = "__close",
				function = closeFunc,
			},
			new KeraLua.LuaRegister() {
				name = "__gc",
				function = gcFunc,
			},
			new KeraLua.LuaRegister() {
				name = "free",
				function = closeFunc,
			},
			new KeraLua.LuaRegister(),
		};
		// Registered with NoOriginate only, as are the object types. BitField is not passed here.
		metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterTauntSystem), metaName, regsArr, LuaApi.MetaOptions.NoOriginate);
		metaObj.SetGlobal(shortName);

		// Returned after the global is set, as in the other generators.
		return metaObj;
	}

}
}
