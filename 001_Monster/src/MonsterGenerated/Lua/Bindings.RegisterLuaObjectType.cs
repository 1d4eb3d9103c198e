/*
 * Registers Lua-side callbacks for Sprite, Door and FloodGate, and a Gates set of integer enum
 * values, on the Bindings partial class. Each object type gets a meta from api.CreateLuaMeta and a
 * typed meta from api.CreateLuaMetaObj. Named callbacks are then added that read arguments from
 * fixed Lua stack indices, with the object itself at index 1, and call the matching C# member.
 * Results are either pushed onto the stack with a return of 1, or handed to api.SetObj at a
 * caller-supplied slot with a return of 0. In every callback, exceptions are caught and passed to
 * HandleError. For each object type, __call is added before its _with_constructor hook and the
 * get_ accessors after it.
 */
using System;
using KeraLua;
using Monster.Engine; using Monster.Graphics; using Monster.Gameplay; using Monster.Gameplay.Objects; using Monster.Scene; using Microsoft.Xna.Framework;
// THIS FILE IS AUTO GENERATED
namespace MonsterGenerated.Lua
{
	unsafe partial class Bindings
	{
		/// <summary>
		/// Empty body, so no Lua members are registered for SpriteSheet here; SpriteSheet values
		/// still reach C# as the second argument of Sprite.SetSpriteSheet.
		/// </summary>
		partial void RegisterLuaObjectType_SpriteSheet()
		{
		}
		partial void RegisterLuaObjectType_Sprite()
		{
			{
				// metaLua2 receives every Sprite callback below; metaVec2 is only passed on to
				// RegisterLuaObjectType_Sprite_with_constructor after __call is registered.
				var metaLua2 = api.CreateLuaMeta(lua, 1, "Sprite", false);
				var metaVec2 = api.CreateLuaMetaObj<Sprite>(lua, 1, "Sprite", false);
				
				
				// Argument layout used by every Sprite callback: index 1 is the Sprite itself,
				// read with api.CheckObj, and later indices are the C# parameters in call order.
				// This one takes the sheet at index 2 and pushes nothing back, returning 0.
				metaLua2.AddFunction(lua, "SetSpriteSheet", (state) =>
				{
					// Any exception raised while reading arguments or running the call goes to
					// HandleError, after which execution continues to the return statement.
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var spriteSheet = api.CheckObj<Monster.Graphics.FastSpriteBatch.SpriteSheet>(lua, 2);
						self.SetSpriteSheet(spriteSheet);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "DrawClipped", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						// CheckVal yields a pointer for argument 2; dereferencing it copies the
						// Vector2 into a local, so the draw call works on that snapshot.
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
						var clip = api.CheckObj<Monster.Engine.FloatRect>(lua, 4);
						// ToBoolean does not raise on a missing argument: nil, false or an omitted
						// fifth argument give false, and any other value gives true.
						var invertClipSign = lua.ToBoolean(5);
						self.DrawClipped(position, color, clip, invertClipSign);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// First of four bodies registered under the name Draw; they differ in argument
				// count and in whether scale is absent, a Vector2, or one or two numbers. This one
				// takes only position and color.
				metaLua2.AddFunction(lua, "Draw", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
						self.Draw(position, color);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Draw variant with a Vector2 scale at index 4, read through CheckVal like
				// position.
				metaLua2.AddFunction(lua, "Draw", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
						var scale = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						self.Draw(position, color, scale);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Draw variant with a single numeric scale at index 4; Lua numbers arrive as
				// double and are narrowed to float, e.g. 1.5 stays exact while 0.1 becomes the
				// nearest float.
				metaLua2.AddFunction(lua, "Draw", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
						var scaleH = (float)lua.CheckNumber(4);
						self.Draw(position, color, (float)scaleH);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Draw variant with separate horizontal and vertical numeric scales at indices 4
				// and 5; CheckNumber requires both to be numbers.
				metaLua2.AddFunction(lua, "Draw", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
						var scaleH = (float)lua.CheckNumber(4);
						var scaleV = (float)lua.CheckNumber(5);
						self.Draw(position, color, (float)scaleH, (float)scaleV);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// DrawRotated is registered under one name in six argument layouts. Here index 3
				// is a Vector2 pivot and index 4 the color; the last three layouts put a rotation
				// number at index 3 instead, so a caller must match one ordering exactly.
				metaLua2.AddFunction(lua, "DrawRotated", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var pivot = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						self.DrawRotated(position, pivot, color);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// DrawDoubleUV takes position, pivot and a Vector2 scale but no color argument.
				metaLua2.AddFunction(lua, "DrawDoubleUV", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var pivot = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var scale = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						self.DrawDoubleUV(position, pivot, scale);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Pivot layout plus a Vector2 size at index 5.
				metaLua2.AddFunction(lua, "DrawRotated", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var pivot = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						var _scale_size = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
						self.DrawRotated(position, pivot, color, _scale_size);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Pivot layout plus a numeric rotation at index 5.
				metaLua2.AddFunction(lua, "DrawRotated", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var pivot = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						var rot = (float)lua.CheckNumber(5);
						self.DrawRotated(position, pivot, color, (float)rot);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Pivot layout with rotation at index 5 and a Vector2 size at index 6, the longest
				// DrawRotated form at six stack slots including self.
				metaLua2.AddFunction(lua, "DrawRotated", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var pivot = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						var rot = (float)lua.CheckNumber(5);
						var _scale_size = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6);
						self.DrawRotated(position, pivot, color, (float)rot, _scale_size);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Rotation-first layout: index 3 is the rotation number and color stays at index
				// 4. For example (sprite, pos, 0.5, col) fits here, while a Vector2 at index 3
				// fails CheckNumber.
				metaLua2.AddFunction(lua, "DrawRotated", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var rot = (float)lua.CheckNumber(3);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						self.DrawRotated(position, (float)rot, color);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Rotation-first layout with the pivot moved to index 5, after the color.
				metaLua2.AddFunction(lua, "DrawRotated", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var rot = (float)lua.CheckNumber(3);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						var pivot = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
						self.DrawRotated(position, (float)rot, color, pivot);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Rotation-first layout with separate numeric horizontal and vertical scales at
				// indices 5 and 6.
				metaLua2.AddFunction(lua, "DrawRotated", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var rot = (float)lua.CheckNumber(3);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						var scaleH = (float)lua.CheckNumber(5);
						var scaleV = (float)lua.CheckNumber(6);
						self.DrawRotated(position, (float)rot, color, (float)scaleH, (float)scaleV);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Four corner points at indices 2 to 5 and the color at 6, all read through
				// CheckVal.
				metaLua2.AddFunction(lua, "DrawQuad", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var p1 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var p2 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var p3 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						var p4 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 6);
						self.DrawQuad(p1, p2, p3, p4, color);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// DrawPart takes origin and extent as numbers and a FloatRect at index 6, read
				// with CheckObj rather than CheckVal, unlike the Vector2 and Color arguments.
				metaLua2.AddFunction(lua, "DrawPart", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 3);
						var origin = (float)lua.CheckNumber(4);
						var extent = (float)lua.CheckNumber(5);
						var rect = api.CheckObj<Monster.Engine.FloatRect>(lua, 6);
						self.DrawPart(position, color, (float)origin, (float)extent, rect);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Same as the previous DrawPart with a Vector2 pivot inserted at index 3, shifting
				// every later argument one slot.
				metaLua2.AddFunction(lua, "DrawPart", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var pivot = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						var origin = (float)lua.CheckNumber(5);
						var extent = (float)lua.CheckNumber(6);
						var rect = api.CheckObj<Monster.Engine.FloatRect>(lua, 7);
						self.DrawPart(position, pivot, color, (float)origin, (float)extent, rect);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// DrawChain is the only Sprite drawing call that returns a value: the result is
				// converted to double, pushed, and the callback returns 1 so Lua receives one
				// number.
				metaLua2.AddFunction(lua, "DrawChain", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
						var pivot = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
						var color = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						var origin = (float)lua.CheckNumber(5);
						var extent = (float)lua.CheckNumber(6);
						float ___result_index = self.DrawChain(position, pivot, color, (float)origin, (float)extent);
						
						lua.PushNumber((double)___result_index);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				});
				// __call gets a meta and an index from argument 1 via api.CheckMeta and stores a
				// new default-constructed Sprite there with meta.SetObj; nothing is pushed, so it
				// returns 0.
				metaLua2.AddFunction(lua, "__call", (state) =>
				{
					try
					{
						int metaIndex;
						var meta = api.CheckMeta(lua, 1, out metaIndex);
						meta.SetObj(metaIndex, new Monster.Graphics.Sprite());
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Runs after __call is added and before the get_ accessors, passing both metas to
				// the constructor hook.
				RegisterLuaObjectType_Sprite_with_constructor(metaLua2, metaVec2);
				// Getters come in two styles: scalar properties are pushed and return 1, while
				// object and struct properties are written to the argument at index 2 and return
				// 0, so the Lua caller must supply that destination.
				metaLua2.AddFunction(lua, "get_Material", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						//API Tool: lua_push_value(System.Int32)
						lua.PushInteger((uint)self.Material);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				});
				// Width is converted to double for PushNumber and reaches Lua as a plain number.
				metaLua2.AddFunction(lua, "get_Width", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						lua.PushNumber((double)self.Width);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				});
				metaLua2.AddFunction(lua, "get_Height", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						lua.PushNumber((double)self.Height);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				});
				// InvWidth and InvHeight are pushed the same way as Width and Height.
				metaLua2.AddFunction(lua, "get_InvWidth", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						lua.PushNumber((double)self.InvWidth);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				});
				metaLua2.AddFunction(lua, "get_InvHeight", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						lua.PushNumber((double)self.InvHeight);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				});
				// Rect is cast to object and handed to api.SetObj for slot 2; nothing is pushed,
				// so the callback returns 0.
				metaLua2.AddFunction(lua, "get_Rect", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						api.SetObj(lua, 2, (object)self.Rect);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Writes FractionPivot through the pointer CheckVal returns for argument 2,
				// overwriting the Vector2 the caller passed there; that written value is how the
				// result reaches Lua.
				metaLua2.AddFunction(lua, "get_FractionPivot", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						*(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = self.FractionPivot;
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// The Lua name is get_SpriteAttachment but the value read is the Attachment
				// property, written to slot 2 like get_Rect.
				metaLua2.AddFunction(lua, "get_SpriteAttachment", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
						//API Tool: lua_push_value(Monster.Graphics.SpriteAttachment)
						api.SetObj(lua, 2, (object)self.Attachment);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
			}
		}
		/// <summary>
		/// Empty body: SpriteAttachment gets no Lua members here.
		/// </summary>
		partial void RegisterLuaObjectType_SpriteAttachment()
		{
		}
		partial void RegisterLuaObjectType_Door()
		{
			{
				// Door bindings follow the Sprite pattern, with self at index 1 and results either
				// pushed or written to a caller-supplied slot.
				var metaLua2 = api.CreateLuaMeta(lua, 1, "Door", false);
				var metaVec2 = api.CreateLuaMetaObj<Monster.Gameplay.Objects.Door>(lua, 1, "Door", false);
				
				//API Tool: lua_push_value(Monster.Scene.ObjectSystem)
				metaLua2.AddFunction(lua, "CreateParentObjectSystem", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						var sys = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						// The Lua integer is cast to uint; outside a checked context a negative ID
						// wraps, e.g. -1 becomes 4294967295.
						var preferedArchetypeID = (uint)lua.CheckInteger(3);
						//API Tool: lua_pop_value(Monster.Scene.ObjectSystem)
						Monster.Scene.ObjectSystem ___result_objs = self.CreateParentObjectSystem(sys, preferedArchetypeID);
						
						// The new ObjectSystem is not pushed but written to argument slot 4, so
						// callers pass a destination there and the callback returns 0.
						api.SetObj(lua, 4, ___result_objs);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// InitializeForLoad takes only the GameSystem at index 2 and returns nothing to
				// Lua.
				metaLua2.AddFunction(lua, "InitializeForLoad", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						var sys = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						self.InitializeForLoad(sys);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "Initialize", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						var sys = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						var chamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						// The mode arrives as a Lua integer, is truncated to int and cast to
						// DoorMode with no range check here, so values outside the named members
						// pass through unchanged.
						var mode = (Monster.Gameplay.Objects.DoorMode)(int)lua.CheckInteger(5);
						// flipH uses ToBoolean, so an omitted sixth argument means false, while
						// width and height at 7 and 8 must be numbers.
						var flipH = lua.ToBoolean(6);
						var width = (float)lua.CheckNumber(7);
						var height = (float)lua.CheckNumber(8);
						//API Tool: lua_pop_value(Monster.Gameplay.Objects.Door)
						Monster.Gameplay.Objects.Door ___result_new_door = self.Initialize(sys, chamber, position, mode, flipH, (float)width, (float)height);
						
						// Initialize uses eight argument slots, so the returned Door goes to slot
						// 9 via api.SetObj rather than onto the stack.
						api.SetObj(lua, 9, ___result_new_door);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Update, OnChamberActivate and OnChamberDeactivate take only self and return no
				// values.
				metaLua2.AddFunction(lua, "Update", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						self.Update();
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "OnChamberActivate", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						self.OnChamberActivate();
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "OnChamberDeactivate", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						self.OnChamberDeactivate();
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Draw and DrawForeground both take a BatchManager at index 2.
				metaLua2.AddFunction(lua, "Draw", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.Draw(batch);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "DrawForeground", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawForeground(batch);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Like Sprite's __call, but passes the type argument explicitly to
				// meta.SetObj<Door>.
				metaLua2.AddFunction(lua, "__call", (state) =>
				{
					try
					{
						int metaIndex;
						var meta = api.CheckMeta(lua, 1, out metaIndex);
						meta.SetObj<Monster.Gameplay.Objects.Door>(metaIndex, new Monster.Gameplay.Objects.Door());
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Door's constructor hook, called with both metas after __call, in the same order
				// as for Sprite.
				RegisterLuaObjectType_Door_with_constructor(metaLua2, metaVec2);
				// CircuitNode, OperatingState and Bodies are handed to api.SetObj at slot 2
				// without a cast to object, each returning 0.
				metaLua2.AddFunction(lua, "get_CircuitNode", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						//API Tool: lua_push_value(Monster.Logic.CircuitNode)
						api.SetObj(lua, 2, self.CircuitNode);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// OperatingState goes out through SetObj, while Initialize reads the mode in as a
				// plain integer, so the two directions use different Lua representations.
				metaLua2.AddFunction(lua, "get_OperatingState", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						//API Tool: lua_push_value(Monster.Gameplay.Objects.DoorMode)
						api.SetObj(lua, 2, self.OperatingState);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "get_Bodies", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						//API Tool: lua_push_value(System.Collections.Generic.List`1[Monster.Graphics.BodyPart])
						api.SetObj(lua, 2, self.Bodies);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// Exposed under its C# member name with no get_ prefix; the value is converted to
				// uint and pushed as an integer, so this callback returns 1.
				metaLua2.AddFunction(lua, "_Material_GetMaterial", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.Door>(lua, 1);
						//API Tool: lua_push_value(System.Int32)
						lua.PushInteger((uint)self._Material_GetMaterial);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				});
			}
		}
		/// <summary>
		/// Empty body: DoorMode gets no Lua members here; DoorMode values enter through
		/// Door.Initialize as integers.
		/// </summary>
		partial void RegisterLuaObjectType_DoorMode()
		{
		}
		/// <summary>
		/// FloodGate repeats the Door bindings with its own types; its Initialize has no width or
		/// height, so the result slot is 7 instead of 9.
		/// </summary>
		partial void RegisterLuaObjectType_FloodGate()
		{
			{
				var metaLua2 = api.CreateLuaMeta(lua, 1, "FloodGate", false);
				var metaVec2 = api.CreateLuaMetaObj<Monster.Gameplay.Objects.FloodGate>(lua, 1, "FloodGate", false);
				
				//API Tool: lua_push_value(Monster.Scene.ObjectSystem)
				metaLua2.AddFunction(lua, "CreateParentObjectSystem", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						var sys = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						var preferedArchetypeID = (uint)lua.CheckInteger(3);
						//API Tool: lua_pop_value(Monster.Scene.ObjectSystem)
						Monster.Scene.ObjectSystem ___result_objs = self.CreateParentObjectSystem(sys, preferedArchetypeID);
						
						api.SetObj(lua, 4, ___result_objs);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "InitializeForLoad", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						var sys = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						self.InitializeForLoad(sys);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "Initialize", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						var sys = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
						var chamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
						var position = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
						// The same unchecked integer-to-enum cast as Door.Initialize, here to
						// FloodGateMode.
						var mode = (Monster.Gameplay.Objects.FloodGateMode)(int)lua.CheckInteger(5);
						var flipH = lua.ToBoolean(6);
						//API Tool: lua_pop_value(Monster.Gameplay.Objects.FloodGate)
						Monster.Gameplay.Objects.FloodGate ___result_new_gat = self.Initialize(sys, chamber, position, mode, flipH);
						
						// Six input slots, so the new FloodGate is written to slot 7.
						api.SetObj(lua, 7, ___result_new_gat);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "Update", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						self.Update();
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "OnChamberActivate", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						self.OnChamberActivate();
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "OnChamberDeactivate", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						self.OnChamberDeactivate();
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// DrawLevelBackground has no Door counterpart; it and Draw both take a
				// BatchManager at index 2.
				metaLua2.AddFunction(lua, "DrawLevelBackground", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.DrawLevelBackground(batch);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "Draw", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						self.Draw(batch);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "__call", (state) =>
				{
					try
					{
						int metaIndex;
						var meta = api.CheckMeta(lua, 1, out metaIndex);
						// Default-constructs a FloodGate into the slot CheckMeta reports, as
						// Door's __call does.
						meta.SetObj<Monster.Gameplay.Objects.FloodGate>(metaIndex, new Monster.Gameplay.Objects.FloodGate());
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				// FloodGate's constructor hook, called after __call with both metas.
				RegisterLuaObjectType_FloodGate_with_constructor(metaLua2, metaVec2);
				// Accessors mirror Door's except that FloodGate exposes no Bodies.
				metaLua2.AddFunction(lua, "get_CircuitNode", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						//API Tool: lua_push_value(Monster.Logic.CircuitNode)
						api.SetObj(lua, 2, self.CircuitNode);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "get_OperatingState", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						//API Tool: lua_push_value(Monster.Gameplay.Objects.FloodGateMode)
						api.SetObj(lua, 2, self.OperatingState);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 0;
				});
				metaLua2.AddFunction(lua, "_Material_GetMaterial", (state) =>
				{
					try
					{
						var self = api.CheckObj<Monster.Gameplay.Objects.FloodGate>(lua, 1);
						//API Tool: lua_push_value(System.Int32)
						lua.PushInteger((uint)self._Material_GetMaterial);
					}
					catch (Exception e)
					{
						HandleError(e);
					}
					return 1;
				});
			}
		}
		/// <summary>
		/// Empty body: FloodGateMode gets no Lua members here.
		/// </summary>
		partial void RegisterLuaObjectType_FloodGateMode()
		{
		}
		/// <summary>
		/// Each Gates entry is a callback that takes no arguments and pushes the integer value of
		/// one Scene.Gates member, returning 1.
		/// </summary>
		partial void RegisterLuaObjectType_Gates()
		{
			{
				// Gates uses a single meta and, unlike the object types, gets no typed meta,
				// __call or constructor hook.
				var metaLua1 = api.CreateLuaMeta(lua, 1, "Gates", false);
				{
					metaLua1.AddFunction(lua, "None", (state) =>
					{
						try
						{
							// The enum member is cast to int and then widened to long for
							// PushInteger, so Lua sees the member's int value.
							lua.PushInteger((long)(int)Monster.Scene.Gates.None);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
					metaLua1.AddFunction(lua, "LeftDown", (state) =>
					{
						try
						{
							lua.PushInteger((long)(int)Monster.Scene.Gates.LeftDown);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
					metaLua1.AddFunction(lua, "LeftUp", (state) =>
					{
						try
						{
							lua.PushInteger((long)(int)Monster.Scene.Gates.LeftUp);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
					metaLua1.AddFunction(lua, "RightDown", (state) =>
					{
						try
						{
							lua.PushInteger((long)(int)Monster.Scene.Gates.RightDown);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
					metaLua1.AddFunction(lua, "RightUp", (state) =>
					{
						try
						{
							lua.PushInteger((long)(int)Monster.Scene.Gates.RightUp);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
					metaLua1.AddFunction(lua, "DownLeft", (state) =>
					{
						try
						{
							lua.PushInteger((long)(int)Monster.Scene.Gates.DownLeft);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
					metaLua1.AddFunction(lua, "DownRight", (state) =>
					{
						try
						{
							lua.PushInteger((long)(int)Monster.Scene.Gates.DownRight);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
					metaLua1.AddFunction(lua, "UpLeft", (state) =>
					{
						try
						{
							lua.PushInteger((long)(int)Monster.Scene.Gates.UpLeft);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
					metaLua1.AddFunction(lua, "UpRight", (state) =>
					{
						try
						{
							lua.PushInteger((long)(int)Monster.Scene.Gates.UpRight);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
					// Center closes the list of ten Gates entries.
					metaLua1.AddFunction(lua, "Center", (state) =>
					{
						try
						{
							lua.PushInteger((long)(int)Monster.Scene.Gates.Center);
						}
						catch (Exception e)
						{
							HandleError(e);
						}
						return 1;
					});
				}
				// SetGlobal pops the value on top of the Lua stack and stores it as the global
				// Gates, so it must run after every entry is added; no other type in this file is
				// published with SetGlobal.
				lua.SetGlobal("Gates");
			}
		}
	}
}
