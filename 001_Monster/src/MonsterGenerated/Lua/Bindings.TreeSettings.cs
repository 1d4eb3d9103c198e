/*
 * Builds the Lua method tables for four gameplay types: tree settings, the tree system, single
 * trees and the lamp strip system. Each Generate_ method fills a LuaRegister array with closures.
 * Each closure takes the receiver from stack index 1 with api.CheckObj and reads further arguments
 * from the next slots. It then calls the matching C# member and returns how many values it left on
 * the stack. The array goes to api.AddGenType with the CLR type and metaName, and the resulting
 * meta is passed to SetGlobal with shortName. Exceptions thrown inside an entry are caught and
 * handed to HandleError.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Registers TreeSettings. The four sprite string fields and trunkSettings get set_/get_
		/// pairs, and the static defaultSettings gets a getter that takes no receiver. Unlike the
		/// other three types here, this table has no create entry.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TreeSettings(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj stays null until AddGenType returns below. getFunc captures the variable,
			// not its current value, so any call to getFunc after registration sees the final
			// meta, even though the reserve entry is built before it exists.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getFunc = ()=>metaObj;
			// Lua code calls entries by these names, and the set_/get_ prefixes mark field
			// accessors. __close and free share closeFunc, while __gc uses gcFunc. The trailing
			// default LuaRegister ends the list, as the Lua registration convention requires. The
			// state argument of each closure is not read; the stack is reached through the class's
			// lua field.
			KeraLua.LuaRegister[] luaRegArr = { 
					new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(getFunc) },
						new KeraLua.LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.TreeSettings>() },
						new KeraLua.LuaRegister { name = "set_crownBaseSprite", function = (state) => {
							try
							{
								// Index 1 is the receiver, the self of a colon call. If CheckObj
								// throws, the catch runs and the field is left untouched.
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								// CheckString follows Lua's string coercion, so a number argument
								// such as 5 is stored as the text "5".
								obj.crownBaseSprite = lua.CheckString(2);
							}
							catch (Exception e) { HandleError(e); }
							// Setters report zero results, and this count is returned whether or
							// not the catch block ran.
							return 0;
						} },
						new KeraLua.LuaRegister { name = "get_crownBaseSprite", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								// Getters push one value and return 1, so Lua receives it as the
								// call's result.
								lua.PushString(obj.crownBaseSprite);
							}
							catch (Exception e) { HandleError(e); }
							return 1;
						} },
						new KeraLua.LuaRegister { name = "set_crownSpriteLayer1", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								// Each crown layer field is set on its own; setting layer 1 leaves
								// the base sprite and the other layers unchanged.
								obj.crownSpriteLayer1 = lua.CheckString(2);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "get_crownSpriteLayer1", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								lua.PushString(obj.crownSpriteLayer1);
							}
							catch (Exception e) { HandleError(e); }
							return 1;
						} },
						new KeraLua.LuaRegister { name = "set_crownSpriteLayer2", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								obj.crownSpriteLayer2 = lua.CheckString(2);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "get_crownSpriteLayer2", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								lua.PushString(obj.crownSpriteLayer2);
							}
							catch (Exception e) { HandleError(e); }
							return 1;
						} },
						new KeraLua.LuaRegister { name = "set_crownSpriteLayer3", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								obj.crownSpriteLayer3 = lua.CheckString(2);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "get_crownSpriteLayer3", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								lua.PushString(obj.crownSpriteLayer3);
							}
							catch (Exception e) { HandleError(e); }
							return 1;
						} },
						new KeraLua.LuaRegister { name = "set_trunkSettings", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								// Unlike the string fields, trunkSettings takes a wrapped object,
								// checked as VerletObjectSettings at index 2. The value is
								// assigned just as CheckObj returns it.
								obj.trunkSettings = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 2);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "get_trunkSettings", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSettings>(lua, 1);
								
								// Object-valued getters differ from the string getters: nothing is
								// left as a return value. The result goes to api.SetObj at stack
								// index 2, the position of the caller's second argument, and the
								// entry returns 0.
								api.SetObj(lua, 2, obj.trunkSettings);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "get_defaultSettings", function = (state) => {
							try
							{
								
								// defaultSettings is static, so there is no receiver and index 1
								// is the first argument. The value is passed to api.SetObj there,
								// and the call returns 0.
								api.SetObj(lua, 1, Monster.Gameplay.Objects.TreeSettings.defaultSettings);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "__close", function = closeFunc },
						new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
						new KeraLua.LuaRegister { name = "free", function = closeFunc },
						new KeraLua.LuaRegister()
					};
			// AddGenType receives the CLR type, the metatable name and the finished entry array.
			// From here on, getFunc returns what it gives back.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TreeSettings),metaName, luaRegArr, 0);
			// The global name is shortName, which is separate from the metaName given to
			// AddGenType.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers TreeSystem. Add takes a Tree, the chamber lifecycle calls and Update forward
		/// with no arguments, InitializeForLoad and DrawCustomEffect each forward one object, and
		/// create builds a fresh instance.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_TreeSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getFunc = ()=>metaObj;
			KeraLua.LuaRegister[] luaRegArr = { 
					new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(getFunc) },
						new KeraLua.LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.TreeSystem>() },
						new KeraLua.LuaRegister { name = "Add", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSystem>(lua, 1);
								
								// If CheckObj throws for index 2, Add is never called, so a bad
								// argument leaves the system's contents unchanged.
								var addobj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 2);
								
								obj.Add(addobj);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "OnChamberActivate", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSystem>(lua, 1);
								
								// Only the receiver is read, and any extra Lua arguments are
								// ignored; the same holds for OnChamberDeactivate and Update
								// below.
								obj.OnChamberActivate();
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "OnChamberDeactivate", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSystem>(lua, 1);
								
								obj.OnChamberDeactivate();
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "Update", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSystem>(lua, 1);
								
								obj.Update();
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "DrawCustomEffect", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSystem>(lua, 1);
								
								// The BatchManager must sit at index 2, right after the receiver;
								// DrawCustomEffect gets no other input from Lua.
								var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
								
								obj.DrawCustomEffect(batch);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "InitializeForLoad", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.TreeSystem>(lua, 1);
								
								// InitializeForLoad takes the GameSystem at index 2; Tree and
								// VerletLampStripSystem use this same layout for their entries of
								// that name.
								var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
								
								obj.InitializeForLoad(system);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "create", function = (state) => {
							try
							{
								// For create, index 1 holds the meta, not an instance. CheckMeta
								// also yields regKey, and the new object is handed to the meta
								// under that key with SetObj.
								var meta = api.CheckMeta(lua, 1, out int regKey);
								// The constructor gets no arguments from Lua, and nothing after
								// index 1 is read.
								meta.SetObj(regKey, new Monster.Gameplay.Objects.TreeSystem( ));
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "__close", function = closeFunc },
						new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
						new KeraLua.LuaRegister { name = "free", function = closeFunc },
						new KeraLua.LuaRegister()
					};
			// Same registration step as for TreeSettings: the meta becomes visible to getFunc and
			// is then published under shortName.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.TreeSystem),metaName, luaRegArr, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers Tree. It has the same lifecycle entries as the system types, plus
		/// CreateParentObjectSystem, a Draw entry and accessors for two collision masks.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Tree(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getFunc = ()=>metaObj;
			KeraLua.LuaRegister[] luaRegArr = { 
					new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(getFunc) },
						new KeraLua.LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.Tree>() },
						new KeraLua.LuaRegister { name = "CreateParentObjectSystem", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
								
								// CheckInteger yields a 64-bit value, and the cast to uint keeps
								// only its low 32 bits in the default unchecked context. For
								// example, -1 becomes 4294967295 and 4294967296 becomes 0.
								uint generationIndex = (UInt32)lua.CheckInteger(3);
								
								var retObj = obj.CreateParentObjectSystem(system, generationIndex);
								// The returned object is not pushed. It goes to api.SetObj at
								// index 4, the slot after the three inputs, and the entry returns
								// 0.
								api.SetObj(lua, 4, retObj);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "InitializeForLoad", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
								
								obj.InitializeForLoad(system);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "OnChamberActivate", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								obj.OnChamberActivate();
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "OnChamberDeactivate", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								obj.OnChamberDeactivate();
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "Update", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								obj.Update();
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "Draw", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
								
								// Draw takes the BatchManager at index 2, the same slot that
								// DrawCustomEffect uses on TreeSystem.
								obj.Draw(batch);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "create", function = (state) => {
							try
							{
								var meta = api.CheckMeta(lua, 1, out int regKey);
								// Same create pattern as TreeSystem: the instance is handed to the
								// meta from index 1 under regKey.
								meta.SetObj(regKey, new Monster.Gameplay.Objects.Tree( ));
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "set_CollisionFlags", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								// The integer is cast to CollisionMask without being checked
								// against named flags, so combined bits pass through. Any bits
								// beyond the enum's underlying type are dropped by the conversion.
								obj.CollisionFlags = (Monster.Physics.Bodies.CollisionMask)lua.CheckInteger(2);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "get_CollisionFlags", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								// The mask is widened back to long for PushInteger, so a mask set
								// from Lua reads back as the same number whenever it fits the
								// enum's underlying type.
								lua.PushInteger((long)obj.CollisionFlags);
							}
							catch (Exception e) { HandleError(e); }
							return 1;
						} },
						new KeraLua.LuaRegister { name = "set_CollideWith", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								// CollideWith uses the same cast as CollisionFlags, but the two
								// masks are separate properties and setting one does not touch the
								// other.
								obj.CollideWith = (Monster.Physics.Bodies.CollisionMask)lua.CheckInteger(2);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "get_CollideWith", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.Tree>(lua, 1);
								
								lua.PushInteger((long)obj.CollideWith);
							}
							catch (Exception e) { HandleError(e); }
							return 1;
						} },
						new KeraLua.LuaRegister { name = "__close", function = closeFunc },
						new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
						new KeraLua.LuaRegister { name = "free", function = closeFunc },
						new KeraLua.LuaRegister()
					};
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.Tree),metaName, luaRegArr, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Registers VerletLampStripSystem. Add takes a VerletLampStrip, and the table also has the
		/// lifecycle entries, two draw passes and a chamber handoff.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletLampStripSystem(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> getFunc = ()=>metaObj;
			KeraLua.LuaRegister[] luaRegArr = { 
					new KeraLua.LuaRegister{ name = "reserve", function = CreateReserve(getFunc) },
						new KeraLua.LuaRegister { name = "isType", function = this.CreateIsType<Monster.Gameplay.Objects.VerletLampStripSystem>() },
						new KeraLua.LuaRegister { name = "Add", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.VerletLampStripSystem>(lua, 1);
								
								// This Add checks for VerletLampStrip, not the Tree used by
								// TreeSystem.Add. If the check throws, nothing is added.
								var addobj = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 2);
								
								obj.Add(addobj);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "InitializeForLoad", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.VerletLampStripSystem>(lua, 1);
								
								var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
								
								obj.InitializeForLoad(system);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "OnChamberActivate", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.VerletLampStripSystem>(lua, 1);
								
								obj.OnChamberActivate();
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "OnChamberDeactivate", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.VerletLampStripSystem>(lua, 1);
								
								obj.OnChamberDeactivate();
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "Update", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.VerletLampStripSystem>(lua, 1);
								
								obj.Update();
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "DrawBackground1", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.VerletLampStripSystem>(lua, 1);
								
								var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
								
								// DrawBackground1 and DrawAdditive read the same argument layout
								// and differ only in which system method they call.
								obj.DrawBackground1(batch);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "DrawAdditive", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.VerletLampStripSystem>(lua, 1);
								
								var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
								
								obj.DrawAdditive(batch);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "TakeOverIntersectingObjects", function = (state) => {
							try
							{
								var obj = api.CheckObj<Monster.Gameplay.Objects.VerletLampStripSystem>(lua, 1);
								
								// Order matters here: index 2 is passed as fromChamber and index 3
								// as toChamber, so swapping the Lua arguments swaps which chamber
								// is passed as the source.
								var fromChamber = api.CheckObj<Monster.Scene.Chamber>(lua, 2);
								
								var toChamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
								
								obj.TakeOverIntersectingObjects(fromChamber, toChamber);
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "create", function = (state) => {
							try
							{
								var meta = api.CheckMeta(lua, 1, out int regKey);
								// Same create pattern as the other two constructible types, with
								// no constructor arguments read from Lua.
								meta.SetObj(regKey, new Monster.Gameplay.Objects.VerletLampStripSystem( ));
							}
							catch (Exception e) { HandleError(e); }
							return 0;
						} },
						new KeraLua.LuaRegister { name = "__close", function = closeFunc },
						new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
						new KeraLua.LuaRegister { name = "free", function = closeFunc },
						new KeraLua.LuaRegister()
					};
			// Registered like the other types: AddGenType fills in the meta that getFunc returns,
			// and SetGlobal then publishes it under shortName.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.VerletLampStripSystem),metaName, luaRegArr, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

	}
}
