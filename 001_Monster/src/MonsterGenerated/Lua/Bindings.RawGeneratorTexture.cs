/*
 * Exposes four scene types to Lua scripts: RawGeneratorTexture, GenSprite, GenSpriteSheet and
 * LookGeneratorCacheEntry. Each Generate method builds a table of named native functions for one
 * type, registers that table with api.AddGenType under metaName, publishes it as a Lua global
 * under shortName, and returns the resulting meta object. Every function takes the target object
 * at Lua argument 1 and catches its own exceptions, passing them to HandleError. The value it
 * returns to Lua is always its fixed result count, whether or not the body finished.
 */
using Monster.Scene;
using Monster.Engine;
using Monster;
using Monster.Menu;
using Microsoft.Xna.Framework;
using KeraLua;
using System;
using System.Collections.Generic;

namespace MonsterGenerated.Lua
{
    partial class Bindings
	{

		/// <summary>
		/// Builds and registers the Lua method table for RawGeneratorTexture. Its one
		/// constructor-style entry takes the name, pixel array, width and height, and every other
		/// entry reads a field. There are no setters, so scripts can fill the fields only through
		/// create.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Scene_RawGeneratorTexture(string metaName, string shortName, 
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Declared before the table so that the reserve closure captures the variable itself.
			// The closure therefore sees the meta object assigned after AddGenType returns, not
			// this initial null.
			LuaApi.LuaMeta metaObj = null;

			// CreateReserve receives a getter rather than the meta object, because metaObj is
			// still null when the table is built.
			var reserve = CreateReserve(() => { return metaObj; });

			// Entry names are the method names scripts call. __close and free both map to
			// closeFunc, so explicit freeing and Lua's to-be-closed path share one cleanup, while
			// garbage collection goes through gcFunc.
			KeraLua.LuaRegister[] rMethodsGeneratorTexture =
			{
				new LuaRegister {name = "reserve", function = reserve},
				new LuaRegister {name = "isType", function = CreateIsType<RawGeneratorTexture>()},

				new LuaRegister {name = "create", function = new LuaFunction((state) => {try 
				{ 
					int idx;
					// Argument 1 is a meta object rather than an instance. CheckMeta also yields
					// idx, the stack position where the new object is stored.
					var meta = api.CheckMeta(lua, 1, out idx);
					var name = lua.CheckString(2);
					// The pixel data must already be a wrapped Color[] object on the Lua side. A
					// plain Lua table is not converted here.
					var data = api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 3);
					// CheckInteger yields a 64-bit Lua integer, which is narrowed to int to match
					// the constructor's width and height parameters.
					var w = (int)lua.CheckInteger(4);
					var h = (int)lua.CheckInteger(5);
					// The new texture is attached at idx through the meta object and nothing is
					// pushed, so create reports zero results to Lua.
					meta.SetObj(idx, new RawGeneratorTexture(name, data, w, h)); 
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_name", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<RawGeneratorTexture>(lua, 1);
					// Scalar getters push their value and report one result, so Lua receives the
					// value directly as the call's return.
					lua.PushString(obj.name);
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "get_data", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<RawGeneratorTexture>(lua, 1);
					// Object-valued getters push nothing. They hand the field to api.SetObj at
					// stack index 2, the second argument the script passed, and report zero
					// results. A script must therefore supply that argument to receive the value.
					api.SetObj(lua, 2, obj.data);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_w", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<RawGeneratorTexture>(lua, 1);
					// Same pattern as get_name: the int field is pushed as a Lua integer and one
					// result is reported.
					lua.PushInteger(obj.w);
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "get_h", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<RawGeneratorTexture>(lua, 1);
					lua.PushInteger(obj.h); 
				}
				catch(Exception e) {HandleError(e); } return 1;})},
				
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free", function = closeFunc}
			};


			// Registers the table for the RawGeneratorTexture CLR type with no extra flags. After
			// this assignment, the reserve closure from above returns this meta object.
			metaObj = api.AddGenType(typeof(RawGeneratorTexture),metaName, rMethodsGeneratorTexture, LuaApi.LuaMeta.LuaMetaFlags.None);

			// Makes the type reachable from scripts under the short global name, separate from the
			// longer metaName used for registration.
			metaObj.SetGlobal(shortName);

