/*
 * Builds Lua bindings for eight engine types: Segment, BlastShieldConfig, HoldType, HurtType,
 * GlyphSprite, ButtonGlyphDefinition, ButtonGlyphs and AlignMode. Each Generate_ method fills a
 * table of named native callbacks, registers it for the CLR type under metaName with
 * api.AddGenType, publishes the resulting meta as a Lua global under shortName, and returns it.
 * Callbacks read arguments from fixed stack positions: objects through api.CheckObj, value types
 * through raw pointers from api.CheckVal, and enums as plain integers. A result is either pushed,
 * with a return of 1, or written into a slot the caller passed, with a return of 0.
 */
using System;
using KeraLua;
using Monster;

namespace MonsterGenerated.Lua {
	internal partial class Bindings {
		/// <summary>
		/// Segment is object-backed and fetched with CheckObj, and AddGenType gets 0 as its last
		/// argument here, as it does for every CheckObj type in this file; its two points cross the
		/// boundary as Vector2 values in caller-supplied storage.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Segment(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			unsafe {
				Monster.Engine.LuaApi.LuaMeta metaObj = null;
				// metaObj is still null while funcs is being built, so the lambda defers the read;
				// the reserve callback then sees the meta assigned after AddGenType returns,
				// whereas passing metaObj directly would hand CreateReserve a null.
				Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
				// Each entry pairs a Lua-visible name with a callback. The table ends with a null
				// name and null function, the sentinel that closes a luaL_Reg-style list, so that
				// entry must stay last.
				LuaRegister[] funcs = {
					new LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },
					new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Engine.Segment>() },
					new LuaRegister { name = "Equals", function = (IntPtr state) => {
							// Both operands must be Segment objects at positions 1 and 2. The
							// lambda ignores its state argument and works through the class's lua
							// instance, as every callback in this file does. Exceptions go to
							// HandleError instead of leaving the callback, and the count 1 is
							// returned on both paths.
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.Segment>(lua, 1);
									var other = api.CheckObj<Monster.Engine.Segment>(lua, 2);
									var __ret = self.Equals(other);
									lua.PushBoolean(__ret);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "IsSimilar", function = (IntPtr state) => {
							// Same argument layout as Equals; only the Segment method called
							// differs, and its bool becomes the single pushed result.
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.Segment>(lua, 1);
									var other = api.CheckObj<Monster.Engine.Segment>(lua, 2);
									var __ret = self.IsSimilar(other);
									lua.PushBoolean(__ret);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "create", function = (IntPtr state) => {
							// Argument 1 is the meta, and its reference comes back in metaRef.
							// Arguments 2 and 3 are pointers to Vector2 storage that are
							// dereferenced, so the Segment receives copies of both points. The new
							// object is bound to metaRef through SetObj instead of being pushed,
							// which is why 0 is returned.
							try {
								unsafe {
									int metaRef;
									var meta = api.CheckMeta(lua, 1, out metaRef);
									var start = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
									var end = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
									meta.SetObj(metaRef, new Monster.Engine.Segment(start, end));
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "get_Direction", function = (IntPtr state) => {
							try {
								unsafe {
									// The caller supplies a Vector2 slot at position 2. Direction
									// is evaluated on the Segment and copied into that slot, so
									// nothing is pushed and the result count is 0.
									var self = api.CheckObj<Monster.Engine.Segment>(lua, 1);
									*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.Direction;
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "set_start", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.Segment>(lua, 1);
									var val = api.CheckVal(lua, 2);
									// The value is copied out of the slot into the start field, so
									// later changes to that Lua-side Vector2 do not reach the
									// Segment.
									self.start = *(Microsoft.Xna.Framework.Vector2*)val;
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "get_start", function = (IntPtr state) => {
							try {
								unsafe {
									// Follows the same out-slot convention as get_Direction: start
									// is copied into the caller's Vector2 at position 2.
									var self = api.CheckObj<Monster.Engine.Segment>(lua, 1);
									*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.start;
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "set_end", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.Segment>(lua, 1);
									var val = api.CheckVal(lua, 2);
									// Mirrors set_start for the end point.
									self.end = *(Microsoft.Xna.Framework.Vector2*)val;
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "get_end", function = (IntPtr state) => {
							try {
								unsafe {
									// Mirrors get_start for the end point.
									var self = api.CheckObj<Monster.Engine.Segment>(lua, 1);
									*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.end;
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "__close", function = closeFunc },
					new LuaRegister { name = "__gc", function = gcFunc },
					new LuaRegister { name = "free", function = closeFunc },
					new LuaRegister { name = null, function = null },
				};
				// free is mapped to the same closeFunc as __close, so an explicit free from a
				// script runs the same code as closing, while collection goes through gcFunc.
				// GetMeta yields non-null only after this assignment.
				metaObj = api.AddGenType(typeof(Monster.Engine.Segment), metaName, funcs, 0);
				// Publishes the meta as a Lua global called shortName before the same meta is
				// returned to the caller.
				metaObj.SetGlobal(shortName);
				return metaObj;
			}
		}
		/// <summary>
		/// BlastShieldConfig is handled as a value type. Each accessor takes a pointer to its
		/// storage from position 1 and reads or writes the field in place, so a setter changes the
		/// Lua-held value directly rather than a copy. The last AddGenType argument is 8 here,
		/// unlike the 0 used for the object-backed types.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_BlastShieldConfig(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			unsafe {
				Monster.Engine.LuaApi.LuaMeta metaObj = null;
				Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
				LuaRegister[] funcs = {
					new LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },
					new LuaRegister { name = "set_isOn", function = (IntPtr state) => {
							try {
								unsafe {
									var self = (Monster.Engine.BlastShieldConfig*)api.CheckVal(lua, 1);
									// ToBoolean follows Lua truthiness, where only nil and false
									// give false, so passing the number 0 turns isOn on.
									self->isOn = lua.ToBoolean(2);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "get_isOn", function = (IntPtr state) => {
							try {
								unsafe {
									var self = (Monster.Engine.BlastShieldConfig*)api.CheckVal(lua, 1);
									lua.PushBoolean(self->isOn);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "set_charge", function = (IntPtr state) => {
							try {
								unsafe {
									var self = (Monster.Engine.BlastShieldConfig*)api.CheckVal(lua, 1);
									// CheckInteger yields a 64-bit value and raises a Lua error
									// when position 2 is not an integer. The cast to int keeps
									// only the low 32 bits in an unchecked context, so 4294967301
									// is stored as 5.
									self->charge = (int)lua.CheckInteger(2);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "get_charge", function = (IntPtr state) => {
							try {
								unsafe {
									var self = (Monster.Engine.BlastShieldConfig*)api.CheckVal(lua, 1);
									// int widens losslessly to the 64-bit Lua integer, so any
									// stored charge comes back unchanged.
									lua.PushInteger(self->charge);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "__close", function = closeFunc },
					new LuaRegister { name = "__gc", function = gcFunc },
					new LuaRegister { name = "free", function = closeFunc },
					new LuaRegister { name = null, function = null },
				};
				metaObj = api.AddGenType(typeof(Monster.Engine.BlastShieldConfig), metaName, funcs, 8);
				metaObj.SetGlobal(shortName);
				return metaObj;
			}
		}
		/// <summary>
		/// HoldType members are read-only getters that push fixed integers. They never read the
		/// stack, so they behave the same whatever arguments they receive. The last AddGenType
		/// argument is 4, as for the other enum bindings here.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_HoldType(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			unsafe {
				Monster.Engine.LuaApi.LuaMeta metaObj = null;
				Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
				LuaRegister[] funcs = {
					new LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },
					new LuaRegister { name = "get_GRAB", function = (IntPtr state) => {
							try {
								// These literals are copies of the enum values: GRAB is 0 and
								// COBWEB is 1. If the enum is renumbered, they must change with
								// it.
								lua.PushInteger(0);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_COBWEB", function = (IntPtr state) => {
							try {
								lua.PushInteger(1);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "__close", function = closeFunc },
					new LuaRegister { name = "__gc", function = gcFunc },
					new LuaRegister { name = "free", function = closeFunc },
					new LuaRegister { name = null, function = null },
				};
				metaObj = api.AddGenType(typeof(Monster.Engine.HoldType), metaName, funcs, 4);
				metaObj.SetGlobal(shortName);
				return metaObj;
			}
		}
		/// <summary>
		/// HurtType has eighteen getters, numbered 0 through 17 in order with no gaps. Each one
		/// pushes a constant without reading the stack.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_HurtType(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			unsafe {
				Monster.Engine.LuaApi.LuaMeta metaObj = null;
				Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
				LuaRegister[] funcs = {
					new LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },
					new LuaRegister { name = "get_DEFAULT", function = (IntPtr state) => {
							try {
								lua.PushInteger(0);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_MACHINE_GUN", function = (IntPtr state) => {
							try {
								lua.PushInteger(1);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_MELEE", function = (IntPtr state) => {
							try {
								lua.PushInteger(2);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_MELEE_FORCED", function = (IntPtr state) => {
							try {
								lua.PushInteger(3);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_SAW_BLADES", function = (IntPtr state) => {
							try {
								lua.PushInteger(4);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_SHIELD", function = (IntPtr state) => {
							try {
								lua.PushInteger(5);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_GRAB", function = (IntPtr state) => {
							try {
								// HurtType.GRAB is 6 while HoldType.GRAB is 0, so a number taken
								// from one binding does not identify the same-named member of the
								// other.
								lua.PushInteger(6);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_GRAB_HURT", function = (IntPtr state) => {
							try {
								lua.PushInteger(7);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_FLAME", function = (IntPtr state) => {
							try {
								lua.PushInteger(8);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_EXPLOSION", function = (IntPtr state) => {
							try {
								lua.PushInteger(9);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_COLLISION", function = (IntPtr state) => {
							try {
								lua.PushInteger(10);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_SPIKE_ARMOR", function = (IntPtr state) => {
							try {
								lua.PushInteger(11);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_IMPERSONATION", function = (IntPtr state) => {
							try {
								lua.PushInteger(12);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_TRANSFORMATION", function = (IntPtr state) => {
							try {
								lua.PushInteger(13);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_IMPERSONATION_END", function = (IntPtr state) => {
							try {
								lua.PushInteger(14);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_DEATH_RAY", function = (IntPtr state) => {
							try {
								lua.PushInteger(15);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_HARPOON_PULL", function = (IntPtr state) => {
							try {
								lua.PushInteger(16);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_INSTAKILL_GRID", function = (IntPtr state) => {
							try {
								lua.PushInteger(17);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "__close", function = closeFunc },
					new LuaRegister { name = "__gc", function = gcFunc },
					new LuaRegister { name = "free", function = closeFunc },
					new LuaRegister { name = null, function = null },
				};
				// Nothing here derives values from the enum at run time, so a new HurtType member
				// needs its own getter with its numeric value before scripts can see it.
				metaObj = api.AddGenType(typeof(Monster.Engine.HurtType), metaName, funcs, 4);
				metaObj.SetGlobal(shortName);
				return metaObj;
			}
		}
		/// <summary>
		/// GlyphSprite is object-backed and read-only from Lua. Only getters are registered, so
		/// from a script its fields can be supplied only through create.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_GlyphSprite(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			unsafe {
				Monster.Engine.LuaApi.LuaMeta metaObj = null;
				Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
				LuaRegister[] funcs = {
					new LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },
					new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Engine.GlyphSprite>() },
					new LuaRegister { name = "create", function = (IntPtr state) => {
							try {
								unsafe {
									int metaRef;
									var meta = api.CheckMeta(lua, 1, out metaRef);
									// The SpriteCollection at position 2 is fetched with CheckObj.
									// The three integers are cast down from 64 bits, keeping their
									// low 32 bits in an unchecked context.
									var sprite = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 2);
									var left = (int)lua.CheckInteger(3);
									var mid = (int)lua.CheckInteger(4);
									var right = (int)lua.CheckInteger(5);
									meta.SetObj(metaRef, new Monster.Engine.GlyphSprite(sprite, left, mid, right));
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "get_sprite", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.GlyphSprite>(lua, 1);
									// Because sprite is an object, the getter stores it with
									// SetObj into the holder passed at position 2 instead of
									// pushing it, and returns 0.
									api.SetObj(lua, 2, self.sprite);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "get_left", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.GlyphSprite>(lua, 1);
									// left, mid and right are plain integers, so each is pushed
									// directly and gives one result.
									lua.PushInteger(self.left);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_mid", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.GlyphSprite>(lua, 1);
									lua.PushInteger(self.mid);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_right", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.GlyphSprite>(lua, 1);
									lua.PushInteger(self.right);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "__close", function = closeFunc },
					new LuaRegister { name = "__gc", function = gcFunc },
					new LuaRegister { name = "free", function = closeFunc },
					new LuaRegister { name = null, function = null },
				};
				metaObj = api.AddGenType(typeof(Monster.Engine.GlyphSprite), metaName, funcs, 0);
				metaObj.SetGlobal(shortName);
				return metaObj;
			}
		}
		/// <summary>
		/// ButtonGlyphDefinition is object-backed. Its two enum fields cross the boundary as
		/// integers and are cast back on the C# side.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_ButtonGlyphDefinition(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			unsafe {
				Monster.Engine.LuaApi.LuaMeta metaObj = null;
				Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
				LuaRegister[] funcs = {
					new LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },
					new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Engine.ButtonGlyphDefinition>() },
					new LuaRegister { name = "create", function = (IntPtr state) => {
							try {
								unsafe {
									int metaRef;
									var meta = api.CheckMeta(lua, 1, out metaRef);
									// GameKeyCode goes through uint, so a script value of -1
									// arrives as 4294967295; the vendor code at position 5 goes
									// through int instead.
									var key = (Monster.Engine.Input.GameKeyCode)(uint)lua.CheckInteger(2);
									// animation is fetched through CheckObj as a bound
									// GlyphSprite[] object.
									var animation = api.CheckObj<Monster.Engine.GlyphSprite[]>(lua, 3);
									// CheckString raises a Lua error unless position 4 holds a
									// string or a number.
									var suffix = lua.CheckString(4);
									var vendor = (Monster.Engine.Input.ControllerVendorCode)(int)lua.CheckInteger(5);
									meta.SetObj(metaRef, new Monster.Engine.ButtonGlyphDefinition(key, animation, suffix, vendor));
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "get_vendor", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.ButtonGlyphDefinition>(lua, 1);
									// vendor is pushed as a signed int, matching the int cast used
									// by create.
									lua.PushInteger((int)self.vendor);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_animation", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.ButtonGlyphDefinition>(lua, 1);
									// As with get_sprite, the array object is written into the
									// slot at position 2 rather than pushed.
									api.SetObj(lua, 2, self.animation);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "get_key", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.ButtonGlyphDefinition>(lua, 1);
									// The key is pushed through uint, which widens to the 64-bit
									// Lua integer, so a key read back never turns negative,
									// matching the uint cast in create.
									lua.PushInteger((uint)self.key);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_suffix", function = (IntPtr state) => {
							try {
								unsafe {
									var self = api.CheckObj<Monster.Engine.ButtonGlyphDefinition>(lua, 1);
									lua.PushString(self.suffix);
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "__close", function = closeFunc },
					new LuaRegister { name = "__gc", function = gcFunc },
					new LuaRegister { name = "free", function = closeFunc },
					new LuaRegister { name = null, function = null },
				};
				metaObj = api.AddGenType(typeof(Monster.Engine.ButtonGlyphDefinition), metaName, funcs, 0);
				metaObj.SetGlobal(shortName);
				return metaObj;
			}
		}
		/// <summary>
		/// ButtonGlyphs is constructed from an EngineSystem and offers a lookup from a key and
		/// vendor pair to a ButtonGlyphDefinition.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_ButtonGlyphs(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			unsafe {
				Monster.Engine.LuaApi.LuaMeta metaObj = null;
				Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
				LuaRegister[] funcs = {
					new LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },
					new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Engine.ButtonGlyphs>() },
					new LuaRegister { name = "GetButtonGlyph", function = (IntPtr state) => {
						try {
							unsafe {
								// Arguments are the ButtonGlyphs at 1, the key at 2, the vendor at
								// 3, and at 4 a holder that receives the found definition through
								// SetObj. Nothing is pushed, so scripts read the result from that
								// holder.
								var engine = api.CheckObj<Monster.Engine.ButtonGlyphs>(lua, 1);
								// Uses the same uint and int casts as ButtonGlyphDefinition's
								// create, so keys and vendors are encoded identically in both
								// places.
								var key = (Monster.Engine.Input.GameKeyCode)(uint)lua.CheckInteger(2);
								var vendor = (Monster.Engine.Input.ControllerVendorCode)(int)lua.CheckInteger(3);
								var __ret = engine.GetButtonGlyph(key, vendor);
								api.SetObj(lua, 4, (Monster.Engine.ButtonGlyphDefinition)__ret);
							}
						  } catch (Exception e) {
							  HandleError(e);
						  }
						 return 0;
							}
					},
					new LuaRegister { name = "create", function = (IntPtr state) => {
							try {
								unsafe {
									int metaRef;
									var meta = api.CheckMeta(lua, 1, out metaRef);
									// The EngineSystem at position 2 is the only constructor
									// input; the result is bound to the reference from argument 1
									// and nothing is pushed.
									var resources = api.CheckObj<Monster.EngineSystem>(lua, 2);
									meta.SetObj(metaRef, new Monster.Engine.ButtonGlyphs(resources));
								}
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 0;
						}
					},
					new LuaRegister { name = "__close", function = closeFunc },
					new LuaRegister { name = "__gc", function = gcFunc },
					new LuaRegister { name = "free", function = closeFunc },
					new LuaRegister { name = null, function = null },
				};
				metaObj = api.AddGenType(typeof(Monster.Engine.ButtonGlyphs), metaName, funcs, 0);
				metaObj.SetGlobal(shortName);
				return metaObj;
			}
		}
		/// <summary>
		/// AlignMode's getters push NONE 0, LEFT 1, TOP 2, RIGHT 4, BOTTOM 8, CENTER_HORIZONTAL 16
		/// and CENTER_VERTICAL 32, plus two combined values. The single values are distinct powers
		/// of two, so they can be added or or-ed without overlap.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_UI_AlignMode(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			unsafe {
				Monster.Engine.LuaApi.LuaMeta metaObj = null;
				Func<Monster.Engine.LuaApi.LuaMeta> GetMeta = () => metaObj;
				LuaRegister[] funcs = {
					new LuaRegister { name = "reserve", function = CreateReserve(GetMeta) },
					new LuaRegister { name = "get_NONE", function = (IntPtr state) => {
							try {
								lua.PushInteger(0);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_LEFT", function = (IntPtr state) => {
							try {
								lua.PushInteger(1);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_TOP", function = (IntPtr state) => {
							try {
								lua.PushInteger(2);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_RIGHT", function = (IntPtr state) => {
							try {
								lua.PushInteger(4);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_BOTTOM", function = (IntPtr state) => {
							try {
								lua.PushInteger(8);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_CENTER_HORIZONTAL", function = (IntPtr state) => {
							try {
								lua.PushInteger(16);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_CENTER_VERTICAL", function = (IntPtr state) => {
							try {
								lua.PushInteger(32);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_CENTER", function = (IntPtr state) => {
							try {
								// CENTER is 48, which equals CENTER_HORIZONTAL 16 plus
								// CENTER_VERTICAL 32, so 48 & 16 gives 16 and 48 & 32 gives 32.
								lua.PushInteger(48);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "get_CLIENT", function = (IntPtr state) => {
							try {
								// CLIENT is 15, which is 1 + 2 + 4 + 8: the four edge values
								// together and neither center value.
								lua.PushInteger(15);
							  } catch (Exception e) {
								  HandleError(e);
							  }
							 return 1;
						}
					},
					new LuaRegister { name = "__close", function = closeFunc },
					new LuaRegister { name = "__gc", function = gcFunc },
					new LuaRegister { name = "free", function = closeFunc },
					new LuaRegister { name = null, function = null },
				};
				// As with HurtType, these numbers are fixed literals, so any change to AlignMode's
				// values has to be repeated in the getters above.
				metaObj = api.AddGenType(typeof(Monster.Engine.UI.AlignMode), metaName, funcs, 4);
				metaObj.SetGlobal(shortName);
				return metaObj;
			}
		}
	}
}
