/*
 * Lets Lua scripts call members of SentryDrone, MissileTank and Mech objects through callbacks
 * that read typed arguments from fixed Lua stack positions, call one member and hand back the
 * result. Most callbacks take the target object from position 1, and their inputs follow it in the
 * order the called member declares them. Object and struct results are written into a slot the
 * caller has already placed on the stack, and those callbacks return 0. Boolean and integer
 * results are pushed instead, and those callbacks return 1. Each wrapper class reaches the stack
 * through the api and lua members of a Bindings reference it holds, and sends any exception to
 * HandleError instead of letting it leave the callback.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.AI;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.Scene;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		private sealed partial class ke
		{
			/// <summary>
			/// Metatable descriptor for this wrapper, handed out unchanged by fzl; the constructor
			/// does not set it, so it stays null until assigned.
			/// </summary>
			public LuaApi.LuaMeta metaObj;

			/// <summary>
			/// Owning Bindings; every callback below reaches the Lua stack only through its api and
			/// lua members.
			/// </summary>
			public Bindings fzk;
			public ke() { }

			internal LuaApi.LuaMeta fzl()
			{
				return metaObj;
			}

			/// <summary>
			/// Stack layout: 1 drone, 2 other GameSystem, 3 system id, 4 slot that receives the
			/// created ObjectSystem.
			/// </summary>
			internal int fzm(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					GameSystem other = fzk.api.CheckObj<GameSystem>(fzk.lua, 2);
					// The explicit cast to uint wraps in an unchecked context, so an out-of-range
					// script value such as 4294967301 becomes 5.
					uint otherSystemId = (uint)fzk.lua.CheckInteger(3);
					ObjectSystem val = obj.CreateParentObjectSystem(other, otherSystemId);
					// The result goes into the existing object slot at index 4 rather than being
					// pushed, so the callback reports 0 results and the script must pass that
					// slot.
					fzk.api.SetObj(fzk.lua, 4, val);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Writes the position at the given time into the Vector2 value at index 3 by storing
			/// through the pointer CheckVal returns, so the script's own value changes in place.
			/// </summary>
			internal unsafe int fzn(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					// The Lua number is narrowed to float, so precision beyond single precision is
					// dropped before the call.
					float time = (float)fzk.lua.CheckNumber(2);
					// The member runs before the destination at index 3 is checked, so a wrong
					// third argument raises only after _Followable_Position has already run.
					Vector2 val = obj._Followable_Position((float)time);
					*(Vector2*)fzk.api.CheckVal(fzk.lua, 3) = val;
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Same shape as fzn, but the Vector2 written into index 3 comes from
			/// _Followable_JammerPosition.
			/// </summary>
			internal unsafe int fzo(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					float time = (float)fzk.lua.CheckNumber(2);
					Vector2 val = obj._Followable_JammerPosition((float)time);
					*(Vector2*)fzk.api.CheckVal(fzk.lua, 3) = val;
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Same shape as fzn, storing the Interpolate result for the given time into the
			/// Vector2 at index 3.
			/// </summary>
			internal unsafe int fzp(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					float time = (float)fzk.lua.CheckNumber(2);
					Vector2 val = obj.Interpolate((float)time);
					*(Vector2*)fzk.api.CheckVal(fzk.lua, 3) = val;
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Stack layout: 1 drone, 2 GameSystem passed on to InitializeForLoad; nothing is
			/// returned.
			/// </summary>
			internal int fzq(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					GameSystem level = fzk.api.CheckObj<GameSystem>(fzk.lua, 2);
					obj.InitializeForLoad(level);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Five inputs (drone, system, position, controller, item drop) followed by a sixth
			/// slot that receives the SentryDrone returned by Initialize.
			/// </summary>
			internal unsafe int fzr(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					GameSystem sys = fzk.api.CheckObj<GameSystem>(fzk.lua, 2);
					// Dereferencing copies the Vector2 out of the Lua value, so later changes to
					// that value do not reach the drone.
					Vector2 position = *(Vector2*)fzk.api.CheckVal(fzk.lua, 3);
					SentryDroneController brain = fzk.api.CheckObj<SentryDroneController>(fzk.lua, 4);
					ItemDrop itemDrop = fzk.api.CheckObj<ItemDrop>(fzk.lua, 5);
					SentryDrone val = obj.Initialize(sys, position, brain, itemDrop);
					fzk.api.SetObj(fzk.lua, 6, val);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			internal int fzs(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					// The integer is cast straight to the enum with no range check, so a number
					// that names no SentryDroneStartMode member still reaches Activate.
					SentryDroneStartMode startMode = (SentryDroneStartMode)fzk.lua.CheckInteger(2);
					obj.Activate(startMode);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Takes only the drone at index 1 and calls _Hurtable_ForceVulnerability on it.
			/// </summary>
			internal int fzt(IntPtr state)
			{
				try
				{
					SentryDrone sentryDrone = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					sentryDrone._Hurtable_ForceVulnerability();
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Pushes the boolean answer and returns 1; the hurt type goes through int before
			/// becoming a HurtType.
			/// </summary>
			internal int fzu(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					HurtType hurtType = (HurtType)(int)fzk.lua.CheckInteger(2);
					Body attacker = fzk.api.CheckObj<Body>(fzk.lua, 3);
					bool flag = obj._Hurtable_AbsorbsDamage(hurtType, attacker);
					fzk.lua.PushBoolean(flag);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 1;
			}

			/// <summary>
			/// Stack layout: 1 drone, 2 hurt type, 3 attacker object, 4 damage, 5 origin, 6
			/// velocity, 7 hurter body; origin and velocity are copied out of their value slots.
			/// </summary>
			internal unsafe int fzv(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					HurtType damageType = (HurtType)(int)fzk.lua.CheckInteger(2);
					GameObject attackerObject = fzk.api.CheckObj<GameObject>(fzk.lua, 3);
					float damage = (float)fzk.lua.CheckNumber(4);
					Vector2 attackOrigin = *(Vector2*)fzk.api.CheckVal(fzk.lua, 5);
					Vector2 attackVelocity = *(Vector2*)fzk.api.CheckVal(fzk.lua, 6);
					Body hurter = fzk.api.CheckObj<Body>(fzk.lua, 7);
					obj._Hurtable_Hurt(damageType, attackerObject, damage, attackOrigin, attackVelocity, hurter);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Argument-free state change: only the drone at index 1 is read before SetOff runs.
			/// </summary>
			internal int fzw(IntPtr state)
			{
				try
				{
					fzk.api.CheckObj<SentryDrone>(fzk.lua, 1).SetOff();
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Counterpart of fzw that calls SetOn on the drone at index 1.
			/// </summary>
			internal int fzx(IntPtr state)
			{
				try
				{
					fzk.api.CheckObj<SentryDrone>(fzk.lua, 1).SetOn();
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Calls SetDerelict on the drone at index 1; no other arguments are read.
			/// </summary>
			internal int fzy(IntPtr state)
			{
				try
				{
					fzk.api.CheckObj<SentryDrone>(fzk.lua, 1).SetDerelict();
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Calls ShortCircuit on the drone at index 1; no other arguments are read.
			/// </summary>
			internal int fzz(IntPtr state)
			{
				try
				{
					fzk.api.CheckObj<SentryDrone>(fzk.lua, 1).ShortCircuit();
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Runs one Update on the drone at index 1 when a script calls it.
			/// </summary>
			internal int gaa(IntPtr state)
			{
				try
				{
					fzk.api.CheckObj<SentryDrone>(fzk.lua, 1).Update();
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Both Vector2 arguments are copied out of their value slots at indexes 2 and 3 before
			/// SetLaserDirection runs.
			/// </summary>
			internal unsafe int gab(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					Vector2 laserOrigin = *(Vector2*)fzk.api.CheckVal(fzk.lua, 2);
					Vector2 laserDirection = *(Vector2*)fzk.api.CheckVal(fzk.lua, 3);
					obj.SetLaserDirection(laserOrigin, laserDirection);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Calls ResetDetector on the drone at index 1 and returns nothing to Lua.
			/// </summary>
			internal int gac(IntPtr state)
			{
				try
				{
					fzk.api.CheckObj<SentryDrone>(fzk.lua, 1).ResetDetector();
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Draw and DrawAdditive (gae) share one layout: drone at 1, BatchManager at 2.
			/// </summary>
			internal int gad(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					BatchManager batcher = fzk.api.CheckObj<BatchManager>(fzk.lua, 2);
					obj.Draw(batcher);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			internal int gae(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					BatchManager batcher = fzk.api.CheckObj<BatchManager>(fzk.lua, 2);
					obj.DrawAdditive(batcher);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Seven inputs, drone through facing, then slot 8 receives the Body returned by
			/// _Holdable_Hold.
			/// </summary>
			internal unsafe int gaf(IntPtr state)
			{
				try
				{
					SentryDrone obj = fzk.api.CheckObj<SentryDrone>(fzk.lua, 1);
					Body item = fzk.api.CheckObj<Body>(fzk.lua, 2);
					GameObject itemObject = fzk.api.CheckObj<GameObject>(fzk.lua, 3);
					Vector2 itemOffset = *(Vector2*)fzk.api.CheckVal(fzk.lua, 4);
					Vector2 primaryPosition = *(Vector2*)fzk.api.CheckVal(fzk.lua, 5);
					HoldType holdType = (HoldType)(int)fzk.lua.CheckInteger(6);
					float facing = (float)fzk.lua.CheckNumber(7);
					Body val = obj._Holdable_Hold(item, itemObject, itemOffset, primaryPosition, holdType, (float)facing);
					fzk.api.SetObj(fzk.lua, 8, val);
				}
				catch (Exception exception)
				{
					fzk.HandleError(exception);
				}
				return 0;
			}
		}

		/// <summary>
		/// MissileTank wrapper laid out like ke, with fwg as its Bindings reference and fwh
		/// returning metaObj.
		/// </summary>
		private sealed class jz
		{
			public LuaApi.LuaMeta metaObj;

			public Bindings fwg;
			public jz() { }

			internal LuaApi.LuaMeta fwh()
			{
				return metaObj;
			}

			internal int fwi(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					GameSystem other = fwg.api.CheckObj<GameSystem>(fwg.lua, 2);
					// Same unchecked uint conversion as in fzm, with the created ObjectSystem
					// written into slot 4.
					uint otherSystemId = (uint)fwg.lua.CheckInteger(3);
					ObjectSystem val = obj.CreateParentObjectSystem(other, otherSystemId);
					fwg.api.SetObj(fwg.lua, 4, val);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// The member order differs from ke: here the first time-based callback returns the
			/// jammer position and fwk the plain position, so the callback names map to different
			/// members in the two classes.
			/// </summary>
			internal unsafe int fwj(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					float time = (float)fwg.lua.CheckNumber(2);
					Vector2 val = obj._Followable_JammerPosition((float)time);
					*(Vector2*)fwg.api.CheckVal(fwg.lua, 3) = val;
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			internal unsafe int fwk(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					float time = (float)fwg.lua.CheckNumber(2);
					Vector2 val = obj._Followable_Position((float)time);
					*(Vector2*)fwg.api.CheckVal(fwg.lua, 3) = val;
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			internal int fwl(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					GameSystem level = fwg.api.CheckObj<GameSystem>(fwg.lua, 2);
					obj.InitializeForLoad(level);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Inputs are tank, system, position, track and a flag, and slot 6 receives the
			/// MissileTank returned by Initialize.
			/// </summary>
			internal unsafe int fwm(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					GameSystem sys = fwg.api.CheckObj<GameSystem>(fwg.lua, 2);
					Vector2 position = *(Vector2*)fwg.api.CheckVal(fwg.lua, 3);
					int track = (int)fwg.lua.CheckInteger(4);
					// ToBoolean reads the flag without a type check, so a missing argument counts
					// as false by Lua's truth rules rather than raising.
					bool flag = fwg.lua.ToBoolean(5);
					MissileTank result = obj.Initialize(sys, position, track, flag);
					fwg.api.SetObj(fwg.lua, 6, result);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			internal int fwn(IntPtr state)
			{
				try
				{
					fwg.api.CheckObj<MissileTank>(fwg.lua, 1).Update();
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Calls OnChamberActivate on the tank at index 1; no other arguments are read.
			/// </summary>
			internal int fwo(IntPtr state)
			{
				try
				{
					fwg.api.CheckObj<MissileTank>(fwg.lua, 1).OnChamberActivate();
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			internal int fwp(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					BatchManager batcher = fwg.api.CheckObj<BatchManager>(fwg.lua, 2);
					obj.Draw(batcher);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Same layout as fwp, calling DrawRadar instead of Draw.
			/// </summary>
			internal int fwq(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					BatchManager batcher = fwg.api.CheckObj<BatchManager>(fwg.lua, 2);
					obj.DrawRadar(batcher);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Pushes the result of _Hurtable_AbsorbsDamage and returns 1, matching fzu for drones.
			/// </summary>
			internal int fwr(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					HurtType hurtType = (HurtType)(int)fwg.lua.CheckInteger(2);
					Body attacker = fwg.api.CheckObj<Body>(fwg.lua, 3);
					bool flag = obj._Hurtable_AbsorbsDamage(hurtType, attacker);
					fwg.lua.PushBoolean(flag);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 1;
			}

			internal int fws(IntPtr state)
			{
				try
				{
					MissileTank missileTank = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					missileTank._Hurtable_ForceVulnerability();
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Same seven-argument layout as fzv, applied to a MissileTank.
			/// </summary>
			internal unsafe int fwt(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					HurtType damageType = (HurtType)(int)fwg.lua.CheckInteger(2);
					GameObject attackerObject = fwg.api.CheckObj<GameObject>(fwg.lua, 3);
					float damage = (float)fwg.lua.CheckNumber(4);
					Vector2 attackOrigin = *(Vector2*)fwg.api.CheckVal(fwg.lua, 5);
					Vector2 attackVelocity = *(Vector2*)fwg.api.CheckVal(fwg.lua, 6);
					Body hurter = fwg.api.CheckObj<Body>(fwg.lua, 7);
					obj._Hurtable_Hurt(damageType, attackerObject, damage, attackOrigin, attackVelocity, hurter);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Constructor callback: CheckMeta reads index 1 and also yields a type through its out
			/// parameter, and a fresh MissileTank is stored with that type, so no tank needs to
			/// exist beforehand.
			/// </summary>
			internal int fwu(IntPtr state)
			{
				try
				{
					fwg.api.CheckMeta(fwg.lua, 1, out var type).SetObj(type, new MissileTank());
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Pushes DroneAliveCount as a Lua integer and returns 1.
			/// </summary>
			internal int fwv(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					fwg.lua.PushInteger(obj.DroneAliveCount);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 1;
			}

			/// <summary>
			/// Property getter that stores Position into the Vector2 value at index 2 in place.
			/// </summary>
			internal unsafe int fww(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					*(Vector2*)fwg.api.CheckVal(fwg.lua, 2) = obj.Position;
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// CheckVal's pointer is reinterpreted as AABB*, so the value at index 2 must already
			/// hold an AABB; the box is copied in whole.
			/// </summary>
			internal unsafe int fwx(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					*(AABB*)fwg.api.CheckVal(fwg.lua, 2) = obj.AABB;
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Same as fwx, but copies _Followable_AABB.
			/// </summary>
			internal unsafe int fwy(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					*(AABB*)fwg.api.CheckVal(fwg.lua, 2) = obj._Followable_AABB;
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Stores _Followable_Velocity into the Vector2 at index 2.
			/// </summary>
			internal unsafe int fwz(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					*(Vector2*)fwg.api.CheckVal(fwg.lua, 2) = obj._Followable_Velocity;
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Stores _Followable_ChamberPosition into the Vector2 at index 2.
			/// </summary>
			internal unsafe int fxa(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					*(Vector2*)fwg.api.CheckVal(fwg.lua, 2) = obj._Followable_ChamberPosition;
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Reference results (AI here, then brain, circuit node and active state) are written
			/// into the object slot at index 2 instead of being pushed.
			/// </summary>
			internal int fxb(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					fwg.api.SetObj(fwg.lua, 2, obj._HasBrain_AI);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			internal int fxc(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					fwg.api.SetObj(fwg.lua, 2, obj._HasBrain_Brain);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			internal int fxd(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					fwg.api.SetObj(fwg.lua, 2, obj.CircuitNode);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			internal int fxe(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					fwg.api.SetObj(fwg.lua, 2, obj.ActiveState);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Affiliation is widened to long for PushInteger, so its underlying numeric value is
			/// what the script sees.
			/// </summary>
			internal int fxf(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					fwg.lua.PushInteger((long)obj.Affiliation);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 1;
			}

			/// <summary>
			/// Going through uint before long zero-extends, so an underlying value of -1 arrives in
			/// Lua as 4294967295 rather than a negative number.
			/// </summary>
			internal int fxg(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					fwg.lua.PushInteger((long)(uint)obj._Material_GetMaterial);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 1;
			}

			/// <summary>
			/// Pushes _Hurtable_IsDead as a boolean; fxi does the same for _Hurtable_IsStunned.
			/// </summary>
			internal int fxh(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					fwg.lua.PushBoolean(obj._Hurtable_IsDead);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 1;
			}

			internal int fxi(IntPtr state)
			{
				try
				{
					MissileTank obj = fwg.api.CheckObj<MissileTank>(fwg.lua, 1);
					fwg.lua.PushBoolean(obj._Hurtable_IsStunned);
				}
				catch (Exception exception)
				{
					fwg.HandleError(exception);
				}
				return 1;
			}
		}

		private sealed partial class ih
		{
			/// <summary>
			/// Mech getters follow the same split: booleans and integers are pushed with a return
			/// of 1, and structs or objects go into the slot at index 2 with a return of 0.
			/// </summary>
			internal int evw(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj.IsWallOnLeft);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			internal int evx(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj.IsWallOnRight);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			internal int evy(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					// Direction is widened to long, so scripts receive the numeric value of the
					// direction, not a name.
					eve.lua.PushInteger((long)obj.Direction);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			/// <summary>
			/// Stores ExitPosition into the Vector2 value at index 2 in place.
			/// </summary>
			internal unsafe int evz(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					*(Vector2*)eve.api.CheckVal(eve.lua, 2) = obj.ExitPosition;
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 0;
			}

			internal unsafe int ewa(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					*(Vector2*)eve.api.CheckVal(eve.lua, 2) = obj._Followable_ChamberPosition;
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 0;
			}

			internal unsafe int ewb(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					*(Vector2*)eve.api.CheckVal(eve.lua, 2) = obj._Followable_Velocity;
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Pushes IsFrameDestroyed; the next two callbacks push the stunned and dead flags the
			/// same way.
			/// </summary>
			internal int ewc(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj.IsFrameDestroyed);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			internal int ewd(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj._Hurtable_IsStunned);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			internal int ewe(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj._Hurtable_IsDead);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			/// <summary>
			/// Pushes _Interactive_DisablesCloak; ewg and ewh push the other two interaction flags.
			/// </summary>
			internal int ewf(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj._Interactive_DisablesCloak);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			internal int ewg(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj._Interactive_CanInteractWithCobweb);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			internal int ewh(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj._Interactive_CanInteract);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			/// <summary>
			/// Copies the whole _Followable_AABB into the AABB value at index 2; that value must
			/// already hold an AABB.
			/// </summary>
			internal unsafe int ewi(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					*(AABB*)eve.api.CheckVal(eve.lua, 2) = obj._Followable_AABB;
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// MainBody and, in ewk, _HasBody_OwnBody are written into the object slot at index 2
			/// rather than pushed.
			/// </summary>
			internal int ewj(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.api.SetObj(eve.lua, 2, obj.MainBody);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 0;
			}

			internal int ewk(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.api.SetObj(eve.lua, 2, obj._HasBody_OwnBody);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Same zero-extending uint-then-long conversion as fxg, so a material value with the
			/// top bit set arrives as a large positive integer.
			/// </summary>
			internal int ewl(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushInteger((long)(uint)obj._Material_GetMaterial);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			/// <summary>
			/// Field setter paired with ewn: ToBoolean reads index 2 without a type check, so nil
			/// or a missing argument clears isOnLeftEdge.
			/// </summary>
			internal int ewm(IntPtr state)
			{
				try
				{
					eve.api.CheckObj<Mech>(eve.lua, 1).isOnLeftEdge = eve.lua.ToBoolean(2);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Getter for the field that ewm writes; pushes it and returns 1.
			/// </summary>
			internal int ewn(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj.isOnLeftEdge);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}

			/// <summary>
			/// Setter for isOnRightEdge with the same untyped boolean read as ewm, paired with the
			/// getter ewp.
			/// </summary>
			internal int ewo(IntPtr state)
			{
				try
				{
					eve.api.CheckObj<Mech>(eve.lua, 1).isOnRightEdge = eve.lua.ToBoolean(2);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 0;
			}

			/// <summary>
			/// Getter for the field that ewo writes; pushes it and returns 1.
			/// </summary>
			internal int ewp(IntPtr state)
			{
				try
				{
					Mech obj = eve.api.CheckObj<Mech>(eve.lua, 1);
					eve.lua.PushBoolean(obj.isOnRightEdge);
				}
				catch (Exception exception)
				{
					eve.HandleError(exception);
				}
				return 1;
			}
		}
	}
}
