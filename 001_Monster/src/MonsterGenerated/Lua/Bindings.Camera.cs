/*
 * Builds the Lua-side method tables for Camera, CharacterDirection, CommonBuffers, Comparers and
 * ControllerAimMode. Each Generate_ method fills a KeraLua.LuaRegister array whose callbacks read
 * arguments by Lua stack position and call the engine instance or static member. A callback then
 * either pushes a result or writes it into a slot the caller supplied. The array goes to
 * api.AddGenType, and the returned meta is published as a Lua global named shortName. Every
 * callback catches its exceptions and hands them to HandleError. Camera, CommonBuffers and
 * ControllerAimMode also get reserve and lifetime entries, while CharacterDirection and Comparers
 * expose only getters.
 */
using System;
using Monster.Scene;
using KeraLua;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
    {
		/// <summary>
		/// Marked unsafe because several callbacks treat the pointer from api.CheckVal as a Vector2
		/// or AABB and read or write that struct in place. The genMeta, elementMeta and
		/// elementArrMeta parameters are not read in this body.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Camera(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
			// Stays null while the entries are built and is assigned only after AddGenType
			// returns, so anything needing the registered meta must read it later.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable, not its current null value. Once the assignment
			// near the end of this method has run, calling it returns the registered meta.
			System.Func<Monster.Engine.LuaApi.LuaMeta> genMetaObj = () => {return metaObj;};
			
			
			// Stack convention for these callbacks: slot 1 is the Camera instance and later slots
			// are parameters. Getters for object or struct values write into the next free slot
			// instead of pushing. Each callback returns how many Lua results it pushed, 0 or 1.
			KeraLua.LuaRegister[] entries = {
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(genMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.Camera>() },
				new KeraLua.LuaRegister() { name = "PrepareForSweep", function = (state) => {
					
					// Argument checks sit inside the try, so a wrong type in slot 1 reaches
					// HandleError the same way as an exception thrown by the camera call itself.
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						self.PrepareForSweep();
						//end business logic
					} catch (System.Exception e) {
						// Any exception, from argument checking or from the camera, goes to
						// HandleError, and the callback still returns its normal result count
						// afterward.
						HandleError(e);
					}
					// No result is pushed, so the count is 0.
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "SetLevel", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// Slot 2 must hold a Level object. The check runs before SetLevel, so a
						// bad argument leaves the camera untouched.
						var llevel = api.CheckObj<Monster.Scene.Level>(lua, 2);
						self.SetLevel(llevel);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "WorldToScreen", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// Dereferencing copies the Vector2 out of the Lua-held value, so the call
						// works on its own copy of the input.
						var lworldPosition = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						// The result is not pushed. It is written into the Vector2 already held at
						// slot 3, so Lua calls this as WorldToScreen(cam, worldPos, outVec) with
						// outVec created beforehand, and the callback returns 0.
						var retVal = self.WorldToScreen(lworldPosition);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = retVal;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "IsVisible", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// The AABB is copied by value from slot 2. The bool result is pushed
						// directly, which is why this callback returns 1.
						var lbounds = *(Monster.Engine.AABB*)api.CheckVal(lua, 2);
						var retVal = self.IsVisible(lbounds);
						lua.PushBoolean(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "IsVisible_0", function = (state) => {
					
					// Lua cannot choose between overloads by argument type, so the Vector2
					// overload of IsVisible is registered under the separate name IsVisible_0.
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var lworldPosition = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var retVal = self.IsVisible(lworldPosition);
						lua.PushBoolean(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "Shake", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// CheckNumber yields a double that is narrowed to float. For example,
						// Shake(cam, 2.5, 0.5) calls Shake(2.5f, 0.5f), and a value beyond float
						// range becomes infinity after the cast.
						var lintensity =  (float) lua.CheckNumber(2);
						var lduration =  (float) lua.CheckNumber(3);
						self.Shake(lintensity,lduration);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "DirectionalShake", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// The direction is a Vector2 struct and the duration a plain Lua number,
						// so the two arguments use different readers: CheckVal and CheckNumber.
						var ldir = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var lduration =  (float) lua.CheckNumber(3);
						self.DirectionalShake(ldir,lduration);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "Update", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// Update, PostUpdate and UpdateFade are bound as separate entries, so the
						// order in which they run is whatever order the Lua caller invokes them
						// in.
						self.Update();
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "PostUpdate", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						self.PostUpdate();
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "UpdateFade", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						self.UpdateFade();
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "DrawDebug", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// Slot 2 must hold a BatchManager object, which is passed straight to the
						// camera's debug drawing.
						var lbatches = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawDebug(lbatches);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "create", function = (state) => {
					
					try {
						//business logic
						int selfIndex;
						// CheckMeta validates the meta in slot 1 and reports the stack index where
						// the new object belongs. SetObj stores the constructed Camera at that
						// index, so create pushes nothing and returns 0.
						var meta = api.CheckMeta(lua, 1, out selfIndex);
						// The Camera constructor needs an EngineSystem, taken from slot 2.
						var smanager = api.CheckObj<Monster.EngineSystem>(lua, 2);
						meta.SetObj(selfIndex, new Monster.Engine.Camera(smanager));
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "set_Followed", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// Slot 2 must hold a GameObject, which becomes the camera's Followed
						// value.
						var value = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
						self.Followed = value;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_Followed", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.Followed;
						// Object getters leave no new stack value. The current Followed value is
						// stored into slot 2, the place the caller set aside for it.
						api.SetObj(lua, 2, retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "set_PositionX", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// The Lua number is narrowed to float. Setting 1.1 and reading it back
						// through get_PositionX gives about 1.10000002, not 1.1.
						var value =  (float) lua.CheckNumber(2);
						self.PositionX = value;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_PositionX", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.PositionX;
						// The float is widened to double for PushNumber. Widening is exact, so
						// this adds no further rounding.
						lua.PushNumber(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "set_PositionY", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var value =  (float) lua.CheckNumber(2);
						self.PositionY = value;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_PositionY", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.PositionY;
						lua.PushNumber(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "set_CenterPosition", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// The setters for CenterPosition, WorldPosition and sweepInitPosition all
						// copy a Vector2 out of slot 2. Their getters write into the Vector2
						// already at slot 2.
						var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						self.CenterPosition = value;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_CenterPosition", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.CenterPosition;
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = retVal;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_DisplayPositionFloat", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// DisplayPositionFloat has only a getter here, so Lua can read it but not
						// assign it. ChamberBounds, CurrentChamber, IsTransition and FadeLevel are
						// likewise read-only.
						var retVal = self.DisplayPositionFloat;
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = retVal;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "set_WorldPosition", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						self.WorldPosition = value;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_WorldPosition", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.WorldPosition;
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = retVal;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_ChamberBounds", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// The AABB value is copied into the struct the caller placed at slot 2.
						var retVal = self.ChamberBounds;
						*(Monster.Engine.AABB*)api.CheckVal(lua, 2) = retVal;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_CurrentChamber", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.CurrentChamber;
						// CurrentChamber is an object value, so it goes through SetObj into slot 2
						// rather than being pushed.
						api.SetObj(lua, 2, retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_IsTransition", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.IsTransition;
						// Boolean and number properties are pushed and counted as one result,
						// unlike the object and struct getters, which return 0.
						lua.PushBoolean(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_FadeLevel", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.FadeLevel;
						lua.PushNumber(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "set_sweepInitPosition", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var value = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						self.sweepInitPosition = value;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_sweepInitPosition", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.sweepInitPosition;
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = retVal;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_sweep", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.sweep;
						// sweep has no setter here. Lua gets the field's current value written
						// into slot 2.
						api.SetObj(lua, 2, retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "set_isLocked", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						// ToBoolean follows Lua truthiness rather than checking the type: nil and
						// false give false, and any other value, including 0 or an empty string,
						// gives true.
						var value = lua.ToBoolean(2);
						self.isLocked = value;
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_isLocked", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.Camera>(lua, 1);
						var retVal = self.isLocked;
						lua.PushBoolean(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_margin", function = (state) => {
					
					try {
						//business logic
						var retVal = Monster.Engine.Camera.margin;
						lua.PushInteger(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_maxPreFadeInDeadFrames", function = (state) => {
					
					try {
						//business logic
						var retVal = Monster.Engine.Camera.maxPreFadeInDeadFrames;
						// The integer statics use PushInteger, while the float tuning values below
						// use PushNumber.
						lua.PushInteger(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_shakeScale", function = (state) => {
					
					try {
						//business logic
						var retVal = Monster.Engine.Camera.shakeScale;
						// A static float, widened to a Lua number. No setter is registered for
						// these shake tuning values.
						lua.PushNumber(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_shakeRandomTimeMax", function = (state) => {
					
					try {
						//business logic
						var retVal = Monster.Engine.Camera.shakeRandomTimeMax;
						lua.PushNumber(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_shakeRandomTimeMin", function = (state) => {
					
					try {
						//business logic
						var retVal = Monster.Engine.Camera.shakeRandomTimeMin;
						lua.PushNumber(retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister() { name = null, function = null },
			};
			// The array ends with __close and __gc, the Lua metamethods run for to-be-closed
			// variables and on collection, plus free, which is bound to the same close handler for
			// explicit release. The trailing null entry terminates the list, as Lua registration
			// arrays require. This assignment is what makes genMetaObj return a non-null meta.
			metaObj = api.AddGenType(typeof(Monster.Engine.Camera), metaName, entries);
			// Publishes the meta as a Lua global, so scripts reach the Camera binding through
			// shortName.
			metaObj.SetGlobal(shortName);
			return metaObj;
        }
		/// <summary>
		/// An enum binding made only of constant getters. It has no reserve, create or lifetime
		/// entries, so there is no genMetaObj closure and metaObj is needed only for the return.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_CharacterDirection(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			KeraLua.LuaRegister[] entries = {
				new KeraLua.LuaRegister() { name = "get_NONE", function = (state) => {
					
					// Enum members are pushed as their integer values, so Lua code compares
					// directions as plain numbers rather than as typed objects.
					try {
						//business logic
						lua.PushInteger((int)Monster.Engine.CharacterDirection.NONE);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_LEFT", function = (state) => {
					
					try {
						//business logic
						lua.PushInteger((int)Monster.Engine.CharacterDirection.LEFT);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_RIGHT", function = (state) => {
					
					try {
						//business logic
						lua.PushInteger((int)Monster.Engine.CharacterDirection.RIGHT);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = null, function = null },
			};
			// Registers the constant getters under metaName and exposes them as a global, the same
			// way as the Camera binding.
			metaObj = api.AddGenType(typeof(Monster.Engine.CharacterDirection), metaName, entries);
			metaObj.SetGlobal(shortName);
			return metaObj;
        }
		/// <summary>
		/// Buffer container binding. create builds an instance, and the getters hand out its
		/// collection fields as objects.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_CommonBuffers(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			System.Func<Monster.Engine.LuaApi.LuaMeta> genMetaObj = () => {return metaObj;};
			
			
			KeraLua.LuaRegister[] entries = {
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(genMetaObj) },
				new KeraLua.LuaRegister() { name = "isType", function = CreateIsType<Monster.Engine.CommonBuffers>() },
				new KeraLua.LuaRegister() { name = "create", function = (state) => {
					
					try {
						//business logic
						int selfIndex;
						var meta = api.CheckMeta(lua, 1, out selfIndex);
						// The constructor has no parameters, so create needs only the meta in slot
						// 1 and stores the new instance at the index CheckMeta reported.
						meta.SetObj(selfIndex, new Monster.Engine.CommonBuffers());
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_raycastResults", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.CommonBuffers>(lua, 1);
						var retVal = self.raycastResults;
						// Each buffer getter passes the field's current value to SetObj for slot
						// 2. No setters are registered, so Lua cannot replace these fields, only
						// use the values it receives.
						api.SetObj(lua, 2, retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_bodies", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.CommonBuffers>(lua, 1);
						var retVal = self.bodies;
						api.SetObj(lua, 2, retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_wallColliders", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.CommonBuffers>(lua, 1);
						var retVal = self.wallColliders;
						// Same pattern as the other buffer getters: slot 1 is the instance and
						// slot 2 receives wallColliders.
						api.SetObj(lua, 2, retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_tmpEdges", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.CommonBuffers>(lua, 1);
						var retVal = self.tmpEdges;
						api.SetObj(lua, 2, retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_tmpEdges2", function = (state) => {
					
					try {
						//business logic
						var self = api.CheckObj<Monster.Engine.CommonBuffers>(lua, 1);
						var retVal = self.tmpEdges2;
						api.SetObj(lua, 2, retVal);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister() { name = null, function = null },
			};
			metaObj = api.AddGenType(typeof(Monster.Engine.CommonBuffers), metaName, entries);
			metaObj.SetGlobal(shortName);
			return metaObj;
        }
		/// <summary>
		/// A static-only binding with no create, reserve or lifetime entries. With no instance
		/// argument, each getter writes its comparer into slot 1 instead of slot 2.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Comparers(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			KeraLua.LuaRegister[] entries = {
				new KeraLua.LuaRegister() { name = "get_floatComparer", function = (state) => {
					
					// The static comparer goes to the caller-supplied slot 1 and nothing is
					// pushed, so the callback returns 0.
					try {
						//business logic
						api.SetObj(lua, 1, Monster.Engine.Comparers.floatComparer);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_doubleComparer", function = (state) => {
					
					try {
						//business logic
						api.SetObj(lua, 1, Monster.Engine.Comparers.doubleComparer);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_intComparer", function = (state) => {
					
					try {
						//business logic
						api.SetObj(lua, 1, Monster.Engine.Comparers.intComparer);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_boolComparer", function = (state) => {
					
					try {
						//business logic
						api.SetObj(lua, 1, Monster.Engine.Comparers.boolComparer);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_stringComparer", function = (state) => {
					
					try {
						//business logic
						api.SetObj(lua, 1, Monster.Engine.Comparers.stringComparer);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_displayResolutionComparer", function = (state) => {
					
					try {
						//business logic
						api.SetObj(lua, 1, Monster.Engine.Comparers.displayResolutionComparer);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = "get_keyCombinationValueComparer", function = (state) => {
					
					try {
						//business logic
						api.SetObj(lua, 1, Monster.Engine.Comparers.keyCombinationValueComparer);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 0;
				} },
				new KeraLua.LuaRegister() { name = null, function = null },
			};
			// Published as a global like the others, so scripts can fetch any of the seven
			// comparers through shortName.
			metaObj = api.AddGenType(typeof(Monster.Engine.Comparers), metaName, entries);
			metaObj.SetGlobal(shortName);
			return metaObj;
        }
		/// <summary>
		/// Unlike CharacterDirection, this enum binding also registers reserve and the lifetime
		/// entries, so it builds the genMetaObj closure the way the class bindings do.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_ControllerAimMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			System.Func<Monster.Engine.LuaApi.LuaMeta> genMetaObj = () => {return metaObj;};
			
			
			KeraLua.LuaRegister[] entries = {
				new KeraLua.LuaRegister() { name = "reserve", function = CreateReserve(genMetaObj) },
				new KeraLua.LuaRegister() { name = "get_NONE", function = (state) => {
					
					// The enum value is pushed as an int and counted as one result. Each constant
					// has a getter and no setter.
					try {
						//business logic
						lua.PushInteger((int)Monster.Engine.ControllerAimMode.NONE);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_ATTACHED_AIM", function = (state) => {
					
					try {
						//business logic
						lua.PushInteger((int)Monster.Engine.ControllerAimMode.ATTACHED_AIM);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "get_ATTACHED_MOVEMENT", function = (state) => {
					
					try {
						//business logic
						lua.PushInteger((int)Monster.Engine.ControllerAimMode.ATTACHED_MOVEMENT);
						//end business logic
					} catch (System.Exception e) {
						HandleError(e);
					}
					return 1;
				} },
				new KeraLua.LuaRegister() { name = "__close", function = closeFunc },
				new KeraLua.LuaRegister() { name = "__gc", function = gcFunc },
				new KeraLua.LuaRegister() { name = "free", function = closeFunc },
				new KeraLua.LuaRegister() { name = null, function = null },
			};
			// This registration passes one more argument to AddGenType than the other calls in
			// this file do.
			metaObj = api.AddGenType(typeof(Monster.Engine.ControllerAimMode), metaName, entries, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
        }
	}
}