			// Returned so the caller can keep the meta object, for example to pass it as a related
			// meta when registering other types.
			return metaObj;
		}

		/// <summary>
		/// Builds and registers the Lua method table for GenSprite. It has no create entry, so
		/// scripts cannot construct a GenSprite through this table. They can only inspect and
		/// modify instances obtained elsewhere, through its query methods and field accessors.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Scene_GenSprite(string metaName, string shortName, 
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			var reserve = CreateReserve(() => { return metaObj; });

			// Pairs each field with a set_ and get_ entry. Setters take the new value at argument
			// 2 and report zero results.
			KeraLua.LuaRegister[] rMethodsGenSprite =
			{				
				new LuaRegister {name = "reserve", function = reserve},
				new LuaRegister {name = "isType", function = CreateIsType<GenSprite>()},
					
				new LuaRegister {name = "IsValid", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
					// Pushes the boolean result of IsValid and reports one result.
					lua.PushBoolean(obj.IsValid());
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "EstimateSize", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
					// Pushes EstimateSize's result as a Lua integer. Only the object at argument 1
					// is read.
					lua.PushInteger(obj.EstimateSize());
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "ComputeSizeBits", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
					// ComputeSizeBits is called on every invocation and its result is not cached
					// here, so calling it after changing fields reflects the new values.
					lua.PushInteger(obj.ComputeSizeBits());
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "set_data", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
				// CheckObj writes the argument-2 object straight into the data field through its
				// out parameter, replacing the reference rather than copying the contents into the
				// existing array.
				api.CheckObj(lua, 2, out obj.data);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_data", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
					api.SetObj(lua, 2, obj.data);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_width", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
				// Narrowed from the 64-bit Lua integer to int, as in the RawGeneratorTexture
				// constructor.
				obj.width = (int)lua.CheckInteger(2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_width", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
					lua.PushInteger(obj.width);
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "set_height", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
				obj.height = (int)lua.CheckInteger(2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_height", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
					lua.PushInteger(obj.height);
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "set_widthBits", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
				// Assigned without a cast, unlike width and height, so the widthBits field accepts
				// the 64-bit integer as returned.
				obj.widthBits = lua.CheckInteger(2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_widthBits", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
					lua.PushInteger(obj.widthBits);
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "set_heightBits", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
				// Stored uncast, like widthBits.
				obj.heightBits = lua.CheckInteger(2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_heightBits", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
					lua.PushInteger(obj.heightBits);
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "set_material", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
				// Same out-parameter pattern as set_data: the material field is replaced by the
				// object at argument 2.
				api.CheckObj(lua, 2, out obj.material);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_material", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSprite>(lua, 1);
					// The material is delivered through argument 2, not the Lua return value, like
					// the other object getters.
					api.SetObj(lua, 2, obj.material);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
				
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free", function = closeFunc}
			};


			// Registers the GenSprite table. The same closing and collection handlers are shared
			// with the other types.
			metaObj = api.AddGenType(typeof(GenSprite),metaName, rMethodsGenSprite, LuaApi.LuaMeta.LuaMetaFlags.None);

			metaObj.SetGlobal(shortName);

			return metaObj;
		}

		/// <summary>
		/// Builds and registers the Lua method table for GenSpriteSheet. It holds four GenSprite
		/// lists whose names follow sprite footprints (1x1, 1x2, 2x1, 2x2). The table offers a
		/// no-argument create, EstimateSize, and a get/set pair for each list.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Scene_GenSpriteSheet(string metaName, string shortName, 
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			var reserve = CreateReserve(() => { return metaObj; });

			KeraLua.LuaRegister[] rMethodsGenSpriteSheet =
			{				
				new LuaRegister {name = "reserve", function = reserve},
				new LuaRegister {name = "isType", function = CreateIsType<GenSpriteSheet>()},
					
				new LuaRegister {name = "EstimateSize", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSpriteSheet>(lua, 1);
					// Pushes EstimateSize's integer result and reports one result.
					lua.PushInteger(obj.EstimateSize());
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "create", function = new LuaFunction((state) => {try 
				{ 
					int idx;
					var meta = api.CheckMeta(lua, 1, out idx);
					// Uses the parameterless constructor. The list fields hold whatever that
					// constructor leaves in them until the set_ entries replace them.
					meta.SetObj(idx, new GenSpriteSheet()); 
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_sprites1x1", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSpriteSheet>(lua, 1);
				// Assigns the List<GenSprite> object at argument 2 as the field itself. Later
				// changes a script makes to that list object are seen by the sheet, because the
				// list is shared rather than copied.
				obj.sprites1x1 = api.CheckObj<List<GenSprite>>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_sprites1x1", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSpriteSheet>(lua, 1);
					// The list handed back to argument 2 is the sheet's own field object.
					api.SetObj(lua, 2, obj.sprites1x1);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_sprites1x2", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSpriteSheet>(lua, 1);
				// Each of the four list setters replaces only its own field and leaves the other
				// three unchanged.
				obj.sprites1x2 = api.CheckObj<List<GenSprite>>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_sprites1x2", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSpriteSheet>(lua, 1);
					api.SetObj(lua, 2, obj.sprites1x2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_sprites2x1", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSpriteSheet>(lua, 1);
				obj.sprites2x1 = api.CheckObj<List<GenSprite>>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_sprites2x1", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSpriteSheet>(lua, 1);
					api.SetObj(lua, 2, obj.sprites2x1);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_sprites2x2", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSpriteSheet>(lua, 1);
				obj.sprites2x2 = api.CheckObj<List<GenSprite>>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_sprites2x2", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<GenSpriteSheet>(lua, 1);
					api.SetObj(lua, 2, obj.sprites2x2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
				
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free", function = closeFunc}
			};


			// Registers the GenSpriteSheet table and publishes it under shortName.
			metaObj = api.AddGenType(typeof(GenSpriteSheet),metaName, rMethodsGenSpriteSheet, LuaApi.LuaMeta.LuaMetaFlags.None);

			metaObj.SetGlobal(shortName);

			return metaObj;
		}

		/// <summary>
		/// Builds and registers the Lua method table for LookGeneratorCacheEntry. The entry groups
		/// many GenSpriteSheet fields: textures, ladder tops, straight and angled fences, and stair
		/// pieces. It also holds a two-level array of pipe block sheets and an array of platform
		/// sheets, each with its own get/set pair.
		/// </summary>
		private LuaApi.LuaMeta Generate_Monster_Scene_LookGeneratorCacheEntry(string metaName, string shortName, 
			LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;

			var reserve = CreateReserve(() => { return metaObj; });

			KeraLua.LuaRegister[] rMethodsLookGeneratorCacheEntry =
			{				
				new LuaRegister {name = "reserve", function = reserve},
				new LuaRegister {name = "isType", function = CreateIsType<LookGeneratorCacheEntry>()},
					
				new LuaRegister {name = "EstimateSize", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					lua.PushInteger(obj.EstimateSize());
				}
				catch(Exception e) {HandleError(e); } return 1;})},
					new LuaRegister {name = "create", function = new LuaFunction((state) => {try 
				{ 
					int idx;
					var meta = api.CheckMeta(lua, 1, out idx);
					// Like GenSpriteSheet, it is created empty through the parameterless
					// constructor, and scripts then populate each sheet field separately.
					meta.SetObj(idx, new LookGeneratorCacheEntry()); 
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_textureSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				// Each sheet setter expects a registered GenSpriteSheet object at argument 2 and
				// stores that same reference in the entry.
				obj.textureSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_textureSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.textureSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_ladderTopsSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.ladderTopsSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_ladderTopsSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.ladderTopsSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_fenceSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.fenceSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_fenceSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.fenceSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_fence45lSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				// The l and r variants of the angled fence and stair fields are independent
				// fields, each set and read on its own.
				obj.fence45lSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_fence45lSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.fence45lSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_fence45rSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.fence45rSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_fence45rSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.fence45rSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_stairsSub45lSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.stairsSub45lSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_stairsSub45lSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.stairsSub45lSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_stairsSub45rSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.stairsSub45rSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_stairsSub45rSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.stairsSub45rSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_stairsSub27lSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.stairsSub27lSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_stairsSub27lSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.stairsSub27lSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_stairsSub27rSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.stairsSub27rSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_stairsSub27rSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.stairsSub27rSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_fence27laSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				// The four 27-suffixed fence fields (la, lb, ra, rb) are likewise separate sheets
				// with their own accessor pairs.
				obj.fence27laSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_fence27laSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.fence27laSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_fence27lbSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.fence27lbSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_fence27lbSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.fence27lbSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_fence27raSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.fence27raSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_fence27raSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.fence27raSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_fence27rbSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				obj.fence27rbSprites = api.CheckObj<GenSpriteSheet>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_fence27rbSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.fence27rbSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_pipeBlockSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				// The jagged GenSpriteSheet[][] must arrive as one wrapped object of exactly that
				// type. Inner arrays are not assembled from Lua tables here.
				obj.pipeBlockSprites = api.CheckObj<GenSpriteSheet[][]>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_pipeBlockSprites", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					api.SetObj(lua, 2, obj.pipeBlockSprites);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "set_platformTypes", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
				// A one-dimensional GenSpriteSheet[] replaces the whole platformTypes array
				// reference.
				obj.platformTypes = api.CheckObj<GenSpriteSheet[]>(lua, 2);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_platformTypes", function = new LuaFunction((state) => {try 
				{ 
					var obj = api.CheckObj<LookGeneratorCacheEntry>(lua, 1);
					// Returned through argument 2 like the other object getters, so the caller
					// receives the entry's own array.
					api.SetObj(lua, 2, obj.platformTypes);
				}
				catch(Exception e) {HandleError(e); } return 0;})},
					new LuaRegister {name = "get_publicBinding", function = new LuaFunction((state) => {try 
				{ 
					// Pushes a fixed integer and reports one result. It does not read or check
					// argument 1, so it works whatever the script passes.
					lua.PushInteger(84L);
				}
				catch(Exception e) {HandleError(e); } return 1;})},
				
				new LuaRegister {name = "__close", function = closeFunc},
				new LuaRegister {name = "__gc", function = gcFunc},
				new LuaRegister {name = "free", function = closeFunc}
			};


			// Registers the LookGeneratorCacheEntry table for its CLR type with no extra flags.
			metaObj = api.AddGenType(typeof(LookGeneratorCacheEntry),metaName, rMethodsLookGeneratorCacheEntry, LuaApi.LuaMeta.LuaMetaFlags.None);

			// Publishes the table globally under shortName so scripts can call create on it.
			metaObj.SetGlobal(shortName);

			return metaObj;
		}

	}
}
