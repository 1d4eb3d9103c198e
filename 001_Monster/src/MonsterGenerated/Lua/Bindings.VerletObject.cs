/*
 * Builds the Lua-facing metatables for the verlet object system and for single verlet objects, so
 * scripts can create, drive and inspect them. Each generator method fills a LuaRegister array with
 * closures that read the C# receiver from stack slot 1 and any arguments from the following slots,
 * call the matching member, and pass any exception to HandleError. The finished array goes to
 * api.AddGenType, and the resulting meta is published as a Lua global under the short name. Each
 * method captures its own meta through a closure, so the reserve entry can reach a value that
 * exists only after registration.
 */
using System;
using System.Linq;

using Monster;
using Monster.Sounds;
using Monster.Graphics;
using Monster.Engine;

using KeraLua;

namespace MonsterGenerated.Lua
{
	internal unsafe partial class Bindings
	{

		/// <summary>
		/// Registers the Lua surface of VerletObjectSystem: reserve and isType helpers, wrappers
		/// for the system's methods, a create constructor and the shared close and collect
		/// handlers. Returns the meta so the caller can keep or link it.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletObjectSystem(
			string metaName, string shortName,
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			// metaObj is still null while the table is built. The lambda defers the read, so
			// CreateReserve sees the meta assigned after AddGenType returns; passing metaObj
			// directly would hand over null.
			Func<LuaApi.LuaMeta> getMetaObj = () => metaObj;

			// Entry names become the member names Lua sees. The double-underscore names are Lua
			// metamethods, and free shares the close handler so an explicit release behaves like a
			// to-be-closed variable.
			LuaRegister[] mainTable = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMetaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.VerletObjectSystem>() },

