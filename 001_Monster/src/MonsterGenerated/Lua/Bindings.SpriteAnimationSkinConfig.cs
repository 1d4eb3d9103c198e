/*
 * Builds Lua metatables for four gameplay object types and one enum. Each generator method fills
 * an array of named native callbacks, registers it with api.AddGenType and publishes the result as
 * a Lua global. Every callback reads its receiver and arguments from fixed Lua stack slots and
 * calls the matching C# member. Simple values (integers, numbers, strings, booleans) are pushed,
 * and the callback returns 1. Object results are written with api.SetObj into an extra stack slot
 * that the caller supplies, and the callback returns 0. Exceptions raised inside a callback are
 * caught there and passed to HandleError.
 */
using System;
using FMOD;
using FMOD.Studio;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster;
using Monster.Animation;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Physics;
using Monster.Scene;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		#region Type Generators

		/// <summary>
		/// Exposes SpriteAnimationSkinConfig for reading only: its Count and its integer indexer,
		/// plus the shared reserve, isType and lifetime entries. The array holds no create entry.
		/// </summary>
		private LuaApi.LuaMeta
			Generate_Monster_Gameplay_Objects_SpriteAnimationSkinConfig(string metaName, string shortName,
				LuaApi.LuaMeta genMeta = null,
				LuaApi.LuaMeta elementMeta = null,
				LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj is assigned only after AddGenType returns, so reserve is given a delegate
			// that reads the variable when called rather than the null it holds while the array is
			// being built.
			LuaApi.LuaMeta metaObj = null;
			var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);

			// The closeFunc and gcFunc registered below are whatever those members hold at the
			// moment this array is built.
			LuaRegister[] funcs =
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<SpriteAnimationSkinConfig>() },
				new LuaRegister
				{
					name = "get_Count", function = _ =>
					{
						try
						{
							// The receiver is always in slot 1. Arguments for any member follow it
							// from slot 2 on.
							var obj = api.CheckObj<SpriteAnimationSkinConfig>(lua, 1);
							// Count is pushed as a Lua integer. Returning 1 tells Lua that one
							// value was left on the stack.
							lua.PushInteger(obj.Count);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						// Reached only if HandleError returns normally.
						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_Item", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<SpriteAnimationSkinConfig>(lua, 1);

							// The 64-bit Lua integer is narrowed to int and passed to the C#
							// indexer without any shift, so a Lua call with 1 reads obj[1], not
							// obj[0].
							var val = (int)lua.CheckInteger(2);
							lua.PushString(obj[val]);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			// The type, the metatable name and the callback array are handed over together. From
			// here on metaObj is non-null for the reserve delegate.
			metaObj = api.AddGenType(typeof(SpriteAnimationSkinConfig), metaName, funcs, 0);
			// SetGlobal makes the metatable reachable from Lua under shortName. The same object is
			// also returned to the caller.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Exposes SpriteAnimationPartsConfig with a single getter, for its parts field, besides
		/// the shared entries.
		/// </summary>
		private LuaApi.LuaMeta
			Generate_Monster_Gameplay_Objects_SpriteAnimationPartsConfig(string metaName, string shortName,
				LuaApi.LuaMeta genMeta = null,
				LuaApi.LuaMeta elementMeta = null,
				LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);

			LuaRegister[] funcs =
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<SpriteAnimationPartsConfig>() },
				new LuaRegister
				{
					name = "get_parts", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<SpriteAnimationPartsConfig>(lua, 1);


							// Object-valued results are not pushed. SetObj writes obj.parts into
							// slot 2, which the Lua caller must provide, and the callback then
							// reports 0 return values.
							api.SetObj(lua, 2, obj.parts);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 0;
					}
				},

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(SpriteAnimationPartsConfig), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Registers construction, Setup, backbone creation, the spriteNames field and the
		/// read/write duration field of MutableSpriteAnimation.
		/// </summary>
		private LuaApi.LuaMeta
			Generate_Monster_Gameplay_Objects_MutableSpriteAnimation(string metaName, string shortName,
				LuaApi.LuaMeta genMeta = null,
				LuaApi.LuaMeta elementMeta = null,
				LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);

			LuaRegister[] funcs =
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<MutableSpriteAnimation>() },
				new LuaRegister
				{
					name = "Setup", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<MutableSpriteAnimation>(lua, 1);
							// Arguments are read in slot order after the receiver: the engine
							// system from slot 2, the spritesheet from slot 3.
							var arg1 = api.CheckObj<EngineSystem>(lua, 2);
							var arg2 = api.CheckObj<Spritesheet>(lua, 3);

							// Setup has no result, so nothing is written back and 0 is returned.
							obj.Setup(arg1, arg2);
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
					name = "CreateAnimationBackbone", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<MutableSpriteAnimation>(lua, 1);
							var arg1 = api.CheckObj<GameSystem>(lua, 2);

							// The backbone is built from the GameSystem given in slot 2.
							var ret = obj.CreateAnimationBackbone(arg1);

							// The created backbone goes into slot 3, one slot past the last
							// argument. This follows the same output-slot pattern as the object
							// getters.
							api.SetObj(lua, 3, ret);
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
					name = "create", function = _ =>
					{
						try
						{
							// create is called with a meta rather than an instance in slot 1.
							// CheckMeta also yields mem, the value that SetObj uses to attach the
							// new instance.
							var meta = api.CheckMeta(lua, 1, out int mem);
							var arg1 = lua.CheckString(2);
							var arg2 = api.CheckObj<SpriteAnimationPartsConfig>(lua, 3);
							// Under default unchecked conversion, a negative Lua integer such as
							// -1 wraps to 4294967295 when cast to uint.
							var arg3 = (uint)lua.CheckInteger(4);
							// The constructor gets the string from slot 2, the parts config from
							// slot 3 and the uint from slot 4, in that order.
							meta.SetObj(mem, new MutableSpriteAnimation(arg1, arg2, arg3));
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
					name = "get_spriteNames", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<MutableSpriteAnimation>(lua, 1);


							// spriteNames is an object, so it is written to slot 2 instead of
							// being pushed.
							api.SetObj(lua, 2, obj.spriteNames);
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
					name = "set_duration", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<MutableSpriteAnimation>(lua, 1);
							// CheckNumber yields a double that is narrowed to float, so 0.1 is
							// stored as the nearest float.
							var val = (float)lua.CheckNumber(2);
							obj.duration = val;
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
					name = "get_duration", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<MutableSpriteAnimation>(lua, 1);
							// PushNumber widens the float back to a double. Writing 0.1 and
							// reading it back therefore gives about 0.100000001490116, not exactly
							// 0.1.
							lua.PushNumber(obj.duration);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(MutableSpriteAnimation), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Marked unsafe because Vector2 arguments are read by dereferencing the pointer that
		/// CheckVal returns. Exposes lifecycle calls, chamber hooks, Destroy, Update, Draw, a
		/// no-argument create, and the CircuitNode, Layer and isFront members of DestructibleProp.
		/// </summary>
		private unsafe LuaApi.LuaMeta
			Generate_Monster_Gameplay_Objects_DestructibleProp(string metaName, string shortName,
				LuaApi.LuaMeta genMeta = null,
				LuaApi.LuaMeta elementMeta = null,
				LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);

			LuaRegister[] funcs =
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<DestructibleProp>() },
				new LuaRegister
				{
					name = "CreateParentObjectSystem", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							var arg1 = api.CheckObj<GameSystem>(lua, 2);
							// Under default unchecked conversion, a negative Lua integer wraps to
							// a large uint here, as in the animation create.
							var arg2 = (uint)lua.CheckInteger(3);

							var ret = obj.CreateParentObjectSystem(arg1, arg2);

							// The parent object system returned by the call is written to slot 4,
							// after the receiver and two arguments.
							api.SetObj(lua, 4, ret);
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
					name = "SetParent", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							var arg1 = api.CheckObj<DestructiblePropSystem>(lua, 2);

							// The parent system must already exist as a Lua-side object in slot 2.
							// CheckObj resolves it to the C# instance.
							obj.SetParent(arg1);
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
					name = "InitializeForLoad", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							var arg1 = api.CheckObj<GameSystem>(lua, 2);

							obj.InitializeForLoad(arg1);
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
					name = "Initialize", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							var arg1 = api.CheckObj<GameSystem>(lua, 2);
							var arg2 = api.CheckObj<Chamber>(lua, 3);
							// CheckVal gives a pointer to the value held in slot 4. Dereferencing
							// it copies the Vector2 into a local, so later changes to the Lua-side
							// value do not reach arg3.
							var arg3 = *(Vector2*)api.CheckVal(lua, 4);
							var arg4 = *(Vector2*)api.CheckVal(lua, 5);
							// The type arrives as a plain Lua integer and is cast directly. 36 or
							// -1 still produces a DestructiblePropType value, so scripts should
							// take numbers from the DestructiblePropType table below.
							var arg5 = (DestructiblePropType)lua.CheckInteger(6);
							var arg6 = (int)lua.CheckInteger(7);
							var arg7 = (int)lua.CheckInteger(8);
							// ToBoolean follows Lua truth rules: only nil and false give false. An
							// absent slot 9 reads as false, while 0 reads as true.
							var arg8 = lua.ToBoolean(9);

							var ret = obj.Initialize(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);

							// Initialize takes eight arguments in slots 2 to 9, so its result is
							// written to slot 10.
							api.SetObj(lua, 10, ret);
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
					name = "OnChamberActivate", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							// The Lua integer is narrowed to int before it reaches
							// OnChamberActivate.
							var arg1 = (int)lua.CheckInteger(2);

							obj.OnChamberActivate(arg1);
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
					name = "OnChamberDeactivate", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);


							obj.OnChamberDeactivate();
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
					name = "Destroy", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							// Both vectors are copied out of slots 2 and 3 by pointer dereference,
							// the same way as in Initialize.
							var arg1 = *(Vector2*)api.CheckVal(lua, 2);
							var arg2 = *(Vector2*)api.CheckVal(lua, 3);

							obj.Destroy(arg1, arg2);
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
					name = "FindStacks", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);


							obj.FindStacks();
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
					name = "Update", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);


							obj.Update();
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
					name = "Draw", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							var arg1 = api.CheckObj<BatchManager>(lua, 2);

							// Draw needs the BatchManager instance from slot 2. The prop itself
							// makes no stack output.
							obj.Draw(arg1);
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
					name = "create", function = _ =>
					{
						try
						{
							var meta = api.CheckMeta(lua, 1, out int mem);
							// Unlike the animation create, no constructor arguments are read. Only
							// the meta and mem from slot 1 are used.
							meta.SetObj(mem, new DestructibleProp());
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
					name = "get_CircuitNode", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);


							// CircuitNode is an object, so it is written to slot 2 and 0 is
							// returned.
							api.SetObj(lua, 2, obj.CircuitNode);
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
					name = "get_Layer", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							// Layer is cast to int and pushed as a plain number, so Lua sees its
							// numeric value rather than a named object.
							lua.PushInteger((int)obj.Layer);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "set_isFront", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							// Any value other than nil or false sets isFront to true, so passing 0
							// or a table from Lua turns it on.
							var val = lua.ToBoolean(2);
							obj.isFront = val;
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
					name = "get_isFront", function = _ =>
					{
						try
						{
							var obj = api.CheckObj<DestructibleProp>(lua, 1);
							// The flag comes back as a real Lua boolean, so it can be compared
							// with true and false directly.
							lua.PushBoolean(obj.isFront);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj = api.AddGenType(typeof(DestructibleProp), metaName, funcs, 0);
			metaObj.SetGlobal(shortName);

			return metaObj;
		}
		/// <summary>
		/// Publishes DestructiblePropType as a table of constant getters. Each one ignores the
		/// stack and pushes a fixed integer. These literals must match the C# enum, because
		/// Initialize casts such integers directly to DestructiblePropType.
		/// </summary>
		private LuaApi.LuaMeta
			Generate_Monster_Gameplay_Objects_DestructiblePropType(string metaName, string shortName,
				LuaApi.LuaMeta genMeta = null,
				LuaApi.LuaMeta elementMeta = null,
				LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var getMeta = new Func<LuaApi.LuaMeta>(() => metaObj);

			LuaRegister[] funcs =
			{
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister
				{
					name = "get_TOILET", function = _ =>
					{
						try
						{
							// TOILET is 0, and the getters count up by one in declaration order,
							// reaching RADIO at 34.
							lua.PushInteger(0);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_SINK", function = _ =>
					{
						try
						{
							lua.PushInteger(1);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_TV_STOCK", function = _ =>
					{
						try
						{
							lua.PushInteger(2);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_TV_NEWS", function = _ =>
					{
						try
						{
							// TV_NEWS is 3. TV_INFO near the end of the list pushes the same
							// number.
							lua.PushInteger(3);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_TV_CODE", function = _ =>
					{
						try
						{
							lua.PushInteger(4);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_TV", function = _ =>
					{
						try
						{
							lua.PushInteger(5);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_TV_NOISE", function = _ =>
					{
						try
						{
							lua.PushInteger(6);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_FAN", function = _ =>
					{
						try
						{
							lua.PushInteger(7);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_COMPUTER", function = _ =>
					{
						try
						{
							lua.PushInteger(8);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_OFFICE_DESK", function = _ =>
					{
						try
						{
							lua.PushInteger(9);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_OFFICE_CHAIR", function = _ =>
					{
						try
						{
							lua.PushInteger(10);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_COMPUTER_MONITOR_DESKTOP", function = _ =>
					{
						try
						{
							lua.PushInteger(11);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_COMPUTER_MONITOR_SHEET", function = _ =>
					{
						try
						{
							lua.PushInteger(12);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_COMPUTER_MONITOR_GAME", function = _ =>
					{
						try
						{
							lua.PushInteger(13);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_URINAL", function = _ =>
					{
						try
						{
							lua.PushInteger(14);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_FORKLIFT_WRECK", function = _ =>
					{
						try
						{
							// The wreck values run from FORKLIFT_WRECK (15) through MINECART_WRECK
							// (17) in declaration order.
							lua.PushInteger(15);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_MECH_WRECK", function = _ =>
					{
						try
						{
							lua.PushInteger(16);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_MINECART_WRECK", function = _ =>
					{
						try
						{
							lua.PushInteger(17);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_JUNKYARD_CRANE_CLAMP", function = _ =>
					{
						try
						{
							lua.PushInteger(18);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_JUNKYARD_CRANE", function = _ =>
					{
						try
						{
							lua.PushInteger(19);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_MINECART", function = _ =>
					{
						try
						{
							lua.PushInteger(20);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_BUFFER_STOP", function = _ =>
					{
						try
						{
							lua.PushInteger(21);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_AD", function = _ =>
					{
						try
						{
							lua.PushInteger(22);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_SHIP_WINDOW", function = _ =>
					{
						try
						{
							lua.PushInteger(23);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_CABINET", function = _ =>
					{
						try
						{
							lua.PushInteger(24);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_VENDING_MACHINE", function = _ =>
					{
						try
						{
							lua.PushInteger(25);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_DRAWER", function = _ =>
					{
						try
						{
							lua.PushInteger(26);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_LAB_GLASSWARE", function = _ =>
					{
						try
						{
							lua.PushInteger(27);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_LAB_MICROSCOPE", function = _ =>
					{
						try
						{
							lua.PushInteger(28);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_LAB_TUBE_RACK", function = _ =>
					{
						try
						{
							lua.PushInteger(29);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_LAB_BURNER", function = _ =>
					{
						try
						{
							lua.PushInteger(30);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_MAINFRAME", function = _ =>
					{
						try
						{
							lua.PushInteger(31);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_EMPTY_JAR", function = _ =>
					{
						try
						{
							lua.PushInteger(32);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_LOCKER", function = _ =>
					{
						try
						{
							lua.PushInteger(33);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_RADIO", function = _ =>
					{
						try
						{
							lua.PushInteger(34);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_COUNT", function = _ =>
					{
						try
						{
							// COUNT is 35, which equals the number of named values from TOILET (0)
							// through RADIO (34). It is one past the highest of them.
							lua.PushInteger(35);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},
				new LuaRegister
				{
					name = "get_TV_INFO", function = _ =>
					{
						try
						{
							// TV_INFO pushes 3, the same number as TV_NEWS, so the two names
							// compare equal in Lua and cannot be told apart once passed to
							// Initialize.
							lua.PushInteger(3);
							return 1;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}

						return 1;
					}
				},

				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister(),
			};

			// This registration passes 4 as its last argument, where the four object-type
			// generators above pass 0.
			metaObj = api.AddGenType(typeof(DestructiblePropType), metaName, funcs, 4);
			// The enum table is published as a global under shortName, like the object types, so
			// scripts can read its constants without an instance.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}


		#endregion
	}
}
