/*
 * Builds Lua metatables for two engine classes by filling an array of named LuaFunction wrappers,
 * handing it to api.AddGenType, then publishing the result under a short name. Each wrapper reads
 * its target object from Lua stack index 1 with api.CheckObj, converts the remaining arguments by
 * position, calls the matching C# member and routes any exception to HandleError. Object-valued
 * property getters pass their value to api.SetObj at index 2 and report zero results. Number
 * getters push onto the stack and report one result. The metatable object exists only after the
 * array is built, so the reserve entry reaches it through a closure.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster;
using Monster.Engine;

namespace MonsterGenerated.Lua {
	/// <summary>
	/// Central class that handles registering all Lua bindings.
	/// </summary>
	internal partial class Bindings {


		/// <summary>
		/// Builds the bindings for the converter-world type: metaName names the metatable created
		/// by AddGenType and shortName is the name it is published under, and the metatable is
		/// returned to the caller.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Graphics3D_Model3DToSpriteConverterWorld(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			// Starts as null and gets its value only at the end of the method, after the register
			// array is complete.
			LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable metaObj, not its current null value. When the
			// reserve function later calls getMeta, it sees the metatable assigned at the end of
			// this method. Passing metaObj directly here would hand CreateReserve null.
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			// Each entry pairs a Lua-visible name with a wrapper, and entries named get_X read a
			// property. The trailing default LuaRegister with no name is the end marker that Lua's
			// registration loop stops at, so it must stay last.
			var regs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Graphics3D.Model3DToSpriteConverterWorld>() },
				new LuaRegister() { name = "OnFinishLoading", function = new LuaFunction((state) => {
					// Index 1 is the receiver, so the colon syntax obj:OnFinishLoading() supplies
					// it automatically, while dot syntax needs it passed explicitly.
					try {
						var val1 = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						val1.OnFinishLoading();
					} catch(Exception e) {
						// Exceptions go to HandleError instead of escaping into native Lua code,
						// and this includes failures from the argument checks above. The wrapper
						// then still returns its fixed result count.
						HandleError(e);
					}
					// Nothing is pushed, so Lua sees zero return values.
					return 0;
				}) },
				new LuaRegister() { name = "SetPixelResolution", function = new LuaFunction((state) => {
					try {
						var val1 = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						// CheckInteger yields a 64-bit Lua integer, and the cast to int truncates
						// in C#'s default unchecked context, so 4294967297 arrives as 1.
						var val2 = (int)lua.CheckInteger(2);
						// Stack position alone decides the parameter: index 2 feeds the first int
						// and index 3 the second, so swapping them in Lua swaps them here.
						var val3 = (int)lua.CheckInteger(3);
						val1.SetPixelResolution(val2, val3);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "Update", function = new LuaFunction((state) => {
					try {
						var val1 = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						// Update and PhysicsUpdate are separate entries, so a Lua script must call
						// each one itself; neither wrapper calls the other.
						val1.Update();
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "PhysicsUpdate", function = new LuaFunction((state) => {
					try {
						var val1 = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						val1.PhysicsUpdate();
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "create", function = new LuaFunction((state) => {
					try {
						// CheckMeta reads index 1 and yields both the metatable and val1, which
						// SetObj then uses as its destination. The constructor argument is
						// therefore at index 2, not 1.
						var myMeta = api.CheckMeta(lua, 1, out var val1);
						var val2 = api.CheckObj<EngineSystem>(lua, 2);
						// The new instance is stored through myMeta rather than pushed, which is
						// why create reports zero results.
						myMeta.SetObj(val1, new Monster.Graphics3D.Model3DToSpriteConverterWorld(val2));
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_SecondsSinceStart", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						// Unlike the object getters below, this pushes a number and reports one
						// result, so Lua receives it as an ordinary return value.
						lua.PushNumber(obj.SecondsSinceStart);
					} catch(Exception e) {
						HandleError(e);
					}
					return 1;
				}) },
				new LuaRegister() { name = "get_Physics", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						// The property value goes to api.SetObj at index 2, and the function
						// reports zero results. A Lua caller therefore obtains the value only
						// through what it passes as the second argument.
						api.SetObj(lua, 2, obj.Physics);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Lighting", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						api.SetObj(lua, 2, obj.Lighting);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Random", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						api.SetObj(lua, 2, obj.Random);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Level", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						api.SetObj(lua, 2, obj.Level);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_AllParticles", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						api.SetObj(lua, 2, obj.AllParticles);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_AISoundSystem", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						api.SetObj(lua, 2, obj.AISoundSystem);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Camera", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						api.SetObj(lua, 2, obj.Camera);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Circuit", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Graphics3D.Model3DToSpriteConverterWorld>(lua, 1);
						// Same pattern as the getters above: receiver at index 1, value handed
						// over at index 2.
						api.SetObj(lua, 2, obj.Circuit);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			// The register array is complete before this call, and assigning metaObj here is what
			// makes getMeta non-null for the reserve entry. The __close and free entries share
			// closeFunc, so an explicit free and a to-be-closed variable leaving scope run the
			// same code, while __gc uses gcFunc.
			metaObj = api.AddGenType(typeof(Monster.Graphics3D.Model3DToSpriteConverterWorld), metaName, regs, 0);
			// SetGlobal is called on the object AddGenType returned, so it must follow that call.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Follows the same structure as the converter-world method. The unsafe modifier is needed
		/// because SpawnDischarge reads its Vector2 arguments through raw pointers.
		/// </summary>
		private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_ParticleSystemSet(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> getMeta = () => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Gameplay.ParticleSystemSet>() },
				new LuaRegister() { name = "SpawnDischarge", function = new LuaFunction((state) => {
					try {
						var val1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						// CheckVal returns a pointer to the value held for index 2, and
						// dereferencing it copies the Vector2 into a local. Later changes to the
						// Lua-held value therefore do not affect val2.
						var val2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var val3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var val4 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						// Indices 2 through 5 are all Vector2, so a Lua caller must pass four
						// vector values, in this order, before the numeric arguments.
						var val5 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
						// Truncated to int like the other integer arguments, so values beyond int
						// range wrap instead of failing.
						var val6 = (int)lua.CheckInteger(6);
						// CheckNumber yields a double, and the cast to float drops precision, so
						// 0.1 becomes about 0.100000001.
						var val7 = (float)lua.CheckNumber(7);
						var val8 = (float)lua.CheckNumber(8);
						// With the receiver included, the call needs nine stack entries, and each
						// one is checked before SpawnDischarge runs.
						var val9 = (int)lua.CheckInteger(9);
						// The eight converted values are passed in stack order, so the C#
						// parameter order fixes the Lua argument order.
						val1.SpawnDischarge(val2, val3, val4, val5, val6, val7, val8, val9);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "DrawWeaponParticlesSmoke", function = new LuaFunction((state) => {
					try {
						var val1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						// Both CheckObj calls run before the draw call, so an exception from
						// converting either argument leaves DrawWeaponParticlesSmoke uncalled.
						var val2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						val1.DrawWeaponParticlesSmoke(val2);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "Update", function = new LuaFunction((state) => {
					try {
						var val1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						val1.Update();
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "Draw", function = new LuaFunction((state) => {
					try {
						var val1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						var val2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						// Draw, DrawSmoke, DrawAdditive and DrawWeaponParticlesSmoke are separate
						// entries, each taking a BatchManager. Lua decides which of them run and
						// in what order.
						val1.Draw(val2);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "DrawSmoke", function = new LuaFunction((state) => {
					try {
						var val1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						var val2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						val1.DrawSmoke(val2);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "DrawAdditive", function = new LuaFunction((state) => {
					try {
						var val1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						var val2 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						val1.DrawAdditive(val2);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "create", function = new LuaFunction((state) => {
					try {
						var myMeta = api.CheckMeta(lua, 1, out var val1);
						// Here the constructor takes a GameSystem, whereas the converter world's
						// create takes an EngineSystem, so each create checks index 2 against a
						// different type.
						var val2 = api.CheckObj<GameSystem>(lua, 2);
						// As with the other create, the instance is stored through myMeta into
						// val1 and nothing is pushed.
						myMeta.SetObj(val1, new Monster.Gameplay.ParticleSystemSet(val2));
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Blood", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						// Each particle-group getter from here on hands its object to api.SetObj
						// at index 2 and reports zero results.
						api.SetObj(lua, 2, obj.Blood);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Gibs", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Gibs);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Discharge", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Discharge);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Flames", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Flames);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_FlamePilots", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.FlamePilots);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Smoke", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Smoke);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_PressurizedSmoke", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						// Like the other getters, a call with no object at index 1 reaches
						// HandleError before the property is read.
						api.SetObj(lua, 2, obj.PressurizedSmoke);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Sparks", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Sparks);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_FlameSparks", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.FlameSparks);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Nuclear", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Nuclear);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Bubbles", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Bubbles);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Rubble", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Rubble);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_WaterSplash", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.WaterSplash);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Generic", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Generic);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_GlassShards", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.GlassShards);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_BulletImpactSmoke", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.BulletImpactSmoke);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Bullets", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						// Bullets and Buckshot are separate properties with separate getters, so
						// scripts fetch each one on its own.
						api.SetObj(lua, 2, obj.Bullets);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Buckshot", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Buckshot);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_Casings", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.Casings);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_ShotgunShells", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.ShotgunShells);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_MachineGunFlameCone", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						// The flame-cone getters follow the same object pattern as the particle
						// groups above.
						api.SetObj(lua, 2, obj.MachineGunFlameCone);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_MinigunFlameCone", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.MinigunFlameCone);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_PistolFlameCone", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Gameplay.ParticleSystemSet>(lua, 1);
						api.SetObj(lua, 2, obj.PistolFlameCone);
					} catch(Exception e) {
						HandleError(e);
					}
					return 0;
				}) },
				new LuaRegister() { name = "get_flameSparksFramerateThreshold", function = new LuaFunction((state) => {
					try {
						// flameSparksFramerateThreshold is static, so no receiver is read from
						// index 1 and the getter works without an instance. It pushes a number and
						// reports one result.
						lua.PushNumber(Monster.Gameplay.ParticleSystemSet.flameSparksFramerateThreshold);
					} catch(Exception e) {
						HandleError(e);
					}
					// The result count of one is returned on every path, matching the number
					// getter in the first method.
					return 1;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			// As in the first method, metaObj is assigned here, once the array is complete, so the
			// reserve entry's getMeta now returns this metatable.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.ParticleSystemSet), metaName, regs, 0);
			// The metatable is published under shortName and then returned for the caller to keep.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
