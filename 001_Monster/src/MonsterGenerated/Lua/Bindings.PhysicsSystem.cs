/*
 * Builds the Lua metatable that exposes the physics system type to scripts. It assembles a table
 * of named native callbacks, registers it for the type with api.AddGenType, and publishes it as a
 * global under the short name. Each instance callback reads its receiver from slot 1 with
 * api.CheckObj, converts the later slots into C# arguments and calls the matching member. It hands
 * any result back either by pushing it (return 1) or by writing it into a slot with api.SetObj
 * (return 0). Every body wraps its work in try and routes exceptions to HandleError. C# overloads
 * become separate Lua names with numeric suffixes, and fields and properties become get_ and set_
 * pairs.
 */
using System;
using System.Collections.Generic;
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.Scene;

namespace MonsterGenerated.Lua
{
	internal unsafe partial class Bindings
	{
		/// <summary>
		/// metaName is the registry name passed to AddGenType, and shortName is the global that
		/// scripts use to reach the type. The metatable returned is the one both of those calls
		/// produced.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_PhysicsSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj stays null until registration at the end, because the table must be complete
			// before AddGenType can build it.
			LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable, not its current value, so CreateReserve sees the
			// finished metatable whenever reserve runs later. Passing metaObj directly here would
			// hand it null.
			var metaRef = new Func<LuaApi.LuaMeta>(() => { return metaObj; });
			// Scripts reach entries by name, so their order does not matter. The trailing empty
			// LuaRegister must stay last, because Lua's registration convention reads entries
			// until it meets one with no name.
			var meta = new LuaRegister[] {
				new LuaRegister() { name = "reserve", function = CreateReserve(metaRef) },
				new LuaRegister() { name = "isType", function = CreateIsType<Monster.Physics.PhysicsSystem>() },
				new LuaRegister() { name = "PixelsToMeters", function = new LuaFunction((state) => {
					try {
						// This is a static conversion, so no receiver is read. Slot 1 holds the
						// Vector2 array and the converted array is written into slot 2 through
						// SetObj.
						var val = Monster.Physics.PhysicsSystem.PixelsToMeters(api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 1));
						api.SetObj(lua, 2, val);
					} catch (Exception ex) { HandleError(ex); }
					// Returning 0 tells Lua that nothing was pushed; the result reaches the script
					// only through slot 2.
					return 0;
				}) },
				new LuaRegister() { name = "MetersToPixels", function = new LuaFunction((state) => {
					try {
						// This mirrors PixelsToMeters with the same slot layout: input array in
						// slot 1, result in slot 2.
						var val = Monster.Physics.PhysicsSystem.MetersToPixels(api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 1));
						api.SetObj(lua, 2, val);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "LaunchCollisionThread", function = new LuaFunction((state) => {
					try {
						// Calls with no arguments follow one pattern: receiver in slot 1, void
						// call, nothing pushed. No order between LaunchCollisionThread, Update and
						// SynchronizeWithMainThread is enforced here; scripts call them in
						// whatever order they choose.
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						obj.LaunchCollisionThread();
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "SetLevel", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// Arguments start at slot 2, after the receiver. They are read in slot
						// order, so if a CheckObj throws, SetLevel is never reached.
						var _0 = api.CheckObj<Monster.Scene.Level>(lua, 2);
						obj.SetLevel(_0);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "DelayRemoveDynamicBody", function = new LuaFunction((state) => {
					try {
						// The delayed and immediate removals are bound under separate names with
						// identical layouts (receiver, then a body or constraint), so scripts
						// choose the variant by name alone.
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
						obj.DelayRemoveDynamicBody(_0);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "DelayRemoveConstraint", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = api.CheckObj<Monster.Physics.Constraints.Constraint>(lua, 2);
						obj.DelayRemoveConstraint(_0);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "RemoveDynamicBody", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 2);
						obj.RemoveDynamicBody(_0);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "RemoveConstraint", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = api.CheckObj<Monster.Physics.Constraints.Constraint>(lua, 2);
						obj.RemoveConstraint(_0);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "Explode", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// Vector2 is a value type read by dereferencing the pointer from CheckVal.
						// Explode therefore receives a copy, and later changes to the Lua-side
						// vector do not reach it.
						var _0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						// Lua numbers arrive as double and are narrowed to float; 2.5 passes
						// unchanged, but digits beyond float precision are lost.
						var _1 = (float)lua.CheckNumber(3);
						var _2 = (float)lua.CheckNumber(4);
						// Casting through ulong reinterprets the signed Lua integer bit for bit,
						// so -1 becomes 0xFFFFFFFFFFFFFFFF before the enum conversion. Two masks
						// are read, from slots 5 and 6.
						var _3 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(5);
						var _4 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(6);
						obj.Explode(_0, _1, _2, _3, _4);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "SynchronizeWithMainThread", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// Like LaunchCollisionThread, this takes only the receiver and pushes
						// nothing.
						obj.SynchronizeWithMainThread();
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "Update", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						obj.Update();
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "DrawDebug", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// The BatchManager comes from slot 2; the call returns nothing to Lua.
						var _0 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						obj.DrawDebug(_0);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "Raycast", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = api.CheckObj<Monster.Engine.Segment>(lua, 2);
						var _1 = api.CheckObj<List<Monster.Physics.RaycastResult>>(lua, 3);
						// The trailing flag uses ToBoolean rather than a Check call, so an omitted
						// slot 4 reads as false instead of raising an error.
						var _2 = lua.ToBoolean(4);
						var _c = obj.Raycast(_0, _1, _2);
						// The boolean result is pushed, which is why this callback returns 1.
						lua.PushBoolean(_c);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "Raycast_0", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = api.CheckObj<Monster.Engine.Segment>(lua, 2);
						// RaycastMode is narrowed through byte, so only the low 8 bits of the Lua
						// integer survive; 258 arrives as mode 2.
						var _1 = (Monster.Physics.RaycastMode)(byte)lua.CheckInteger(3);
						var _2 = api.CheckObj<List<Monster.Physics.RaycastResult>>(lua, 4);
						var _3 = lua.ToBoolean(5);
						var _f = obj.Raycast(_0, _1, _2, _3);
						lua.PushBoolean(_f);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "Raycast_1", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = api.CheckObj<Monster.Engine.Segment>(lua, 2);
						// Raycast_1 puts a collision mask in slot 3 where Raycast_0 puts the mode.
						// The list and flag stay in slots 4 and 5.
						var _1 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(3);
						var _2 = api.CheckObj<List<Monster.Physics.RaycastResult>>(lua, 4);
						var _3 = lua.ToBoolean(5);
						var _i = obj.Raycast(_0, _1, _2, _3);
						lua.PushBoolean(_i);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "Raycast_2", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = api.CheckObj<Monster.Engine.Segment>(lua, 2);
						// Raycast_2 takes both selectors, mask first and then mode, which shifts
						// the list to slot 5 and the flag to slot 6.
						var _1 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(3);
						var _2 = (Monster.Physics.RaycastMode)(byte)lua.CheckInteger(4);
						var _3 = api.CheckObj<List<Monster.Physics.RaycastResult>>(lua, 5);
						var _4 = lua.ToBoolean(6);
						var _l = obj.Raycast(_0, _1, _2, _3, _4);
						lua.PushBoolean(_l);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "QueryBucketWalls", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// BucketSpan is copied out of its pointer like Vector2. The call returns
						// nothing, so any results reach Lua only through the list object the
						// script passed in slot 3.
						var _0 = *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2);
						var _1 = api.CheckObj<List<Monster.Physics.StaticWallCollider>>(lua, 3);
						var _2 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(4);
						obj.QueryBucketWalls(_0, _1, _2);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "QueryBucketEdges", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2);
						// The edge list uses the nested CollisionBucket.Edge type, so a
						// StaticWallCollider list passed here is a different type.
						var _1 = api.CheckObj<List<Monster.Physics.CollisionBucket.Edge>>(lua, 3);
						obj.QueryBucketEdges(_0, _1);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "QueryBucketWallsAndEdges", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// This takes both output lists: walls in slot 3 and edges in slot 4.
						var _0 = *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2);
						var _1 = api.CheckObj<List<Monster.Physics.StaticWallCollider>>(lua, 3);
						var _2 = api.CheckObj<List<Monster.Physics.CollisionBucket.Edge>>(lua, 4);
						obj.QueryBucketWallsAndEdges(_0, _1, _2);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "IsBucketEmpty", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var _1 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(3);
						// IsBucketEmpty tests a single point, while AreBucketsEmpty below takes a
						// whole span. Both take the mask from slot 3 and push their boolean.
						var _2 = obj.IsBucketEmpty(_0, _1);
						lua.PushBoolean(_2);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "AreBucketsEmpty", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2);
						var _1 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(3);
						var _2 = obj.AreBucketsEmpty(_0, _1);
						lua.PushBoolean(_2);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "QueryBucket", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2);
						var _1 = api.CheckObj<List<Monster.Physics.Bodies.Body>>(lua, 3);
						// The base query and QueryBucketUnique take the list in slot 3. The _0
						// variant of QueryBucketUnique inserts a mask there and moves the list to
						// slot 4.
						obj.QueryBucket(_0, _1);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "QueryBucketUnique", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2);
						var _1 = api.CheckObj<List<Monster.Physics.Bodies.Body>>(lua, 3);
						obj.QueryBucketUnique(_0, _1);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "QueryBucketUnique_0", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2);
						var _1 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(3);
						var _2 = api.CheckObj<List<Monster.Physics.Bodies.Body>>(lua, 4);
						obj.QueryBucketUnique(_0, _1, _2);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "QueryBucket_0", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2);
						// QueryBucket_0 and QueryBucketUnique_1 read a Body from slot 3 before the
						// list in slot 4, so their layout differs from QueryBucketUnique_0 only in
						// that slot's type.
						var _1 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
						var _2 = api.CheckObj<List<Monster.Physics.Bodies.Body>>(lua, 4);
						obj.QueryBucket(_0, _1, _2);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "QueryBucketUnique_1", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Monster.Physics.BucketSpan*)api.CheckVal(lua, 2);
						var _1 = api.CheckObj<Monster.Physics.Bodies.Body>(lua, 3);
						var _2 = api.CheckObj<List<Monster.Physics.Bodies.Body>>(lua, 4);
						obj.QueryBucketUnique(_0, _1, _2);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "IsPointObscured", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var _1 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(3);
						var _2 = api.CheckObj<Monster.Engine.GameObject>(lua, 4);
						var val = obj.IsPointObscured(_0, _1, _2);
						// Unlike IsBoxObscured below, this result is not pushed. It goes back
						// through SetObj into slot 5, after the four inputs, and the callback
						// returns 0.
						api.SetObj(lua, 5, val);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "IsBoxObscured", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var _1 = (float)lua.CheckNumber(3);
						var _2 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(4);
						// The GameObject comes last, in slot 5, after the center point, the float
						// and the mask.
						var _3 = api.CheckObj<Monster.Engine.GameObject>(lua, 5);
						var _i = obj.IsBoxObscured(_0, _1, _2, _3);
						lua.PushBoolean(_i);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "ContainsWalls", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						var _0 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var _1 = (float)lua.CheckNumber(3);
						var _2 = (Monster.Physics.Bodies.CollisionMask)(ulong)lua.CheckInteger(4);
						// ContainsWalls uses the same point, float and mask layout as
						// IsBoxObscured, without the GameObject.
						var _e = obj.ContainsWalls(_0, _1, _2);
						lua.PushBoolean(_e);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "create", function = new LuaFunction((state) => {
					try {
						int nArgs;
						// create is the constructor entry, and slot 1 holds the metatable.
						// CheckMeta also reports nArgs, and cMeta stores the new instance at that
						// index instead of pushing it, hence return 0.
						var cMeta = api.CheckMeta(lua, 1, out nArgs);
						// The GameSystem argument sits in slot 2, after the metatable.
						var _0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						cMeta.SetObj(nArgs, new Monster.Physics.PhysicsSystem(_0));
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "get_ActiveLayer", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// ActiveLayer is an object, so it is handed back through SetObj into slot
						// 2 rather than pushed.
						api.SetObj(lua, 2, obj.ActiveLayer);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "get_Collisions", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// Counters are cast to long for PushInteger. Lua integers are signed
						// 64-bit, so any unsigned value above long.MaxValue would show up as
						// negative.
						lua.PushInteger((long)obj.Collisions);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_Raycasts", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						lua.PushInteger((long)obj.Raycasts);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_IsInsideLoop", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						lua.PushBoolean(obj.IsInsideLoop);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_IsInsideThread", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						lua.PushBoolean(obj.IsInsideThread);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_PhysicsFrame", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// PhysicsFrame follows the same long cast as the other counters.
						lua.PushInteger((long)obj.PhysicsFrame);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "set_time", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// time and collisionLogicMS take the double from CheckNumber without
						// narrowing. The getters push it back as a double.
						obj.time = lua.CheckNumber(2);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "get_time", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						lua.PushNumber((double)obj.time);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "set_collisionLogicMS", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// collisionLogicMS is written from slot 2 exactly like time, with no range
						// check here.
						obj.collisionLogicMS = lua.CheckNumber(2);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "get_collisionLogicMS", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						lua.PushNumber((double)obj.collisionLogicMS);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "set_nextID", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// The Lua integer is narrowed to uint; in an unchecked context only the
						// low 32 bits remain, so -1 becomes 4294967295 and 4294967296 becomes 0.
						obj.nextID = (uint)lua.CheckInteger(2);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "get_nextID", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						lua.PushInteger((long)obj.nextID);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_tmpEdges", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// tmpEdges has only a getter; scripts receive the field's object through
						// SetObj into slot 2.
						api.SetObj(lua, 2, obj.tmpEdges);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "set_explosionCallback", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						// The field holds whatever OnExplosion instance CheckObj yields from slot
						// 2, and the getter hands that same field back through SetObj.
						obj.explosionCallback = api.CheckObj<Monster.Physics.PhysicsSystem.OnExplosion>(lua, 2);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "get_explosionCallback", function = new LuaFunction((state) => {
					try {
						var obj = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 1);
						api.SetObj(lua, 2, obj.explosionCallback);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "set_gravity", function = new LuaFunction((state) => {
					try {
						// gravity is static, so no receiver is read: slot 1 is the vector itself,
						// copied out of its pointer.
						Monster.Physics.PhysicsSystem.gravity = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "get_gravity", function = new LuaFunction((state) => {
					// This getter writes in place. The caller's Vector2 in slot 1 is overwritten
					// through its pointer, which is why nothing is pushed.
					try {
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1) = Monster.Physics.PhysicsSystem.gravity;
					} catch (Exception ex) { HandleError(ex); }
					return 0;
				}) },
				new LuaRegister() { name = "get_defaultTmpWallCollisionBuffer", function = new LuaFunction((state) => {
					try {
						// These constants are pushed as literals, not read from the class, so
						// changing them in PhysicsSystem needs the same change here.
						lua.PushInteger(8192L);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_defaultTmpBodyBuffer", function = new LuaFunction((state) => {
					try {
						lua.PushInteger(8192L);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_defaultTmpRaycastBuffer", function = new LuaFunction((state) => {
					try {
						lua.PushInteger(1024L);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_collisionTestSpeed", function = new LuaFunction((state) => {
					try {
						// collisionTestSpeed 5, its square 25 and its reciprocal 0.2 are kept
						// consistent by hand across three getters.
						lua.PushNumber(5d);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_sqrCollisionTestSpeed", function = new LuaFunction((state) => {
					try {
						lua.PushNumber(25d);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_invCollisionTestSpeed", function = new LuaFunction((state) => {
					try {
						// Because 0.2f is converted from float, scripts see about 0.200000003
						// rather than exactly 0.2.
						lua.PushNumber((double)0.2f);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_pixelsToMeters", function = new LuaFunction((state) => {
					try {
						// 0.05 and 20 are reciprocals (1 / 0.05 = 20). The float 0.05f widens to a
						// double close to, but not exactly, 0.05.
						lua.PushNumber((double)0.05f);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "get_metersToPixels", function = new LuaFunction((state) => {
					try {
						lua.PushNumber(20d);
					} catch (Exception ex) { HandleError(ex); }
					return 1;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },
				new LuaRegister() { name = "free", function = closeFunc },
				new LuaRegister()
			};
			// Flags are passed as 0. __close and free share closeFunc, so an explicit free runs
			// the same routine as a to-be-closed variable, while __gc uses gcFunc. Registration
			// happens only after the table is complete.
			metaObj = api.AddGenType(typeof(Monster.Physics.PhysicsSystem), metaName, meta, 0);
			// Publishing under shortName makes create and the static members, such as gravity,
			// reachable from scripts.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