				new LuaRegister { name = "Add", function = new LuaFunction(state =>
				{
					try
					{
						// Slot 1 holds the receiver, so a script call such as system:Add(obj) puts
						// the system at slot 1 and the object at slot 2, and both are resolved to
						// C# instances here.
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSystem>(lua, 1);
						var arg0 = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 2);

						//Monster.Gameplay.Objects.VerletObjectSystem::Add
						obj.Add(
							arg0
						);
					}
					catch(Exception e)
					{
						// Exceptions from argument checks or from the wrapped call stop here and
						// go to HandleError, so they do not propagate out of the callback into the
						// Lua runtime.
						HandleError(e);
					}
					// Zero tells Lua the call returns no values; Add has no result to push.
					return 0;
				})},

				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSystem>(lua, 1);
						var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);

						//Monster.Gameplay.Objects.VerletObjectSystem::InitializeForLoad
						obj.InitializeForLoad(
							arg0
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "Update", function = new LuaFunction(state =>
				{
					try
					{
						// Update takes nothing beyond the receiver, so only slot 1 is read and any
						// extra Lua arguments are ignored.
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSystem>(lua, 1);

						//Monster.Gameplay.Objects.VerletObjectSystem::Update
						obj.Update(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "DrawBackground1", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSystem>(lua, 1);
						var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						//Monster.Gameplay.Objects.VerletObjectSystem::DrawBackground1
						obj.DrawBackground1(
							arg0
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "OnChamberActivate", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSystem>(lua, 1);

						//Monster.Gameplay.Objects.VerletObjectSystem::OnChamberActivate
						obj.OnChamberActivate(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "OnChamberDeactivate", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSystem>(lua, 1);

						//Monster.Gameplay.Objects.VerletObjectSystem::OnChamberDeactivate
						obj.OnChamberDeactivate(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},
				new LuaRegister { name = "create", function = new LuaFunction(state =>
				{
					try
					{
						int argCount = 0;
						// CheckMeta reads the meta at slot 1 and reports an argument count through
						// argCount. A new default-constructed system is then handed to that meta's
						// SetObj, with the count as its position.
						api.CheckMeta(lua, 1, out argCount).SetObj(argCount, new Monster.Gameplay.Objects.VerletObjectSystem());
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			
			// Registration has to follow the complete table. Assigning metaObj here is what makes
			// the reserve closure above return a non-null meta.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.VerletObjectSystem), metaName, mainTable);
			// Exposes the meta as a Lua global named shortName, so scripts reach create and the
			// other entries through that name.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}

		/// <summary>
		/// Registers the Lua surface of VerletObject. Besides the method wrappers it exposes
		/// members as get_ and set_ entries: booleans and integers are pushed and return 1, while
		/// object-valued and struct-valued reads are written into a slot the caller supplies and
		/// return 0.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletObject(
			string metaName, string shortName,
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMetaObj = () => metaObj;

			LuaRegister[] mainTable = new LuaRegister[]
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMetaObj) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.VerletObject>() },

				new LuaRegister { name = "CreateParentObjectSystem", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// Lua integers are 64-bit, and the cast to uint keeps only the low 32
						// bits. In an unchecked context 4294967297 arrives as 1 and -1 arrives as
						// 4294967295.
						var arg00 = (uint)lua.CheckInteger(3);

						//Monster.Gameplay.Objects.VerletObject::CreateParentObjectSystem
						var result = obj.CreateParentObjectSystem(
							arg0,
							arg00
						);

						// The result is not pushed. api.SetObj writes it into the value at slot 4,
						// after the three inputs, so the caller passes a holder there and the
						// function returns 0.
						api.SetObj(lua, 4, result);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "InitializeForLoad", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);

						//Monster.Gameplay.Objects.VerletObject::InitializeForLoad
						obj.InitializeForLoad(
							arg0
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "DampVelocities", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						// CheckNumber yields a double. Narrowing to float keeps about seven
						// significant digits, so 0.1 is passed as the nearest float value.
						var arg0 = (float)lua.CheckNumber(2);

						//Monster.Gameplay.Objects.VerletObject::DampVelocities
						obj.DampVelocities(
							arg0
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "SpreadEquidistantially", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						// CheckVal returns a pointer to the struct held by the Lua value at slot
						// 2. Dereferencing it copies the Vector2, so the wrapped method works on a
						// copy, not on the script's value.
						var arg0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var arg00 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						// The third argument follows the two points and is narrowed to float as in
						// DampVelocities.
						var arg1 = (float)lua.CheckNumber(4);

						//Monster.Gameplay.Objects.VerletObject::SpreadEquidistantially
						obj.SpreadEquidistantially(
							arg0,
							arg00,
							arg1
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "Squeeze", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						var arg0 = (float)lua.CheckNumber(2);

						//Monster.Gameplay.Objects.VerletObject::Squeeze
						obj.Squeeze(
							arg0
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "OnChamberActivate", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);

						//Monster.Gameplay.Objects.VerletObject::OnChamberActivate
						obj.OnChamberActivate(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "OnChamberDeactivate", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);

						//Monster.Gameplay.Objects.VerletObject::OnChamberDeactivate
						obj.OnChamberDeactivate(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "Activate", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);

						//Monster.Gameplay.Objects.VerletObject::Activate
						obj.Activate(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "RemoveReferences", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);

						//Monster.Gameplay.Objects.VerletObject::RemoveReferences
						obj.RemoveReferences(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "FixA", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						// The anchor point is copied out of the Lua value like the vectors in
						// SpreadEquidistantially. LooseA and LooseB below take no point.
						var arg0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);

						//Monster.Gameplay.Objects.VerletObject::FixA
						obj.FixA(
							arg0
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "FixB", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						var arg0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);

						//Monster.Gameplay.Objects.VerletObject::FixB
						obj.FixB(
							arg0
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "LooseA", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);

						//Monster.Gameplay.Objects.VerletObject::LooseA
						obj.LooseA(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "LooseB", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);

						//Monster.Gameplay.Objects.VerletObject::LooseB
						obj.LooseB(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "SetAllColors", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						// The bytes behind the value at slot 2 are read as a Color and copied, by
						// the same pointer dereference used for the vectors.
						var arg0 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2);

						//Monster.Gameplay.Objects.VerletObject::SetAllColors
						obj.SetAllColors(
							arg0
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "MoveToBetween", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						var arg0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var arg00 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);

						//Monster.Gameplay.Objects.VerletObject::MoveToBetween
						obj.MoveToBetween(
							arg0,
							arg00
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "Update", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);

						//Monster.Gameplay.Objects.VerletObject::Update
						obj.Update(
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "Draw", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

						//Monster.Gameplay.Objects.VerletObject::Draw
						obj.Draw(
							arg0
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "Draw_0", function = new LuaFunction(state =>
				{
					try
					{
						// Draw is overloaded in C#, and a second Draw entry would overwrite the
						// first in the Lua table, so the overload that also takes a Sprite is
						// registered as Draw_0.
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						var arg00 = api.CheckObj<Monster.Graphics.Sprite>(lua, 3);

						//Monster.Gameplay.Objects.VerletObject::Draw
						obj.Draw(
							arg0,
							arg00
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},

				new LuaRegister { name = "DrawMultichannel", function = new LuaFunction(state =>
				{
					try
					{
						var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
						var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						var arg00 = api.CheckObj<Monster.Graphics.Sprite>(lua, 3);

						//Monster.Gameplay.Objects.VerletObject::DrawMultichannel
						obj.DrawMultichannel(
							arg0,
							arg00
						);
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},
				new LuaRegister { name = "create", function = new LuaFunction(state =>
				{
					try
					{
						int argCount = 0;
						api.CheckMeta(lua, 1, out argCount).SetObj(argCount, new Monster.Gameplay.Objects.VerletObject());
					}
					catch(Exception e)
					{
						HandleError(e);
					}
					return 0;
				})},
				new LuaRegister {
					name = "get_IsFixedA", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// The boolean is pushed onto the Lua stack, which is why this getter
							// returns 1 rather than 0.
							lua.PushBoolean(obj.IsFixedA);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 1;
					})
				},

				new LuaRegister {
					name = "get_IsFixedB", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							lua.PushBoolean(obj.IsFixedB);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 1;
					})
				},

				new LuaRegister {
					name = "set_Sprite", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// The Sprite at slot 2 is resolved to its C# instance and assigned to
							// the object's Sprite member.
							obj.Sprite = api.CheckObj<Monster.Graphics.Sprite>(lua, 2);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_Sprite", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// Object-valued reads use an output slot: api.SetObj puts the Sprite
							// into the value at slot 2 and nothing is pushed, hence the 0.
							api.SetObj(lua, 2, obj.Sprite);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "set_LeafSprite", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							obj.LeafSprite = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_LeafSprite", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							api.SetObj(lua, 2, obj.LeafSprite);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_A", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// A is handed out through slot 2 the same way as Sprite; B below works
							// the same.
							api.SetObj(lua, 2, obj.A);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_B", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							api.SetObj(lua, 2, obj.B);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_IsBurnable", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							lua.PushBoolean(obj.IsBurnable);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 1;
					})
				},

				new LuaRegister {
					name = "set_CollisionFlags", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// The Lua integer is reinterpreted bit for bit through ulong, so
							// negative integers map to masks with high bits set. For example, -1
							// becomes 18446744073709551615 before the conversion to CollisionMask.
							obj.CollisionFlags = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(2);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_CollisionFlags", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// Lua has no unsigned integers, so the mask goes out through ulong to
							// long. A mask with only bit 63 set is pushed as -9223372036854775808
							// and comes back unchanged through set_CollisionFlags.
							lua.PushInteger((long)(ulong)obj.CollisionFlags);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 1;
					})
				},

				new LuaRegister {
					name = "set_CollideWith", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// The same bit-for-bit conversion as set_CollisionFlags, applied to
							// CollideWith.
							obj.CollideWith = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(2);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_CollideWith", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							lua.PushInteger((long)(ulong)obj.CollideWith);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 1;
					})
				},

				new LuaRegister {
					name = "get_AABB", function = new LuaFunction(state =>
					{
						try
						{
							// AABB is written straight into the memory behind the value at slot 2.
							// The caller supplies that value, and the getter reports 0 results.
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							*(Monster.Engine.AABB*)api.CheckVal(lua, 2) = obj.AABB;
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_Count", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// Count is converted to a Lua integer with an explicit long cast and
							// pushed.
							lua.PushInteger((long)obj.Count);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 1;
					})
				},

				new LuaRegister {
					name = "get_IsDead", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							lua.PushBoolean(obj.IsDead);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 1;
					})
				},

				new LuaRegister {
					name = "get_Item", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// The index is cut from Lua's 64-bit integer to int and passed to the
							// C# indexer as is. No shift between 0-based and 1-based counting
							// happens here.
							var index_ = (int)lua.CheckInteger(2);
							// The element goes into the value at slot 3, after the receiver and
							// the index.
							api.SetObj(lua, 3, obj[index_]);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "set_sound", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// The SoundDescription at slot 2 replaces the object's sound member;
							// get_sound hands it back through slot 2.
							obj.sound = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_sound", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							api.SetObj(lua, 2, obj.sound);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "set_limitDisplayedLength", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							// ToBoolean accepts any value instead of checking its type. nil and
							// false give false, and anything else, including 0, gives true.
							obj.limitDisplayedLength = lua.ToBoolean(2);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 0;
					})
				},

				new LuaRegister {
					name = "get_limitDisplayedLength", function = new LuaFunction(state =>
					{
						try
						{
							var obj = api.CheckObj<Monster.Gameplay.Objects.VerletObject>(lua, 1);
							lua.PushBoolean(obj.limitDisplayedLength);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 1;
					})
				},

				new LuaRegister {
					name = "get_backgroundVerletMask", function = new LuaFunction(state =>
					{
						try
						{
							// Unlike the other getters, this one never reads slot 1, so it works
							// without an instance and always pushes the same integer.
							lua.PushInteger(593921L);
						}
						catch(Exception e)
						{
							HandleError(e);
						}
						return 1;
					})
				},

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};
			
			// As in the system generator, this assignment is what the reserve closure reads when
			// it is called later.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.VerletObject), metaName, mainTable);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
	}
}
