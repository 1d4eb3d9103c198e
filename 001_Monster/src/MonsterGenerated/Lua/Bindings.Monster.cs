/*
 * Exposes the game's Monster type to Lua by building a table of native callbacks and registering
 * it as a generated type meta. Each instance entry unwraps stack argument 1 as the Monster, reads
 * the other arguments off the Lua stack, and calls the matching C# member. Results go back to Lua
 * in one of two ways: numbers and booleans are pushed, while structs and objects are written into
 * a slot the caller supplies. Fields and properties are split into get_ and set_ entries, and a
 * few get_ entries return fixed values without reading any instance. The finished array goes to
 * api.AddGenType, and the resulting meta is stored, published under a global name and made
 * reachable through a closure.
 */
using System.Collections.Generic;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Graphics;
using Monster.Physics.Bodies;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
				/// <summary>
				/// Fills the register array first, then passes it to AddGenType; the result is
				/// stored in metaObj, published as the global shortName and returned. The method is
				/// marked unsafe because several entries cast the pointer from api.CheckVal to
				/// Vector2, Color, AABB or BlastShieldConfig and read or write the struct through
				/// it.
				/// </summary>
				private unsafe LuaMeta Generate_Monster_Gameplay_Objects_Monster(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
				{
					// Starts as null and is assigned only after AddGenType returns near the end of
					// this method, so anything that reads it before then sees null.
					LuaMeta metaObj = null;
					// The lambda captures the variable metaObj rather than its current value. This
					// lets CreateReserve receive a way to fetch the finished meta, even though the
					// meta does not exist yet while the array is being built. Calling thisMeta
					// before AddGenType has returned would yield null.
					global::System.Func<LuaMeta> thisMeta = () => metaObj; 
					// Each entry pairs a Lua-visible name with a native callback. Names must be
					// unique within the table, which is why the second overload of a C# method
					// carries a _0 suffix. Instance entries expect the Monster as argument 1, so
					// Lua code calls them with colon syntax or passes the object explicitly.
					LuaRegister[] r = new LuaRegister[]{
						new LuaRegister { name = "reserve", function = CreateReserve(thisMeta) },
						new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.Monster>() },
						new LuaRegister { name = "GetPropelDirection", function = (state) =>
						{
							// Every callback has the same shape. The work runs inside try, and any
							// exception is handed to HandleError instead of escaping into the
							// native Lua call. After the try block, the callback returns its fixed
							// count of Lua results.
							try {
								// Vector2 results are not pushed. The caller passes a Vector2
								// userdata as argument 2, and the result is written into the
								// memory CheckVal returns for that slot. Lua therefore sees the
								// change in an object it already holds, and the callback reports
								// zero results.
								Vector2 ret = (api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).GetPropelDirection();
								*(Vector2*)api.CheckVal(lua, 2) = ret;
							} catch(System.Exception e) { HandleError(e); } 
							// Zero because the result travels through argument 2, not through the
							// stack.
							return 0;
						}},
						new LuaRegister { name = "Die", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).Die();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "PutOutFire", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).PutOutFire();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "WantsToPerformExternalInteraction", function = (state) =>
						{
							try {
								// The three objects are unwrapped in stack order before the call.
								// If any CheckObj throws, the exception goes to HandleError and
								// WantsToPerformExternalInteraction is never reached.
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Engine.LocToken t = api.CheckObj<Monster.Engine.LocToken>(lua, 2);
								Monster.Engine.GameObject explosive = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
								bool ret = self.WantsToPerformExternalInteraction(t, explosive);
								lua.PushBoolean(ret);
							} catch(System.Exception e) { HandleError(e); } 
							// One result: the boolean pushed above.
							return 1;
						}},
						new LuaRegister { name = "OnChamberActivate", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).OnChamberActivate();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "IsBodyManipulatedBySkill", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Physics.Bodies.Body body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
								bool ret = self.IsBodyManipulatedBySkill(body);
								lua.PushBoolean(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "UngrabWithUserData", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Engine.GameObject user = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
								self.UngrabWithUserData(user);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "EatPuzzleItem", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Gameplay.Objects.BaseObjects.PuzzleItem item = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.PuzzleItem>(lua, 2);
								self.EatPuzzleItem(item);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "ThrowUpPuzzleItem", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// Dereferencing the pointer copies the struct out of the userdata,
								// so the method gets its own Vector2 values. Changing the Lua-side
								// vectors afterwards does not reach a call already made. Every
								// struct parameter in this table follows the same copy-in rule.
								Vector2 velocity = *(Vector2*)api.CheckVal(lua, 2);
								Vector2 bonus_velocity = *(Vector2*)api.CheckVal(lua, 3);
								self.ThrowUpPuzzleItem(velocity, bonus_velocity);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "Assimilate", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Gameplay.Objects.Monster target = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
								self.Assimilate(target);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "Draw", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Graphics.BatchManager b = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
								// Color is read the same way as Vector2: argument 3 must be a
								// Color userdata, and its bytes are copied into c before Draw
								// runs.
								Color c = *(Color*)api.CheckVal(lua, 3);
								self.Draw(b, c);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "DrawAdditive", function = (state) =>
						{
							try {
								// DrawAdditive needs only the BatchManager; unlike Draw it takes
								// no Color from the stack.
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Graphics.BatchManager b = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
								self.DrawAdditive(b);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "InstakillGrid", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).InstakillGrid();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "NotifyHurt", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// CheckNumber returns a double, which is narrowed to float here,
								// so precision beyond float is lost. For example, 0.1 from Lua
								// reaches NotifyHurt as roughly 0.1000000015.
								float amount = (float)lua.CheckNumber(2);
								Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
								self.NotifyHurt(amount, position);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "_BombTarget_GetNewPart", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Engine.GameObject Generic1 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
								Vector2 Generic2 = *(Vector2*)api.CheckVal(lua, 3);
								Monster.Engine.GameObject ret = (self._BombTarget_GetNewPart(Generic1, Generic2));
								// The object result is stored into argument 4 through api.SetObj
								// rather than pushed. The caller therefore supplies a receiving
								// slot after the two inputs, which is why the callback returns 0.
								api.SetObj(lua, 4, ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "_BombTarget_ReceiveFullBlast", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1))._BombTarget_ReceiveFullBlast();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "_BombTarget_StickToBomb", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1))._BombTarget_StickToBomb();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "Equals", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster obj = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Gameplay.Objects.Monster thisMonster = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
								// Both arguments must unwrap as Monster, so this entry only
								// compares two Monster objects. The receiver is argument 1 and the
								// compared object is argument 2.
								bool ret = (obj.Equals(thisMonster));
								lua.PushBoolean(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "SetAim", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// SetAim takes a second Monster in argument 2, unwrapped with the
								// same type as the receiver.
								Monster.Gameplay.Objects.Monster o = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
								self.SetAim(o);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "FollowPosition", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								float alpha = (float)lua.CheckNumber(2);
								// alpha is forwarded unchanged. FollowPosition, Position and the
								// two _Followable_ position entries below all read a float from
								// argument 2 and write their Vector2 result into argument 3.
								Vector2 ret = (self.FollowPosition(alpha));
								*(Vector2*)api.CheckVal(lua, 3) = ret;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "Position", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								float alpha = (float)lua.CheckNumber(2);
								Vector2 ret = (self.Position(alpha));
								*(Vector2*)api.CheckVal(lua, 3) = ret;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "_Followable_JammerPosition", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								float alpha = (float)lua.CheckNumber(2);
								Vector2 ret = (self._Followable_JammerPosition(alpha));
								*(Vector2*)api.CheckVal(lua, 3) = ret;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "_Followable_Position", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								float alpha = (float)lua.CheckNumber(2);
								Vector2 ret = (self._Followable_Position(alpha));
								*(Vector2*)api.CheckVal(lua, 3) = ret;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "_Camouflage_BypassInvisibility", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// ToBoolean follows Lua truthiness: only nil and false give false,
								// so the number 0 counts as true. An omitted argument reads as nil
								// and therefore as false.
								bool state_ = lua.ToBoolean(2);
								self._Camouflage_BypassInvisibility(state_);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "InitializeForLoad", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// InitializeForLoad takes only the GameSystem, while Initialize
								// below also takes a PlayerManager and hands back a Monster.
								Monster.Engine.GameSystem s = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
								self.InitializeForLoad(s);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "Initialize", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Engine.GameSystem s = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
								Monster.Gameplay.Objects.PlayerManager player = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 3);
								Monster.Gameplay.Objects.Monster ret = (self.Initialize(s, player));
								// Initialize's Monster result goes into argument 4 through SetObj,
								// after the GameSystem in 2 and the PlayerManager in 3.
								api.SetObj(lua, 4, ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "SqueezeTo", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Vector2 position = *(Vector2*)api.CheckVal(lua, 2);
								// SqueezeTo takes four values after the receiver: a Vector2
								// userdata in 2, two numbers narrowed to float in 3 and 4, and a
								// truthiness flag in 5.
								float dir = (float)lua.CheckNumber(3);
								float end = (float)lua.CheckNumber(4);
								// An omitted fifth argument is nil, so fog becomes false.
								bool fog = lua.ToBoolean(5);
								self.SqueezeTo(position, dir, end, fog);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "AutoUnsqueeze", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Vector2 flingVelocity = *(Vector2*)api.CheckVal(lua, 2);
								// CheckInteger yields a 64-bit integer. In an unchecked context
								// the cast keeps only its low 32 bits, so values outside the int
								// range wrap instead of failing.
								int flingPropelTime = (int)lua.CheckInteger(3);
								self.AutoUnsqueeze(flingVelocity, flingPropelTime);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "Unsqueeze", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).Unsqueeze();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "Unsqueeze_0", function = (state) =>
						{
							// The second Unsqueeze overload is registered under a suffixed name
							// because the table cannot hold two entries named Unsqueeze. It takes
							// a Vector2 position and a float direction.
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Vector2 position = *(Vector2*)api.CheckVal(lua, 2);
								float dir = (float)lua.CheckNumber(3);
								self.Unsqueeze(position, dir);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "IsDead", function = (state) =>
						{
							try {
								// Boolean queries such as IsDead and IsPlayer need only the
								// receiver and leave one boolean result.
								bool ret = (api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).IsDead();
								lua.PushBoolean(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "IsPlayer", function = (state) =>
						{
							try {
								bool ret = (api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).IsPlayer();
								lua.PushBoolean(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "BypassInvisibility", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								bool state_ = lua.ToBoolean(2);
								self.BypassInvisibility(state_);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "DetectHotSpring", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).DetectHotSpring();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "ShieldHurt", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Vector2 impulse = *(Vector2*)api.CheckVal(lua, 2);
								Vector2 modifyVelocity = *(Vector2*)api.CheckVal(lua, 3);
								self.ShieldHurt(impulse, modifyVelocity);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "DamageArmorCharge", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								float amount = (float)lua.CheckNumber(2);
								bool directAttack = lua.ToBoolean(3);
								// The bool result of DamageArmorCharge is pushed as a Lua boolean.
								// directAttack uses truthiness, so leaving it out passes false.
								bool ret = self.DamageArmorCharge(amount, directAttack);
								lua.PushBoolean(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "ScaleValueBySize", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								float a = (float)lua.CheckNumber(2);
								float rmax = (float)lua.CheckNumber(3);
								// The float result widens to double when pushed, so Lua receives
								// the float's exact value rather than a rounded decimal.
								float ret = (self.ScaleValueBySize(a, rmax));
								lua.PushNumber(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "SetAI", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).SetAI();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "OnReturnToPool", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// OnReturnToPool receives a second Monster in argument 2,
								// unwrapped with the same type as the receiver.
								Monster.Gameplay.Objects.Monster player = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 2);
								self.OnReturnToPool(player);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "OnRevive", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).OnRevive();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "KillMe", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								bool remove = lua.ToBoolean(2);
								self.KillMe(remove);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "ChangeClass", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// Enums cross as integers: the Lua integer is narrowed to int and
								// cast to MonsterClass with no range check in this code. For
								// example, 2 becomes (MonsterClass)2 whether or not that value is
								// named.
								Monster.Gameplay.Objects.MonsterClass c = (Monster.Gameplay.Objects.MonsterClass)(int)lua.CheckInteger(2);
								// NodeResource here, and MonsterSizeChange in argument 5, are
								// converted the same way, so the Lua caller has to know the
								// numeric values of these enums.
								Monster.Gameplay.Objects.PlayerManager.NodeResource ignoreRefunds = (Monster.Gameplay.Objects.PlayerManager.NodeResource)(int)lua.CheckInteger(3);
								int maxFreeNodes = (int)lua.CheckInteger(4);
								Monster.Gameplay.Objects.Monster.MonsterSizeChange changeType = (Monster.Gameplay.Objects.Monster.MonsterSizeChange)(int)lua.CheckInteger(5);
								// ChangeClass returns an int, pushed as a Lua integer.
								// ChangeSizeToClass below takes the same five arguments and
								// reports its int the same way.
								int ret = (self.ChangeClass(c, ignoreRefunds, maxFreeNodes, changeType));
								lua.PushInteger(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "ChangeSizeToClass", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Gameplay.Objects.MonsterClass c = (Monster.Gameplay.Objects.MonsterClass)(int)lua.CheckInteger(2);
								Monster.Gameplay.Objects.PlayerManager.NodeResource ignoreRefunds = (Monster.Gameplay.Objects.PlayerManager.NodeResource)(int)lua.CheckInteger(3);
								int maxFreeNodes = (int)lua.CheckInteger(4);
								Monster.Gameplay.Objects.Monster.MonsterSizeChange changeType = (Monster.Gameplay.Objects.Monster.MonsterSizeChange)(int)lua.CheckInteger(5);
								int ret = (self.ChangeSizeToClass(c, ignoreRefunds, maxFreeNodes, changeType));
								lua.PushInteger(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "PreventSplitting", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).PreventSplitting();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "RegrowNode", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Gameplay.Objects.PlayerManager.NodeResource ignoreRefunds = (Monster.Gameplay.Objects.PlayerManager.NodeResource)(int)lua.CheckInteger(2);
								self.RegrowNode(ignoreRefunds);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "RegrowNode_0", function = (state) =>
						{
							// This overload of RegrowNode also takes a Vector2 position and a
							// parent MonsterNode, so the NodeResource integer moves to argument 4.
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Vector2 position = *(Vector2*)api.CheckVal(lua, 2);
								Monster.Gameplay.Objects.MonsterNode parent = api.CheckObj<Monster.Gameplay.Objects.MonsterNode>(lua, 3);
								Monster.Gameplay.Objects.PlayerManager.NodeResource ignoreRefunds = (Monster.Gameplay.Objects.PlayerManager.NodeResource)(int)lua.CheckInteger(4);
								self.RegrowNode(position, parent, ignoreRefunds);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "CreateClassBiomass", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Gameplay.Objects.MonsterClass c = (Monster.Gameplay.Objects.MonsterClass)(int)lua.CheckInteger(2);
								Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
								// alwaysClump is truthiness-based. The same holds in
								// CreateBiomassOfCertainSize below, where the amount is also
								// narrowed from a Lua integer to int.
								bool alwaysClump = lua.ToBoolean(4);
								self.CreateClassBiomass(c, position, alwaysClump);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "CreateBiomassOfCertainSize", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								int amount = (int)lua.CheckInteger(2);
								Vector2 position = *(Vector2*)api.CheckVal(lua, 3);
								bool alwaysClump = lua.ToBoolean(4);
								self.CreateBiomassOfCertainSize(amount, position, alwaysClump);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "CreateBiomassFromExistingStructure", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// The list is taken through CheckObj like any other object, so
								// argument 2 must hold a wrapped List<MonsterNode>; this code does
								// no conversion from a Lua table.
								System.Collections.Generic.List<Monster.Gameplay.Objects.MonsterNode> structure = api.CheckObj<System.Collections.Generic.List<Monster.Gameplay.Objects.MonsterNode>>(lua, 2);
								// The returned node goes into argument 3 through SetObj, so the
								// callback returns 0.
								Monster.Gameplay.Objects.MonsterNode ret = (self.CreateBiomassFromExistingStructure(structure));
								api.SetObj(lua, 3, ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "IsHeld", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Engine.GameObject user = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
								bool ret = self.IsHeld(user);
								lua.PushBoolean(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "OnWallCollision", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster self = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								Monster.Physics.Bodies.Body body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
								Monster.Physics.Bodies.WallCollision info = api.CheckObj<Monster.Physics.Bodies.WallCollision>(lua, 3);
								self.OnWallCollision(body, info);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "Update", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).Update();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "TryBurning", function = (state) =>
						{
							try {
								bool ret = (api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).TryBurning();
								lua.PushBoolean(ret);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "SetInvulnerable", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).SetInvulnerable();
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "create", function = (state) =>
						{
							try {
								// create does not treat argument 1 as a Monster. CheckMeta reads a
								// meta from that slot and gives back an index, and a newly
								// constructed Monster is stored at that index. Nothing is pushed,
								// so the new object is reachable only through that slot.
								api.CheckMeta(lua, 1, out int index).SetObj(index, new Monster.Gameplay.Objects.Monster());
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_BurnerDamager", function = (state) =>
						{
							try {
								// Getters take the instance in argument 1. Reference-typed members
								// such as BurnerDamager go into the receiving slot in argument 2
								// through SetObj and return 0, while numbers and booleans are
								// pushed and return 1.
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								api.SetObj(lua, 2, v.BurnerDamager);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_Affiliation", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// Affiliation is cast to long for PushInteger, so Lua sees its
								// numeric value, not a name.
								lua.PushInteger((long)v.Affiliation);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_SkillLevels", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								api.SetObj(lua, 2, v.SkillLevels);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_IsTadpole", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsTadpole);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_ClassSkills", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								api.SetObj(lua, 2, v.ClassSkills);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_NodeCount", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushInteger((long)v.NodeCount);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_UnderwaterCount", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushInteger((long)v.UnderwaterCount);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_IsDamaging", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsDamaging);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_IsInvisible", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsInvisible);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_IsHoldingPuzzleItem", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsHoldingPuzzleItem);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_PuzzleItem", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								api.SetObj(lua, 2, v.PuzzleItem);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_IsArmored", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsArmored);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_IsInJar", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// IsInJar is pushed as an integer, not a boolean, so Lua code has
								// to compare it numerically. In Lua every number is truthy, so
								// testing it directly in an if always passes.
								lua.PushInteger((long)v.IsInJar);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_CanBeAssimilated", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.CanBeAssimilated);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_IsHurt", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsHurt);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_IsHurtCooldown", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsHurtCooldown);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_TheHighestDamage", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// Float properties such as TheHighestDamage and
								// HurtCooldownProgress widen to double when pushed.
								lua.PushNumber(v.TheHighestDamage);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_HurtCooldownProgress", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushNumber(v.HurtCooldownProgress);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_AlienBiomass", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushInteger((long)v.AlienBiomass);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_AABB", function = (state) =>
						{
							try {
								// Struct properties use the same out-slot convention as the
								// methods: argument 2 must be an AABB userdata, and the current
								// value is copied into its memory.
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								*(Monster.Engine.AABB*)api.CheckVal(lua, 2) = v.AABB;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get__Followable_AABB", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								*(Monster.Engine.AABB*)api.CheckVal(lua, 2) = v._Followable_AABB;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get__Followable_ChamberPosition", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								*(Vector2*)api.CheckVal(lua, 2) = v._Followable_ChamberPosition;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get__Camouflage_IsInvisible", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v._Camouflage_IsInvisible);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get__Followable_Velocity", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								*(Vector2*)api.CheckVal(lua, 2) = v._Followable_Velocity;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_CurrentPosition", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								*(Vector2*)api.CheckVal(lua, 2) = v.CurrentPosition;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_RootPartPosition", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								*(Vector2*)api.CheckVal(lua, 2) = v.RootPartPosition;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_EatingPartPosition", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								*(Vector2*)api.CheckVal(lua, 2) = v.EatingPartPosition;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_SqueezingProgress", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushNumber(v.SqueezingProgress);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_IsSqueezing", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsSqueezing);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_IsCompletelySqueezed", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsCompletelySqueezed);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_IsPlayable", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsPlayable);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_HealthBonus", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushInteger((long)v.HealthBonus);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "set_Controller", function = (state) =>
						{
							// Setters take the instance in argument 1 and the new value in
							// argument 2, and return no results.
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).Controller = (api.CheckObj<Monster.Engine.Controller>(lua, 2));
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_Controller", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								api.SetObj(lua, 2, v.Controller);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_IsVulnerable", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.IsVulnerable);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_FollowVelocity", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								*(Vector2*)api.CheckVal(lua, 2) = v.FollowVelocity;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get__BombTarget_BlastShield", function = (state) =>
						{
							try {
								// BlastShieldConfig is another struct copied into a
								// caller-supplied userdata in argument 2.
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								*(Monster.Engine.BlastShieldConfig*)api.CheckVal(lua, 2) = v._BombTarget_BlastShield;
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get__BombTarget_IsTeleporting", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v._BombTarget_IsTeleporting);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get__BombTarget_TargetObject", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								api.SetObj(lua, 2, v._BombTarget_TargetObject);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "set_poolIndex", function = (state) =>
						{
							// poolIndex is narrowed from the 64-bit Lua integer to int before
							// assignment.
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).poolIndex = (int)lua.CheckInteger(2);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_poolIndex", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushInteger((long)v.poolIndex);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "set_manager", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).manager = (api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 2));
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_manager", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								api.SetObj(lua, 2, v.manager);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "set_lastSkillUsedUnsuccessfully", function = (state) =>
						{
							// Unlike bloodColor, there is no float cast here, so the double from
							// CheckNumber is stored directly; lastBounceSoundTime is set the same
							// way.
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).lastSkillUsedUnsuccessfully = lua.CheckNumber(2);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_lastSkillUsedUnsuccessfully", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushNumber(v.lastSkillUsedUnsuccessfully);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "set_lastSkillHadNoAmmo", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).lastSkillHadNoAmmo = lua.ToBoolean(2);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_lastSkillHadNoAmmo", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.lastSkillHadNoAmmo);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "set_isSneaking", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).isSneaking = lua.ToBoolean(2);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_isSneaking", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.isSneaking);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "set_canMorphInWater", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).canMorphInWater = lua.ToBoolean(2);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_canMorphInWater", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.canMorphInWater);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "set_isImpersonating", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).isImpersonating = lua.ToBoolean(2);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_isImpersonating", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushBoolean(v.isImpersonating);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_allNodes", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								// allNodes has only a getter in this table, so Lua receives the
								// collection object through SetObj into argument 2 but has no
								// set_allNodes entry to replace it.
								api.SetObj(lua, 2, v.allNodes);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "set_lastBounceSoundTime", function = (state) =>
						{
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).lastBounceSoundTime = lua.CheckNumber(2);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_lastBounceSoundTime", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushNumber(v.lastBounceSoundTime);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "set_bloodColor", function = (state) =>
						{
							// bloodColor is set from a number narrowed to float.
							try {
								(api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1)).bloodColor = (float)lua.CheckNumber(2);
							} catch(System.Exception e) { HandleError(e); } 
							return 0;
						}},
						new LuaRegister { name = "get_bloodColor", function = (state) =>
						{
							try {
								Monster.Gameplay.Objects.Monster v = api.CheckObj<Monster.Gameplay.Objects.Monster>(lua, 1);
								lua.PushNumber(v.bloodColor);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_notEnoughBiomass", function = (state) =>
						{
							try {
								// This entry and the following get_ entries return fixed values
								// and never read argument 1, so they work with or without an
								// instance on the stack.
								lua.PushString("Not enough biomass to deposit.");
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_maxJarLevels", function = (state) =>
						{
							try {
								// maxJarLevels and radius are both pushed as the integer 10.
								lua.PushInteger(10L);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_radius", function = (state) =>
						{
							try {
								lua.PushInteger(10L);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_cameraFollowOffset", function = (state) =>
						{
							try {
								// Pushed as a Lua float, not an integer: 110d arrives as 110.0.
								lua.PushNumber(110d);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_invMaxJarLevels", function = (state) =>
						{
							try {
								// 0.1f is the reciprocal of the 10 pushed for maxJarLevels.
								// Because it is a float, it widens to about 0.10000000149 in Lua
								// rather than exactly 0.1, so multiplying it by 10 there gives
								// slightly more than 1.
								lua.PushNumber(0.1f);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "get_gamepadCameraSpeed", function = (state) =>
						{
							try {
								// Pushed as the Lua float 20.0.
								lua.PushNumber(20d);
							} catch(System.Exception e) { HandleError(e); } 
							return 1;
						}},
						new LuaRegister { name = "__close", function = closeFunc },
						new LuaRegister { name = "__gc", function = gcFunc },
						new LuaRegister { name = "free", function = closeFunc },
						new LuaRegister { name = null, function = null },
					};
					// After the properties come three more entries. __close and __gc are what Lua
					// calls when a to-be-closed variable leaves scope and when the userdata is
					// collected. free shares closeFunc, so scripts can release an instance
					// explicitly. The final null entry marks the end of the register array.
					// AddGenType then receives the whole array with the Monster type and metaName,
					// and its result fills metaObj, which thisMeta reads from now on.
					metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Monster), metaName, r, 0);
                    // Makes the meta reachable from Lua as a global named shortName.
                    metaObj.SetGlobal(shortName);
					// Returned to the caller, which now holds the same object that thisMeta
					// yields.
					return metaObj;
				}
    }
}
