/*
 * Exposes three gameplay types to Lua scripts by building one method table per type and
 * registering each with the engine's Lua API. Each builder method creates a KeraLua.LuaRegister
 * array of small wrappers. A wrapper reads its arguments from numbered stack positions, calls the
 * matching .NET member, and then either pushes a plain value or writes an object result into a
 * caller-supplied slot. VerletLampStrip gets instance methods and bulb accessors, VerletMode gets
 * constant getters, and VerletObjectSettings gets field getter/setter pairs. Each table ends with
 * the same close, gc and free entries, followed by a null terminator.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework.Input;
using Monster.Engine;
using Monster.Graphics;
using Monster.Gameplay.Objects;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Builds the Lua table for VerletLampStrip and registers it as a type. The method is
		/// unsafe because several wrappers read Vector2, Color and AABB values through raw
		/// pointers. metaName names the registered type and shortName is passed to SetGlobal, while
		/// genMeta, elementMeta and elementArrMeta are not read here.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletLampStrip( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
		{

			// metaObj is only assigned after the register array exists, at the AddGenType call
			// below. CreateReserve therefore receives the getMeta local function rather than the
			// value, so it reads metaObj when it runs instead of capturing null while the table is
			// still being built.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			unsafe Monster.Engine.LuaApi.LuaMeta getMeta() {
				return metaObj;
			}

			
			// Register functions
			var func = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
				new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.VerletLampStrip>() },
				new KeraLua.LuaRegister { name = "CreateParentObjectSystem", function = new KeraLua.LuaFunction((s) => {
				    // Stack layout: slot 1 is the strip, slot 2 the GameSystem, slot 3 the draw
				    // priority and slot 4 the destination for the result. The wrapper returns 0,
				    // so the new ObjectSystem reaches Lua only through slot 4 and never as a
				    // pushed return value.
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
				        // The Lua integer arrives as a 64-bit long and is narrowed to uint to
				        // match the CreateParentObjectSystem parameter.
				        var drawPriority = (uint)lua.CheckInteger(3);
				        var result = self.CreateParentObjectSystem(system, drawPriority);
				        api.SetObj<Monster.Scene.ObjectSystem>(lua, 4, result);
				    } catch( Exception e ) {
				        // Any exception from reading arguments or from the call is passed to
				        // HandleError, so it never leaves the callback. Execution then falls
				        // through to the return below, and every wrapper in this file follows this
				        // pattern.
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "InitializeForLoad", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
				        // Takes only the strip and a GameSystem and returns nothing to Lua.
				        // Compared with Initialize, it needs no positions or colours.
				        self.InitializeForLoad(system);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "OnChamberActivate", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        // Activation and deactivation wrappers read nothing but the strip in slot
				        // 1 and forward the call without arguments.
				        self.OnChamberActivate();
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "OnChamberDeactivate", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        self.OnChamberDeactivate();
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "Initialize", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
				        // ToBoolean applies Lua truthiness, so nil and false both give false and
				        // any other value gives true. For example, passing 0 sets isForeignPlant
				        // to true, because 0 is truthy in Lua.
				        var isForeignPlant = lua.ToBoolean(3);
				        // Dereferencing the pointer copies the Vector2 into a local variable.
				        // Changes made to the Lua-side value after this point therefore do not
				        // reach the strip.
				        var startPos = *(Vector2*)api.CheckVal(lua, 4);
				        var endPos = *(Vector2*)api.CheckVal(lua, 5);
				        // Slots 6 through 11 are read in a fixed order: rope start colour, rope
				        // end colour, base colour, light colour, then the two watt colours.
				        // Scripts must pass them in exactly this order, because all six are the
				        // same Color type and a swap goes unnoticed.
				        var ropeStartColorIn = *(Color*)api.CheckVal(lua, 6);
				        var ropeEndColorIn = *(Color*)api.CheckVal(lua, 7);
				        var baseColor = *(Color*)api.CheckVal(lua, 8);
				        var lightColorIn = *(Color*)api.CheckVal(lua, 9);
				        var wattColorA = *(Color*)api.CheckVal(lua, 10);
				        var wattColorB = *(Color*)api.CheckVal(lua, 11);
				        var result = self.Initialize(system, isForeignPlant, startPos, endPos, ropeStartColorIn, ropeEndColorIn, baseColor, lightColorIn, wattColorA, wattColorB);
				        // Initialize takes eleven arguments in slots 1 to 11, so its returned
				        // strip is written into slot 12, the first slot after them. The wrapper
				        // still returns 0.
				        api.SetObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 12, result);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "FixA", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        var position = *(Vector2*)api.CheckVal(lua, 2);
				        // FixA and FixB share one shape: strip in slot 1 and a Vector2 in slot 2,
				        // which is copied out before the call.
				        self.FixA(position);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "FixB", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        var position = *(Vector2*)api.CheckVal(lua, 2);
				        self.FixB(position);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "LooseA", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        // LooseA and LooseB take only the strip, with no position.
				        self.LooseA();
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "LooseB", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        self.LooseB();
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "Update", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        // Update takes no frame time or other argument from Lua, so scripts only
				        // choose when it runs.
				        self.Update();
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "Overlaps", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        // The AABB is copied out of the Lua value by pointer, in the same way as
				        // the vectors.
				        var aabb = *(AABB*)api.CheckVal(lua, 2);
				        var result = self.Overlaps(aabb);
				        // Unlike the other instance wrappers here, Overlaps pushes its bool result
				        // directly and returns 1, so Lua receives it as an ordinary return value.
				        lua.PushBoolean(result);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "Draw", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        // Draw and DrawAdditive both take the strip and a BatchManager from slot
				        // 2. The additive wrapper is otherwise identical and calls the separate
				        // DrawAdditive method.
				        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
				        self.Draw(batch);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "DrawAdditive", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
				        self.DrawAdditive(batch);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "create", function = new KeraLua.LuaFunction((s) => {
				    try {
				        int page;
				        // create reads a type table from slot 1, which also yields page. It then
				        // stores a freshly constructed VerletLampStrip through SetObj on that
				        // table and page rather than pushing it.
				        var meta = api.CheckMeta(lua, 1, out page);
				        meta.SetObj(page, new Monster.Gameplay.Objects.VerletLampStrip());
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_BulbA", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        // Each bulb accessor writes the property value into slot 2, a slot the
				        // caller supplies, and returns 0. BulbA through BulbF and CircuitNode all
				        // follow this pattern.
				        api.SetObj(lua, 2, self.BulbA);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_BulbB", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        api.SetObj(lua, 2, self.BulbB);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_BulbC", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        api.SetObj(lua, 2, self.BulbC);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_BulbD", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        api.SetObj(lua, 2, self.BulbD);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_BulbE", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        api.SetObj(lua, 2, self.BulbE);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_BulbF", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        api.SetObj(lua, 2, self.BulbF);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_CircuitNode", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletLampStrip>(lua, 1);
				        // CircuitNode is exposed read-only, since the table has no set_CircuitNode
				        // entry.
				        api.SetObj(lua, 2, self.CircuitNode);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister { name = null, function = null },
			};

			// The type is registered with the complete table, which ends in the null-named entry
			// that terminates the list. After this line getMeta returns the new object.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.VerletLampStrip), metaName, func, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the table for VerletMode. The enum is exposed only as read-only integer
		/// constants, one getter per member, and there is no isType entry.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletMode( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
		{

			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			unsafe Monster.Engine.LuaApi.LuaMeta getMeta() {
				return metaObj;
			}

			
			// Register functions
			var func = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
				new KeraLua.LuaRegister { name = "get_ROPE", function = new KeraLua.LuaFunction((s) => {
				    try {
				        // The getter takes no arguments and pushes the enum member as a long,
				        // returning 1. Scripts therefore compare modes as plain integers.
				        lua.PushInteger((long)Monster.Gameplay.Objects.VerletMode.ROPE);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "get_PLANT", function = new KeraLua.LuaFunction((s) => {
				    try {
				        lua.PushInteger((long)Monster.Gameplay.Objects.VerletMode.PLANT);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister { name = null, function = null },
			};

			// Same registration as the other types, but with a final argument of 4 instead of the
			// 0 used for the two classes.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.VerletMode), metaName, func, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Builds the table for VerletObjectSettings. It contains a get_/set_ pair for each field
		/// and a static get_defaultSettings. Setters read the value from slot 2 and return 0, while
		/// getters push the value and return 1.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_VerletObjectSettings( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null )
		{

			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			unsafe Monster.Engine.LuaApi.LuaMeta getMeta() {
				return metaObj;
			}

			
			// Register functions
			var func = new KeraLua.LuaRegister[]
			{
				new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
				new KeraLua.LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.VerletObjectSettings>() },
				new KeraLua.LuaRegister { name = "set_customLength", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        // Lua numbers are doubles but customLength is a float, so precision is
				        // lost on the way in. For example, setting 0.1 and reading it back through
				        // get_customLength gives 0.100000001490116. The same applies to hardness,
				        // leafProbability, spring, massMultiplier and both multipliers below.
				        self.customLength = (Single)lua.CheckNumber(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_customLength", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushNumber((double)self.customLength);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_segmentLength", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        // The 64-bit Lua integer is narrowed to Int32 here, and seed is read the
				        // same way further down.
				        self.segmentLength = (Int32)lua.CheckInteger(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_segmentLength", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushInteger((long)self.segmentLength);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_hardness", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.hardness = (Single)lua.CheckNumber(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_hardness", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushNumber((double)self.hardness);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_seed", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.seed = (Int32)lua.CheckInteger(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_seed", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushInteger((long)self.seed);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_leafProbability", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.leafProbability = (Single)lua.CheckNumber(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_leafProbability", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushNumber((double)self.leafProbability);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_spring", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.spring = (Single)lua.CheckNumber(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_spring", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushNumber((double)self.spring);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_massMultiplier", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.massMultiplier = (Single)lua.CheckNumber(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_massMultiplier", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushNumber((double)self.massMultiplier);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_mode", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        // The integer is narrowed to Int32 and then cast to VerletMode unchanged.
				        // The value from get_PLANT therefore comes back from get_mode as the same
				        // integer.
				        self.mode = (Monster.Gameplay.Objects.VerletMode)(Int32)lua.CheckInteger(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_mode", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushInteger((long)self.mode);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_isWeightEquallyDistributed", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        // ToBoolean is used, so a missing argument (nil) sets the flag to false
				        // instead of raising an error. isCatenary and canBiomassColor behave the
				        // same way.
				        self.isWeightEquallyDistributed = lua.ToBoolean(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_isWeightEquallyDistributed", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushBoolean(self.isWeightEquallyDistributed);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_isCatenary", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.isCatenary = lua.ToBoolean(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_isCatenary", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushBoolean(self.isCatenary);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_sprite", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        // CheckString requires a string argument. This contrasts with the boolean
				        // setters, which accept any value.
				        self.sprite = lua.CheckString(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_sprite", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushString(self.sprite);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_leafSprite", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.leafSprite = lua.CheckString(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_leafSprite", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushString(self.leafSprite);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_canBiomassColor", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.canBiomassColor = lua.ToBoolean(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_canBiomassColor", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushBoolean(self.canBiomassColor);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_buoyancyMultiplier", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.buoyancyMultiplier = (Single)lua.CheckNumber(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_buoyancyMultiplier", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushNumber((double)self.buoyancyMultiplier);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "set_windMultiplier", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        self.windMultiplier = (Single)lua.CheckNumber(2);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "get_windMultiplier", function = new KeraLua.LuaFunction((s) => {
				    try {
				        var self = api.CheckObj<Monster.Gameplay.Objects.VerletObjectSettings>(lua, 1);
				        lua.PushNumber((double)self.windMultiplier);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 1;
				})},
				new KeraLua.LuaRegister { name = "get_defaultSettings", function = new KeraLua.LuaFunction((s) => {
				    try {
				        // This wrapper is static: it reads no instance and writes the shared
				        // defaultSettings object into slot 1. A script that edits the returned
				        // object through the setters is editing that shared instance.
				        api.SetObj(lua, 1, Monster.Gameplay.Objects.VerletObjectSettings.defaultSettings);
				    } catch( Exception e ) {
				        HandleError(e);
				    }
				    return 0;
				})},
				new KeraLua.LuaRegister { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister { name = "free", function = closeFunc },
				new KeraLua.LuaRegister { name = null, function = null },
			};

			// Registers the settings type with final argument 0, the same as VerletLampStrip.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.VerletObjectSettings), metaName, func, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}

}
