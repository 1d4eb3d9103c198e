/*
 * Exposes LookGenerator's GeneratorState to Lua in the same shape as the Context binding: a
 * callback table built first, then registered through api.AddGenType and SetGlobal, with a
 * deferred accessor for the meta. The callbacks are a default constructor, Clear, and get_/set_
 * pairs for the tile-selection modes, texture variations, sprites and sprite sheets, offsets, tile
 * position, three flags and three edge-light vectors. Each reads the GeneratorState from slot 1.
 * Setters store the converted argument straight into the field, with no range or value checks in
 * this code.
 */
namespace MonsterGenerated.Lua;

using System;
using System.Runtime.InteropServices;

using KeraLua;

using Monster;
using Monster.Engine;
using static Monster.Engine.LuaApi;
using Monster.Scene;
using static Monster.Scene.LookGenerator;
using Microsoft.Xna.Framework;


// Meta: 'Monster_Scene_LookGenerator_GeneratorState'
internal partial class Bindings
{

	/// <summary>
	/// The accessor is a function because the meta it yields is assigned only after this array has
	/// been passed to AddGenType.
	/// </summary>
	private LuaRegister[] Get_Monster_Scene_LookGenerator_GeneratorState_MetaFunctions(Func<LuaMeta> @this)
	{
		LuaRegister[] v = new LuaRegister[]
		{
			new LuaRegister
			{
				name = "reserve",
				function = CreateReserve(@this),
			},
			new LuaRegister
			{
				name = "isType",
				function = CreateIsType<GeneratorState>(),
			},
			new LuaRegister
			{
				name = "Clear",
				function = new LuaFunction((_) =>
				{
					// Exceptions from the lookup or from Clear go to HandleError, so the callback
					// still returns normally to Lua.
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// Clear acts on the object from slot 1, and nothing is pushed back.
						self.Clear();
					}
					catch (Exception e) {
						HandleError(e);
					}

					return 0;
				})
			},
			// Generate default constructor.
			new LuaRegister
			{
				name = "create",
				function = new LuaFunction((_) =>
				{
					try
					{
						// create reads only the meta at slot 1, so any further arguments are not
						// used; the new GeneratorState goes into the inst slot rather than onto
						// the stack.
						var meta = api.CheckMeta(lua, 1, out int inst);
						meta.SetObj(inst, new GeneratorState());
					}
					catch (Exception e) { HandleError(e); }

					// Zero results: the new object is reached through the meta's instance slot,
					// not a return value.
					return 0;
				})
			},
			// Generate getters/setters.
			new LuaRegister
			{
				name = "set_subContext",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// The argument is checked as a Context, the class whose own binding
						// supplies create and GetFade.
						var subContext = api.CheckObj<Context>(lua, 2);
						self.subContext = subContext;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_subContext",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// Like the other object getters, this fills the object at slot 2 through
						// SetObj and reports zero results.
						api.SetObj(lua, 2, self.subContext);
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_tileSelectMethod",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// An integer cast to an enum is not validated in C#: setting 7 stores
						// (GeneratorTileSelectMethod)7 even if no member has that value, and
						// get_tileSelectMethod pushes 7 back unchanged.
						var tileSelectMethod = (GeneratorTileSelectMethod)lua.CheckInteger(2);
						self.tileSelectMethod = tileSelectMethod;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_tileSelectMethod",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// The enum goes out as its integer code, so Lua sees numbers, not member
						// names.
						lua.PushInteger((long)self.tileSelectMethod);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_tileSelectSubMethod",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// tileSelectSubMethod uses the same enum type as tileSelectMethod, so the
						// same integer codes apply to both fields.
						var tileSelectSubMethod = (GeneratorTileSelectMethod)lua.CheckInteger(2);
						self.tileSelectSubMethod = tileSelectSubMethod;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_tileSelectSubMethod",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						lua.PushInteger((long)self.tileSelectSubMethod);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_textureVariation",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// Lua integers are 64-bit and are narrowed to int; in C#'s default
						// unchecked context, 4294967301 (2^32 + 5) is stored as 5.
						var textureVariation = (int)lua.CheckInteger(2);
						self.textureVariation = textureVariation;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_textureVariation",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// The int widens to a Lua integer without change, so any value stored by
						// the setter reads back exactly.
						lua.PushInteger((long)self.textureVariation);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_subTextureVariation",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var subTextureVariation = (int)lua.CheckInteger(2);
						// subTextureVariation is a separate field from textureVariation; setting
						// one leaves the other as it was.
						self.subTextureVariation = subTextureVariation;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_subTextureVariation",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						lua.PushInteger((long)self.subTextureVariation);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_preSelectedSprite",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// preSelectedSprite takes a GenSprite, while spriteSheet below takes a
						// GenSpriteSheet; each setter checks its own type at slot 2.
						var preSelectedSprite = api.CheckObj<GenSprite>(lua, 2);
						self.preSelectedSprite = preSelectedSprite;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_preSelectedSprite",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// Slot 2 must hold an object for SetObj to fill; the getter itself returns
						// nothing on the stack.
						api.SetObj(lua, 2, self.preSelectedSprite);
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_spriteSheet",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var spriteSheet = api.CheckObj<GenSpriteSheet>(lua, 2);
						self.spriteSheet = spriteSheet;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_spriteSheet",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						api.SetObj(lua, 2, self.spriteSheet);
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_preSelectedSubSprite",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// The sub variants are separate fields with the same types as
						// preSelectedSprite and spriteSheet.
						var preSelectedSubSprite = api.CheckObj<GenSprite>(lua, 2);
						self.preSelectedSubSprite = preSelectedSubSprite;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_preSelectedSubSprite",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						api.SetObj(lua, 2, self.preSelectedSubSprite);
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_subSpriteSheet",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var subSpriteSheet = api.CheckObj<GenSpriteSheet>(lua, 2);
						// subSpriteSheet is independent of spriteSheet; this binding sets no link
						// between them.
						self.subSpriteSheet = subSpriteSheet;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_subSpriteSheet",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						api.SetObj(lua, 2, self.subSpriteSheet);
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_offsetX",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// offsetX and offsetY are plain ints narrowed from Lua integers; nothing
						// in this binding relates them to tilePosX and tilePosY.
						var offsetX = (int)lua.CheckInteger(2);
						self.offsetX = offsetX;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_offsetX",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						lua.PushInteger((long)self.offsetX);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_offsetY",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var offsetY = (int)lua.CheckInteger(2);
						// offsetY follows the same int narrowing as offsetX.
						self.offsetY = offsetY;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_offsetY",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						lua.PushInteger((long)self.offsetY);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_tilePosX",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var tilePosX = (int)lua.CheckInteger(2);
						// tilePosX is stored as given, with no bounds check against any grid here.
						self.tilePosX = tilePosX;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_tilePosX",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// The tile position reads back as a Lua integer, one value per call, so X
						// and Y need two calls.
						lua.PushInteger((long)self.tilePosX);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_tilePosY",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var tilePosY = (int)lua.CheckInteger(2);
						self.tilePosY = tilePosY;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_tilePosY",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						lua.PushInteger((long)self.tilePosY);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_isPipe",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// ToBoolean does no type check: by Lua's truthiness rules nil and false
						// give false, and every other value, including the number 0, gives true.
						var isPipe = lua.ToBoolean(2);
						self.isPipe = isPipe;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_isPipe",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// The flag comes back as a real Lua boolean, so calling set_isPipe with 0
						// and then get_isPipe returns true, not 0.
						lua.PushBoolean(self.isPipe);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_isOverlay",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var isOverlay = lua.ToBoolean(2);
						// isOverlay converts by the same truthiness rule as isPipe.
						self.isOverlay = isOverlay;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_isOverlay",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						lua.PushBoolean(self.isOverlay);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_isSubOverlay",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var isSubOverlay = lua.ToBoolean(2);
						// isSubOverlay is a separate flag from isOverlay and converts by the same
						// rule.
						self.isSubOverlay = isSubOverlay;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_isSubOverlay",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						lua.PushBoolean(self.isSubOverlay);
					}
					catch (Exception e) { HandleError(e); }

					return 1;
				}),
			},
			new LuaRegister
			{
				name = "set_overlaySpritesheet",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// The two overlay sheets are separate from spriteSheet and subSpriteSheet,
						// and each of the four sheet fields has its own accessor pair.
						var overlaySpritesheet = api.CheckObj<GenSpriteSheet>(lua, 2);
						self.overlaySpritesheet = overlaySpritesheet;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_overlaySpritesheet",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// The overlay sheet getter fills slot 2 through SetObj, as the other sheet
						// getters do.
						api.SetObj(lua, 2, self.overlaySpritesheet);
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_overlaySubSpriteSheet",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var overlaySubSpriteSheet = api.CheckObj<GenSpriteSheet>(lua, 2);
						self.overlaySubSpriteSheet = overlaySubSpriteSheet;
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_overlaySubSpriteSheet",
				function = new LuaFunction((_) =>
				{
					try
					{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						api.SetObj(lua, 2, self.overlaySubSpriteSheet);
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_edgeLightUp",
				function = new LuaFunction((_) =>
				{
					try
					{
						unsafe 
						{
							var self = api.CheckObj<GeneratorState>(lua, 1);
							var ptEdgeLightUp = api.CheckVal(lua, 2);
							// The pointer from slot 2 is read as a Vector3 and copied, so the
							// field keeps its own value, independent of the Lua-side one.
							var edgeLightUp = *(Vector3*)ptEdgeLightUp;
							self.edgeLightUp = edgeLightUp;
						}
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_edgeLightUp",
				function = new LuaFunction((_) =>
				{
					try
					{
						unsafe 
						{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// Slot 2 must already hold a Vector3; the field is copied into it through
						// the pointer, and the call reports zero results.
						var ptEdgeLightUp = api.CheckVal(lua, 2);
						*((Vector3*)ptEdgeLightUp) = (Vector3)self.edgeLightUp;
						}
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_edgeLightMiddle",
				function = new LuaFunction((_) =>
				{
					try
					{
						unsafe 
						{
							var self = api.CheckObj<GeneratorState>(lua, 1);
							var ptEdgeLightMiddle = api.CheckVal(lua, 2);
							// edgeLightMiddle is copied in by the same pointer dereference as
							// edgeLightUp.
							var edgeLightMiddle = *(Vector3*)ptEdgeLightMiddle;
							self.edgeLightMiddle = edgeLightMiddle;
						}
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_edgeLightMiddle",
				function = new LuaFunction((_) =>
				{
					try
					{
						unsafe 
						{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						// Getting a Vector3 needs a target value at slot 2, which is overwritten.
						var ptEdgeLightMiddle = api.CheckVal(lua, 2);
						*((Vector3*)ptEdgeLightMiddle) = (Vector3)self.edgeLightMiddle;
						}
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "set_edgeLightDown",
				function = new LuaFunction((_) =>
				{
					try
					{
						unsafe 
						{
							var self = api.CheckObj<GeneratorState>(lua, 1);
							var ptEdgeLightDown = api.CheckVal(lua, 2);
							// edgeLightDown is the third of the three vectors, each stored in its
							// own field.
							var edgeLightDown = *(Vector3*)ptEdgeLightDown;
							self.edgeLightDown = edgeLightDown;
						}
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "get_edgeLightDown",
				function = new LuaFunction((_) =>
				{
					try
					{
						unsafe 
						{
						var self = api.CheckObj<GeneratorState>(lua, 1);
						var ptEdgeLightDown = api.CheckVal(lua, 2);
						*((Vector3*)ptEdgeLightDown) = (Vector3)self.edgeLightDown;
						}
					}
					catch (Exception e) { HandleError(e); }

					return 0;
				}),
			},
			new LuaRegister
			{
				name = "__close",
				function = closeFunc,
			},
			new LuaRegister
			{
				name = "__gc",
				function = gcFunc,
			},
			new LuaRegister
			{
				name = "free",
				function = closeFunc,
			},
			new LuaRegister(),
		};
		// The default terminator entry and the closeFunc shared by __close and free match the
		// Context binding.
		return v;
	}

	private unsafe LuaMeta Generate_Monster_Scene_LookGenerator_GeneratorState(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
	{
		LuaMeta metaObj = null;

		var meta = Get_Monster_Scene_LookGenerator_GeneratorState_MetaFunctions(() => metaObj);

		// The final AddGenType argument is 0 here, as for Context.
		metaObj = api.AddGenType(typeof(GeneratorState), metaName, meta, 0);

		// The meta is registered under shortName through SetGlobal and then returned to the
		// caller.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}
}
