/*
 * Exposes several gameplay component and object types to Lua scripts. Scripts can construct them,
 * call their methods, and read or set a few properties. Each generator builds a table of named
 * native functions. Every function reads its arguments by stack position, with slot 1 as the
 * target instance for instance members. It then calls the C# member and either pushes the result
 * or writes it into a slot the caller supplied. The finished table goes to api.AddGenType together
 * with the C# type and metaName, and the resulting meta is published as a Lua global called
 * shortName. C# overloads get suffixed names such as _0 and _1, because Lua looks functions up by
 * name alone.
 */
using Monster.Engine;
using static Monster.Engine.LuaApi;
using KeraLua;
using Microsoft.Xna.Framework;
using System;

namespace MonsterGenerated.Lua
{
	partial class Bindings
	{
		/// <summary>
		/// Builds the ImpactSound function table, registers it, publishes it under shortName and
		/// returns the meta that the reserve entry later reads.
		/// </summary>
		private unsafe LuaMeta Generate_Monster_Gameplay_Objects_Components_ImpactSound(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			// Stays null while regs is being built, and is only assigned when AddGenType returns.
			LuaMeta metaObj = null;
			
			// A local function lets CreateReserve read metaObj when reserve is called, not when
			// the table is built. Passing metaObj directly would capture the null it still holds
			// at this point.
			LuaMeta lmf() => metaObj;
			
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(lmf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Components.ImpactSound>() },
				new LuaRegister { name = "ChangeImpactSounds", function = new LuaFunction(state => 
				{
					try
					{
						// Slot 1 is the receiver, so obj:ChangeImpactSounds(hard, soft) in Lua
						// fills slots 1 to 3.
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ImpactSound>(lua, 1);
						var sound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
						var softSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 3);
						obj.ChangeImpactSounds(sound, softSound);
					}
					catch (Exception e)
					{
						// Any failure in argument checking or in the call itself is caught here
						// and handed to HandleError instead of leaving the lambda.
						HandleError(e);
					}
					// Nothing is pushed, so Lua is told there are zero results.
					return 0;
				}) },
				new LuaRegister { name = "TryPlayImpact", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ImpactSound>(lua, 1);
						var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
						// CheckVal yields a pointer to the value's storage. Dereferencing it
						// copies the Vector2 struct into the local, so later changes to the
						// Lua-side value do not affect this call.
						var localImpactVelocity = *(Vector2*)api.CheckVal(lua, 3);
						var globalImpactPosition = *(Vector2*)api.CheckVal(lua, 4);
						// This overload takes a position and no volume. TryPlayImpact_0 and
						// TryPlayImpact_1 carry the other two C# overloads under distinct names.
						var varp = obj.TryPlayImpact(body, localImpactVelocity, globalImpactPosition);
						// The bool is the single value pushed, which matches the count of 1
						// returned below.
						lua.PushBoolean(varp);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				}) },
				new LuaRegister { name = "TryPlayImpact_0", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ImpactSound>(lua, 1);
						var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
						var localImpactVelocity = *(Vector2*)api.CheckVal(lua, 3);
						// CheckNumber returns a double, and narrowing it to float can lose
						// precision: 0.1 becomes 0.100000001490116.
						var volumeMultiplier = (float)lua.CheckNumber(4);
						// In this overload the third argument is a volume rather than a position,
						// so slot 4 holds a number instead of a vector.
						var varp = obj.TryPlayImpact(body, localImpactVelocity, volumeMultiplier);
						lua.PushBoolean(varp);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				}) },
				new LuaRegister { name = "TryPlayImpact_1", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ImpactSound>(lua, 1);
						var body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
						var localImpactVelocity = *(Vector2*)api.CheckVal(lua, 3);
						var globalImpactPosition = *(Vector2*)api.CheckVal(lua, 4);
						// Volume moves to slot 5 because slots 3 and 4 both hold vectors in this
						// overload.
						var volumeMultiplier = (float)lua.CheckNumber(5);
						var varp = obj.TryPlayImpact(body, localImpactVelocity, globalImpactPosition, volumeMultiplier);
						lua.PushBoolean(varp);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction(state =>
				{
					try
					{
						// CheckMeta reads slot 1 as a meta plus an index. The new instance is
						// stored through that pair rather than pushed, which is why create returns
						// 0 and the caller finds the object in the place slot 1 describes.
						var metaObjOut = api.CheckMeta(lua, 1, out var index);
						var GameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// This variant takes the hard and soft sounds as SoundDescription objects,
						// while create_0 and create_1 take string identifiers instead.
						var HardComponentSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 3);
						var SoftComponentSound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 4);
						metaObjOut.SetObj(index, new Monster.Gameplay.Objects.Components.ImpactSound(GameSystem, HardComponentSound, SoftComponentSound));
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "create_0", function = new LuaFunction(state =>
				{
					try
					{
						var metaObjOut = api.CheckMeta(lua, 1, out var index);
						var GameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// This variant reads a single identifier; create_1 adds a second one for
						// the soft sound in slot 4.
						var ComponentSoundID = lua.CheckString(3);
						metaObjOut.SetObj(index, new Monster.Gameplay.Objects.Components.ImpactSound(GameSystem, ComponentSoundID));
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "create_1", function = new LuaFunction(state =>
				{
					try
					{
						var metaObjOut = api.CheckMeta(lua, 1, out var index);
						var GameSystem = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						var ComponentSoundID = lua.CheckString(3);
						var SoftComponentSoundID = lua.CheckString(4);
						metaObjOut.SetObj(index, new Monster.Gameplay.Objects.Components.ImpactSound(GameSystem, ComponentSoundID, SoftComponentSoundID));
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "set_weakSoundType", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ImpactSound>(lua, 1);
						// The Lua integer is narrowed to int before the enum cast. In the default
						// unchecked context, out-of-range values wrap, so 4294967297 becomes 1. No
						// check is made that the result is a defined AISoundType member.
						var val = (Monster.Sounds.AISoundType)(int)lua.CheckInteger(2);
						obj.weakSoundType = val;
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_weakSoundType", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ImpactSound>(lua, 1);
						// Applies the setter's casts in reverse, so a value written with
						// set_weakSoundType reads back as the same integer.
						lua.PushInteger((long)(int)obj.weakSoundType);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				}) },
				new LuaRegister { name = "set_strongSoundType", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ImpactSound>(lua, 1);
						// Uses the same int-then-enum conversion as set_weakSoundType.
						var val = (Monster.Sounds.AISoundType)(int)lua.CheckInteger(2);
						obj.strongSoundType = val;
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_strongSoundType", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ImpactSound>(lua, 1);
						lua.PushInteger((long)(int)obj.strongSoundType);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc},
				new LuaRegister { name = "free", function = closeFunc},
				new LuaRegister()
			};

			// The table ends with __close, __gc, free and an empty LuaRegister. The empty entry
			// marks the end of the list, and free shares closeFunc so a script can release an
			// object before collection. From here on lmf returns this meta instead of null.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Components.ImpactSound), metaName, regs);

			// Publishing under shortName is what lets scripts reach create, reserve and isType by
			// that global name.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Builds the ItemDrop table; it follows the same registration sequence as the ImpactSound
		/// generator.
		/// </summary>
		private unsafe LuaMeta Generate_Monster_Gameplay_Objects_Components_ItemDrop(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			LuaMeta lmf() => metaObj;
			
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(lmf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Components.ItemDrop>() },
				new LuaRegister { name = "Initialize", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ItemDrop>(lua, 1);
						var GameSystemInstance = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// The Initialize result is not pushed. api.SetObj writes it into slot 3,
						// so the Lua caller supplies the destination as a third argument and gets
						// zero results back.
						var varp = obj.Initialize(GameSystemInstance);
						api.SetObj(lua, 3, varp);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ItemDrop>(lua, 1);
						var GameSystemInstance = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// Unlike Initialize, this call gives nothing back, so no destination slot
						// is read.
						obj.InitializeForLoad(GameSystemInstance);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "StoreItem", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ItemDrop>(lua, 1);
						var GameObjectInstance = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
						obj.StoreItem(GameObjectInstance);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "Drop", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.ItemDrop>(lua, 1);
						// The Vector2 is copied out of slot 2 before Drop runs, just like the
						// vector arguments in the ImpactSound bindings.
						var position = *(Vector2*)api.CheckVal(lua, 2);
						obj.Drop(position);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction(state =>
				{
					try
					{
						var metaObjOut = api.CheckMeta(lua, 1, out var index);
						// The instance is built with no arguments; the GameSystem reaches it later
						// through Initialize or InitializeForLoad.
						metaObjOut.SetObj(index, new Monster.Gameplay.Objects.Components.ItemDrop());
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc},
				new LuaRegister { name = "free", function = closeFunc},
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Components.ItemDrop), metaName, regs);

			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Builds the Shield table, including an Active property exposed through a getter and
		/// setter pair.
		/// </summary>
		private unsafe LuaMeta Generate_Monster_Gameplay_Objects_Components_Shield(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			LuaMeta lmf() => metaObj;
			
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(lmf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Components.Shield>() },
				new LuaRegister { name = "Initialize", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.Shield>(lua, 1);
						var GameSystemInstance = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						var GameObjectInstance = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
						var localVelocity = *(Vector2*)api.CheckVal(lua, 4);
						var localPosition = *(Vector2*)api.CheckVal(lua, 5);
						var shieldLength = (float)lua.CheckNumber(6);
						// Lua integers are signed 64-bit, and the cast through ulong keeps the bit
						// pattern intact: -1 becomes 0xFFFFFFFFFFFFFFFF before the enum cast.
						var collisionMask = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(7);
						var varp = obj.Initialize(GameSystemInstance, GameObjectInstance, localVelocity, localPosition, shieldLength, collisionMask);
						// The result goes to slot 8, after the six inputs, using the same
						// destination-slot pattern as ItemDrop.Initialize.
						api.SetObj(lua, 8, varp);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.Shield>(lua, 1);
						var GameSystemInstance = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						obj.InitializeForLoad(GameSystemInstance);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "Move", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.Shield>(lua, 1);
						var velocity = *(Vector2*)api.CheckVal(lua, 2);
						var position = *(Vector2*)api.CheckVal(lua, 3);
						// Move takes velocity then position, while Teleport below takes position
						// then velocity, so Lua callers must match each order.
						obj.Move(velocity, position);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "Teleport", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.Shield>(lua, 1);
						var position = *(Vector2*)api.CheckVal(lua, 2);
						var velocity = *(Vector2*)api.CheckVal(lua, 3);
						// Arguments arrive as position then velocity, the reverse of Move.
						obj.Teleport(position, velocity);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "Draw", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.Shield>(lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						// Drawing happens through the BatchManager passed from Lua in slot 2.
						obj.Draw(batch);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "create", function = new LuaFunction(state =>
				{
					try
					{
						var metaObjOut = api.CheckMeta(lua, 1, out var index);
						metaObjOut.SetObj(index, new Monster.Gameplay.Objects.Components.Shield());
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "set_Active", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.Shield>(lua, 1);
						// ToBoolean follows Lua truthiness: nil and false give false, and any
						// other value, including 0, gives true. A missing argument reads as nil
						// and therefore deactivates the shield.
						var val = lua.ToBoolean(2);
						obj.Active = val;
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},
				new LuaRegister { name = "get_Active", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.Components.Shield>(lua, 1);
						// Returns the flag as a Lua boolean, the single result counted below.
						lua.PushBoolean(obj.Active);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc},
				new LuaRegister { name = "free", function = closeFunc},
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Components.Shield), metaName, regs);

			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Builds the Checkpoint table, which mixes instance methods with the static Save.
		/// </summary>
		private unsafe LuaMeta Generate_Monster_Gameplay_Objects_BaseObjects_Checkpoint(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			LuaMeta lmf() => metaObj;
			
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(lmf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.BaseObjects.Checkpoint>() },
				new LuaRegister { name = "ContinueFromMe", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Checkpoint>(lua, 1);
						// Instance call with no extra arguments; only the receiver in slot 1 is
						// read.
						obj.ContinueFromMe();
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "StartFromMe", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Checkpoint>(lua, 1);
						obj.StartFromMe();
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "Save", function = new LuaFunction(state => 
				{
					try
					{
						// Save is static, so there is no receiver in slot 1 and the GameSystem is
						// the first argument.
						var GameSystemInstance = api.CheckObj<Monster.Engine.GameSystem>(lua, 1);
						var fullSave = lua.ToBoolean(2);
						// fullSave also uses Lua truthiness, so passing nothing selects false.
						var varp = Monster.Gameplay.Objects.BaseObjects.Checkpoint.Save(GameSystemInstance, fullSave);
						lua.PushBoolean(varp);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				}) },
				new LuaRegister { name = "get_SpawnPosition", function = new LuaFunction(state => 
				{
					try
					{
						// The getter writes into the Vector2 storage the caller passes in slot 2
						// instead of pushing a new value. It therefore returns 0, and the caller
						// reads the position from its own argument afterwards.
						var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Checkpoint>(lua, 1);
						*(Vector2*)api.CheckVal(lua, 2) = obj.SpawnPosition;
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc},
				new LuaRegister { name = "free", function = closeFunc},
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.BaseObjects.Checkpoint), metaName, regs);

			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Not marked unsafe because no vector pointers are used. Only the common entries are
		/// registered, so scripts can create handles, test types and release Pushblock objects, but
		/// call none of its own members.
		/// </summary>
		private LuaMeta Generate_Monster_Gameplay_Objects_BaseObjects_Pushblock(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			LuaMeta lmf() => metaObj;
			
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(lmf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.BaseObjects.Pushblock>() },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc},
				new LuaRegister { name = "free", function = closeFunc},
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.BaseObjects.Pushblock), metaName, regs);

			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Builds the PuzzleItem table. Every method except the receiver takes the owning monster
		/// as an explicit argument.
		/// </summary>
		private unsafe LuaMeta Generate_Monster_Gameplay_Objects_BaseObjects_PuzzleItem(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			LuaMeta lmf() => metaObj;
			
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(lmf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.BaseObjects.PuzzleItem>() },
				new LuaRegister { name = "BeEaten", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PuzzleItem>(lua, 1);
						// The monster comes from slot 2 and is passed straight to BeEaten.
						var Monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
						obj.BeEaten(Monster);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "BeThrownUp", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PuzzleItem>(lua, 1);
						var Monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
						// Launch velocity and position are copied from slots 3 and 4 in that
						// order.
						var launchVelocity = *(Vector2*)api.CheckVal(lua, 3);
						var launchPosition = *(Vector2*)api.CheckVal(lua, 4);
						obj.BeThrownUp(Monster, launchVelocity, launchPosition);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "UpdateInMonster", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PuzzleItem>(lua, 1);
						var Monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
						// Takes the same receiver and monster pair as BeEaten.
						obj.UpdateInMonster(Monster);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "DrawInMonster", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PuzzleItem>(lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						// In DrawInMonster the batch comes before the monster, so the monster sits
						// in slot 3 here rather than slot 2.
						var Monster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 3);
						obj.DrawInMonster(batch, Monster);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "get_IsDevourable", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PuzzleItem>(lua, 1);
						// Only a getter is registered, so IsDevourable cannot be set from Lua.
						lua.PushBoolean(obj.IsDevourable);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc},
				new LuaRegister { name = "free", function = closeFunc},
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.BaseObjects.PuzzleItem), metaName, regs);

			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		
		/// <summary>
		/// Builds the VehiclePassengerCountChange table. Invoke is its only member beyond the
		/// common entries.
		/// </summary>
		private LuaMeta Generate_Monster_Gameplay_Objects_BaseObjects_VehiclePassengerCountChange(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
		{
			LuaMeta metaObj = null;
			
			LuaMeta lmf() => metaObj;
			
			LuaRegister[] regs = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(lmf) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.BaseObjects.VehiclePassengerCountChange>() },
				new LuaRegister { name = "Invoke", function = new LuaFunction(state => 
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.VehiclePassengerCountChange>(lua, 1);
						var passengerHandle = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PassengerHandle>(lua, 2);
						// Invoke receives the PassengerHandle read from slot 2, and nothing is
						// returned to Lua.
						obj.Invoke(passengerHandle);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc},
				new LuaRegister { name = "free", function = closeFunc},
				new LuaRegister()
			};

			// Registers this table under metaName in the same way as the other generators, before
			// publishing it as shortName.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.BaseObjects.VehiclePassengerCountChange), metaName, regs);

			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
