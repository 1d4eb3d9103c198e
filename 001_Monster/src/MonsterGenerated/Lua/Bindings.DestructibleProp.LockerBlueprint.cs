/*
 * Builds Lua bindings for seven blueprint types used with DestructibleProp, one builder method per
 * type, and every builder follows the same sequence. A builder fills a LuaRegister table with
 * wrappers that unpack Lua stack arguments, call the matching C# instance method and pass any
 * exception to HandleError. It then registers that table for the type with api.AddGenType and
 * publishes it as a global under shortName. The metaObj local is shared between each builder and
 * its reserve closure, which reads it only when invoked, after registration has assigned it.
 * Lifetime entries reuse the shared closeFunc and gcFunc handlers.
 */
using System;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Gameplay.Objects;
using static Monster.Gameplay.Objects.DestructibleProp;

namespace MonsterGenerated.Lua;

internal partial class Bindings
{




	/// <summary>
	/// Registers LockerBlueprint and returns its metatable: metaName goes to AddGenType as the
	/// registered name, and shortName becomes the Lua global through SetGlobal.
	/// </summary>
	private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_LockerBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		// Declared before the table so the reserve lambda captures the variable itself rather than
		// its value; it stays null until AddGenType returns.
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		// Ten slots hold nine named functions plus the default(LuaRegister) entry that ends the
		// list, so adding a function means raising this size by one and keeping the empty entry
		// last.
		LuaRegister[] library = new LuaRegister[10]
		{
			new LuaRegister
			{
				// CreateReserve receives a delegate instead of metaObj, because metaObj is still
				// null while this table is built; passing the variable directly would hand over
				// null.
				name = "reserve",
				function = CreateReserve(() => metaObj)
			},
			new LuaRegister
			{
				name = "isType",
				function = this.CreateIsType<LockerBlueprint>()
			},
			new LuaRegister
			{
				name = "Setup",
				function = delegate
				{
					// The argument checks and the call share one try block, so a failed check at
					// any index skips the Setup call and the exception goes to HandleError instead
					// of unwinding through the native Lua caller.
					try
					{
						LockerBlueprint lockerBlueprint = api.CheckObj<LockerBlueprint>(lua, 1);
						DestructibleProp destructibleProp = api.CheckObj<DestructibleProp>(lua, 2);
						// CheckVal yields a raw pointer to the value at stack index 3, and
						// dereferencing it as Vector2 copies its two floats into a local; this
						// pointer read is why the method is marked unsafe.
						Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
						Vector2 size = *(Vector2*)api.CheckVal(lua, 4);
						// On the Lua side the argument order is receiver, prop, position, size,
						// matching stack indexes 1 through 4.
						lockerBlueprint.Setup(destructibleProp, position, size);
					}
					catch (Exception ex)
					{
						HandleError(ex);
					}
					// Returning 0 tells Lua that no values were pushed, both after a successful
					// call and after an error has been handled.
					return 0;
				}
			},
			new LuaRegister
			{
				name = "OnDestroy",
				function = delegate
				{
					try
					{
						// Index 1 is the receiver, so when a script uses colon syntax on a
						// blueprint value, Lua supplies it automatically and the prop lands at
						// index 2.
						LockerBlueprint lockerBlueprint2 = api.CheckObj<LockerBlueprint>(lua, 1);
						DestructibleProp destructibleProp2 = api.CheckObj<DestructibleProp>(lua, 2);
						lockerBlueprint2.OnDestroy(destructibleProp2);
					}
					catch (Exception ex2)
					{
						HandleError(ex2);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "SetupObstacle",
				function = delegate
				{
					try
					{
						LockerBlueprint lockerBlueprint3 = api.CheckObj<LockerBlueprint>(lua, 1);
						// The prop is checked as DestructibleProp, just as in Setup, but no
						// position or size is read because SetupObstacle takes only this one
						// argument.
						DestructibleProp obstacle = api.CheckObj<DestructibleProp>(lua, 2);
						lockerBlueprint3.SetupObstacle(obstacle);
					}
					catch (Exception ex3)
					{
						HandleError(ex3);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "create",
				function = delegate
				{
					try
					{
						int index;
						// CheckMeta resolves argument 1 to a LuaMeta and reports its stack slot
						// through index; SetObj then stores the new LockerBlueprint at that slot,
						// so create expects the type table as its first argument.
						api.CheckMeta(lua, 1, out index).SetObj(index, new LockerBlueprint());
					}
					catch (Exception ex4)
					{
						HandleError(ex4);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "__close",
				function = closeFunc
			},
			new LuaRegister
			{
				name = "__gc",
				function = gcFunc
			},
			new LuaRegister
			{
				name = "free",
				function = closeFunc
			},
			default(LuaRegister)
		};
		// Registration runs only after the table is complete; __close and free both map to
		// closeFunc, so an explicit free call and a to-be-closed variable leaving scope run the
		// same handler, while __gc uses gcFunc.
		metaObj = api.AddGenType(typeof(LockerBlueprint), metaName, library, 0);
		// The global is published after AddGenType, so scripts see the type only once its
		// functions are registered.
		metaObj.SetGlobal(shortName);
		// The same object the reserve closure reads, so the caller and the closure refer to one
		// metatable.
		return metaObj;
	}

	/// <summary>
	/// Same layout as the LockerBlueprint builder; every type argument and constructor below names
	/// MainframeBlueprint, so a copy made for another type must rename each one.
	/// </summary>
	private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_MainframeBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		LuaRegister[] library = new LuaRegister[10]
		{
			new LuaRegister
			{
				name = "reserve",
				function = CreateReserve(() => metaObj)
			},
			new LuaRegister
			{
				name = "isType",
				function = this.CreateIsType<MainframeBlueprint>()
			},
			new LuaRegister
			{
				name = "Setup",
				function = delegate
				{
					try
					{
						// CheckObj takes the expected type from its type argument; if the value at
						// index 1 fails that check it throws, and the catch reports it without
						// calling Setup.
						MainframeBlueprint mainframeBlueprint = api.CheckObj<MainframeBlueprint>(lua, 1);
						DestructibleProp destructibleProp = api.CheckObj<DestructibleProp>(lua, 2);
						// Position and size are read from indexes 3 and 4 in that order; both are
						// plain Vector2 values, so a script that swaps them passes them swapped to
						// Setup.
						Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
						Vector2 size = *(Vector2*)api.CheckVal(lua, 4);
						mainframeBlueprint.Setup(destructibleProp, position, size);
					}
					catch (Exception ex)
					{
						HandleError(ex);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "OnDestroy",
				function = delegate
				{
					try
					{
						MainframeBlueprint mainframeBlueprint2 = api.CheckObj<MainframeBlueprint>(lua, 1);
						DestructibleProp destructibleProp2 = api.CheckObj<DestructibleProp>(lua, 2);
						mainframeBlueprint2.OnDestroy(destructibleProp2);
					}
					catch (Exception ex2)
					{
						// Each catch hands its exception to HandleError, and the wrapper still
						// returns 0 afterwards; any further reaction, such as signalling the
						// script, is left to HandleError.
						HandleError(ex2);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "SetupObstacle",
				function = delegate
				{
					try
					{
						MainframeBlueprint mainframeBlueprint3 = api.CheckObj<MainframeBlueprint>(lua, 1);
						DestructibleProp obstacle = api.CheckObj<DestructibleProp>(lua, 2);
						mainframeBlueprint3.SetupObstacle(obstacle);
					}
					catch (Exception ex3)
					{
						HandleError(ex3);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "create",
				function = delegate
				{
					try
					{
						int index;
						// Only the parameterless constructor runs here; Setup, OnDestroy and
						// SetupObstacle are separate calls a script makes on the stored object.
						api.CheckMeta(lua, 1, out index).SetObj(index, new MainframeBlueprint());
					}
					catch (Exception ex4)
					{
						HandleError(ex4);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "__close",
				function = closeFunc
			},
			new LuaRegister
			{
				name = "__gc",
				function = gcFunc
			},
			new LuaRegister
			{
				name = "free",
				function = closeFunc
			},
			default(LuaRegister)
		};
		// typeof(MainframeBlueprint) here matches the type arguments of CreateIsType and CheckObj,
		// so the registered type and the checked type are the same.
		metaObj = api.AddGenType(typeof(MainframeBlueprint), metaName, library, 0);
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

	private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_MechWreckBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		LuaRegister[] library = new LuaRegister[10]
		{
			new LuaRegister
			{
				// As in the other builders, reserve reaches metaObj through this lambda, which is
				// evaluated only when reserve runs.
				name = "reserve",
				function = CreateReserve(() => metaObj)
			},
			new LuaRegister
			{
				name = "isType",
				function = this.CreateIsType<MechWreckBlueprint>()
			},
			new LuaRegister
			{
				name = "Setup",
				function = delegate
				{
					try
					{
						// The four checks run left to right before the call, so the first bad
						// index throws and no later index is read.
						MechWreckBlueprint mechWreckBlueprint = api.CheckObj<MechWreckBlueprint>(lua, 1);
						DestructibleProp destructibleProp = api.CheckObj<DestructibleProp>(lua, 2);
						Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
						Vector2 size = *(Vector2*)api.CheckVal(lua, 4);
						mechWreckBlueprint.Setup(destructibleProp, position, size);
					}
					catch (Exception ex)
					{
						HandleError(ex);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "OnDestroy",
				function = delegate
				{
					try
					{
						MechWreckBlueprint mechWreckBlueprint2 = api.CheckObj<MechWreckBlueprint>(lua, 1);
						DestructibleProp destructibleProp2 = api.CheckObj<DestructibleProp>(lua, 2);
						// OnDestroy receives the same kind of prop argument as Setup; the receiver
						// and prop are the only two stack slots this wrapper reads.
						mechWreckBlueprint2.OnDestroy(destructibleProp2);
					}
					catch (Exception ex2)
					{
						HandleError(ex2);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "SetupObstacle",
				function = delegate
				{
					try
					{
						MechWreckBlueprint mechWreckBlueprint3 = api.CheckObj<MechWreckBlueprint>(lua, 1);
						DestructibleProp obstacle = api.CheckObj<DestructibleProp>(lua, 2);
						mechWreckBlueprint3.SetupObstacle(obstacle);
					}
					catch (Exception ex3)
					{
						HandleError(ex3);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "create",
				function = delegate
				{
					try
					{
						int index;
						// The MechWreckBlueprint is placed through SetObj at the slot CheckMeta
						// reported; no value is returned to Lua, so the count stays 0.
						api.CheckMeta(lua, 1, out index).SetObj(index, new MechWreckBlueprint());
					}
					catch (Exception ex4)
					{
						HandleError(ex4);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "__close",
				function = closeFunc
			},
			new LuaRegister
			{
				name = "__gc",
				function = gcFunc
			},
			new LuaRegister
			{
				name = "free",
				function = closeFunc
			},
			default(LuaRegister)
		};
		// Registered under metaName with the same nine functions as the other builders, and the 0
		// argument matches every other AddGenType call here.
		metaObj = api.AddGenType(typeof(MechWreckBlueprint), metaName, library, 0);
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

	private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_MinecartBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		LuaRegister[] library = new LuaRegister[10]
		{
			new LuaRegister
			{
				name = "reserve",
				function = CreateReserve(() => metaObj)
			},
			new LuaRegister
			{
				name = "isType",
				function = this.CreateIsType<MinecartBlueprint>()
			},
			new LuaRegister
			{
				name = "Setup",
				function = delegate
				{
					try
					{
						// Argument 1 must resolve to a MinecartBlueprint; a receiver of another
						// blueprint type fails CheckObj even though its table has the same
						// function names.
						MinecartBlueprint minecartBlueprint = api.CheckObj<MinecartBlueprint>(lua, 1);
						DestructibleProp destructibleProp = api.CheckObj<DestructibleProp>(lua, 2);
						Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
						Vector2 size = *(Vector2*)api.CheckVal(lua, 4);
						minecartBlueprint.Setup(destructibleProp, position, size);
					}
					catch (Exception ex)
					{
						HandleError(ex);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "OnDestroy",
				function = delegate
				{
					try
					{
						MinecartBlueprint minecartBlueprint2 = api.CheckObj<MinecartBlueprint>(lua, 1);
						DestructibleProp destructibleProp2 = api.CheckObj<DestructibleProp>(lua, 2);
						// The call happens only after both the receiver and the prop pass their
						// checks.
						minecartBlueprint2.OnDestroy(destructibleProp2);
					}
					catch (Exception ex2)
					{
						HandleError(ex2);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "SetupObstacle",
				function = delegate
				{
					try
					{
						MinecartBlueprint minecartBlueprint3 = api.CheckObj<MinecartBlueprint>(lua, 1);
						DestructibleProp obstacle = api.CheckObj<DestructibleProp>(lua, 2);
						minecartBlueprint3.SetupObstacle(obstacle);
					}
					catch (Exception ex3)
					{
						HandleError(ex3);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "create",
				function = delegate
				{
					try
					{
						int index;
						// create stores a fresh MinecartBlueprint each time it is called, so two
						// calls give two independent objects.
						api.CheckMeta(lua, 1, out index).SetObj(index, new MinecartBlueprint());
					}
					catch (Exception ex4)
					{
						HandleError(ex4);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "__close",
				function = closeFunc
			},
			new LuaRegister
			{
				name = "__gc",
				function = gcFunc
			},
			new LuaRegister
			{
				name = "free",
				function = closeFunc
			},
			default(LuaRegister)
		};
		metaObj = api.AddGenType(typeof(MinecartBlueprint), metaName, library, 0);
		// shortName becomes the global that scripts use to call create and isType for
		// MinecartBlueprint.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

	private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_MinecartWreckBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		LuaRegister[] library = new LuaRegister[10]
		{
			new LuaRegister
			{
				name = "reserve",
				function = CreateReserve(() => metaObj)
			},
			new LuaRegister
			{
				name = "isType",
				function = this.CreateIsType<MinecartWreckBlueprint>()
			},
			new LuaRegister
			{
				name = "Setup",
				function = delegate
				{
					try
					{
						MinecartWreckBlueprint minecartWreckBlueprint = api.CheckObj<MinecartWreckBlueprint>(lua, 1);
						DestructibleProp destructibleProp = api.CheckObj<DestructibleProp>(lua, 2);
						// The Vector2 is copied out of the pointer at once, so later writes to
						// that Lua-side memory do not change the value passed to Setup.
						Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
						Vector2 size = *(Vector2*)api.CheckVal(lua, 4);
						minecartWreckBlueprint.Setup(destructibleProp, position, size);
					}
					catch (Exception ex)
					{
						HandleError(ex);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "OnDestroy",
				function = delegate
				{
					try
					{
						MinecartWreckBlueprint minecartWreckBlueprint2 = api.CheckObj<MinecartWreckBlueprint>(lua, 1);
						DestructibleProp destructibleProp2 = api.CheckObj<DestructibleProp>(lua, 2);
						// Errors from the MinecartWreckBlueprint.OnDestroy body are caught by the
						// same try block as the argument checks and also go to HandleError.
						minecartWreckBlueprint2.OnDestroy(destructibleProp2);
					}
					catch (Exception ex2)
					{
						HandleError(ex2);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "SetupObstacle",
				function = delegate
				{
					try
					{
						MinecartWreckBlueprint minecartWreckBlueprint3 = api.CheckObj<MinecartWreckBlueprint>(lua, 1);
						DestructibleProp obstacle = api.CheckObj<DestructibleProp>(lua, 2);
						minecartWreckBlueprint3.SetupObstacle(obstacle);
					}
					catch (Exception ex3)
					{
						HandleError(ex3);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "create",
				function = delegate
				{
					try
					{
						int index;
						// The stored object is a MinecartWreckBlueprint, distinct from the
						// MinecartBlueprint builder above even though both tables have identical
						// layouts.
						api.CheckMeta(lua, 1, out index).SetObj(index, new MinecartWreckBlueprint());
					}
					catch (Exception ex4)
					{
						HandleError(ex4);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "__close",
				function = closeFunc
			},
			new LuaRegister
			{
				name = "__gc",
				function = gcFunc
			},
			new LuaRegister
			{
				name = "free",
				function = closeFunc
			},
			default(LuaRegister)
		};
		// After this assignment the reserve closure built earlier in this method sees a non-null
		// metaObj.
		metaObj = api.AddGenType(typeof(MinecartWreckBlueprint), metaName, library, 0);
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

	private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_OfficeChairBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		LuaRegister[] library = new LuaRegister[10]
		{
			new LuaRegister
			{
				name = "reserve",
				function = CreateReserve(() => metaObj)
			},
			new LuaRegister
			{
				name = "isType",
				function = this.CreateIsType<OfficeChairBlueprint>()
			},
			new LuaRegister
			{
				name = "Setup",
				function = delegate
				{
					try
					{
						OfficeChairBlueprint officeChairBlueprint = api.CheckObj<OfficeChairBlueprint>(lua, 1);
						DestructibleProp destructibleProp = api.CheckObj<DestructibleProp>(lua, 2);
						// Index 3 is read before index 4, and both reads finish before Setup runs,
						// so Setup receives complete values.
						Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
						Vector2 size = *(Vector2*)api.CheckVal(lua, 4);
						officeChairBlueprint.Setup(destructibleProp, position, size);
					}
					catch (Exception ex)
					{
						HandleError(ex);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "OnDestroy",
				function = delegate
				{
					try
					{
						OfficeChairBlueprint officeChairBlueprint2 = api.CheckObj<OfficeChairBlueprint>(lua, 1);
						DestructibleProp destructibleProp2 = api.CheckObj<DestructibleProp>(lua, 2);
						// With colon syntax the OfficeChairBlueprint receiver fills index 1
						// automatically, and the script passes only the prop.
						officeChairBlueprint2.OnDestroy(destructibleProp2);
					}
					catch (Exception ex2)
					{
						HandleError(ex2);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "SetupObstacle",
				function = delegate
				{
					try
					{
						OfficeChairBlueprint officeChairBlueprint3 = api.CheckObj<OfficeChairBlueprint>(lua, 1);
						DestructibleProp obstacle = api.CheckObj<DestructibleProp>(lua, 2);
						officeChairBlueprint3.SetupObstacle(obstacle);
					}
					catch (Exception ex3)
					{
						HandleError(ex3);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "create",
				function = delegate
				{
					try
					{
						int index;
						// CheckMeta's out parameter decides where SetObj places the new
						// OfficeChairBlueprint; nothing is pushed back as a return value.
						api.CheckMeta(lua, 1, out index).SetObj(index, new OfficeChairBlueprint());
					}
					catch (Exception ex4)
					{
						HandleError(ex4);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "__close",
				function = closeFunc
			},
			new LuaRegister
			{
				name = "__gc",
				function = gcFunc
			},
			new LuaRegister
			{
				name = "free",
				function = closeFunc
			},
			default(LuaRegister)
		};
		metaObj = api.AddGenType(typeof(OfficeChairBlueprint), metaName, library, 0);
		// The global is set under shortName only after the table is registered, following the same
		// order as every other builder.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

	private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_OfficeDeskBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		LuaRegister[] library = new LuaRegister[10]
		{
			new LuaRegister
			{
				name = "reserve",
				function = CreateReserve(() => metaObj)
			},
			new LuaRegister
			{
				name = "isType",
				function = this.CreateIsType<OfficeDeskBlueprint>()
			},
			new LuaRegister
			{
				name = "Setup",
				function = delegate
				{
					try
					{
						OfficeDeskBlueprint officeDeskBlueprint = api.CheckObj<OfficeDeskBlueprint>(lua, 1);
						DestructibleProp destructibleProp = api.CheckObj<DestructibleProp>(lua, 2);
						// Size comes from index 4 by the same pointer copy as position; a missing
						// or wrongly typed slot makes CheckVal fail inside the try block.
						Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
						Vector2 size = *(Vector2*)api.CheckVal(lua, 4);
						officeDeskBlueprint.Setup(destructibleProp, position, size);
					}
					catch (Exception ex)
					{
						HandleError(ex);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "OnDestroy",
				function = delegate
				{
					try
					{
						OfficeDeskBlueprint officeDeskBlueprint2 = api.CheckObj<OfficeDeskBlueprint>(lua, 1);
						DestructibleProp destructibleProp2 = api.CheckObj<DestructibleProp>(lua, 2);
						// OfficeDeskBlueprint.OnDestroy gets the checked prop, and any exception
						// it throws is passed to HandleError.
						officeDeskBlueprint2.OnDestroy(destructibleProp2);
					}
					catch (Exception ex2)
					{
						HandleError(ex2);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "SetupObstacle",
				function = delegate
				{
					try
					{
						OfficeDeskBlueprint officeDeskBlueprint3 = api.CheckObj<OfficeDeskBlueprint>(lua, 1);
						DestructibleProp obstacle = api.CheckObj<DestructibleProp>(lua, 2);
						officeDeskBlueprint3.SetupObstacle(obstacle);
					}
					catch (Exception ex3)
					{
						HandleError(ex3);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "create",
				function = delegate
				{
					try
					{
						int index;
						// Every create wrapper in this class builds its object with the
						// parameterless constructor and leaves prop setup to later calls.
						api.CheckMeta(lua, 1, out index).SetObj(index, new OfficeDeskBlueprint());
					}
					catch (Exception ex4)
					{
						HandleError(ex4);
					}
					return 0;
				}
			},
			new LuaRegister
			{
				name = "__close",
				function = closeFunc
			},
			new LuaRegister
			{
				name = "__gc",
				function = gcFunc
			},
			new LuaRegister
			{
				name = "free",
				function = closeFunc
			},
			default(LuaRegister)
		};
		// The last builder registers OfficeDeskBlueprint with the same nine functions and
		// terminator as the others.
		metaObj = api.AddGenType(typeof(OfficeDeskBlueprint), metaName, library, 0);
		metaObj.SetGlobal(shortName);
		// Returning the metatable mirrors the other six builders, so callers can treat every
		// builder the same way.
		return metaObj;
	}
}
