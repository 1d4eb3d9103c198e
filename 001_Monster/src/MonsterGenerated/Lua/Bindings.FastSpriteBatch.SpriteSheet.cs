/*
 * Builds Lua metatables for several engine types: a sprite sheet, a glyphed string part, a sprite
 * collection enumerator, four particle-system helpers and a scripted sequence. Scripts can then
 * call their methods, read and write their fields, and construct new instances. Each Generate_
 * method fills a null-terminated KeraLua.LuaRegister array with named callbacks and hands it, with
 * the CLR type and metaName, to api.AddGenType. It then publishes the resulting meta as a global
 * under shortName and returns it. Member callbacks read the target object from stack slot 1 and
 * their arguments from the following slots, and route any exception to HandleError.
 */
using System;
using KeraLua;
using Microsoft.Xna.Framework;
using MonsterGenerated;
using MonsterGenerated.Lua;
using Monster;
using Monster.Engine;
using Monster.Graphics;
using Monster.Particles;
using Monster.Gameplay;
using Monster.Scene;
using LuaApi = Monster.Engine.LuaApi;
using ScrNamedFunction = KeraLua.LuaFunction;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{


		/// <summary>
		/// Marked unsafe because the Vector2 and Color arguments below are read by dereferencing
		/// the pointers that api.CheckVal returns.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Graphics_FastSpriteBatch_SpriteSheet(
			string metaName,
			string shortName,
			LuaApi.LuaMeta genMeta = null ,
			LuaApi.LuaMeta elementMeta = null,
			LuaApi.LuaMeta elementArrMeta = null
		)
		{
			// Stays null while the register array is built; it is assigned only by AddGenType at
			// the end of the method.
			LuaApi.LuaMeta metaObj = null;

			// The local function captures the variable rather than its current value, so
			// CreateReserve's callback sees the assigned meta when Lua runs it. Passing metaObj
			// directly here would hand over null.
			LuaApi.LuaMeta GetMeta() => metaObj;

			// Entries go in this order: reserve and isType, then the wrapped methods, then
			// set_/get_ pairs per field. Last come __close and free (both closeFunc) and __gc
			// (gcFunc), and a final all-null entry marks the end of the array, as Lua's
			// register-list convention requires.
			var functions = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister { name = "reserve",			function = CreateReserve(GetMeta) },
				new KeraLua.LuaRegister { name = "isType",			function = CreateIsType<Monster.Graphics.FastSpriteBatch.SpriteSheet>() },
				new KeraLua.LuaRegister {
					name = "DrawQuad",
					function = new ScrNamedFunction (
						state =>{
							// The try covers every argument check as well as the call, so a wrong
							// argument and an exception thrown inside DrawQuad both end in
							// HandleError instead of leaving the callback.
							try {
								// Slot 1 is the receiver, which is what a colon call such as
								// sheet:DrawQuad(...) places there.
								Monster.Graphics.FastSpriteBatch.SpriteSheet value1 = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1);
								// CheckVal yields a pointer to the value stored for slot 2;
								// dereferencing copies the two-float Vector2 into a local before
								// the call.
								Microsoft.Xna.Framework.Vector2 value2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
								Microsoft.Xna.Framework.Vector2 value3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
								Microsoft.Xna.Framework.Vector2 value4 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
								Microsoft.Xna.Framework.Vector2 value5 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
								// CheckNumber returns a double, and the cast to float rounds it,
								// so 0.1 arrives as roughly 0.100000001.
								float value6 = (float)lua.CheckNumber(6);
								float value7 = (float)lua.CheckNumber(7);
								float value8 = (float)lua.CheckNumber(8);
								float value9 = (float)lua.CheckNumber(9);
								// The ten slots are: receiver, four Vector2 values, four floats,
								// then the Color at slot 10.
								Microsoft.Xna.Framework.Color value10 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 10);
								// DrawQuad's result, if any, is not pushed, which is why this
								// callback reports zero results.
								value1.DrawQuad( value2, value3, value4, value5, value6, value7, value8, value9, value10 );
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							// Zero tells Lua that nothing was returned. The statement sits after
							// the try, so it is also reached whenever HandleError returns.
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "DrawQuad90Rotated",
					function = new ScrNamedFunction (
						state =>{
							// Same try-and-report pattern as DrawQuad, so failures follow the same
							// path.
							try {
								Monster.Graphics.FastSpriteBatch.SpriteSheet value1 = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1);
								Microsoft.Xna.Framework.Vector2 value2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
								Microsoft.Xna.Framework.Vector2 value3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
								Microsoft.Xna.Framework.Vector2 value4 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
								Microsoft.Xna.Framework.Vector2 value5 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
								float value6 = (float)lua.CheckNumber(6);
								float value7 = (float)lua.CheckNumber(7);
								float value8 = (float)lua.CheckNumber(8);
								float value9 = (float)lua.CheckNumber(9);
								Microsoft.Xna.Framework.Color value10 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 10);
								// Uses exactly the DrawQuad slot layout, so a script can switch
								// between the two calls without reordering its arguments.
								value1.DrawQuad90Rotated( value2, value3, value4, value5, value6, value7, value8, value9, value10 );
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "DrawQuadDoubleUV",
					function = new ScrNamedFunction (
						state =>{
							try {
								// DrawQuadDoubleUV reads slots 1 to 9 the same way as DrawQuad.
								Monster.Graphics.FastSpriteBatch.SpriteSheet value1 = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1);
								Microsoft.Xna.Framework.Vector2 value2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
								Microsoft.Xna.Framework.Vector2 value3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
								Microsoft.Xna.Framework.Vector2 value4 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
								Microsoft.Xna.Framework.Vector2 value5 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
								float value6 = (float)lua.CheckNumber(6);
								float value7 = (float)lua.CheckNumber(7);
								float value8 = (float)lua.CheckNumber(8);
								float value9 = (float)lua.CheckNumber(9);
								// Unlike DrawQuad, slot 10 is read as a Vector2 rather than a
								// Color, so scripts must pass a vector there.
								Microsoft.Xna.Framework.Vector2 value10 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 10);
								// No value is pushed, matching the return of 0 below.
								value1.DrawQuadDoubleUV( value2, value3, value4, value5, value6, value7, value8, value9, value10 );
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "End",
					function = new ScrNamedFunction (
						state =>{
							try {
								// End needs only the receiver; no further slots are read.
								Monster.Graphics.FastSpriteBatch.SpriteSheet value1 = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1);
								value1.End();
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "set_texelWidth",
					function = new ScrNamedFunction (
						state =>{
							// A setter takes the receiver at slot 1 and the new value at slot 2.
							try {
								Monster.Graphics.FastSpriteBatch.SpriteSheet value1 = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1);
								// The Lua number is narrowed to float before being stored, with
								// the same rounding as in DrawQuad.
								float value2 = (float)lua.CheckNumber(2);
								// The value is written straight into the field; no range check is
								// made here.
								value1.texelWidth = value2;
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "get_texelWidth",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.FastSpriteBatch.SpriteSheet value1 = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1);
								// The float field is widened to double for Lua, so the number a
								// script reads back is exactly the stored float.
								lua.PushNumber((double)value1.texelWidth);
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							// One result: the number pushed above. The count is returned even
							// after a caught exception.
							return 1;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "set_texelHeight",
					function = new ScrNamedFunction (
						state =>{
							try {
								// texelHeight's setter and getter mirror texelWidth's.
								Monster.Graphics.FastSpriteBatch.SpriteSheet value1 = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1);
								float value2 = (float)lua.CheckNumber(2);
								value1.texelHeight = value2;
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "get_texelHeight",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.FastSpriteBatch.SpriteSheet value1 = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 1);
								// Pushes the height the same way texelWidth's getter does.
								lua.PushNumber((double)value1.texelHeight);
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 1;
						}
					)
				},
				
				new KeraLua.LuaRegister { name = "__close",			function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc",			function = gcFunc },
				new KeraLua.LuaRegister { name = "free",			function = closeFunc },
				new KeraLua.LuaRegister { name = null,				function = null },
			};

			// AddGenType runs only after the array is complete; assigning its result here is what
			// GetMeta returns from then on.
			metaObj = api.AddGenType(typeof(Monster.Graphics.FastSpriteBatch.SpriteSheet), metaName, functions);
			// Makes the meta reachable from scripts under shortName, and the same object is
			// returned so the caller can keep using it.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Unsafe for the same reason as the sprite sheet method: Vector2 and Color values are
		/// copied through CheckVal pointers.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Graphics_GlyphedString_Part(
			string metaName,
			string shortName,
			LuaApi.LuaMeta genMeta = null ,
			LuaApi.LuaMeta elementMeta = null,
			LuaApi.LuaMeta elementArrMeta = null
		)
		{
			LuaApi.LuaMeta metaObj = null;

			LuaApi.LuaMeta GetMeta() => metaObj;

			var functions = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister { name = "reserve",			function = CreateReserve(GetMeta) },
				new KeraLua.LuaRegister { name = "isType",			function = CreateIsType<Monster.Graphics.GlyphedString.Part>() },
				new KeraLua.LuaRegister {
					name = "DrawGlyph",
					function = new ScrNamedFunction (
						state =>{
							try {
								// DrawGlyph takes the receiver, a Vector2 position, a Color and an
								// integer.
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								Microsoft.Xna.Framework.Vector2 value2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
								Microsoft.Xna.Framework.Color value3 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
								// CheckInteger yields a 64-bit Lua integer; in an unchecked
								// context the ulong cast reinterprets negatives, so -1 becomes
								// 18446744073709551615.
								ulong value4 = (ulong)lua.CheckInteger(4);
								// The bool result is kept so it can be handed back to the script.
								bool ret = value1.DrawGlyph( value2, value3, value4 );
								// Pushed as a Lua boolean, the single result announced by the
								// return of 1.
								lua.PushBoolean(ret);
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 1;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "set_text",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								// Slot 2 must be a string (or a number Lua can convert); it
								// replaces the text field as a whole.
								string value2 = lua.CheckString(2);
								value1.text = value2;
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "get_text",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								// The field's current string becomes the single result.
								lua.PushString(value1.text);
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 1;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "set_glyphWidth",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								float value2 = (float)lua.CheckNumber(2);
								// Stored as float after narrowing from the Lua number.
								value1.glyphWidth = value2;
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "get_glyphWidth",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								// Widened back to double, like the other float getters.
								lua.PushNumber((double)value1.glyphWidth);
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 1;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "set_textWidth",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								float value2 = (float)lua.CheckNumber(2);
								// Same float narrowing as the other setters before the field is
								// overwritten.
								value1.textWidth = value2;
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "get_textWidth",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								// Returns the stored width as one number.
								lua.PushNumber((double)value1.textWidth);
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 1;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "set_glyph",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								// Slot 2 must hold a ButtonGlyphDefinition object registered with
								// the api.
								Monster.Engine.ButtonGlyphDefinition value2 = api.CheckObj<Monster.Engine.ButtonGlyphDefinition>(lua, 2);
								value1.glyph = value2;
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "get_glyph",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								// Nothing is pushed; the glyph is written into slot 2 through
								// api.SetObj, so the script must supply that slot when calling the
								// getter.
								api.SetObj(lua, 2, value1.glyph);
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							// Zero results, because the value travels through slot 2 instead of
							// the return values.
							return 0;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "set_offset",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								// The Vector2 is copied out of slot 2's storage before being
								// assigned to the field.
								Microsoft.Xna.Framework.Vector2 value2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
								value1.offset = value2;
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "get_offset",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.GlyphedString.Part value1 = api.CheckObj<Monster.Graphics.GlyphedString.Part>(lua, 1);
								// The getter takes a pointer to the Vector2 already held at slot 2
								// and overwrites it with offset, so the script passes in a vector
								// that receives the value.
								Microsoft.Xna.Framework.Vector2 *arg2 = (Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
								*arg2 = value1.offset;
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							// Zero results for the same reason as get_glyph: the caller's slot-2
							// value is filled in place.
							return 0;
						}
					)
				},
				
				new KeraLua.LuaRegister { name = "__close",			function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc",			function = gcFunc },
				new KeraLua.LuaRegister { name = "free",			function = closeFunc },
				new KeraLua.LuaRegister { name = null,				function = null },
			};

			// The Part meta is registered after its array is complete, so GetMeta stops returning
			// null from this point.
			metaObj = api.AddGenType(typeof(Monster.Graphics.GlyphedString.Part), metaName, functions);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Not unsafe: every argument here is an object or a plain return value, so no pointers are
		/// dereferenced.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Graphics_SpriteCollection_SpriteCollectionEnumerator(
			string metaName,
			string shortName,
			LuaApi.LuaMeta genMeta = null ,
			LuaApi.LuaMeta elementMeta = null,
			LuaApi.LuaMeta elementArrMeta = null
		)
		{
			LuaApi.LuaMeta metaObj = null;

			LuaApi.LuaMeta GetMeta() => metaObj;

			var functions = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister { name = "reserve",			function = CreateReserve(GetMeta) },
				new KeraLua.LuaRegister { name = "isType",			function = CreateIsType<Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator>() },
				new KeraLua.LuaRegister {
					name = "Dispose",
					function = new ScrNamedFunction (
						state =>{
							try {
								// Dispose is forwarded directly; the later __close and free
								// entries go through closeFunc rather than this callback.
								Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator value1 = api.CheckObj<Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator>(lua, 1);
								value1.Dispose();
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "MoveNext",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator value1 = api.CheckObj<Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator>(lua, 1);
								// MoveNext's result is pushed so a Lua loop can test it before
								// reading Current.
								bool ret = value1.MoveNext();
								lua.PushBoolean(ret);
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 1;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "Reset",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator value1 = api.CheckObj<Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator>(lua, 1);
								// Reset is forwarded with no arguments beyond the receiver.
								value1.Reset();
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new ScrNamedFunction (
						state =>{
							try {
								int index;
								// For create, slot 1 holds a meta rather than an instance;
								// CheckMeta returns it and reports an index that the new object is
								// stored under.
								LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out index);
								// The collection to enumerate comes from slot 2.
								Monster.Graphics.SpriteCollection value2 = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
								// The new enumerator is stored through meta.SetObj at the reported
								// index instead of being pushed, which is why create returns 0.
								meta.SetObj(index, new Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator( value2 ));
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				new KeraLua.LuaRegister {
					name = "get_Current",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator value1 = api.CheckObj<Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator>(lua, 1);
								// Current is delivered by writing into slot 2, like get_glyph,
								// rather than by pushing.
								api.SetObj(lua, 2, value1.Current);
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				
				new KeraLua.LuaRegister { name = "__close",			function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc",			function = gcFunc },
				new KeraLua.LuaRegister { name = "free",			function = closeFunc },
				new KeraLua.LuaRegister { name = null,				function = null },
			};

			// Registers the enumerator type; its create, get_Current and MoveNext entries become
			// callable once published below.
			metaObj = api.AddGenType(typeof(Monster.Graphics.SpriteCollection.SpriteCollectionEnumerator), metaName, functions);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}



		/// <summary>
		/// Unsafe only because create copies two Color values through CheckVal pointers.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_ParticleSystemSet_SmokeColor(
			string metaName,
			string shortName,
			LuaApi.LuaMeta genMeta = null ,
			LuaApi.LuaMeta elementMeta = null,
			LuaApi.LuaMeta elementArrMeta = null
		)
		{
			LuaApi.LuaMeta metaObj = null;

			LuaApi.LuaMeta GetMeta() => metaObj;

			var functions = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister { name = "reserve",			function = CreateReserve(GetMeta) },
				new KeraLua.LuaRegister { name = "isType",			function = CreateIsType<Monster.Gameplay.ParticleSystemSet.SmokeColor>() },
				new KeraLua.LuaRegister {
					name = "ComputeForAll",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Gameplay.ParticleSystemSet.SmokeColor value1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet.SmokeColor>(lua, 1);
								// ComputeForAll receives a CPUParticleSystem, three arrays and an
								// int, in that slot order.
								Monster.Particles.CPUParticleSystem value2 = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
								// For SmokeColor the slot-3 array holds Color values; the other
								// particle helpers use the same shape with a different array type.
								Microsoft.Xna.Framework.Color[] value3 = api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 3);
								float[] value4 = api.CheckObj<float[]>(lua, 4);
								float[] value5 = api.CheckObj<float[]>(lua, 5);
								// In an unchecked context the int cast keeps the low 32 bits of
								// the Lua integer, so 4294967301 arrives as 5.
								int value6 = (int)lua.CheckInteger(6);
								// No result is pushed; whatever ComputeForAll produces has to
								// reach the script through the arrays or the system it was given.
								value1.ComputeForAll( value2, value3, value4, value5, value6 );
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new ScrNamedFunction (
						state =>{
							try {
								int index;
								LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out index);
								// Two colors, from slots 2 and 3, are copied out and passed to the
								// constructor in that order.
								Microsoft.Xna.Framework.Color value2 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2);
								Microsoft.Xna.Framework.Color value3 = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
								// Stored at the index CheckMeta reported, as with the enumerator's
								// create.
								meta.SetObj(index, new Monster.Gameplay.ParticleSystemSet.SmokeColor(
									value2,
									value3
								));
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				
				new KeraLua.LuaRegister { name = "__close",			function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc",			function = gcFunc },
				new KeraLua.LuaRegister { name = "free",			function = closeFunc },
				new KeraLua.LuaRegister { name = null,				function = null },
			};

			// SmokeColor is registered and then exposed under shortName, as with every other type
			// in this file.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.ParticleSystemSet.SmokeColor), metaName, functions);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Not unsafe: both create and ComputeForAll take only objects and numbers.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_ParticleSystemSet_FlamePilotLight(
			string metaName,
			string shortName,
			LuaApi.LuaMeta genMeta = null ,
			LuaApi.LuaMeta elementMeta = null,
			LuaApi.LuaMeta elementArrMeta = null
		)
		{
			LuaApi.LuaMeta metaObj = null;

			LuaApi.LuaMeta GetMeta() => metaObj;

			var functions = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister { name = "reserve",			function = CreateReserve(GetMeta) },
				new KeraLua.LuaRegister { name = "isType",			function = CreateIsType<Monster.Gameplay.ParticleSystemSet.FlamePilotLight>() },
				new KeraLua.LuaRegister {
					name = "ComputeForAll",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Gameplay.ParticleSystemSet.FlamePilotLight value1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet.FlamePilotLight>(lua, 1);
								// The same five-argument ComputeForAll layout as SmokeColor, with
								// a Color array at slot 3.
								Monster.Particles.CPUParticleSystem value2 = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
								Microsoft.Xna.Framework.Color[] value3 = api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 3);
								float[] value4 = api.CheckObj<float[]>(lua, 4);
								float[] value5 = api.CheckObj<float[]>(lua, 5);
								// Same integer narrowing as in SmokeColor's ComputeForAll.
								int value6 = (int)lua.CheckInteger(6);
								value1.ComputeForAll( value2, value3, value4, value5, value6 );
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new ScrNamedFunction (
						state =>{
							try {
								int index;
								LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out index);
								// Built from a Lighting object at slot 2 and an array of its Light
								// values at slot 3.
								Monster.Scene.Lighting value2 = api.CheckObj<Monster.Scene.Lighting>(lua, 2);
								Monster.Scene.Lighting.Light[] value3 = api.CheckObj<Monster.Scene.Lighting.Light[]>(lua, 3);
								// The constructed FlamePilotLight is placed through meta.SetObj,
								// so create pushes nothing.
								meta.SetObj(index, new Monster.Gameplay.ParticleSystemSet.FlamePilotLight(
									value2,
									value3
								));
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				
				new KeraLua.LuaRegister { name = "__close",			function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc",			function = gcFunc },
				new KeraLua.LuaRegister { name = "free",			function = closeFunc },
				new KeraLua.LuaRegister { name = null,				function = null },
			};

			// Registration for FlamePilotLight, identical in order to the others.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.ParticleSystemSet.FlamePilotLight), metaName, functions);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		LuaApi.LuaMeta Generate_Monster_Gameplay_ParticleSystemSet_BubbleDepthScaleCurve(
			string metaName,
			string shortName,
			LuaApi.LuaMeta genMeta = null ,
			LuaApi.LuaMeta elementMeta = null,
			LuaApi.LuaMeta elementArrMeta = null
		)
		{
			LuaApi.LuaMeta metaObj = null;

			LuaApi.LuaMeta GetMeta() => metaObj;

			var functions = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister { name = "reserve",			function = CreateReserve(GetMeta) },
				new KeraLua.LuaRegister { name = "isType",			function = CreateIsType<Monster.Gameplay.ParticleSystemSet.BubbleDepthScaleCurve>() },
				new KeraLua.LuaRegister {
					name = "ComputeForAll",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Gameplay.ParticleSystemSet.BubbleDepthScaleCurve value1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet.BubbleDepthScaleCurve>(lua, 1);
								Monster.Particles.CPUParticleSystem value2 = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
								// For BubbleDepthScaleCurve the slot-3 array holds Vector2 values
								// instead of colors.
								Microsoft.Xna.Framework.Vector2[] value3 = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
								float[] value4 = api.CheckObj<float[]>(lua, 4);
								float[] value5 = api.CheckObj<float[]>(lua, 5);
								// The count is narrowed to int in the same way as the other
								// helpers.
								int value6 = (int)lua.CheckInteger(6);
								value1.ComputeForAll( value2, value3, value4, value5, value6 );
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new ScrNamedFunction (
						state =>{
							try {
								int index;
								LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out index);
								// The curve is constructed from a single float array read from
								// slot 2.
								float[] value2 = api.CheckObj<float[]>(lua, 2);
								// The curve object is stored under the reported index, like the
								// other create callbacks.
								meta.SetObj(index, new Monster.Gameplay.ParticleSystemSet.BubbleDepthScaleCurve(
									value2
								));
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				
				new KeraLua.LuaRegister { name = "__close",			function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc",			function = gcFunc },
				new KeraLua.LuaRegister { name = "free",			function = closeFunc },
				new KeraLua.LuaRegister { name = null,				function = null },
			};

			// Registration for BubbleDepthScaleCurve, identical in order to the others.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.ParticleSystemSet.BubbleDepthScaleCurve), metaName, functions);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		LuaApi.LuaMeta Generate_Monster_Gameplay_ParticleSystemSet_CasingAnimation(
			string metaName,
			string shortName,
			LuaApi.LuaMeta genMeta = null ,
			LuaApi.LuaMeta elementMeta = null,
			LuaApi.LuaMeta elementArrMeta = null
		)
		{
			LuaApi.LuaMeta metaObj = null;

			LuaApi.LuaMeta GetMeta() => metaObj;

			var functions = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister { name = "reserve",			function = CreateReserve(GetMeta) },
				new KeraLua.LuaRegister { name = "isType",			function = CreateIsType<Monster.Gameplay.ParticleSystemSet.CasingAnimation>() },
				new KeraLua.LuaRegister {
					name = "ComputeForAll",
					function = new ScrNamedFunction (
						state =>{
							try {
								Monster.Gameplay.ParticleSystemSet.CasingAnimation value1 = api.CheckObj<Monster.Gameplay.ParticleSystemSet.CasingAnimation>(lua, 1);
								Monster.Particles.CPUParticleSystem value2 = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
								// For CasingAnimation slot 3 is an array of Sprite objects.
								Monster.Graphics.Sprite[] value3 = api.CheckObj<Monster.Graphics.Sprite[]>(lua, 3);
								float[] value4 = api.CheckObj<float[]>(lua, 4);
								float[] value5 = api.CheckObj<float[]>(lua, 5);
								// Same int narrowing as the other ComputeForAll wrappers.
								int value6 = (int)lua.CheckInteger(6);
								value1.ComputeForAll( value2, value3, value4, value5, value6 );
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},

				new KeraLua.LuaRegister {
					name = "create",
					function = new ScrNamedFunction (
						state =>{
							try {
								int index;
								LuaApi.LuaMeta meta = api.CheckMeta(lua, 1, out index);
								// Construction takes a SpriteCollection from slot 2 and an integer
								// from slot 3.
								Monster.Graphics.SpriteCollection value2 = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
								// Narrowed from the 64-bit Lua integer like the other int
								// arguments.
								int value3 = (int)lua.CheckInteger(3);
								// The animation is stored through meta.SetObj, consistent with the
								// other create entries.
								meta.SetObj(index, new Monster.Gameplay.ParticleSystemSet.CasingAnimation(
									value2,
									value3
								));
							} catch (Exception ex) {
								HandleError(ex);
							}
							
							return 0;
						}
					)
				},
				
				new KeraLua.LuaRegister { name = "__close",			function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc",			function = gcFunc },
				new KeraLua.LuaRegister { name = "free",			function = closeFunc },
				new KeraLua.LuaRegister { name = null,				function = null },
			};

			// Registration for CasingAnimation, identical in order to the others.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.ParticleSystemSet.CasingAnimation), metaName, functions);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// ScriptedSequence gets only the shared entries: reserve, isType and the lifetime
		/// functions. Scripts can test for and release such objects but cannot construct one or
		/// call its members through this meta.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Gameplay_Sequences_SequenceCode_ScriptedSequence(
			string metaName,
			string shortName,
			LuaApi.LuaMeta genMeta = null ,
			LuaApi.LuaMeta elementMeta = null,
			LuaApi.LuaMeta elementArrMeta = null
		)
		{
			LuaApi.LuaMeta metaObj = null;

			LuaApi.LuaMeta GetMeta() => metaObj;

			// The list holds just the common entries plus the null terminator.
			var functions = new KeraLua.LuaRegister[] {
				new KeraLua.LuaRegister { name = "reserve",			function = CreateReserve(GetMeta) },
				new KeraLua.LuaRegister { name = "isType",			function = CreateIsType<Monster.Gameplay.Sequences.SequenceCode.ScriptedSequence>() },
				new KeraLua.LuaRegister { name = "__close",			function = closeFunc },
				new KeraLua.LuaRegister { name = "__gc",			function = gcFunc },
				new KeraLua.LuaRegister { name = "free",			function = closeFunc },
				new KeraLua.LuaRegister { name = null,				function = null },
			};

			// Registration and global publication follow the same order as in every other method
			// here.
			metaObj = api.AddGenType(typeof(Monster.Gameplay.Sequences.SequenceCode.ScriptedSequence), metaName, functions);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
