/*
 * Exposes three C# game types to Lua scripts by building, for each, a table of named native
 * callbacks and registering it as a metatable under a global name. For Tadpole, each callback
 * finds the object at stack slot 1, reads further arguments from later slots, calls the matching
 * C# member and hands any result back. The two enum generators expose only constant getters.
 * Boolean and integer results are pushed and counted in the return value, while objects and
 * structs are written into a slot the Lua caller supplies, so those callbacks return 0. Every
 * callback defined here sends exceptions to HandleError instead of letting them escape into Lua.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using static Monster.Engine.LuaApi;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        
        /// <summary>
        /// Builds and registers the Lua binding for Tadpole. It is marked unsafe because several
        /// callbacks read and write Vector2, AABB and BlastShieldConfig values through raw pointers
        /// returned by api.CheckVal. metaName is the name the metatable is registered under, and
        /// shortName is the Lua global through which scripts reach it.
        /// </summary>
        private unsafe LuaMeta Generate_Monster_Gameplay_Objects_Tadpole(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // metaObj starts as null and is assigned only after AddGenType returns, so nothing
            // built in the list below can capture its finished value directly.
            LuaMeta metaObj = null;
            // The lambda reads metaObj when it is invoked, not when it is created. This lets
            // CreateReserve see the registered metatable even though the register list is built
            // before registration.
            Func<LuaMeta> metaGetter = () => metaObj;
			// Each entry pairs a Lua-visible name with a native callback. Methods keep their C#
			// names and properties appear as get_/set_ entries. The list ends with an entry whose
			// name and function are both null, which marks its end in the luaL_Reg style, so new
			// entries must go before it.
			LuaRegister[] registerList =
			{
				new LuaRegister { name = "reserve", function = CreateReserve(metaGetter) },
				
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Tadpole>() },
				
				new LuaRegister { name = "_Followable_Position", function = (nint state) =>
				{
					// Each callback wraps its whole body, so a failed argument check or an
					// exception from the game code goes to HandleError. The fixed return count
					// after the catch is returned either way.
					try
					{
						// Slot 1 holds the receiver in every Tadpole callback, so real arguments
						// start at slot 2.
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						// Lua numbers arrive as double and are narrowed to float here, so a value
						// such as 0.1 loses precision before it reaches _Followable_Position.
						var proportion = (float)(lua.CheckNumber(2));
						var ret = _this._Followable_Position(proportion);
						
						// The Vector2 result is not pushed. The caller must pass an existing
						// Vector2 value at slot 3, and the result is copied into that value's
						// memory through the pointer.
						var outPosition = (Vector2*)api.CheckVal(lua, 3);
						*outPosition = ret;
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					// Returns 0 because the only output went into the caller's slot 3 value rather
					// than onto the stack.
					return 0;
				}},
				
				new LuaRegister { name = "_Camouflage_BypassInvisibility", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						// ToBoolean follows Lua truthiness: nil and false give false, and any
						// other value, including 0, gives true. A missing argument also reads as
						// false.
						var force = lua.ToBoolean(2);
						
						_this._Camouflage_BypassInvisibility(force);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "InitializeForLoad", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						// The GameSystem is read from slot 2 and passed straight through.
						// Initialize below reads its system argument from the same slot.
						var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						
						_this.InitializeForLoad(system);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "Initialize", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						var manager = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 3);
						var ret = _this.Initialize(system, manager);
						
						// Initialize's result is stored into the caller-supplied slot 4 through
						// SetObj rather than pushed, matching how object results are returned
						// throughout this binding.
						api.SetObj(lua, 4, ret);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "KillMe", function = (nint state) =>
				{
					try
					{
						// Parameterless methods such as KillMe, OnRevive, Update and the
						// _BombTarget_ actions need only the receiver and give nothing back to
						// Lua.
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						_this.KillMe();
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "OnRevive", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						_this.OnRevive();
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "OnReturnToPool", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						// The pooled instance is a second Tadpole, checked separately at slot 2.
						// Nothing here requires it to differ from the receiver.
						var instance = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 2);
						
						_this.OnReturnToPool(instance);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "Setup", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						var parent = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
						// Dereferencing the pointer copies the Vector2 out of the Lua-held value,
						// so Setup receives its own copy and later changes to the Lua value do not
						// reach it.
						var position = *(Vector2*)api.CheckVal(lua, 3);
						
						_this.Setup(parent, position);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "Update", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						_this.Update();
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "Draw", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						var manager = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						
						// The BatchManager from slot 2 is passed to Draw unchanged.
						_this.Draw(manager);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "_Hurtable_ForceVulnerability", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						_this._Hurtable_ForceVulnerability();
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "_Hurtable_AbsorbsDamage", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						// The Lua integer is cast to int and then to HurtType with no range check,
						// so a script passing 7 produces (HurtType)7.
						var type = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
						var other = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
						var ret = _this._Hurtable_AbsorbsDamage(type, other);
						
						// A bool result is pushed onto the stack, so this callback returns 1
						// instead of 0.
						lua.PushBoolean(ret);
						
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				
				new LuaRegister { name = "_Hurtable_Hurt", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						var type = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
						var cause = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
						var damage = (float)(lua.CheckNumber(4));
						// normal and source are separate Vector2 copies taken from slots 5 and 6.
						// The slot order must match the parameter order of _Hurtable_Hurt.
						var normal = *(Vector2*)api.CheckVal(lua, 5);
						var source = *(Vector2*)api.CheckVal(lua, 6);
						// impactedPart at slot 7 is the last argument, so a Lua call passes seven
						// values counting the receiver.
						var impactedPart = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 7);
						
						_this._Hurtable_Hurt(type, cause, damage, normal, source, impactedPart);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "_BombTarget_GetNewPart", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						var cause = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
						var position = *(Vector2*)api.CheckVal(lua, 3);
						var ret = _this._BombTarget_GetNewPart(cause, position);
						
						// The part returned by _BombTarget_GetNewPart goes into slot 4 through
						// SetObj, after the cause at slot 2 and the position at slot 3.
						api.SetObj(lua, 4, ret);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "_BombTarget_ReceiveFullBlast", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						_this._BombTarget_ReceiveFullBlast();
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "_BombTarget_StickToBomb", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						_this._BombTarget_StickToBomb();
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}},
				
				new LuaRegister { name = "create", function = (nint state) =>
				{
					try
					{
						// CheckMeta reads slot 1 and reports a slot index through index. The new
						// Tadpole, built with the parameterless constructor, is stored at that
						// index. No constructor arguments come from Lua and nothing is pushed,
						// hence the return of 0.
						var index = 0;
						api.CheckMeta(lua, 1, out index).SetObj(index, new Monster.Gameplay.Objects.Tadpole() );
					}
					catch (Exception e)
					{
						HandleError(e);
					}
							
					return 0;
				}},
				new LuaRegister { name = "get__Hurtable_IsDead", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						// Boolean properties are read and pushed directly, so their getters return
						// 1. get__Hurtable_IsStunned, get__Camouflage_IsInvisible and
						// get__BombTarget_IsTeleporting have the same shape.
						lua.PushBoolean(_this._Hurtable_IsDead);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}}, 
				
				new LuaRegister { name = "get_IsPlayable", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						lua.PushBoolean(_this.IsPlayable);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}}, 
				
				new LuaRegister { name = "get__HasBrain_AI", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						// Object-typed properties such as _HasBrain_AI are written into a
						// caller-supplied slot 2 instead of being pushed, so these getters return
						// 0. get__HasBrain_Brain, get_ParentMonster and
						// get__BombTarget_TargetObject work the same way.
						api.SetObj(lua, 2, _this._HasBrain_AI);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}}, 
				
				new LuaRegister { name = "get__HasBrain_Brain", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						api.SetObj(lua, 2, _this._HasBrain_Brain);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}}, 
				
				new LuaRegister { name = "get__Followable_AABB", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						// Struct properties are copied whole into the caller's value at slot 2
						// through a pointer of the property's type. ChamberPosition, Velocity and
						// BlastShield use the same pattern with their own types.
						var ret = (Monster.Engine.AABB*)api.CheckVal(lua, 2);
						*ret = _this._Followable_AABB;
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}}, 
				
				new LuaRegister { name = "get_ParentMonster", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						api.SetObj(lua, 2, _this.ParentMonster);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}}, 
				
				new LuaRegister { name = "get__Followable_ChamberPosition", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						var ret = (Vector2*)api.CheckVal(lua, 2);
						*ret = _this._Followable_ChamberPosition;
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}}, 
				
				new LuaRegister { name = "get__Followable_Velocity", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						var ret = (Vector2*)api.CheckVal(lua, 2);
						*ret = _this._Followable_Velocity;
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}}, 
				
				new LuaRegister { name = "get__Hurtable_IsStunned", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						lua.PushBoolean(_this._Hurtable_IsStunned);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}}, 
				
				new LuaRegister { name = "get_Affiliation", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						// Affiliation is an enum and is pushed as its underlying integer, so
						// scripts compare it against numbers.
						lua.PushInteger((long)_this.Affiliation);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}}, 
				
				new LuaRegister { name = "get__Camouflage_IsInvisible", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						lua.PushBoolean(_this._Camouflage_IsInvisible);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}}, 
				
				new LuaRegister { name = "get__BombTarget_BlastShield", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						var ret = (Monster.Engine.BlastShieldConfig*)api.CheckVal(lua, 2);
						*ret = _this._BombTarget_BlastShield;
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}}, 
				
				new LuaRegister { name = "get__BombTarget_IsTeleporting", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						lua.PushBoolean(_this._BombTarget_IsTeleporting);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}}, 
				
				new LuaRegister { name = "get__BombTarget_TargetObject", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						api.SetObj(lua, 2, _this._BombTarget_TargetObject);
					}
					catch (Exception e)
					{
						HandleError(e);
					}


					return 0;
				}}, 
				
				new LuaRegister { name = "set_poolIndex", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						// The setter narrows the Lua integer to int with no range check and stores
						// it straight into the poolIndex field. Nothing is returned.
						_this.poolIndex=(int)lua.CheckInteger(2);
						
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}}, 
				
				new LuaRegister { name = "get_poolIndex", function = (nint state) =>
				{
					try
					{
						var _this = api.CheckObj<Monster.Gameplay.Objects.Tadpole>(lua, 1);
						
						
						// The getter pushes poolIndex back as a Lua integer, so a value set
						// through set_poolIndex reads back unchanged when it fits in an int.
						lua.PushInteger((long)_this.poolIndex);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}}, 
				
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// AddGenType registers the finished list for the Tadpole type under metaName. Only
			// from this point does metaObj, and therefore metaGetter, yield a non-null value.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Tadpole), metaName, registerList, 0);
			// Publishing under shortName makes the binding reachable as a Lua global, and the same
			// metatable is also returned to the caller.
			metaObj.SetGlobal(shortName);
            return metaObj;
        }
        
        /// <summary>
        /// Exposes the EcholocationResponse enum as a Lua type whose members are one constant
        /// getter per named value, plus the shared reserve and lifetime entries. No pointers are
        /// used, so this generator is not unsafe.
        /// </summary>
        private LuaMeta Generate_Monster_Gameplay_Objects_EcholocationResponse(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> metaGetter = () => metaObj;
			LuaRegister[] registerList =
			{
				new LuaRegister { name = "reserve", function = CreateReserve(metaGetter) },
				
				new LuaRegister { name = "get_NONE", function = (nint state) =>
				{
					try
					{
						// Each getter reads no arguments and pushes the enum value as a long, so
						// scripts work with the number. The C# enum, not this list, decides which
						// number each name has.
						lua.PushInteger((long)Monster.Gameplay.Objects.EcholocationResponse.NONE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_HIVE_PLACE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.EcholocationResponse.HIVE_PLACE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_CORRUPTED_HIVE_PLACE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.EcholocationResponse.CORRUPTED_HIVE_PLACE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_CORPSE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.EcholocationResponse.CORPSE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// Registration and global publication follow the same order as in the Tadpole binding,
			// so CreateReserve's getter again sees the metatable only after this line.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.EcholocationResponse), metaName, registerList, 4);
			metaObj.SetGlobal(shortName);
            return metaObj;
        }
        
        /// <summary>
        /// Exposes SkillUpgradeType in the same way, with one constant getter per enum member.
        /// </summary>
        private LuaMeta Generate_Monster_Gameplay_Objects_SkillUpgradeType(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            LuaMeta metaObj = null;
            Func<LuaMeta> metaGetter = () => metaObj;
			LuaRegister[] registerList =
			{
				new LuaRegister { name = "reserve", function = CreateReserve(metaGetter) },
				
				new LuaRegister { name = "get_NONE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.NONE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_MORPHING_IN_WATER", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.MORPHING_IN_WATER);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_ENERGY_UNITS", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.ENERGY_UNITS);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_FIRE_RESISTANCE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.FIRE_RESISTANCE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_IMPERSONATION", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.IMPERSONATION);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_ECHOLOCATION", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.ECHOLOCATION);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_GRAB", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.GRAB);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_INFILTRATOR_DEFENSIVE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.INFILTRATOR_DEFENSIVE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_INFILTRATOR_OFFENSIVE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.INFILTRATOR_OFFENSIVE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_ENFORCER_DEFENSIVE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.ENFORCER_DEFENSIVE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_ENFORCER_OFFENSIVE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.ENFORCER_OFFENSIVE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_EXTERMINATOR_DEFENSIVE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.EXTERMINATOR_DEFENSIVE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_EXTERMINATOR_OFFENSIVE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.EXTERMINATOR_OFFENSIVE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_BEHEMOTH_DEFENSIVE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.BEHEMOTH_DEFENSIVE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_BEHEMOTH_OFFENSIVE", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.BEHEMOTH_OFFENSIVE);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_COUNT", function = (nint state) =>
				{
					try
					{
						// COUNT is exposed like any other constant. The entries after it push
						// whatever values the enum assigns them, so their position in this list
						// says nothing about their numbers.
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.COUNT);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_COBWEB_SHOOTING", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.COBWEB_SHOOTING);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_LIGHT_BENDING", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.LIGHT_BENDING);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_DASH", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.DASH);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_SPIKE_ARMOR", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.SPIKE_ARMOR);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_TENTACLE_VORTEX", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.TENTACLE_VORTEX);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_KERATOSIS", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.KERATOSIS);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_TAIL_ARMOR", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.TAIL_ARMOR);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_ATOMIC_BREATH", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.ATOMIC_BREATH);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_MIN_INFILTRATOR", function = (nint state) =>
				{
					try
					{
						// The MIN_ getters are plain constants as well; nothing here relates them
						// to the other members.
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.MIN_INFILTRATOR);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_MIN_ENFORCER", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.MIN_ENFORCER);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_MIN_EXTERMINATOR", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.MIN_EXTERMINATOR);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "get_MIN_BEHEMOTH", function = (nint state) =>
				{
					try
					{
						lua.PushInteger((long)Monster.Gameplay.Objects.SkillUpgradeType.MIN_BEHEMOTH);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister { name = null, function = null },
			};
			// Registers the list for SkillUpgradeType under metaName before it is published under
			// shortName, as in the other two generators.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.SkillUpgradeType), metaName, registerList, 4);
			metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
