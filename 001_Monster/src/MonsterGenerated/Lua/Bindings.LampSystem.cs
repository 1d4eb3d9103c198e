/*
 * Exposes four gameplay types to Lua scripts: LampSystem, LightHalo, Lamp and LightningBoltSystem.
 * Each Generate method builds a table of named wrapper functions, registers it with api.AddGenType
 * and publishes the resulting metatable as a global under the given short name. Every wrapper
 * reads its arguments by stack position, with the receiver at position 1, and then calls the
 * matching C# member. Boolean results are pushed and the wrapper returns 1. Object and struct
 * results are written into a slot the caller passes as the next argument, and the wrapper returns
 * 0. Any exception is caught and handed to HandleError.
 */
using Monster.Engine;
using System;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Builds the LampSystem metatable. metaName goes to api.AddGenType and shortName becomes
		/// the Lua global, so scripts reach create, the lifecycle methods and the draw methods
		/// through that global.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_LampSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Declared as null before the table is built because the reserve wrapper captures it
			// in a lambda. The lambda reads the variable only when it is invoked, so it sees the
			// value assigned after api.AddGenType. Building the table first and assigning
			// afterwards is the order that makes this work.
			LuaApi.LuaMeta metaObj = null;
			// The last element is a default LuaRegister with a null name. KeraLua register arrays
			// follow the Lua convention of ending at such an entry, so removing it, or adding
			// entries after it, would leave later names unregistered or unterminated.
			var meta = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(() => metaObj) },
				new KeraLua.LuaRegister{ name = "isType", function = CreateIsType<Monster.Gameplay.Objects.LampSystem>() },
				new KeraLua.LuaRegister{ name = "Add", function = new KeraLua.LuaFunction((state) => { try {
					// Position 1 always holds the receiver. The typed CheckObj call ties each
					// wrapper to its own type, so passing an object of another metatable goes to
					// the catch block instead of reaching the C# method.
					Monster.Gameplay.Objects.LampSystem self = api.CheckObj<Monster.Gameplay.Objects.LampSystem>(lua, 1);
					Monster.Gameplay.Objects.Lamp added = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 2);
					// The wrapper returns 0 because Add produces nothing for Lua. Catching here
					// keeps a managed exception from unwinding through the native Lua call frame,
					// and the error goes to HandleError instead.
					self.Add(added); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "InitializeForLoad", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LampSystem self = api.CheckObj<Monster.Gameplay.Objects.LampSystem>(lua, 1);
					Monster.Engine.GameSystem manager = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					// Loading takes the owning GameSystem at position 2. This is the same pattern
					// the Lamp and LightningBoltSystem wrappers use for their own
					// InitializeForLoad.
					self.InitializeForLoad(manager); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LampSystem self = api.CheckObj<Monster.Gameplay.Objects.LampSystem>(lua, 1);
					self.Update(); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "DrawLevelBackground", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LampSystem self = api.CheckObj<Monster.Gameplay.Objects.LampSystem>(lua, 1);
					Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					self.DrawLevelBackground(batch); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "DrawBackground1", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LampSystem self = api.CheckObj<Monster.Gameplay.Objects.LampSystem>(lua, 1);
					Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					self.DrawBackground1(batch); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "DrawAdditive", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LampSystem self = api.CheckObj<Monster.Gameplay.Objects.LampSystem>(lua, 1);
					Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					self.DrawAdditive(batch); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "OnChamberActivate", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LampSystem self = api.CheckObj<Monster.Gameplay.Objects.LampSystem>(lua, 1);
					self.OnChamberActivate(); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "OnChamberDeactivate", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LampSystem self = api.CheckObj<Monster.Gameplay.Objects.LampSystem>(lua, 1);
					self.OnChamberDeactivate(); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "TakeOverIntersectingObjects", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LampSystem self = api.CheckObj<Monster.Gameplay.Objects.LampSystem>(lua, 1);
					Monster.Scene.Chamber oldChamber = api.CheckObj<Monster.Scene.Chamber>(lua, 2);
					Monster.Scene.Chamber newChamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
					// The argument order is old chamber at 2 and new chamber at 3. Swapping them
					// in a script would pass them to TakeOverIntersectingObjects in reverse.
					self.TakeOverIntersectingObjects(oldChamber, newChamber); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((state) => { try {
					LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int index);
					// For create, argument 1 is the metatable itself, and CheckMeta also reports a
					// slot index. The new LampSystem, built with no arguments, is stored at that
					// index rather than being pushed or returned.
					meta.SetObj(index, new Monster.Gameplay.Objects.LampSystem()); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = $"__close", function = closeFunc },
				new KeraLua.LuaRegister{ name = $"__gc", function = gcFunc },
				new KeraLua.LuaRegister{ name = $"free", function = closeFunc },
				new KeraLua.LuaRegister(),
			};
			// This assignment fills in metaObj, which the reserve closure reads later. The meaning
			// of the final 0 argument is not shown here, so leave it as it is.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LampSystem), metaName, meta, 0);
			// Publishing under shortName lets scripts call, for example, LampSystem.create(...)
			// without a require.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Marked unsafe because Vector2 and Color arguments arrive as pointers from api.CheckVal
		/// and are dereferenced in place.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_LightHalo(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var meta = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(() => metaObj) },
				new KeraLua.LuaRegister{ name = "isType", function = CreateIsType<Monster.Gameplay.Objects.LightHalo>() },
				new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LightHalo self = api.CheckObj<Monster.Gameplay.Objects.LightHalo>(lua, 1);
					// Dereferencing the pointer copies the Vector2 into a local. Changes made to
					// the Lua-side value after this line do not reach the Update call.
					Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
					// CheckNumber yields a double that is narrowed to float, so a script value
					// like 0.1 reaches Update as the nearest float, not the exact double.
					float intensity = (float)lua.CheckNumber(3);
					Monster.Engine.GameObject parent = api.CheckObj<Monster.Engine.GameObject>(lua, 4);
					self.Update(position, (float)intensity, parent); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "DrawAdditive", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LightHalo self = api.CheckObj<Monster.Gameplay.Objects.LightHalo>(lua, 1);
					Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
					// Color is read the same way as Vector2, as a struct copied out of the memory
					// CheckVal returns for position 4.
					Microsoft.Xna.Framework.Color lightColor = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
					self.DrawAdditive(batch, position, lightColor); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((state) => { try {
					LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int index);
					Monster.Engine.GameSystem system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					// Unlike the other create wrappers, this one requires a GameSystem at position
					// 2, which is passed to the LightHalo constructor.
					meta.SetObj(index, new Monster.Gameplay.Objects.LightHalo(system)); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = $"__close", function = closeFunc },
				new KeraLua.LuaRegister{ name = $"__gc", function = gcFunc },
				new KeraLua.LuaRegister{ name = $"free", function = closeFunc },
				new KeraLua.LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LightHalo), metaName, meta, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the Lamp metatable, the largest in this class. It covers initialization, cord
		/// handling, drawing, the _Holdable_ and _Hurtable_ members, and read-only property
		/// getters. Nearly every member is an output-slot or boolean wrapper.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Lamp(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var meta = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(() => metaObj) },
				new KeraLua.LuaRegister{ name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Lamp>() },
				new KeraLua.LuaRegister{ name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Engine.GameSystem manager = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					// CheckInteger yields a 64-bit integer. In an unchecked context the cast keeps
					// the low 32 bits, so a script passing -1 gives layer 4294967295.
					uint layer = (uint)lua.CheckInteger(3);
					Monster.Scene.ObjectSystem ret_val = self.CreateParentObjectSystem(manager, layer);
					// The returned ObjectSystem is written into position 4, a slot the caller must
					// supply. The wrapper returns 0, so the script reads the result from that
					// slot, not from a return value.
					api.SetObj(lua, 4, ret_val); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "InitializeForLoad", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Engine.GameSystem manager = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					self.InitializeForLoad(manager); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "Initialize", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Engine.GameSystem manager = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					Microsoft.Xna.Framework.Vector2 origin = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
					Microsoft.Xna.Framework.Vector2 direction = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
					Microsoft.Xna.Framework.Color color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 5);
					float scale = (float)lua.CheckNumber(6);
					float effectRange = (float)lua.CheckNumber(7);
					float lengthMultiplier = (float)lua.CheckNumber(8);
					// ToBoolean applies Lua truthiness: only nil and false give false, so 0 gives
					// true. A missing argument reads as false rather than raising an error as the
					// Check calls do.
					bool permanent = lua.ToBoolean(9);
					// CheckString follows the Lua rule of accepting a number and converting it to
					// its string form. Any other type raises an error, which lands in the catch
					// block.
					string itemOnRelease = lua.CheckString(10);
					bool alwaysCutCord = lua.ToBoolean(11);
					float vanishDistance = (float)lua.CheckNumber(12);
					float singleCordLength = (float)lua.CheckNumber(13);
					// Thirteen inputs, positions 1 through 13, feed Initialize. Its returned Lamp
					// goes to position 14, so a script must pass fourteen arguments to receive the
					// result.
					Monster.Gameplay.Objects.Lamp ret_val = self.Initialize(manager, origin, direction, color, (float)scale, (float)effectRange, (float)lengthMultiplier, permanent, itemOnRelease, alwaysCutCord, (float)vanishDistance, (float)singleCordLength);
					api.SetObj(lua, 14, ret_val); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "OnChamberActivate", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					self.OnChamberActivate(); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "OnChamberDeactivate", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					self.OnChamberDeactivate(); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "LooseCord", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Physics.PhysicalPoint ret_val = self.LooseCord();
					// LooseCord takes only the receiver, so its PhysicalPoint result goes to
					// position 2.
					api.SetObj(lua, 2, ret_val); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					self.Update(); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "DrawLevelBackground", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					self.DrawLevelBackground(batch); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "DrawCordJoint", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					Microsoft.Xna.Framework.Vector2 position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
					// DrawCordJoint receives a copy of the Vector2 at position 3, read the same
					// way as other struct arguments.
					self.DrawCordJoint(batch, position); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "Draw", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					self.Draw(batch); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "DrawAdditive", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					self.DrawAdditive(batch); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "_Holdable_Hold", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Physics.Bodies.Body holder = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
					Monster.Engine.GameObject parent_object = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
					Microsoft.Xna.Framework.Vector2 origin = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
					Microsoft.Xna.Framework.Vector2 direction = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
					// The integer is cast straight to HoldType. C# enum casts do not validate, so
					// a value outside the named members still reaches _Holdable_Hold unchanged.
					Monster.Engine.HoldType type = (Monster.Engine.HoldType)(int)lua.CheckInteger(6);
					float distance = (float)lua.CheckNumber(7);
					// Seven inputs precede the result slot, so the Body returned by _Holdable_Hold
					// is written to position 8.
					Monster.Physics.Bodies.Body ret_val = self._Holdable_Hold(holder, parent_object, origin, direction, type, (float)distance);
					api.SetObj(lua, 8, ret_val); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "_Hurtable_ForceVulnerability", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					self._Hurtable_ForceVulnerability(); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "_Hurtable_AbsorbsDamage", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					// HurtType is taken from an integer with the same unvalidated enum cast used
					// for HoldType.
					Monster.Engine.HurtType type = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
					Monster.Physics.Bodies.Body body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
					bool ret_val = self._Hurtable_AbsorbsDamage(type, body);
					// One of the few Lamp methods whose result is pushed rather than slotted, so
					// this wrapper returns 1 for the boolean.
					lua.PushBoolean(ret_val); } catch (Exception ex) { HandleError(ex); } return 1;}) },
				new KeraLua.LuaRegister{ name = "_Hurtable_Hurt", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					Monster.Engine.HurtType type = (Monster.Engine.HurtType)(int)lua.CheckInteger(2);
					Monster.Engine.GameObject source = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
					float damage = (float)lua.CheckNumber(4);
					Microsoft.Xna.Framework.Vector2 origin = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
					Microsoft.Xna.Framework.Vector2 direction = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6);
					Monster.Physics.Bodies.Body body = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 7);
					// All seven positions must be filled in order: type, source, damage, origin,
					// direction and body follow the receiver.
					self._Hurtable_Hurt(type, source, (float)damage, origin, direction, body); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((state) => { try {
					LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int index);
					// Lamp is constructed with no arguments; state is supplied afterwards through
					// Initialize or InitializeForLoad.
					meta.SetObj(index, new Monster.Gameplay.Objects.Lamp()); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "get_CircuitNode", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					// The CircuitNode getter follows the object pattern: the value is written to
					// the slot at position 2 and nothing is pushed.
					api.SetObj(lua, 2, self.CircuitNode); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "get_IsCordCutOff", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					// Boolean getters push their value and return 1, unlike the object getters
					// beside them.
					lua.PushBoolean(self.IsCordCutOff); } catch (Exception ex) { HandleError(ex); } return 1;}) },
				new KeraLua.LuaRegister{ name = "get__Holdable_DisablesCloak", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					lua.PushBoolean(self._Holdable_DisablesCloak); } catch (Exception ex) { HandleError(ex); } return 1;}) },
				new KeraLua.LuaRegister{ name = "get_AABB", function = new KeraLua.LuaFunction((state) => { try {
					// AABB is a struct, so the getter copies self.AABB into the memory CheckVal
					// returns for position 2. The caller must pass a value of that type to receive
					// it.
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					*(Monster.Engine.AABB*)api.CheckVal(lua, 2) = self.AABB; } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "get__Hurtable_IsStunned", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					lua.PushBoolean(self._Hurtable_IsStunned); } catch (Exception ex) { HandleError(ex); } return 1;}) },
				new KeraLua.LuaRegister{ name = "get__Hurtable_IsDead", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					lua.PushBoolean(self._Hurtable_IsDead); } catch (Exception ex) { HandleError(ex); } return 1;}) },
				new KeraLua.LuaRegister{ name = "get_lampPoint", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.Lamp self = api.CheckObj<Monster.Gameplay.Objects.Lamp>(lua, 1);
					// lampPoint is exposed read-only through the same slot pattern as CircuitNode;
					// no setter is registered for it.
					api.SetObj(lua, 2, self.lampPoint); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = $"__close", function = closeFunc },
				new KeraLua.LuaRegister{ name = $"__gc", function = gcFunc },
				new KeraLua.LuaRegister{ name = $"free", function = closeFunc },
				new KeraLua.LuaRegister(),
			};
			// Registers the Lamp table and fills in metaObj for the reserve closure, in the same
			// order as the other generators.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Lamp), metaName, meta, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the LightningBoltSystem metatable, a reduced form of the LampSystem one. It has
		/// Add for LightningBolt objects, InitializeForLoad, Update and DrawLevelBackground, with
		/// no additive or chamber hooks.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_LightningBoltSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			var meta = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(() => metaObj) },
				new KeraLua.LuaRegister{ name = "isType", function = CreateIsType<Monster.Gameplay.Objects.LightningBoltSystem>() },
				new KeraLua.LuaRegister{ name = "Add", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LightningBoltSystem self = api.CheckObj<Monster.Gameplay.Objects.LightningBoltSystem>(lua, 1);
					Monster.Gameplay.Objects.LightningBolt added = api.CheckObj<Monster.Gameplay.Objects.LightningBolt>(lua, 2);
					self.Add(added); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "InitializeForLoad", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LightningBoltSystem self = api.CheckObj<Monster.Gameplay.Objects.LightningBoltSystem>(lua, 1);
					Monster.Engine.GameSystem manager = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
					self.InitializeForLoad(manager); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "Update", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LightningBoltSystem self = api.CheckObj<Monster.Gameplay.Objects.LightningBoltSystem>(lua, 1);
					self.Update(); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "DrawLevelBackground", function = new KeraLua.LuaFunction((state) => { try {
					Monster.Gameplay.Objects.LightningBoltSystem self = api.CheckObj<Monster.Gameplay.Objects.LightningBoltSystem>(lua, 1);
					Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
					self.DrawLevelBackground(batch); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = "create", function = new KeraLua.LuaFunction((state) => { try {
					LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out int index);
					// create builds the system with no arguments and stores it at the index
					// reported by CheckMeta for position 1.
					meta.SetObj(index, new Monster.Gameplay.Objects.LightningBoltSystem()); } catch (Exception ex) { HandleError(ex); } return 0;}) },
				new KeraLua.LuaRegister{ name = $"__close", function = closeFunc },
				new KeraLua.LuaRegister{ name = $"__gc", function = gcFunc },
				new KeraLua.LuaRegister{ name = $"free", function = closeFunc },
				new KeraLua.LuaRegister(),
			};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.LightningBoltSystem), metaName, meta, 0);
			// Publishes the table under shortName, after which the method returns the same metaObj
			// the reserve closure sees.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
