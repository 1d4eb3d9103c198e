/*
 * Builds Lua metatables that expose gameplay classes, a value struct and two enums to scripts,
 * with one builder method per type. Each builder hands api.AddGenType a C# type, a metatable name
 * and a name-to-callback table, then publishes the result as a global under shortName. Script
 * calls arrive as KeraLua callbacks that read their arguments by stack position, with position 1
 * holding the target instance or metatable, and forward them to the C# member of the same name.
 * Class instances cross through CheckObj and SetObj, while Vector2, AABB, HoldResult and
 * SpriteSkinConfig cross as raw memory through CheckVal, SetVal and GetVal pointers. Enums cross
 * as plain integers. Every callback catches its own exceptions and passes them to HandleError, so
 * no exception leaves a callback.
 */
using System;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		/// <summary>
		/// Registers VerletUserData with a parameterless create, read and write access to index and
		/// parent, and the shared close, gc and free hooks.
		/// </summary>
		Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletObject_VerletUserData(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		// Declared as null first because the reserve lambda reads metaObj, and C# rejects a lambda
		// that reads a local inside that local's own initializer; the lambda captures the
		// variable, so when a script later calls reserve it sees the meta that AddGenType
		// returned.
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		// The table ends with a default LuaRegister whose name is null, following the luaL_Reg
		// convention of a null-named final entry, so new entries belong above it.
		metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.VerletObject.VerletUserData), metaName, new KeraLua.LuaRegister[] {
			new KeraLua.LuaRegister() { name = "reserve", function = this.CreateReserve(() => metaObj) },
			new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.VerletObject.VerletUserData>() },
			new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					int index;
					// Position 1 is the metatable, not an instance: CheckMeta reports through
					// index the slot the new object goes into, and SetObj stores it there, so
					// nothing is pushed and the callback returns 0.
					api.CheckMeta(this.lua, 1, out index).SetObj(index, new Monster.Gameplay.Objects.VerletObject.VerletUserData());
				}
				catch (Exception e)
				{
					// HandleError receives failures from the argument checks and from the member
					// access alike, and the callback still returns its fixed result count
					// afterwards.
					this.HandleError(e);
				}
		
				return 0;
			} )},
			new KeraLua.LuaRegister() { name = "set_index", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// Lua integers are 64-bit, and the (int) cast keeps only the low 32 bits in
					// the default unchecked context, so 4294967297 arrives as 1.
					api.CheckObj<Monster.Gameplay.Objects.VerletObject.VerletUserData>(this.lua, 1).index = (int)this.lua.CheckInteger(2);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )},
			new KeraLua.LuaRegister() { name = "get_index", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					Monster.Gameplay.Objects.VerletObject.VerletUserData obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject.VerletUserData>(this.lua, 1);
					// The index is pushed as the single result.
					this.lua.PushInteger(obj.index);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 1;
			} )},
			new KeraLua.LuaRegister() { name = "set_parent", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// The receiver at position 1 is checked first and the new parent, which must
					// be a VerletObject, second; if either check throws, the assignment never
					// happens and the old parent stays.
					api.CheckObj<Monster.Gameplay.Objects.VerletObject.VerletUserData>(this.lua, 1).parent = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(this.lua, 2);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )},
			new KeraLua.LuaRegister() { name = "get_parent", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					Monster.Gameplay.Objects.VerletObject.VerletUserData obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject.VerletUserData>(this.lua, 1);
					// The parent is not pushed but written into the slot at position 2, so the
					// script passes a destination value and the call returns no results.
					api.SetObj(this.lua, 2, obj.parent);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )},
			new KeraLua.LuaRegister() { name = "__close", function = this.closeFunc },
			new KeraLua.LuaRegister() { name = "__gc", function = this.gcFunc },
		 new KeraLua.LuaRegister() { name = "free", function = this.closeFunc },
			new KeraLua.LuaRegister()
		}, 0);
		// SetGlobal makes the finished meta reachable from scripts under shortName, and the same
		// meta is returned to the C# caller.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

		/// <summary>
		/// Gives BurnableVerletUserData its own copy of the index and parent accessors plus the
		/// _Hurtable_ members and lastBurnedBy, so any change to the shared accessors has to be
		/// made in both builders. The method is unsafe because Vector2 arguments are read through
		/// pointers.
		/// </summary>
		unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletObject_BurnableVerletUserData(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData), metaName, new KeraLua.LuaRegister[] {
			new KeraLua.LuaRegister() { name = "reserve", function = this.CreateReserve(() => metaObj) },
			new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>() },
			new KeraLua.LuaRegister() { name = "_Hurtable_ForceVulnerability", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				// Position 1 must be a BurnableVerletUserData; a plain VerletUserData fails
				// CheckObj for this type.
				api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1)._Hurtable_ForceVulnerability();
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "_Hurtable_Hurt", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1);
				// HurtType arrives as an integer and the enum cast does no range check, so a
				// number that matches no HurtType member still reaches _Hurtable_Hurt as that raw
				// value.
				Monster.Engine.HurtType _type = (Monster.Engine.HurtType)(int)this.lua.CheckInteger(2);
				Monster.Engine.GameObject hitter = api.CheckObj<Monster.Engine.GameObject>(this.lua, 3);
				// CheckNumber yields a double, and narrowing to float rounds it, so for example
				// 0.1 arrives as about 0.100000001.
				float damage = (float)this.lua.CheckNumber(4);
				// CheckVal returns a pointer to the Vector2 held in Lua memory, and the
				// dereference copies it, so _Hurtable_Hurt gets a snapshot and cannot change the
				// script's value.
				Microsoft.Xna.Framework.Vector2 normal = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 5);
				Microsoft.Xna.Framework.Vector2 point = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 6);
				Monster.Physics.Bodies.Body bodyOrigin = api.CheckObj<Monster.Physics.Bodies.Body>(this.lua, 7);
				// All seven positions are checked in order before this call, so a bad argument at
				// any position stops the hurt from being applied at all.
				obj._Hurtable_Hurt(_type, hitter, damage, normal, point, bodyOrigin);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "_Hurtable_AbsorbsDamage", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1);
					Monster.Engine.HurtType _type = (Monster.Engine.HurtType)(int)this.lua.CheckInteger(2);
					Monster.Physics.Bodies.Body bodyOrigin = api.CheckObj<Monster.Physics.Bodies.Body>(this.lua, 3);
					// This version always pushes a plain boolean, while the Corpse.Part version of
					// the same function can push nil.
					bool RESULT = obj._Hurtable_AbsorbsDamage(_type, bodyOrigin);
					this.lua.PushBoolean(RESULT);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 1;
			} )},
			new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				int index;
				// Same create protocol as VerletUserData: the metatable at position 1 selects the
				// slot and the new instance is stored there.
				api.CheckMeta(this.lua, 1, out index).SetObj(index, new Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData());
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "get__Hurtable_IsStunned", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1);
				// Read-only: no setter is registered for _Hurtable_IsStunned or _Hurtable_IsDead.
				this.lua.PushBoolean(obj._Hurtable_IsStunned);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__Hurtable_IsDead", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1);
				this.lua.PushBoolean(obj._Hurtable_IsDead);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "set_index", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// Same 64-bit to 32-bit narrowing as in the VerletUserData setter.
					api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1).index = (int)this.lua.CheckInteger(2);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )},
			new KeraLua.LuaRegister() { name = "get_index", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1);
					this.lua.PushInteger(obj.index);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 1;
			} )},
			new KeraLua.LuaRegister() { name = "set_parent", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// The parent is typed as VerletObject, the same as for VerletUserData.
					api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1).parent = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(this.lua, 2);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )},
			new KeraLua.LuaRegister() { name = "get_parent", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1);
					api.SetObj(this.lua, 2, obj.parent);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )},
			new KeraLua.LuaRegister() { name = "set_lastBurnedBy", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// lastBurnedBy takes a Handle object from position 2, checked like any other
					// class instance before the field is written.
					api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1).lastBurnedBy = api.CheckObj<Monster.Engine.Handle>(this.lua, 2);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )},
			new KeraLua.LuaRegister() { name = "get_lastBurnedBy", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject.BurnableVerletUserData>(this.lua, 1);
					// Like get_parent, this writes into the slot at position 2 and returns no
					// results.
					api.SetObj(this.lua, 2, obj.lastBurnedBy);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )},
			new KeraLua.LuaRegister() { name = "__close", function = this.closeFunc },
			new KeraLua.LuaRegister() { name = "__gc", function = this.gcFunc },
		 new KeraLua.LuaRegister() { name = "free", function = this.closeFunc },
			new KeraLua.LuaRegister()
		}, 0);
		// Published under its own shortName, independent of the VerletUserData global.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

		/// <summary>
		/// Exposes Corpse.Part's prefixed members for following, hurting, impaling, holding, bomb
		/// targeting and material, along with MakePlatformTransparent and read-only parentCorpse
		/// and mainBody; the table has no set_ entries.
		/// </summary>
		unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Corpse_Part(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.Corpse.Part), metaName, new KeraLua.LuaRegister[] {
			new KeraLua.LuaRegister() { name = "reserve", function = this.CreateReserve(() => metaObj) },
			new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.Corpse.Part>() },
			new KeraLua.LuaRegister() { name = "_Followable_JammerPosition", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				Microsoft.Xna.Framework.Vector2 RESULT = obj._Followable_JammerPosition();
				// SetVal is given the size of a Vector2 and a writer that copies RESULT through
				// the raw pointer it receives; the new value is the one result, hence the return
				// of 1.
				api.SetVal(this.lua, sizeof(Microsoft.Xna.Framework.Vector2), x => *(Microsoft.Xna.Framework.Vector2*)x = RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "_Followable_Position", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				Microsoft.Xna.Framework.Vector2 RESULT = obj._Followable_Position();
				api.SetVal(this.lua, sizeof(Microsoft.Xna.Framework.Vector2), x => *(Microsoft.Xna.Framework.Vector2*)x = RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "_Hurtable_AbsorbsDamage", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				Monster.Engine.HurtType _type = (Monster.Engine.HurtType)(int)this.lua.CheckInteger(2);
				Monster.Physics.Bodies.Body bodyOrigin = api.CheckObj<Monster.Physics.Bodies.Body>(this.lua, 3);
				// A nullable result is possible here, unlike in BurnableVerletUserData's version
				// of this function.
				System.Nullable<bool> RESULT = obj._Hurtable_AbsorbsDamage(_type, bodyOrigin);
				// Null becomes nil and a value becomes a boolean, so scripts see three outcomes; a
				// truth test alone treats nil the same as false.
				if (RESULT == null) this.lua.PushNil(); else this.lua.PushBoolean((bool)RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "_Impaleable_GetClosestPart", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				FarseerPhysics.Dynamics.Joints.Joint hitPart = api.CheckObj<FarseerPhysics.Dynamics.Joints.Joint>(this.lua, 2);
				Microsoft.Xna.Framework.Vector2 normal = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 3);
				Monster.Engine.AbstractPhysics.Fixture rayFixture = api.CheckObj<Monster.Engine.AbstractPhysics.Fixture>(this.lua, 4);
				// The returned Impaleable may be any implementing object, not necessarily a Part.
				Monster.Engine.Impaleable RESULT = obj._Impaleable_GetClosestPart(hitPart, normal, rayFixture);
				// SetObj without a position pushes the result as a new value, unlike the get_
				// accessors below, which fill position 2.
				api.SetObj(this.lua, RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "_Impaleable_GetImpalementNormal", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				Monster.Engine.AbstractPhysics.Fixture fixture = api.CheckObj<Monster.Engine.AbstractPhysics.Fixture>(this.lua, 2);
				Microsoft.Xna.Framework.Vector2 RESULT = obj._Impaleable_GetImpalementNormal(fixture);
				// Returned by value through SetVal in the same way as _Followable_Position.
				api.SetVal(this.lua, sizeof(Microsoft.Xna.Framework.Vector2), x => *(Microsoft.Xna.Framework.Vector2*)x = RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "_Impaleable_GetImpalementPosition", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				Monster.Engine.AbstractPhysics.Fixture fixture = api.CheckObj<Monster.Engine.AbstractPhysics.Fixture>(this.lua, 2);
				Microsoft.Xna.Framework.Vector2 RESULT = obj._Impaleable_GetImpalementPosition(fixture);
				api.SetVal(this.lua, sizeof(Microsoft.Xna.Framework.Vector2), x => *(Microsoft.Xna.Framework.Vector2*)x = RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "_Holdable_Hold", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				// ToBoolean does not check its argument, so Lua truth rules apply: nil, false or a
				// missing argument mean false, and any other value, including 0, means true.
				bool hold = this.lua.ToBoolean(2);
				Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 3);
				Monster.Engine.IWalkableEnvironment environment = api.CheckObj<Monster.Engine.IWalkableEnvironment>(this.lua, 4);
				// Position 5 must hold a LuaFunctionRef object, which the Action below captures.
				Monster.Engine.LuaBridge.LuaFunctionRef __callback_1 = api.CheckObj<Monster.Engine.LuaBridge.LuaFunctionRef>(this.lua, 5);
				
				
				
				// Adapts the Lua callback to the Action<HoldResult> that _Holdable_Hold expects:
				// each invocation copies the HoldResult into a new Lua value through SetVal and
				// calls the referenced function with it, and the closure keeps __callback_1
				// reachable for as long as the Action is held.
				System.Action<Monster.Engine.HoldResult> dummyCallFunc1 = (result) =>
				{
					__callback_1.Call(x => api.SetVal(x, sizeof(Monster.Engine.HoldResult), y => *(Monster.Engine.HoldResult*)y = result));
				};
				Monster.Engine.Handle handle = obj._Holdable_Hold(hold, position, environment, dummyCallFunc1);
				// The returned Handle is pushed as an object and is the function's one result.
				api.SetObj(this.lua, handle);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "_Hurtable_ForceVulnerability", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				// Takes no arguments beyond the receiver and returns nothing to Lua.
				api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1)._Hurtable_ForceVulnerability();
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "_Hurtable_Hurt", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// Same argument layout as BurnableVerletUserData's _Hurtable_Hurt: receiver,
					// HurtType integer, hitter, damage, normal, point and body origin at positions
					// 1 to 7.
					Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
					Monster.Engine.HurtType _type = (Monster.Engine.HurtType)(int)this.lua.CheckInteger(2);
					Monster.Engine.GameObject hitter = api.CheckObj<Monster.Engine.GameObject>(this.lua, 3);
					float damage = (float)this.lua.CheckNumber(4);
					Microsoft.Xna.Framework.Vector2 normal = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 5);
					Microsoft.Xna.Framework.Vector2 point = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 6);
					Monster.Physics.Bodies.Body bodyOrigin = api.CheckObj<Monster.Physics.Bodies.Body>(this.lua, 7);
					obj._Hurtable_Hurt(_type, hitter, damage, normal, point, bodyOrigin);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "MakePlatformTransparent", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// Registered by its own name without an interface prefix, and called with no
					// arguments.
					api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1).MakePlatformTransparent();
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "_BombTarget_GetNewPart", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				Monster.Engine.AbstractPhysics.Fixture nfix = api.CheckObj<Monster.Engine.AbstractPhysics.Fixture>(this.lua, 2);
				Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 3);
				Monster.Engine.AbstractPhysics.Fixture RESULT = obj._BombTarget_GetNewPart(nfix, position);
				// The returned Fixture is pushed as a new object.
				api.SetObj(this.lua, RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "_BombTarget_ReceiveFullBlast", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				// Both bomb notifications take only the receiver and return no results.
				api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1)._BombTarget_ReceiveFullBlast();
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "_BombTarget_StickToBomb", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1)._BombTarget_StickToBomb();
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				int index;
				// Same create protocol as the other class-backed types, using Part's parameterless
				// constructor.
				api.CheckMeta(this.lua, 1, out index).SetObj(index, new Monster.Gameplay.Objects.Corpse.Part());
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "get__Material_GetMaterial", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				// The material enum is pushed as its integer value, so scripts compare it with
				// numbers, not names.
				this.lua.PushInteger((int)obj._Material_GetMaterial);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__Holdable_DisablesCloak", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				// Pushed as a boolean result, as are the other flag getters below.
				this.lua.PushBoolean(obj._Holdable_DisablesCloak);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__Hurtable_IsStunned", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				this.lua.PushBoolean(obj._Hurtable_IsStunned);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__Hurtable_IsDead", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				this.lua.PushBoolean(obj._Hurtable_IsDead);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__Impaleable_UsesTheWholeArmor", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				this.lua.PushBoolean(obj._Impaleable_UsesTheWholeArmor);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__Followable_AABB", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				FarseerPhysics.Collision.AABB RESULT = obj._Followable_AABB;
				// AABB is copied out by value in the same way as Vector2, and sizeof makes the
				// writer fill exactly one AABB.
				api.SetVal(this.lua, sizeof(FarseerPhysics.Collision.AABB), x => *(FarseerPhysics.Collision.AABB*)x = RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__Followable_ChamberPosition", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				Microsoft.Xna.Framework.Vector2 RESULT = obj._Followable_ChamberPosition;
				// Copied out by value, so later changes on the C# side do not show in the Lua
				// copy.
				api.SetVal(this.lua, sizeof(Microsoft.Xna.Framework.Vector2), x => *(Microsoft.Xna.Framework.Vector2*)x = RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__Followable_Velocity", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				Microsoft.Xna.Framework.Vector2 RESULT = obj._Followable_Velocity;
				api.SetVal(this.lua, sizeof(Microsoft.Xna.Framework.Vector2), x => *(Microsoft.Xna.Framework.Vector2*)x = RESULT);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__BombTarget_BlastShield", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				this.lua.PushBoolean(obj._BombTarget_BlastShield);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__BombTarget_IsTeleporting", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				this.lua.PushBoolean(obj._BombTarget_IsTeleporting);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 1;
		} )},
			new KeraLua.LuaRegister() { name = "get__BombTarget_TargetObject", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				// Unlike the neighbouring getters, this one writes into position 2 and returns 0,
				// so the script must pass a destination.
				api.SetObj(this.lua, 2, obj._BombTarget_TargetObject);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "get_parentCorpse", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				// Writes the owning corpse into position 2 rather than pushing it.
				api.SetObj(this.lua, 2, obj.parentCorpse);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "get_mainBody", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				Monster.Gameplay.Objects.Corpse.Part obj = api.CheckObj<Monster.Gameplay.Objects.Corpse.Part>(this.lua, 1);
				// Same fill-position-2 pattern for the main body.
				api.SetObj(this.lua, 2, obj.mainBody);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "__close", function = this.closeFunc },
			new KeraLua.LuaRegister() { name = "__gc", function = this.gcFunc },
		 new KeraLua.LuaRegister() { name = "free", function = this.closeFunc },
			new KeraLua.LuaRegister()
		}, 0);
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

		/// <summary>
		/// SpriteSkinConfig is a struct handled through pointers: each callback gets the address of
		/// the value stored on the Lua side from CheckVal or GetVal, which is why the method is
		/// unsafe.
		/// </summary>
		unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanAnimationClass_SpriteSkinConfig(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig), metaName, new KeraLua.LuaRegister[] {
			new KeraLua.LuaRegister() { name = "reserve", function = this.CreateReserve(() => metaObj) },
			new KeraLua.LuaRegister() { name = "SetSkin", function = new KeraLua.LuaFunction((state) =>
		{
			try
			{
				// self points at the value held in Lua memory, and calling SetSkin through *self
				// runs it on that storage, so the change persists in the script's value rather
				// than in a temporary copy.
				Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig* self = (Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig*)api.CheckVal(this.lua, 1);
				int skin = (int)this.lua.CheckInteger(2);
				// Lenient like every ToBoolean read: a missing third argument means no flip.
				bool hflip = this.lua.ToBoolean(3);
				(*self).SetSkin(skin, hflip);
			}
			catch (Exception e)
			{
				this.HandleError(e);
			}

			return 0;
		} )},
			new KeraLua.LuaRegister() { name = "GetSkin", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig* self = (Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig*)api.CheckVal(this.lua, 1);
					bool hflip = this.lua.ToBoolean(2);
					// GetSkin runs on the stored value, and the int result is pushed as a Lua
					// integer.
					int RESULT = (*self).GetSkin(hflip);
					this.lua.PushInteger(RESULT);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					int index;
					// CheckMeta returns the meta and the slot index, and GetVal on that meta
					// yields the memory for that slot.
					Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(this.lua, 1, out index);
					// The struct is built from this integer skin and written straight into that
					// memory, replacing whatever value was there.
					int skin = (int)this.lua.CheckInteger(2);
					*(Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig*)meta.GetVal(index) = (new Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig(skin));
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "__close", function = this.closeFunc },
			new KeraLua.LuaRegister() { name = "__gc", function = this.gcFunc },
		 new KeraLua.LuaRegister() { name = "free", function = this.closeFunc },
			new KeraLua.LuaRegister()
		}, 8);
		// Published like the class-backed metas even though values live in raw memory.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

		/// <summary>
		/// Mirrors the PartsConfigMode enum as three read-only getters that push 0, 1 and 2; these
		/// are constants, not read from the enum, so they match only while the C# members keep
		/// those values.
		/// </summary>
		Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanAnimationClass_PartsConfigMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.HumanAnimationClass.PartsConfigMode), metaName, new KeraLua.LuaRegister[] {
			new KeraLua.LuaRegister() { name = "reserve", function = this.CreateReserve(() => metaObj) },
			new KeraLua.LuaRegister() { name = "get_NORMAL", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// NORMAL is 0, the value that PartsConfig's create casts back to a mode.
					this.lua.PushInteger(0);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_ARMED", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					this.lua.PushInteger(1);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_RAGDOLL", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					this.lua.PushInteger(2);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "__close", function = this.closeFunc },
			new KeraLua.LuaRegister() { name = "__gc", function = this.gcFunc },
		 new KeraLua.LuaRegister() { name = "free", function = this.closeFunc },
			new KeraLua.LuaRegister()
		}, 4);
		// Scripts reach the mode values through this global.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

		/// <summary>
		/// Registers PartsConfig with a create that takes a mode and a string array, plus read-only
		/// access to its offset, mode, five SpriteSkinConfig parts and the REVERSED constant.
		/// </summary>
		unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HumanAnimationClass_PartsConfig(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig), metaName, new KeraLua.LuaRegister[] {
			new KeraLua.LuaRegister() { name = "reserve", function = this.CreateReserve(() => metaObj) },
			new KeraLua.LuaRegister() { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig>() },
			new KeraLua.LuaRegister() { name = "create", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					int index;
					Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(this.lua, 1, out index);
					// The mode integer is cast without a range check; the NORMAL, ARMED and
					// RAGDOLL getters supply 0, 1 and 2.
					Monster.Gameplay.Objects.HumanAnimationClass.PartsConfigMode mode = (Monster.Gameplay.Objects.HumanAnimationClass.PartsConfigMode)(int)this.lua.CheckInteger(2);
					// The string array is taken as an object reference and passed to the
					// constructor as is.
					string[] obj = api.CheckObj<string[]>(this.lua, 3);
					meta.SetObj(index, new Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig(mode, obj));
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_reversedOffset", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig>(this.lua, 1);
					// reversedOffset is pushed as an integer result.
					this.lua.PushInteger(obj.reversedOffset);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_mode", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig>(this.lua, 1);
					// The mode goes back to Lua as its integer value.
					this.lua.PushInteger((int)obj.mode);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_backArm", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// The back arm config is copied over the SpriteSkinConfig value the script
					// passes at position 2; nothing is pushed, so the script must supply an
					// existing SpriteSkinConfig.
					Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig>(this.lua, 1);
					*(Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig*)api.CheckVal(this.lua, 2) = obj.backArm;
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_frontArm", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// Same copy-into-position-2 pattern as get_backArm.
					Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig>(this.lua, 1);
					*(Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig*)api.CheckVal(this.lua, 2) = obj.frontArm;
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_torso", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// Overwrites the caller's SpriteSkinConfig at position 2 with the torso
					// config.
					Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig>(this.lua, 1);
					*(Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig*)api.CheckVal(this.lua, 2) = obj.torso;
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_torsoOnly", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// Overwrites position 2 with the torsoOnly config.
					Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig>(this.lua, 1);
					*(Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig*)api.CheckVal(this.lua, 2) = obj.torsoOnly;
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_legs", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// Overwrites position 2 with the legs config.
					Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig>(this.lua, 1);
					*(Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig*)api.CheckVal(this.lua, 2) = obj.legs;
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_head", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// Overwrites position 2 with the head config.
					Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig obj = api.CheckObj<Monster.Gameplay.Objects.HumanAnimationClass.PartsConfig>(this.lua, 1);
					*(Monster.Gameplay.Objects.HumanAnimationClass.SpriteSkinConfig*)api.CheckVal(this.lua, 2) = obj.head;
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 0;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_REVERSED", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// REVERSED is pushed as a string constant, not as an integer like the enum
					// getters.
					this.lua.PushString("_reversed");
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}

				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "__close", function = this.closeFunc },
			new KeraLua.LuaRegister() { name = "__gc", function = this.gcFunc },
		 new KeraLua.LuaRegister() { name = "free", function = this.closeFunc },
			new KeraLua.LuaRegister()
		}, 0);
		// Made global under shortName like the other builders.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

		/// <summary>
		/// Mirrors MissileTank.AttackMode as three read-only getters that push 0 for NONE, 1 for
		/// OPENING and 2 for DRONES; they are constants, so they must follow any change to the C#
		/// enum.
		/// </summary>
		Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MissileTank_AttackMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		Monster.Engine.LuaApi.LuaMeta metaObj = null;
		metaObj = this.api.AddGenType(typeof(Monster.Gameplay.Objects.MissileTank.AttackMode), metaName, new KeraLua.LuaRegister[] {
			new KeraLua.LuaRegister() { name = "reserve", function = this.CreateReserve(() => metaObj) },
			new KeraLua.LuaRegister() { name = "get_NONE", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					// NONE is 0.
					this.lua.PushInteger(0);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_OPENING", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					this.lua.PushInteger(1);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "get_DRONES", function = new KeraLua.LuaFunction((state) =>
			{
				try
				{
					this.lua.PushInteger(2);
				}
				catch (Exception e)
				{
					this.HandleError(e);
				}
		
				return 1;
			} )
			},
			new KeraLua.LuaRegister() { name = "__close", function = this.closeFunc },
			new KeraLua.LuaRegister() { name = "__gc", function = this.gcFunc },
		 new KeraLua.LuaRegister() { name = "free", function = this.closeFunc },
			new KeraLua.LuaRegister()
		}, 4);
		// Scripts reach the attack mode values through this global.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}

	}
}
