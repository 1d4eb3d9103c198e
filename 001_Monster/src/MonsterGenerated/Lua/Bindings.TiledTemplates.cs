/*
 * Registers Lua bindings for the Tiled scene reader types, so that scripts can construct these
 * objects, read them and change them. Each Generate method builds a table of named native
 * functions and passes it, with the CLR type, to api.AddGenType. It then publishes the resulting
 * meta under a global short name and returns it. Every wrapper reads its receiver from stack slot
 * 1 through api.CheckObj and its arguments from the slots after it, and sends any exception to
 * HandleError so that it does not cross into Lua. Scalar results are pushed and reported as one
 * return value, while object results go to api.SetObj at a slot the caller chooses and the
 * function reports zero values.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.Scene.Reader;
using System;
using System.Collections.Generic;
namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{
		/// <summary>
		/// Builds the TiledTemplates binding: a constructor that takes a TiledLevel and a
		/// LoadTemplate call that turns a source string into a TiledObject.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledTemplates(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// Starts null and is set only after AddGenType returns; getMeta captures the variable,
			// not its current value, so a call to getMeta made after registration returns the
			// finished meta rather than null.
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta getMeta() => metaObj;
			// Each entry pairs a name that Lua can see with a native function, and the trailing
			// empty LuaRegister ends the list. __close, __gc and free use the shared closeFunc and
			// gcFunc handlers, so an explicit free runs the same release path as a to-be-closed
			// variable leaving scope.
			var regs = new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.TiledTemplates>() },
				new LuaRegister { name = "LoadTemplate", function = new LuaFunction((state) =>
					{
						try
						{
							// Arguments are positional: the receiver is at 1, the source string at
							// 2, and the slot that takes the loaded TiledObject at 3; the check
							// calls reject a slot that holds the wrong kind of value.
							var self = api.CheckObj<Monster.Scene.Reader.TiledTemplates>(lua, 1);
							var source = lua.CheckString(2);
							var ret = self.LoadTemplate (source);
							// The result is not pushed; it is handed to api.SetObj with slot 3, so
							// Lua receives no return values and gets the template through whatever
							// it passed in that slot.
							api.SetObj<Monster.Scene.Reader.TiledObject>(lua, 3, ret);
						}
						catch (Exception e)
						{
							// Every exception from the checks or from LoadTemplate ends here, and
							// the function still reports zero results.
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
					{
						try
						{
							int newAddr;
							// Slot 1 holds the meta to instantiate, and CheckMeta also yields
							// newAddr, the address that SetObj fills with the new object;
							// constructor arguments therefore start at slot 2.
							var newMeta = api.CheckMeta(lua, 1, out newAddr);
							var level = api.CheckObj<Monster.Scene.Reader.TiledLevel>(lua, 2);
							// The object is built only after every argument check has passed, so a
							// wrong type in slot 2 throws before SetObj runs and leaves newAddr
							// unfilled.
							newMeta.SetObj(newAddr, new Monster.Scene.Reader.TiledTemplates(level));
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};

			// AddGenType ties the CLR type, metaName and function table together; metaObj stops
			// being null only once this assignment completes.
			metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledTemplates), metaName, regs);
			// Scripts reach the meta through the global shortName, which is passed separately from
			// the metaName used for registration.
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the RawTiledTile binding: a create with no arguments plus a get and set pair for
		/// each of objectgroup, id, type and properties, so scripts can both read and write the raw
		/// tile record.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledTile(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta getMeta() => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.RawTiledTile>() },
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
					{
						try
						{
							int newAddr;
							var newMeta = api.CheckMeta(lua, 1, out newAddr);
							newMeta.SetObj(newAddr, new Monster.Scene.Reader.RawTiledTile());
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "set_objectgroup", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 1);
							// Setters write the field directly with whatever object CheckObj
							// returns from slot 2; nothing beyond that type check is validated
							// here.
							self.objectgroup = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(lua, 2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_objectgroup", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 1);
							// Object-valued getters work like LoadTemplate: the field goes to
							// api.SetObj at slot 2 and the function returns 0, so get_objectgroup
							// gives no Lua return value.
							api.SetObj<Monster.Scene.Reader.RawTiledLayer>(lua, 2, self.objectgroup);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "set_id", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 1);
							// CheckInteger returns a 64-bit Lua integer, and in the default
							// unchecked context the uint cast keeps only the low 32 bits, so -1
							// becomes 4294967295 and 4294967296 becomes 0.
							self.id = (uint)lua.CheckInteger(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_id", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 1);
							// The uint id widens to a long with no loss, so any stored id reads
							// back unchanged.
							lua.PushInteger(self.id);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						// Getters that push a scalar report 1, so Lua sees exactly one return
						// value.
						return 1;
					})},
				new LuaRegister { name = "set_type", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 1);
							self.type = lua.CheckString(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_type", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 1);
							lua.PushString(self.type);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_properties", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 1);
							// Replaces the properties field as a whole; CheckObj accepts slot 2
							// only if it holds a wrapped List of RawTiledObjectProperty.
							self.properties = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledObjectProperty>>(lua, 2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_properties", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 1);
							api.SetObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledObjectProperty>>(lua, 2, self.properties);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawTiledTile), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the RawTiledTileSet binding: a create with no arguments and get and set pairs for
		/// image, the image and tile dimensions, margin, spacing, tilecount and the tiles list.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledTileSet(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta getMeta() => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.RawTiledTileSet>() },
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
					{
						try
						{
							int newAddr;
							var newMeta = api.CheckMeta(lua, 1, out newAddr);
							newMeta.SetObj(newAddr, new Monster.Scene.Reader.RawTiledTileSet());
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "set_image", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							self.image = lua.CheckString(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_image", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							lua.PushString(self.image);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_imagewidth", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							// The int cast truncates the 64-bit value the same way as the id
							// setter, but to a signed int: 2147483648 becomes -2147483648 and
							// 4294967301 becomes 5.
							self.imagewidth = (int)lua.CheckInteger(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_imagewidth", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							lua.PushInteger(self.imagewidth);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_imageheight", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							self.imageheight = (int)lua.CheckInteger(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_imageheight", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							lua.PushInteger(self.imageheight);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_margin", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							// Negative values pass through as they are; the cast only narrows the
							// value and does not clamp it.
							self.margin = (int)lua.CheckInteger(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_margin", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							lua.PushInteger(self.margin);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_spacing", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							self.spacing = (int)lua.CheckInteger(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_spacing", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							lua.PushInteger(self.spacing);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_tilecount", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							self.tilecount = (int)lua.CheckInteger(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_tilecount", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							lua.PushInteger(self.tilecount);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_tilewidth", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							self.tilewidth = (int)lua.CheckInteger(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_tilewidth", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							lua.PushInteger(self.tilewidth);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_tileheight", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							self.tileheight = (int)lua.CheckInteger(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_tileheight", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							lua.PushInteger(self.tileheight);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_tiles", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							// Replaces the tiles list as a whole; its elements must be
							// RawTiledTile, not the processed TiledTile type.
							self.tiles = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledTile>>(lua, 2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_tiles", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.RawTiledTileSet>(lua, 1);
							// Like the other object getters, this hands the list to SetObj at slot
							// 2 and returns no Lua values.
							api.SetObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledTile>>(lua, 2, self.tiles);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawTiledTileSet), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the TiledTile binding, which is read-only apart from create: scripts build a tile
		/// from a RawTiledTile and can then only query its flags, type and collision.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledTile(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta getMeta() => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.TiledTile>() },
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
					{
						try
						{
							int newAddr;
							var newMeta = api.CheckMeta(lua, 1, out newAddr);
							// The RawTiledTile in slot 2 is the only input to the constructor; the
							// flags and collision read later come from that raw tile together with
							// the TiledTile type.
							var baseTile = api.CheckObj<Monster.Scene.Reader.RawTiledTile>(lua, 2);
							newMeta.SetObj(newAddr, new Monster.Scene.Reader.TiledTile(baseTile));
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_isPlatform", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTile>(lua, 1);
							// PushBoolean gives scripts a Lua true or false, not a number.
							lua.PushBoolean(self.isPlatform);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "get_canClimb", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTile>(lua, 1);
							lua.PushBoolean(self.canClimb);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "get_isOverlay", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTile>(lua, 1);
							lua.PushBoolean(self.isOverlay);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "get_isPipe", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTile>(lua, 1);
							lua.PushBoolean(self.isPipe);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "get_type", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTile>(lua, 1);
							lua.PushString(self.type);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "get_collision", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTile>(lua, 1);
							// SetObj has no type argument here, so its generic parameter is
							// inferred from the compile-time type of collision; the value goes to
							// slot 2 and nothing is returned.
							api.SetObj(lua, 2, self.collision);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledTile), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the TiledTileSet binding: create takes the EngineSystem at slot 2 and a JSON
		/// string at slot 3, and the getters expose the image path, image size and tile count as
		/// read-only.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledTileSet(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta getMeta() => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.TiledTileSet>() },
				new LuaRegister { name = "create", function = new LuaFunction((state) =>
					{
						try
						{
							int newAddr;
							var newMeta = api.CheckMeta(lua, 1, out newAddr);
							var gameInst = api.CheckObj<Monster.EngineSystem>(lua, 2);
							var json = lua.CheckString(3);
							// The constructor runs inside the try, so any exception it throws goes
							// to HandleError and nothing is stored at newAddr.
							newMeta.SetObj(newAddr, new Monster.Scene.Reader.TiledTileSet(gameInst, json));
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_imagePath", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTileSet>(lua, 1);
							// This type's property names are camel-cased, unlike the lowercase
							// fields of the raw tileset, so scripts call get_imageWidth here but
							// get_imagewidth on RawTiledTileSet.
							lua.PushString(self.imagePath);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "get_imageWidth", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTileSet>(lua, 1);
							lua.PushInteger(self.imageWidth);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "get_imageHeight", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTileSet>(lua, 1);
							lua.PushInteger(self.imageHeight);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "get_tileCount", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.TiledTileSet>(lua, 1);
							lua.PushInteger(self.tileCount);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledTileSet), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the JsonTuple binding, a pair of name and value strings; its table has reserve
		/// and isType entries but no create entry, so this binding offers no constructor.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_JsonTuple(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			LuaApi.LuaMeta getMeta() => metaObj;
			var regs = new LuaRegister[] {
				new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
				new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.JsonTuple>() },
				new LuaRegister { name = "set_name", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.JsonTuple>(lua, 1);
							self.name = lua.CheckString(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_name", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.JsonTuple>(lua, 1);
							lua.PushString(self.name);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "set_value", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.JsonTuple>(lua, 1);
							// Both fields are plain strings read through CheckString, so set_name
							// and set_value together can fill the pair entirely from Lua.
							self.value = lua.CheckString(2);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister { name = "get_value", function = new LuaFunction((state) =>
					{
						try
						{
							var self = api.CheckObj<Monster.Scene.Reader.JsonTuple>(lua, 1);
							lua.PushString(self.value);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					})},
				new LuaRegister { name = "__close", function = closeFunc },
				new LuaRegister { name = "__gc", function = gcFunc },
				new LuaRegister { name = "free", function = closeFunc },
				new LuaRegister()
			};

			metaObj = api.AddGenType(typeof(Monster.Scene.Reader.JsonTuple), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Builds the TiledUtils binding, which exposes one static function and nothing per
		/// instance: there is no reserve, isType, create or lifetime entry, and no receiver slot.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledUtils(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			// There is no getMeta local here, because no entry in this table needs the meta after
			// registration.
			var regs = new LuaRegister[] {
				new LuaRegister { name = "ConvertFromTiledColor", function = new LuaFunction((state) =>
					{
						try
						{
							// With no receiver, the colour text is the first argument; it is read
							// through api.CheckObj<string>, not lua.CheckString as the other
							// string parameters in this document are.
							var col = api.CheckObj<string>(lua, 1);
							var ret = Monster.Scene.Reader.TiledUtils.ConvertFromTiledColor (col);
							// The converted value goes to SetObj at slot 2, typed by what
							// ConvertFromTiledColor returns, and the function gives Lua no return
							// values.
							api.SetObj(lua, 2, ret);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 0;
					})},
				new LuaRegister()
			};

			// Even this static-only type is registered through AddGenType and made global, so
			// scripts call ConvertFromTiledColor on the table found under shortName.
			metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledUtils), metaName, regs);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

#pragma warning restore S125, S1450, S3050, S1066
	}
}
