/*
 * Builds the Lua metatables that let scripts create and drive four gameplay types: MechSystem,
 * MissileTankSystem, MissileTank and ScoutDroneSystem. Each Generate_ method fills an array of
 * LuaRegister entries. Each entry wraps one C# member in a LuaFunction that reads the receiver
 * from stack slot 1 and any arguments from later slots. The method then registers the array with
 * api.AddGenType and publishes the result as a Lua global. Every wrapper catches exceptions and
 * routes them to HandleError, so none leaves the LuaFunction. Wrapped methods push no results and
 * return 0, while property getters push one value and return 1.
 */
namespace MonsterGenerated.Lua
{
	using KeraLua;
	using System;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Graphics;

	internal partial class Bindings
	{

#region Monster.Gameplay.Objects
#region MechSystem
		/// <summary>
		/// Builds the MechSystem metatable. metaName is the name given to AddGenType, and shortName
		/// is the global that Lua code reaches it through. The last three optional parameters are
		/// not read in this method.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MechSystem( string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null )
		{
			// Starts as null so the reserve closure below can capture the variable itself. The
			// closure reads it only when Lua calls reserve, which happens after AddGenType has
			// assigned it at the end of this method.
			LuaApi.LuaMeta metaObj = null;

			// The array ends with a default LuaRegister, which follows the luaL_Reg convention of
			// a null-name entry marking the end of the list. An entry placed after it would not be
			// registered.
			var registers = new LuaRegister[]
			{
				new LuaRegister
				{
					// CreateReserve receives a lambda rather than metaObj's value, because the
					// value is still null while this array is being built.
					name = "reserve",
					function = CreateReserve( () => metaObj ),
				},
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<MechSystem>( ),
				},
				new LuaRegister
				{
					name = "Add",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							// The try also covers the argument checks, so a wrong or missing
							// object in slot 1 or 2 is handed to HandleError like any failure
							// inside Add.
							try
							{
								// Slot 1 is the receiver, so a Lua call in the form obj:Add(mech)
								// supplies the MechSystem through the colon syntax and the Mech as
								// slot 2.
								var self = api.CheckObj<MechSystem>( lua, 1 );
								Mech mech = api.CheckObj<Mech>( lua, 2 );
								self.Add( mech );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							// Returns 0 whether Add succeeded or threw, so the Lua caller gets no
							// values back either way.
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "InitializeForLoad",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							// Same shape as Add: slot 1 must be a MechSystem and slot 2 a
							// GameSystem, or CheckObj throws into the catch below.
							try
							{
								var self = api.CheckObj<MechSystem>( lua, 1 );
								GameSystem gameSystem = api.CheckObj<GameSystem>( lua, 2 );
								self.InitializeForLoad( gameSystem );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "Update",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							// Update takes no arguments beyond the receiver, so any extra values
							// on the Lua stack are ignored.
							try
							{
								var self = api.CheckObj<MechSystem>( lua, 1 );
								self.Update( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "DrawCustomEffectBackground1",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Slot 2 must hold a BatchManager, which the MechSystem draws into
								// during this pass.
								var self = api.CheckObj<MechSystem>( lua, 1 );
								BatchManager batchManager = api.CheckObj<BatchManager>( lua, 2 );
								self.DrawCustomEffectBackground1( batchManager );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "DrawAdditive",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Same check-and-forward shape as DrawCustomEffectBackground1, but
								// it calls the additive draw pass on the same BatchManager
								// argument.
								var self = api.CheckObj<MechSystem>( lua, 1 );
								BatchManager batchManager = api.CheckObj<BatchManager>( lua, 2 );
								self.DrawAdditive( batchManager );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "create",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Here self is an int filled by CheckMeta, not an object. SetObj
								// uses it to attach the new MechSystem to what slot 1 refers to.
								int self;
								// Slot 1 must be this type's metatable, so create is called on the
								// published table, for example through the global named by
								// shortName.
								var meta = api.CheckMeta( lua, 1, out self );
								meta.SetObj( self, new MechSystem( ) );
							}
							catch ( Exception ex )
							{
								// If the constructor throws, SetObj is never reached and nothing
								// is attached for self.
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "__close",
					function = closeFunc,
				},
				new LuaRegister
				{
					name = "__gc",
					function = gcFunc,
				},
				new LuaRegister
				{
					name = "free",
					function = closeFunc,
				},
				new LuaRegister( ),
			};

			// Binds the register list to typeof(MechSystem) under metaName. This assignment is the
			// value the reserve closure returns from now on.
			metaObj = api.AddGenType( typeof( MechSystem ), metaName, registers, 0 );
			// Publishes the table as a Lua global. Scripts use shortName, not metaName, to reach
			// create and the other functions.
			metaObj.SetGlobal( shortName );

			return metaObj;
		}
#endregion
#region MissileTankSystem
		/// <summary>
		/// Builds the MissileTankSystem metatable in the same way as the MechSystem one. It adds
		/// OnChamberActivate and uses different draw passes.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MissileTankSystem( string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null )
		{
			// Captured by the reserve closure below and assigned only after AddGenType returns.
			LuaApi.LuaMeta metaObj = null;

			var registers = new LuaRegister[]
			{
				new LuaRegister
				{
					// Deferred lookup, for the same reason as in the MechSystem table.
					name = "reserve",
					function = CreateReserve( () => metaObj ),
				},
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<MissileTankSystem>( ),
				},
				new LuaRegister
				{
					name = "Add",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// A MissileTankSystem receiver is required in slot 1. A MechSystem
								// or other bound type fails CheckObj and reaches HandleError.
								var self = api.CheckObj<MissileTankSystem>( lua, 1 );
								// Slot 2 must be a MissileTank object created through that type's
								// own create binding or obtained from C#.
								MissileTank missileTank = api.CheckObj<MissileTank>( lua, 2 );
								self.Add( missileTank );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "InitializeForLoad",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Forwards the GameSystem from slot 2. The checks and error path
								// are the same as for the other InitializeForLoad wrappers.
								var self = api.CheckObj<MissileTankSystem>( lua, 1 );
								GameSystem gameSystem = api.CheckObj<GameSystem>( lua, 2 );
								self.InitializeForLoad( gameSystem );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "Update",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTankSystem>( lua, 1 );
								self.Update( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "OnChamberActivate",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTankSystem>( lua, 1 );
								// Takes only the receiver. The same name is also bound on
								// MissileTank, so scripts can trigger it per system or per tank.
								self.OnChamberActivate( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "DrawBackground1",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Background draw pass, taking a BatchManager from slot 2.
								var self = api.CheckObj<MissileTankSystem>( lua, 1 );
								BatchManager batchManager = api.CheckObj<BatchManager>( lua, 2 );
								self.DrawBackground1( batchManager );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "DrawCustomEffectForeground2",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Foreground custom-effect pass, with the same single BatchManager
								// argument as DrawBackground1.
								var self = api.CheckObj<MissileTankSystem>( lua, 1 );
								BatchManager batchManager = api.CheckObj<BatchManager>( lua, 2 );
								self.DrawCustomEffectForeground2( batchManager );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "create",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// An int slot handle filled by CheckMeta, used by SetObj to attach
								// the new MissileTankSystem.
								int self;
								var meta = api.CheckMeta( lua, 1, out self );
								meta.SetObj( self, new MissileTankSystem( ) );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "__close",
					function = closeFunc,
				},
				new LuaRegister
				{
					name = "__gc",
					function = gcFunc,
				},
				new LuaRegister
				{
					name = "free",
					function = closeFunc,
				},
				new LuaRegister( ),
			};

			// Registers the table for typeof(MissileTankSystem), after which the captured metaObj
			// is non-null.
			metaObj = api.AddGenType( typeof( MissileTankSystem ), metaName, registers, 0 );
			metaObj.SetGlobal( shortName );

			return metaObj;
		}
#endregion
#region MissileTank
		/// <summary>
		/// Builds the MissileTank metatable, the largest of the four. Besides methods, it exposes
		/// read-only properties through get_-prefixed functions that each push one value. No
		/// setters are registered, so scripts cannot assign these properties through this table.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MissileTank( string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null )
		{
			// Assigned at the end by AddGenType and read lazily through the reserve closure.
			LuaApi.LuaMeta metaObj = null;

			var registers = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve( () => metaObj ),
				},
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<MissileTank>( ),
				},
				new LuaRegister
				{
					name = "CreateParentObjectSystem",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Wraps a no-argument method. The wrapper pushes nothing back to
								// Lua.
								var self = api.CheckObj<MissileTank>( lua, 1 );
								self.CreateParentObjectSystem( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "_Followable_JammerPosition",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								// Called with only the receiver. The wrapper pushes no result onto
								// the Lua stack.
								self._Followable_JammerPosition( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "_Followable_Position",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								// Same no-argument shape as _Followable_JammerPosition.
								self._Followable_Position( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "InitializeForLoad",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Requires slot 1 to be a MissileTank and slot 2 a GameSystem.
								var self = api.CheckObj<MissileTank>( lua, 1 );
								GameSystem gameSystem = api.CheckObj<GameSystem>( lua, 2 );
								self.InitializeForLoad( gameSystem );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "Initialize",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								// CheckNumber returns a Lua number, and the int cast truncates
								// toward zero, so 3.7 becomes 3 and -2.5 becomes -2.
								int traversableGridIndex = (int)LuaApi.CheckNumber( lua, 2 );
								// Unlike the other arguments, slot 3 is read with GetValue and an
								// explicit cast. A value that is not a PLVertexPositionColor[]
								// throws InvalidCastException into the catch, while a null result
								// passes through as a null array.
								PLVertexPositionColor[] traversableAreaPoints = (PLVertexPositionColor[])api.GetValue( lua, 3 );
								// Truncated like traversableGridIndex. It is passed alongside the
								// array rather than derived from its length, so the two can
								// differ.
								int numTraversablePoints = (int)LuaApi.CheckNumber( lua, 4 );
								// The GameSystem comes last, in slot 5, matching the order of
								// Initialize's parameters.
								GameSystem gameSystem = api.CheckObj<GameSystem>( lua, 5 );
								// Arguments are forwarded in stack order 2 to 5. A script that
								// swaps the count and the array fails at CheckNumber or at the
								// cast.
								self.Initialize( traversableGridIndex, traversableAreaPoints, numTraversablePoints, gameSystem );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "Update",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								self.Update( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "OnChamberActivate",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								// Same no-argument wrapper as MissileTankSystem.OnChamberActivate,
								// but it acts on one tank.
								self.OnChamberActivate( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "Draw",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								// Draw takes no BatchManager here, unlike the system-level draw
								// bindings.
								self.Draw( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "DrawRadar",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								// Only the receiver is read, and nothing is pushed back.
								self.DrawRadar( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "_Hurtable_AbsorbsDamage",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								// Called with no arguments. The wrapper leaves the Lua stack
								// without results.
								self._Hurtable_AbsorbsDamage( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "_Hurtable_ForceVulnerability",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								// Same shape as _Hurtable_AbsorbsDamage.
								self._Hurtable_ForceVulnerability( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "_Hurtable_Hurt",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								// No damage amount or source is read from the stack; only the
								// receiver in slot 1 is passed.
								self._Hurtable_Hurt( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "create",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Handle filled by CheckMeta; SetObj attaches a new MissileTank
								// with default construction. Initialize or InitializeForLoad is a
								// separate call.
								int self;
								var meta = api.CheckMeta( lua, 1, out self );
								meta.SetObj( self, new MissileTank( ) );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "get_DroneAliveCount",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Getters take only the receiver, so scripts call
								// obj:get_DroneAliveCount().
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get_DroneAliveCount = self.DroneAliveCount;
								// Push is chosen by the property's static type at compile time, so
								// the Lua type seen depends on DroneAliveCount's declared C# type.
								LuaApi.Push( lua, get_DroneAliveCount );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							// Getters report one result, while the method wrappers above report 0.
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get_Position",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get_Position = self.Position;
								// Pushes Position through whichever Push overload matches its
								// type.
								LuaApi.Push( lua, get_Position );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get_AABB",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get_AABB = self.AABB;
								// Same getter pattern, reading AABB.
								LuaApi.Push( lua, get_AABB );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get__Followable_AABB",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get__Followable_AABB = self._Followable_AABB;
								// Reads the member named with the _Followable_ prefix, distinct
								// from the AABB getter above.
								LuaApi.Push( lua, get__Followable_AABB );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get__Followable_Velocity",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get__Followable_Velocity = self._Followable_Velocity;
								// Same one-value getter shape, for _Followable_Velocity.
								LuaApi.Push( lua, get__Followable_Velocity );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get__Followable_ChamberPosition",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get__Followable_ChamberPosition = self._Followable_ChamberPosition;
								// Same one-value getter shape, for _Followable_ChamberPosition.
								LuaApi.Push( lua, get__Followable_ChamberPosition );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get__HasBrain_AI",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get__HasBrain_AI = self._HasBrain_AI;
								// Both _HasBrain_ members are exposed as getters only.
								LuaApi.Push( lua, get__HasBrain_AI );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get__HasBrain_Brain",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get__HasBrain_Brain = self._HasBrain_Brain;
								// Pushes _HasBrain_Brain, with the same single-result contract.
								LuaApi.Push( lua, get__HasBrain_Brain );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get_CircuitNode",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get_CircuitNode = self.CircuitNode;
								// Pushes CircuitNode as one value.
								LuaApi.Push( lua, get_CircuitNode );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get_ActiveState",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get_ActiveState = self.ActiveState;
								// Pushes ActiveState as one value.
								LuaApi.Push( lua, get_ActiveState );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get_Affiliation",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get_Affiliation = self.Affiliation;
								// Pushes Affiliation as one value.
								LuaApi.Push( lua, get_Affiliation );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get__Material_GetMaterial",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get__Material_GetMaterial = self._Material_GetMaterial;
								// Although the name reads like a method, it is read as a property
								// and pushed as a value.
								LuaApi.Push( lua, get__Material_GetMaterial );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get__Hurtable_IsDead",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get__Hurtable_IsDead = self._Hurtable_IsDead;
								// Pushes the _Hurtable_IsDead state without changing it.
								LuaApi.Push( lua, get__Hurtable_IsDead );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "get__Hurtable_IsStunned",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<MissileTank>( lua, 1 );
								var get__Hurtable_IsStunned = self._Hurtable_IsStunned;
								// Same read-only getter, for _Hurtable_IsStunned.
								LuaApi.Push( lua, get__Hurtable_IsStunned );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 1;
						} )
				},
				new LuaRegister
				{
					name = "__close",
					function = closeFunc,
				},
				new LuaRegister
				{
					name = "__gc",
					function = gcFunc,
				},
				new LuaRegister
				{
					name = "free",
					function = closeFunc,
				},
				new LuaRegister( ),
			};

			// Binds every entry above, up to the terminating default entry, to
			// typeof(MissileTank).
			metaObj = api.AddGenType( typeof( MissileTank ), metaName, registers, 0 );
			// Publishes the table under shortName for scripts to reach create and the getters.
			metaObj.SetGlobal( shortName );

			return metaObj;
		}
#endregion
#region ScoutDroneSystem
		/// <summary>
		/// Builds the ScoutDroneSystem metatable. It has the same Add, InitializeForLoad, Update
		/// and create shape as the other systems, with a single foreground draw pass.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ScoutDroneSystem( string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null )
		{
			// Stays null until AddGenType returns. The reserve closure captures the variable, not
			// this initial value.
			LuaApi.LuaMeta metaObj = null;

			var registers = new LuaRegister[]
			{
				new LuaRegister
				{
					name = "reserve",
					function = CreateReserve( () => metaObj ),
				},
				new LuaRegister
				{
					name = "isType",
					function = CreateIsType<ScoutDroneSystem>( ),
				},
				new LuaRegister
				{
					name = "Add",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<ScoutDroneSystem>( lua, 1 );
								// Slot 2 must be a ScoutDrone. That type's binding is not built in
								// this method.
								ScoutDrone scoutDrone = api.CheckObj<ScoutDrone>( lua, 2 );
								self.Add( scoutDrone );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "InitializeForLoad",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// Same receiver and GameSystem checks as the other system
								// InitializeForLoad wrappers.
								var self = api.CheckObj<ScoutDroneSystem>( lua, 1 );
								GameSystem gameSystem = api.CheckObj<GameSystem>( lua, 2 );
								self.InitializeForLoad( gameSystem );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "Update",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<ScoutDroneSystem>( lua, 1 );
								// Takes only the receiver and pushes nothing back.
								self.Update( );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "DrawForeground1",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								var self = api.CheckObj<ScoutDroneSystem>( lua, 1 );
								// Foreground draw pass, taking the BatchManager from slot 2.
								BatchManager batchManager = api.CheckObj<BatchManager>( lua, 2 );
								self.DrawForeground1( batchManager );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "create",
					function = new LuaFunction(
						( IntPtr state ) =>
						{
							try
							{
								// An int filled by CheckMeta from slot 1 and used by SetObj to
								// attach the new ScoutDroneSystem.
								int self;
								var meta = api.CheckMeta( lua, 1, out self );
								meta.SetObj( self, new ScoutDroneSystem( ) );
							}
							catch ( Exception ex )
							{
								HandleError( ex );
							}
							return 0;
						} )
				},
				new LuaRegister
				{
					name = "__close",
					function = closeFunc,
				},
				new LuaRegister
				{
					name = "__gc",
					function = gcFunc,
				},
				new LuaRegister
				{
					name = "free",
					function = closeFunc,
				},
				new LuaRegister( ),
			};

			// Registers the ScoutDroneSystem table. From here on, the reserve closure returns this
			// object.
			metaObj = api.AddGenType( typeof( ScoutDroneSystem ), metaName, registers, 0 );
			// Makes the table reachable from Lua under shortName.
			metaObj.SetGlobal( shortName );

			// The caller receives the same LuaMeta that was published as the global.
			return metaObj;
		}
#endregion
#endregion
	}
}
