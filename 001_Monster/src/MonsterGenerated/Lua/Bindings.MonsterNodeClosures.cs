/*
 * Exposes MonsterNode's methods and properties to Lua as callbacks that ignore their state
 * argument and read everything from the Lua stack through the shared hur.lua and hur.api members.
 * Slot 1 holds the MonsterNode receiver in every callback except the constructor and the static
 * DrawLerpConnectionBody, and later slots follow the C# parameter order. Booleans and integers are
 * pushed, and the callback reports one result. Object results are stored with SetObj, and struct
 * results are written through the pointer CheckVal returns; both go into a slot the caller
 * supplies, and the callback reports zero results. Every callback catches any exception and hands
 * it to hur.HandleError.
 */
#pragma warning disable

using System;
using System.Runtime.CompilerServices;

namespace MonsterGenerated.Lua
{
	// Functions
	partial class Bindings
	{
		private sealed partial class nm
		{
			/// <summary>
			/// Slots 1 and 2 must both hold MonsterNode objects: slot 1 is the receiver and slot 2
			/// the node passed to Connect. Nothing is pushed, so the callback reports zero results
			/// whether Connect completes or throws.
			/// </summary>
			internal int MonsterNode_Connect(nint state)
			{
				// The try block covers the argument reads as well as the call, so an exception
				// thrown while reading a slot reaches HandleError the same way as one thrown by
				// the game method.
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var node = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 2);
					hm__Object.Connect(node);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Takes a BodyCollision at slot 2 and a number at slot 3, then pushes the bool answer
			/// from IsDamaging as the single result.
			/// </summary>
			internal int MonsterNode_IsDamaging(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var damager = hur.api.CheckObj<Monster.Physics.Bodies.BodyCollision>(hur.lua, 2);
					// The Lua number is narrowed to float, so an input of 0.1 reaches IsDamaging
					// as roughly 0.100000001.
					var extraPowerNow = (float)hur.lua.CheckNumber(3);
					
					bool __returns = hm__Object.IsDamaging(damager, (float)extraPowerNow);
					hur.lua.PushBoolean(__returns);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			/// <summary>
			/// Receiver-only wrappers such as this one read no further slots, so any extra values
			/// on the stack are ignored.
			/// </summary>
			internal int MonsterNode_PutOutFire(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.PutOutFire();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Slot 2 is the node to detach from the receiver, and slot 3 is the breakAny flag.
			/// </summary>
			internal int MonsterNode_Disconnect(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var node = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 2);
					// The flag is read with ToBoolean rather than a Check call, unlike the object
					// arguments before it.
					var breakAny = hur.lua.ToBoolean(3);
					hm__Object.Disconnect(node, breakAny);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_DisconnectAlienNodes(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.DisconnectAlienNodes();
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_DisconnectAll(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.DisconnectAll();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Slot 2 is checked as a GameObject rather than a MonsterNode before it is handed to
			/// UngrabWithUserData.
			/// </summary>
			internal int MonsterNode_UngrabWithUserData(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var userData = hur.api.CheckObj<Monster.Engine.GameObject>(hur.lua, 2);
					hm__Object.UngrabWithUserData(userData);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_ConnectAdjacentTogether(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.ConnectAdjacentTogether();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_SpreadFire(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.SpreadFire();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Struct arguments do not arrive as Lua numbers: CheckVal returns a pointer to the
			/// value stored at the slot.
			/// </summary>
			internal unsafe int MonsterNode_AddForce(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					// Dereferencing the pointer copies the struct into a local, so the slot must
					// hold memory laid out as a Vector2. Later changes to that Lua value do not
					// affect the force already passed to AddForce.
					var force = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 2);
					hm__Object.AddForce(force);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Unlike most numeric arguments in these bindings, time stays a double.
			/// </summary>
			internal int MonsterNode_MakeUnbreakableUntil(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					// Keeping the double preserves precision that a float cast would lose; for
					// example, 100000.05 would become 100000.046875 as a float.
					var time = hur.lua.CheckNumber(2);
					hm__Object.MakeUnbreakableUntil((double)time);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// The node from GetRandomConnected is not pushed. SetObj stores it into the object
			/// slot at index 2, which the caller must provide, and the callback reports zero
			/// results.
			/// </summary>
			internal int MonsterNode_GetRandomConnected(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var __value = hm__Object.GetRandomConnected();
					hur.api.SetObj(hur.lua, 2, __value);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Reads eight arguments from slots 2 to 9 in parameter order: the origin node, a
			/// direction vector, speed and autoDegree as floats, two flags, an integer ring count
			/// and a float ring spacing.
			/// </summary>
			internal unsafe int MonsterNode_ReachPropelling(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var origin = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 2);
					var shootDirection = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 3);
					var speed = (float)hur.lua.CheckNumber(4);
					var autoDegree = (float)hur.lua.CheckNumber(5);
					var autoHorizontal = hur.lua.ToBoolean(6);
					var clockwise = hur.lua.ToBoolean(7);
					// rings comes from CheckInteger and is later cast to int. In an unchecked
					// context that cast keeps only the low 32 bits, so 4294967299 would become 3.
					var rings = hur.lua.CheckInteger(8);
					var ringSpacing = (float)hur.lua.CheckNumber(9);
					hm__Object.ReachPropelling(origin, shootDirection, (float)speed, (float)autoDegree, autoHorizontal, clockwise, (int)rings, (float)ringSpacing);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_Reach(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.Reach();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_UpdateDeadStatus(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.UpdateDeadStatus();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Passes the elapsed time from slot 2, narrowed to float, and the release flag from
			/// slot 3 directly to Update.
			/// </summary>
			internal int MonsterNode_Update(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var elapsed = (float)hur.lua.CheckNumber(2);
					var release = hur.lua.ToBoolean(3);
					hm__Object.Update((float)elapsed, release);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_ReleaseAllTentaclesAndAdhesives(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var free = hur.lua.ToBoolean(2);
					hm__Object.ReleaseAllTentaclesAndAdhesives(free);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// The direction vector is copied from the slot-2 pointer before DashShoot runs.
			/// </summary>
			internal unsafe int MonsterNode_DashShoot(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var direction = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 2);
					var __value = hm__Object.DashShoot(direction);
					
					// The value returned by DashShoot is widened to long and pushed as a Lua
					// integer, which is the one result reported.
					hur.lua.PushInteger((long)__value);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			internal int MonsterNode_SqueezeShoot(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var angleDegrees = (float)hur.lua.CheckNumber(2);
					hm__Object.SqueezeShoot((float)angleDegrees);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Slot 2 selects the class as an integer, and slot 3 gives the wait in seconds,
			/// narrowed to float.
			/// </summary>
			internal int MonsterNode_ReachDelaySwitchingClass(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					// The integer is cast to int and then to MonsterClass. C# enum casts accept
					// any int, so a number with no named MonsterClass member is passed on
					// unchanged.
					var monsterClass = ((Monster.Gameplay.Objects.MonsterClass)(int)hur.lua.CheckInteger(2));
					var waitSeconds = (float)hur.lua.CheckNumber(3);
					hm__Object.ReachDelaySwitchingClass(monsterClass, (float)waitSeconds);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_OnChamberActivate(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.OnChamberActivate();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_Reset(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.Reset();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// The drawing wrappers share this layout: a BatchManager at slot 2 and a Color at slot
			/// 3, copied out of the CheckVal pointer like the vector arguments.
			/// </summary>
			internal unsafe int MonsterNode_DrawConnections(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 2);
					// The slot must hold memory laid out as an XNA Color, because the pointer is
					// reinterpreted as one without any further check in this code.
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 3);
					hm__Object.DrawConnections(spriteBatch, drawColor);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal unsafe int MonsterNode_DrawMovementTentaclesBackground(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 2);
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 3);
					hm__Object.DrawMovementTentaclesBackground(spriteBatch, drawColor);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal unsafe int MonsterNode_DrawTentacles(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 2);
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 3);
					hm__Object.DrawTentacles(spriteBatch, drawColor);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// The argument order differs from the other draw wrappers: useCache sits at slot 2,
			/// which moves the BatchManager to slot 3 and the Color to slot 4.
			/// </summary>
			internal unsafe int MonsterNode_Draw(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var useCache = hur.lua.ToBoolean(2);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 3);
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 4);
					hm__Object.Draw(useCache, spriteBatch, drawColor);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// With no struct argument there is no pointer dereference, so this wrapper needs no
			/// unsafe modifier; it takes only the batch at slot 2.
			/// </summary>
			internal int MonsterNode_DrawAdditive(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 2);
					hm__Object.DrawAdditive(spriteBatch);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal unsafe int MonsterNode_DrawAdhesive(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 2);
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 3);
					hm__Object.DrawAdhesive(spriteBatch, drawColor);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal unsafe int MonsterNode_DrawClassChangeFeedback(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 2);
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 3);
					hm__Object.DrawClassChangeFeedback(spriteBatch, drawColor);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Reads seven arguments: the from and to vectors, the batch, the color, an integer
			/// textureStyle narrowed to int and a float forceEffectDistance.
			/// </summary>
			internal unsafe int MonsterNode_DrawConnectionBody(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var from = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 2);
					var to = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 3);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 4);
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 5);
					// textureStyle is a Lua integer cast to int when passed on, with the same
					// low-32-bit truncation as the ring count in ReachPropelling.
					var textureStyle = hur.lua.CheckInteger(6);
					var forceEffectDistance = (float)hur.lua.CheckNumber(7);
					hm__Object.DrawConnectionBody(from, to, spriteBatch, drawColor, (int)textureStyle, (float)forceEffectDistance);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Binds a static method, so there is no receiver: slot 1 is the SpriteCollection and
			/// the ten inputs run through slot 10. The Vector2 result goes into the value at slot
			/// 11 instead of being pushed, so zero results are reported.
			/// </summary>
			internal unsafe int MonsterNode_DrawLerpConnectionBody(nint state)
			{
				try
				{
					var animSet = hur.api.CheckObj<Monster.Graphics.SpriteCollection>(hur.lua, 1);
					var from = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 2);
					var to = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 3);
					var normal = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 4);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 5);
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 6);
					var texturePosition = (float)hur.lua.CheckNumber(7);
					var lerpX = (float)hur.lua.CheckNumber(8);
					var forceEffectDistance = (float)hur.lua.CheckNumber(9);
					var extraRotation = (float)hur.lua.CheckNumber(10);
					// The write into slot 11 happens only after the draw call returns. If the call
					// throws, slot 11 keeps its previous contents.
					var __value = Monster.Gameplay.Objects.MonsterNode.DrawLerpConnectionBody(animSet, from, to, normal, spriteBatch, drawColor, (float)texturePosition, (float)lerpX, (float)forceEffectDistance, (float)extraRotation);
					*(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 11) = __value;
					
					return 0;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// glow at slot 4 is narrowed to float after the batch and color slots.
			/// </summary>
			internal unsafe int MonsterNode_DrawCocoonBody(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 2);
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 3);
					var glow = (float)hur.lua.CheckNumber(4);
					hm__Object.DrawCocoonBody(spriteBatch, drawColor, (float)glow);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Same layout as DrawCocoonBody, with an extra isOpen flag at slot 5 read by
			/// ToBoolean.
			/// </summary>
			internal unsafe int MonsterNode_DrawMouth(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var spriteBatch = hur.api.CheckObj<Monster.Graphics.BatchManager>(hur.lua, 2);
					var drawColor = *(Microsoft.Xna.Framework.Color*)hur.api.CheckVal(hur.lua, 3);
					var glow = (float)hur.lua.CheckNumber(4);
					var isOpen = hur.lua.ToBoolean(5);
					hm__Object.DrawMouth(spriteBatch, drawColor, (float)glow, isOpen);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode__Hurtable_ForceVulnerability(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object._Hurtable_ForceVulnerability();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Pushes the bool from _Hurtable_AbsorbsDamage as the one result; the Body being
			/// tested must sit at slot 3.
			/// </summary>
			internal int MonsterNode__Hurtable_AbsorbsDamage(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					// The hurt type is cast from a Lua integer with no range check, so any int
					// reaches the game code as a HurtType.
					var type = ((Monster.Engine.HurtType)(int)hur.lua.CheckInteger(2));
					var body = hur.api.CheckObj<Monster.Physics.Bodies.Body>(hur.lua, 3);
					bool __returns = hm__Object._Hurtable_AbsorbsDamage(type, body);
					hur.lua.PushBoolean(__returns);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			/// <summary>
			/// Reads six arguments from slots 2 to 7: the hurt type, the GameObject that caused the
			/// hit, power as a float, position and direction vectors copied from CheckVal pointers,
			/// and the body that was hit.
			/// </summary>
			internal unsafe int MonsterNode__Hurtable_Hurt(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var type = ((Monster.Engine.HurtType)(int)hur.lua.CheckInteger(2));
					var bullet = hur.api.CheckObj<Monster.Engine.GameObject>(hur.lua, 3);
					var power = (float)hur.lua.CheckNumber(4);
					var atPosition = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 5);
					var direction = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 6);
					var body = hur.api.CheckObj<Monster.Physics.Bodies.Body>(hur.lua, 7);
					hm__Object._Hurtable_Hurt(type, bullet, (float)power, atPosition, direction, body);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Pushes the bool from Equals as the one result.
			/// </summary>
			internal int MonsterNode_Equals(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					// Slot 2 is checked as a MonsterNode rather than any object, so from Lua a
					// node can only be compared with another node.
					var obj = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 2);
					bool __returns = hm__Object.Equals(obj);
					hur.lua.PushBoolean(__returns);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			/// <summary>
			/// The part chosen for the position in slot 2 is stored into slot 3 with SetObj, not
			/// pushed.
			/// </summary>
			internal unsafe int MonsterNode__Impaleable_GetClosestPart(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var position = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 2);
					var __value = hm__Object._Impaleable_GetClosestPart(position);
					hur.api.SetObj(hur.lua, 3, __value);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// The Vector2 result of _Impaleable_GetImpalementPosition is written into the struct
			/// the caller passes at slot 4.
			/// </summary>
			internal unsafe int MonsterNode__Impaleable_GetImpalementPosition(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var offset = (float)hur.lua.CheckNumber(2);
					// Despite its name, bodyIndex is read as a Body object, not a number.
					var bodyIndex = hur.api.CheckObj<Monster.Physics.Bodies.Body>(hur.lua, 3);
					var __value = hm__Object._Impaleable_GetImpalementPosition((float)offset, bodyIndex);
					*(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 4) = __value;
					
					return 0;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Takes the Body at slot 2 and writes the resulting normal vector into the struct at
			/// slot 3.
			/// </summary>
			internal unsafe int MonsterNode__Impaleable_GetImpalementNormal(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var body = hur.api.CheckObj<Monster.Physics.Bodies.Body>(hur.lua, 2);
					var __value = hm__Object._Impaleable_GetImpalementNormal(body);
					*(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 3) = __value;
					
					return 0;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Forwards the revive notification with the receiver alone and reports no results.
			/// </summary>
			internal int MonsterNode_OnRevive(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.OnRevive();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Same shape as OnRevive, for the return-to-pool notification.
			/// </summary>
			internal int MonsterNode_OnReturnToPool(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object.OnReturnToPool();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Takes the bomb at slot 2 and its origin vector at slot 3, then stores the part from
			/// _BombTarget_GetNewPart into slot 4 with SetObj.
			/// </summary>
			internal unsafe int MonsterNode__BombTarget_GetNewPart(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var bomb = hur.api.CheckObj<Monster.Engine.GameObject>(hur.lua, 2);
					var bombOrigin = *(Microsoft.Xna.Framework.Vector2*)hur.api.CheckVal(hur.lua, 3);
					var __value = hm__Object._BombTarget_GetNewPart(bomb, bombOrigin);
					hur.api.SetObj(hur.lua, 4, __value);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode__BombTarget_ReceiveFullBlast(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object._BombTarget_ReceiveFullBlast();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode__BombTarget_StickToBomb(nint state)
			{
				try
				{
					var hm__Object = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hm__Object._BombTarget_StickToBomb();
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Constructor binding: no existing node is read, and nothing is pushed, so the caller
			/// reaches the new instance through the value it passed at slot 1.
			/// </summary>
			internal int MonsterNode__New(nint state)
			{
				try
				{
					// Slot 1 goes through CheckMeta instead of CheckObj. CheckMeta also yields a
					// reference number through __ref, and SetObj attaches the new node to that
					// reference.
					var __meta = hur.api.CheckMeta(hur.lua, 1, out int __ref);
					var inst = new Monster.Gameplay.Objects.MonsterNode();
					__meta.SetObj(__ref, inst);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Property getters follow the same output rules as methods: an object-valued property
			/// such as Burner is stored into slot 2 with SetObj, and the getter reports zero
			/// results.
			/// </summary>
			internal int MonsterNode_GetBurner(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.api.SetObj(hur.lua, 2, __getback.Burner);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Setter counterpart of GetPosition: the Vector2 is copied out of slot 2 and assigned
			/// to Position.
			/// </summary>
			internal unsafe int MonsterNode_SetPosition(nint state)
			{
				try
				{
					var __setback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var __value_ptr = hur.api.CheckVal(hur.lua, 2);
					Microsoft.Xna.Framework.Vector2 value = *(Microsoft.Xna.Framework.Vector2*)__value_ptr;
					// The cast in this assignment converts a Vector2 to its own type.
					__setback.Position = (Microsoft.Xna.Framework.Vector2)value;
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Struct getters write the current value into the struct the caller passes at slot 2,
			/// changing that Lua value in place rather than creating a new one.
			/// </summary>
			internal unsafe int MonsterNode_GetPosition(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var __value = __getback.Position;
					var __target = hur.api.CheckVal(hur.lua, 2);
					*(Microsoft.Xna.Framework.Vector2*)__target = __value;
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Exposed under a shorter name than the member it reads, _Followable_AABB. The AABB is
			/// written through the slot-2 pointer, so that slot must hold an AABB-sized value.
			/// </summary>
			internal unsafe int MonsterNode_GetAABB(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var __value = __getback._Followable_AABB;
					var __target = hur.api.CheckVal(hur.lua, 2);
					*(Monster.Engine.AABB*)__target = __value;
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Reads _Followable_ChamberPosition and writes it into the Vector2 at slot 2.
			/// </summary>
			internal unsafe int MonsterNode_GetChamberPosition(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var __value = __getback._Followable_ChamberPosition;
					var __target = hur.api.CheckVal(hur.lua, 2);
					*(Microsoft.Xna.Framework.Vector2*)__target = __value;
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Reads _Followable_Velocity and writes it into the Vector2 at slot 2.
			/// </summary>
			internal unsafe int MonsterNode_GetVelocity(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var __value = __getback._Followable_Velocity;
					var __target = hur.api.CheckVal(hur.lua, 2);
					*(Microsoft.Xna.Framework.Vector2*)__target = __value;
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			/// <summary>
			/// Reads _Camouflage_IsInvisible. Boolean and integer getters push their value and
			/// report one result, unlike the object and struct getters.
			/// </summary>
			internal int MonsterNode_GetIsInvisible(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.lua.PushBoolean(__getback._Camouflage_IsInvisible);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			/// <summary>
			/// Affiliation is cast to long and pushed as a Lua integer.
			/// </summary>
			internal int MonsterNode_GetAffiliation(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.lua.PushInteger((long)__getback.Affiliation);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			/// <summary>
			/// ConnectedNodes is cast to long and pushed as a Lua integer.
			/// </summary>
			internal int MonsterNode_GetConnectedNodes(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.lua.PushInteger((long)__getback.ConnectedNodes);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			internal int MonsterNode_GetIsSubmerged(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.lua.PushBoolean(__getback.IsSubmerged);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			/// <summary>
			/// Reads _HasBody_OwnBody and stores it into slot 2 with SetObj.
			/// </summary>
			internal int MonsterNode_GetObjectBody(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.api.SetObj(hur.lua, 2, __getback._HasBody_OwnBody);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_GetSinglePointBody(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.api.SetObj(hur.lua, 2, __getback.SinglePointBody);
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
			internal int MonsterNode_GetIsBurning(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.lua.PushBoolean(__getback.IsBurning);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			internal int MonsterNode_GetIsMorphingInWater(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.lua.PushBoolean(__getback.IsMorphingInWater);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			internal int MonsterNode_GetIsHurt(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.lua.PushBoolean(__getback.IsHurt);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			/// <summary>
			/// Reads _Material_GetMaterial and casts it through int and then uint before widening
			/// to long.
			/// </summary>
			internal int MonsterNode_GetMaterial(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					// Because of the uint step, the pushed integer is never negative: an
					// underlying value of -1 becomes 4294967295, while a non-negative value is
					// unchanged.
					hur.lua.PushInteger((long)(uint)(int)__getback._Material_GetMaterial);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			internal int MonsterNode_GetIsTouchingWalls(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					hur.lua.PushBoolean(__getback.IsTouchingWalls);
					return 1;
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 1;
			}
			/// <summary>
			/// Writes ConnectionNormal into the Vector2 the caller supplies at slot 2 and reports
			/// zero results.
			/// </summary>
			internal unsafe int MonsterNode_GetConnectionNormal(nint state)
			{
				try
				{
					var __getback = hur.api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(hur.lua, 1);
					var __value = __getback.ConnectionNormal;
					var __target = hur.api.CheckVal(hur.lua, 2);
					*(Microsoft.Xna.Framework.Vector2*)__target = __value;
					
					
				}
				catch (Exception __ex)
				{
					hur.HandleError(__ex);
				}
				return 0;
			}
		}
	}
}
#pragma warning restore
