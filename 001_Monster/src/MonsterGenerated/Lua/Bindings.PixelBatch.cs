/*
 * Registers three engine graphics types with the embedded Lua runtime so scripts can construct and
 * call them: a pixel, line and rectangle drawing batch, a sprite attachment value, and a sprite.
 * Each Generate_ method passes the CLR type, a metatable name and a table of named native
 * functions to api.AddGenType, then publishes the resulting LuaMeta as a global under the short
 * name. Most wrappers take the receiver from stack slot 1 and the arguments from later slots in C#
 * parameter order. They either push a result and return 1, or write it into a destination userdata
 * the script passed in and return 0. Overloaded C# methods appear under the base name plus _0, _1
 * and so on. Any exception thrown while reading arguments or running the call is sent to
 * HandleError rather than escaping into Lua.
 */
using KeraLua;
using Monster;
using Monster.Engine;
using Monster.Graphics;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using static Monster.Scripting.LuaWrapper;

using MapBlobHandle = System.Int32;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

/// <summary>
/// Builds the Lua metatable for PixelBatch, giving scripts its constructor, the PutPixel, PutLine,
/// PutCross and PutRect overloads, the batch control calls and IsActive. Every wrapper written out
/// here returns 0 to Lua except get_IsActive, which pushes one boolean and returns 1.
/// </summary>
private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_PixelBatch(string metaName, string shortName, 
		global::Monster.Engine.LuaApi.LuaMeta genMeta = null,global::Monster.Engine.LuaApi.LuaMeta elementMeta = null,global::Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		// metaObj is declared before AddGenType runs so that getMeta captures the variable itself
		// rather than its current null value. CreateReserve receives this accessor, and once
		// AddGenType has returned and the assignment below is done, getMeta yields the real
		// metatable.
		LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		// The entry names in this array become the member names Lua sees; __close and free both
		// map to closeFunc, so an explicit free from a script takes the same path as a
		// to-be-closed variable, while __gc uses gcFunc.
		metaObj = api.AddGenType(typeof(Monster.Graphics.PixelBatch), metaName, new LuaRegister[]{
			new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) }, 
			new LuaRegister(){ name = "isType", function = CreateIsType<Monster.Graphics.PixelBatch>() },
			new LuaRegister() { name = "PutPixel", function = (state =>{
				// The try covers the argument checks as well as the call, so a wrong-typed
				// argument and a throwing PutPixel both end in HandleError, after which the
				// wrapper still returns 0.
				try {
					// Slot 1 holds the receiver, which is where Lua's colon syntax puts the
					// object: batch:PutPixel(pos, col) gives slot 1 batch, slot 2 pos and slot 3
					// col.
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					// Dereferencing the pointer returned by CheckVal copies the Vector2 out of the
					// userdata's memory, so the drawing call works on a snapshot and later changes
					// to the Lua-side vector have no effect on it.
					var pos = *(Vector2*)api.CheckVal(lua, 2);
					var col = *(Color*)api.CheckVal(lua, 3);
					h.PutPixel(pos, col);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutPixel_0", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					// CheckNumber yields a double that is narrowed to float here, so large or very
					// precise coordinates lose digits; for example 16777217 becomes 16777216.
					var x = (float)lua.CheckNumber(2);
					var y = (float)lua.CheckNumber(3);
					var col = *(Color*)api.CheckVal(lua, 4);
					h.PutPixel((float)x, (float)y, col);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutLine", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					var start = *(Vector2*)api.CheckVal(lua, 2);
					var end = *(Vector2*)api.CheckVal(lua, 3);
					var color = *(Color*)api.CheckVal(lua, 4);
					h.PutLine(start, end, color);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutLine_0", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					var start = *(Vector2*)api.CheckVal(lua, 2);
					var end = *(Vector2*)api.CheckVal(lua, 3);
					var startColor = *(Color*)api.CheckVal(lua, 4);
					// PutLine_0 differs from PutLine only by the second color at slot 5. A Lua
					// table key holds one function, so the numeric suffix is what keeps each C#
					// overload reachable under its own name.
					var endColor = *(Color*)api.CheckVal(lua, 5);
					h.PutLine(start, end, startColor, endColor);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutLine_1", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					var startX = (float)lua.CheckNumber(2);
					var startY = (float)lua.CheckNumber(3);
					var endX = (float)lua.CheckNumber(4);
					var endY = (float)lua.CheckNumber(5);
					var color = *(Color*)api.CheckVal(lua, 6);
					h.PutLine((float)startX, (float)startY, (float)endX, (float)endY, color);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutCross", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					var pos = *(Vector2*)api.CheckVal(lua, 2);
					var color = *(Color*)api.CheckVal(lua, 3);
					var size = (float)lua.CheckNumber(4);
					h.PutCross(pos, color, (float)size);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutCross_0", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					var posX = (float)lua.CheckNumber(2);
					var posY = (float)lua.CheckNumber(3);
					var color = *(Color*)api.CheckVal(lua, 4);
					var size = (float)lua.CheckNumber(5);
					h.PutCross((float)posX, (float)posY, color, (float)size);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutRect", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					// FloatRect is read with CheckObj, the same check used for the receiver,
					// whereas Vector2 and Color arguments come through CheckVal pointer copies.
					var rect = api.CheckObj<Monster.Engine.FloatRect>(lua, 2);
					var color = *(Color*)api.CheckVal(lua, 3);
					h.PutRect(rect, color);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutRect_0", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					var rect = api.CheckObj<Monster.Engine.FloatRect>(lua, 2);
					var topColor = *(Color*)api.CheckVal(lua, 3);
					var bottomColor = *(Color*)api.CheckVal(lua, 4);
					var leftColor = *(Color*)api.CheckVal(lua, 5);
					var rightColor = *(Color*)api.CheckVal(lua, 6);
					// The four colors are positional in slots 3 to 6 and reach PutRect in top,
					// bottom, left, right order, so scripts must pass them in that order.
					h.PutRect(rect, topColor, bottomColor, leftColor, rightColor);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutRect_1", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					var left = (float)lua.CheckNumber(2);
					var top = (float)lua.CheckNumber(3);
					var right = (float)lua.CheckNumber(4);
					var bottom = (float)lua.CheckNumber(5);
					var color = *(Color*)api.CheckVal(lua, 6);
					h.PutRect((float)left, (float)top, (float)right, (float)bottom, color);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutRect_2", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					var left = (float)lua.CheckNumber(2);
					var top = (float)lua.CheckNumber(3);
					var right = (float)lua.CheckNumber(4);
					var bottom = (float)lua.CheckNumber(5);
					var topColor = *(Color*)api.CheckVal(lua, 6);
					var bottomColor = *(Color*)api.CheckVal(lua, 7);
					var leftColor = *(Color*)api.CheckVal(lua, 8);
					var rightColor = *(Color*)api.CheckVal(lua, 9);
					// PutRect_2 combines PutRect_1's four edge numbers with PutRect_0's four
					// colors, which pushes the colors to slots 6 to 9.
					h.PutRect((float)left, (float)top, (float)right, (float)bottom, topColor, bottomColor, leftColor, rightColor);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "PutLine_2", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					var startX = (float)lua.CheckNumber(2);
					var startY = (float)lua.CheckNumber(3);
					var endX = (float)lua.CheckNumber(4);
					var endY = (float)lua.CheckNumber(5);
					var startColor = *(Color*)api.CheckVal(lua, 6);
					var endColor = *(Color*)api.CheckVal(lua, 7);
					h.PutLine((float)startX, (float)startY, (float)endX, (float)endY, startColor, endColor);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "Begin", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					// The camera Matrix is copied out of its userdata like the vectors, so Begin
					// receives the value as it stood at call time.
					var cameraMatrix = *(Matrix*)api.CheckVal(lua, 2);
					h.Begin(cameraMatrix);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "End", function = (state =>{
				try {
					// End, Flush and ValidateFrameEnd take only the receiver, so each wrapper
					// checks slot 1, calls straight through and pushes nothing back.
					api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1).End();
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "Flush", function = (state =>{
				try {
					api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1).Flush();
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "ValidateFrameEnd", function = (state =>{
				try {
					api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1).ValidateFrameEnd();
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "create", function = (state =>{
				try {
					int luaHandle;
					// For create, slot 1 holds the metatable and a handle obtained through
					// CheckMeta rather than an instance. This lambda-local metaObj is that checked
					// value, not the outer variable being built by AddGenType.
					var metaObj = api.CheckMeta(lua, 1, out luaHandle);
					// Both constructor dependencies must already exist as Lua-side objects of the
					// engine system and layer manager types at slots 2 and 3.
					var engine = api.CheckObj<Monster.EngineSystem>(lua, 2);
					var layers = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 3);
					// SetObj binds the new PixelBatch to the handle from slot 1, and that binding
					// is how the constructed object becomes reachable from Lua. Nothing is pushed,
					// so the wrapper returns 0.
					metaObj.SetObj(luaHandle, new Monster.Graphics.PixelBatch(engine,  layers));
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "get_IsActive", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 1);
					// IsActive is pushed as a Lua boolean, and the return of 1 tells Lua to hand
					// that single value back to the caller.
					lua.PushBoolean(h.IsActive);
				} catch(Exception e) { HandleError(e); };
				return 1;})},
			new LuaRegister(){ name = "__close", function = closeFunc },
			new LuaRegister(){ name = "__gc", function = gcFunc },
			new LuaRegister(){ name = "free", function = closeFunc },
			new LuaRegister()
		}, 0);

		// The metatable is published as a global under shortName, and the same object is returned
		// to whoever called this generator.
		metaObj.SetGlobal(shortName);
		return metaObj;
	}
/// <summary>
/// Builds the metatable for SpriteAttachment, exposing its four-number constructor, read and write
/// access to its pixelOffset and direction Vector2 members, and the static Default instance.
/// </summary>
private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_SpriteAttachment(string metaName, string shortName, 
		global::Monster.Engine.LuaApi.LuaMeta genMeta = null,global::Monster.Engine.LuaApi.LuaMeta elementMeta = null,global::Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		metaObj = api.AddGenType(typeof(Monster.Graphics.SpriteAttachment), metaName, new LuaRegister[]{
			new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) }, 
			new LuaRegister(){ name = "isType", function = CreateIsType<Monster.Graphics.SpriteAttachment>() },
			new LuaRegister() { name = "create", function = (state =>{
				try {
					int luaHandle;
					var metaObj = api.CheckMeta(lua, 1, out luaHandle);
					var pixelOffsetX = (float)lua.CheckNumber(2);
					var pixelOffsetY = (float)lua.CheckNumber(3);
					var directionX = (float)lua.CheckNumber(4);
					var directionY = (float)lua.CheckNumber(5);
					// The four numbers from slots 2 to 5 reach the constructor positionally, as
					// pixelOffsetX, pixelOffsetY, directionX and directionY.
					metaObj.SetObj(luaHandle, new Monster.Graphics.SpriteAttachment((float)pixelOffsetX, (float)pixelOffsetY, (float)directionX, (float)directionY));
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "set_pixelOffset", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 1);
					// The setter copies the incoming Vector2 out of slot 2 before assigning it, so
					// the attachment holds its own value that does not depend on the Lua userdata.
					var value = *(Vector2*)api.CheckVal(lua, 2);
					h.pixelOffset = value;
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "get_pixelOffset", function = (state =>{
				try {
					// The getters here push nothing. The script passes a Vector2 userdata at slot
					// 2, and the current member is written into that memory in place, so passing a
					// vector v leaves v holding the offset.
					var h = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 1);
					*(Vector2*)api.CheckVal(lua, 2) = h.pixelOffset;
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "set_direction", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 1);
					var value = *(Vector2*)api.CheckVal(lua, 2);
					h.direction = value;
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "get_direction", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 1);
					*(Vector2*)api.CheckVal(lua, 2) = h.direction;
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "get_Default", function = (state =>{
				try {
					// get_Default has no receiver: slot 1 is the destination, and SetObj fills it
					// with the static SpriteAttachment.Default.
					api.SetObj(lua, 1, Monster.Graphics.SpriteAttachment.Default);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister(){ name = "__close", function = closeFunc },
			new LuaRegister(){ name = "__gc", function = gcFunc },
			new LuaRegister(){ name = "free", function = closeFunc },
			new LuaRegister()
		}, 0);

		metaObj.SetGlobal(shortName);
		return metaObj;
	}
/// <summary>
/// Builds the Sprite metatable. It covers setup from textures or a sheet path, queries that write
/// into caller-supplied userdata, the Draw, DrawRotated, DrawPart, DrawQuad and DrawChain
/// overloads, and read-only properties.
/// </summary>
private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_Sprite(string metaName, string shortName, 
		global::Monster.Engine.LuaApi.LuaMeta genMeta = null,global::Monster.Engine.LuaApi.LuaMeta elementMeta = null,global::Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
	{
		LuaApi.LuaMeta metaObj = null; Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
		metaObj = api.AddGenType(typeof(Monster.Graphics.Sprite), metaName, new LuaRegister[]{
			new LuaRegister(){ name = "reserve", function = CreateReserve(getMeta) }, 
			new LuaRegister(){ name = "isType", function = CreateIsType<Monster.Graphics.Sprite>() },
			new LuaRegister() { name = "GetMultichannelColor", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var uv = *(Vector2*)api.CheckVal(lua, 2);
					 // The returned Color is written into the userdata at slot 3 under the tag
					 // "Microsoft_Xna_Framework_Color". Most tags in this file mirror the full
					 // type name with dots replaced by underscores.
					 api._SetUserData(lua, 3, h.GetMultichannelColor(uv), "Microsoft_Xna_Framework_Color");
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "GetData", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					// CheckInteger returns a 64-bit Lua integer, and this cast narrows it to int
					// without a check, so a value outside the int range wraps; for example
					// 4294967301 (2^32 + 5) arrives as 5.
					var x = (int)lua.CheckInteger(2);
					var y = (int)lua.CheckInteger(3);
					// The integer in slot 4 is converted by GetData.FromId. The resulting value
					// both steers the C# call and decides below which tuple item is written back.
					var desiredOutput = GetData.FromId((int)lua.CheckInteger(4));
					var val = h.GetData((int)x, (int)y, desiredOutput);
					// When desiredOutput equals GetData.OG, the first tuple item is written to
					// slot 5 as a color userdata. Any other value writes the second item as a
					// material userdata, so the script must pass a destination of the matching
					// kind.
					if (desiredOutput == GetData.OG) Ext.WriteUserData(lua, 5, val.Item1, "Carrion_Color");
			 else Ext.WriteUserData(lua, 5, val.Item2, "Carrion_Material");
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "GetNormalizedRect", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var pivot = *(Vector2*)api.CheckVal(lua, 2);
					 api._SetUserData(lua, 3, h.GetNormalizedRect(pivot), "Monster_Engine_FloatRect");
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "Setup", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					// Textures are read with CheckRef rather than CheckObj, so slot 2 must hold a
					// ManagedTexture2D reference that CheckRef accepts.
					var texture = api.CheckRef<Monster.Graphics.ManagedTexture2D>(lua, 2);
					var x = (int)lua.CheckInteger(3);
					var y = (int)lua.CheckInteger(4);
					var width = (int)lua.CheckInteger(5);
					var height = (int)lua.CheckInteger(6);
					h.Setup(texture, x, y, width, height);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "Setup_0", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var texture = api.CheckRef<Monster.Graphics.ManagedTexture2D>(lua, 2);
					// Setup_0 inserts a second texture at slot 3, which shifts the rectangle
					// integers to slots 4 to 7 compared with Setup.
					var material = api.CheckRef<Monster.Graphics.ManagedTexture2D>(lua, 3);
					var x = (int)lua.CheckInteger(4);
					var y = (int)lua.CheckInteger(5);
					var width = (int)lua.CheckInteger(6);
					var height = (int)lua.CheckInteger(7);
					h.Setup(texture, material, x, y, width, height);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "SetSpriteSheet", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var texturePath = lua.CheckString(2);
					var x = (int)lua.CheckInteger(3);
					var y = (int)lua.CheckInteger(4);
					var width = (int)lua.CheckInteger(5);
					var height = (int)lua.CheckInteger(6);
					 // The Sprite returned by SetSpriteSheet goes into the userdata at slot 7
					 // rather than being pushed. The texture path is a Lua string taken from slot
					 // 2.
					 api._SetUserData(lua, 7, h.SetSpriteSheet(texturePath, x, y, width, height), "Monster_Graphics_Sprite");
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawClipped", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivot = *(Vector2*)api.CheckVal(lua, 5);
					var color = *(Color*)api.CheckVal(lua, 6);
					var clip = api.CheckObj<Monster.Engine.FloatRect>(lua, 7);
					h.DrawClipped(entry, (float)posX, (float)posY, pivot, color,  clip);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "Draw", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivot = *(Vector2*)api.CheckVal(lua, 5);
					var color = *(Color*)api.CheckVal(lua, 6);
					// Draw takes scale as one Vector2 at slot 7, while Draw_1 below takes it as
					// two numbers at slots 8 and 9. Which overload runs depends only on the
					// registered name the script calls.
					var scale = *(Vector2*)api.CheckVal(lua, 7);
					h.Draw(entry, (float)posX, (float)posY, pivot, color, scale);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "Draw_0", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var pos = *(Vector2*)api.CheckVal(lua, 3);
					var pivot = *(Vector2*)api.CheckVal(lua, 4);
					var color = *(Color*)api.CheckVal(lua, 5);
					var scale = *(Vector2*)api.CheckVal(lua, 6);
					h.Draw(entry,  pos, pivot, color, scale);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "Draw_1", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivotX = (float)lua.CheckNumber(5);
					var pivotY = (float)lua.CheckNumber(6);
					var color = *(Color*)api.CheckVal(lua, 7);
					var scaleX = (float)lua.CheckNumber(8);
					var scaleY = (float)lua.CheckNumber(9);
					h.Draw(entry, (float)posX, (float)posY, (float)pivotX, (float)pivotY, color, (float)scaleX, (float)scaleY);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "Draw_2", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivotX = (float)lua.CheckNumber(5);
					var pivotY = (float)lua.CheckNumber(6);
					var col = *(Color*)api.CheckVal(lua, 7);
					var scale = *(Vector2*)api.CheckVal(lua, 8);
					// Draw_2 ends with a Vector3 at slot 9 that is passed as the material argument
					// and copied out of its userdata like the vectors.
					var material = *(Vector3*)api.CheckVal(lua, 9);
					h.Draw(entry, (float)posX, (float)posY, (float)pivotX, (float)pivotY, col, scale, material);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawRotated", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivot = *(Vector2*)api.CheckVal(lua, 5);
					var scale = *(Vector2*)api.CheckVal(lua, 6);
					var rotation = (float)lua.CheckNumber(7);
					var color = *(Color*)api.CheckVal(lua, 8);
					var attach = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 9);
					h.DrawRotated(entry, (float)posX, (float)posY, pivot, scale, (float)rotation, color,  attach);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawDoubleUV", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var uv = api.CheckObj<Monster.Engine.FloatRect>(lua, 5);
					var pivot = *(Vector2*)api.CheckVal(lua, 6);
					var scale = *(Vector2*)api.CheckVal(lua, 7);
					var rotation = (float)lua.CheckNumber(8);
					var color = *(Color*)api.CheckVal(lua, 9);
					var attach = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 10);
					h.DrawDoubleUV(entry, (float)posX, (float)posY, uv, pivot, scale, (float)rotation, color,  attach);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawRotated_0", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivot = *(Vector2*)api.CheckVal(lua, 5);
					var scale = *(Vector2*)api.CheckVal(lua, 6);
					var rotX = (float)lua.CheckNumber(7);
					var rotY = (float)lua.CheckNumber(8);
					var color = *(Color*)api.CheckVal(lua, 9);
					var attach = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 10);
					// DrawRotated_0 reads two rotation numbers at slots 7 and 8 where DrawRotated
					// reads one, so color and attachment each sit one slot further along.
					h.DrawRotated(entry, (float)posX, (float)posY, pivot, scale, (float)rotX, (float)rotY, color,  attach);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawRotated_1", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var pos = *(Vector2*)api.CheckVal(lua, 2);
					var scale = *(Vector2*)api.CheckVal(lua, 3);
					var rotation = (float)lua.CheckNumber(4);
					var axisX = *(Vector2*)api.CheckVal(lua, 5);
					var color = *(Color*)api.CheckVal(lua, 6);
					var attach = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 7);
					// DrawRotated_1 takes no AABBEntry, so position, scale, rotation and the
					// Vector2 axis start directly at slot 2.
					h.DrawRotated( pos, scale, (float)rotation, axisX, color,  attach);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawRotated_2", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var posX = (float)lua.CheckNumber(2);
					var posY = (float)lua.CheckNumber(3);
					var scale = *(Vector2*)api.CheckVal(lua, 4);
					var rotation = (float)lua.CheckNumber(5);
					var color = *(Color*)api.CheckVal(lua, 6);
					var attach = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 7);
					// Here the position arrives as two numbers with no entry, which leaves color
					// and attachment in slots 6 and 7.
					h.DrawRotated((float)posX, (float)posY, scale, (float)rotation,  color, attach);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawRotated_3", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var pos = *(Vector2*)api.CheckVal(lua, 2);
					var scale = *(Vector2*)api.CheckVal(lua, 3);
					var rotation = (float)lua.CheckNumber(4);
					var color = *(Color*)api.CheckVal(lua, 5);
					var attach = api.CheckObj<Monster.Graphics.SpriteAttachment>(lua, 6);
					h.DrawRotated( pos, scale, (float)rotation, color,  attach);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawRotated_4", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivot = *(Vector2*)api.CheckVal(lua, 5);
					var scale = *(Vector2*)api.CheckVal(lua, 6);
					// DrawRotated_4 reads two numbers at slots 7 and 8 in place of DrawRotated_5's
					// single rotation at slot 7. It ends with a Vector3 at slot 10 rather than an
					// attachment.
					var sin = (float)lua.CheckNumber(7);
					var cos = (float)lua.CheckNumber(8);
					var col = *(Color*)api.CheckVal(lua, 9);
					var mat = *(Vector3*)api.CheckVal(lua, 10);
					h.DrawRotated(entry, (float)posX, (float)posY, pivot, scale, (float)sin, (float)cos, col, mat);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawRotated_5", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivot = *(Vector2*)api.CheckVal(lua, 5);
					var scale = *(Vector2*)api.CheckVal(lua, 6);
					var rotation = (float)lua.CheckNumber(7);
					var color = *(Color*)api.CheckVal(lua, 8);
					var mat = *(Vector3*)api.CheckVal(lua, 9);
					h.DrawRotated(entry, (float)posX, (float)posY, pivot, scale, (float)rotation, color, mat);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawQuad", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var entry = api.CheckObj<Monster.Graphics.AABBEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivot = *(Vector2*)api.CheckVal(lua, 5);
					var scaleX = (float)lua.CheckNumber(6);
					var scaleY = (float)lua.CheckNumber(7);
					var leftSlope = (float)lua.CheckNumber(8);
					var rightSlope = (float)lua.CheckNumber(9);
					var color = *(Color*)api.CheckVal(lua, 10);
					// DrawQuad takes separate scale numbers and two slope numbers, ten stack slots
					// in all including the receiver, with the color last.
					h.DrawQuad(entry, (float)posX, (float)posY, pivot, (float)scaleX, (float)scaleY, (float)leftSlope, (float)rightSlope, color);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawPart", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					// DrawPart checks a WalkableEntry at slot 2 where the other entry-taking draws
					// check an AABBEntry.
					var entry = api.CheckObj<Monster.Graphics.WalkableEntry>(lua, 2);
					var posX = (float)lua.CheckNumber(3);
					var posY = (float)lua.CheckNumber(4);
					var pivot = *(Vector2*)api.CheckVal(lua, 5);
					var scale = *(Vector2*)api.CheckVal(lua, 6);
					var rotation = (float)lua.CheckNumber(7);
					var color = *(Color*)api.CheckVal(lua, 8);
					h.DrawPart(entry, (float)posX, (float)posY, pivot, scale, (float)rotation, color);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawPart_0", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var points = api.CheckObj<Monster.Graphics.WalkablePoints>(lua, 2);
					// The integer in slot 3 is cast straight to WalkablePartType, and a C# enum
					// cast does not check membership. Lua must pass the enum's underlying number,
					// and any other integer still reaches DrawPart as that enum type.
					var type = (Monster.Graphics.WalkablePartType)(int)lua.CheckInteger(3);
					var index = (int)lua.CheckInteger(4);
					var posX = (float)lua.CheckNumber(5);
					var posY = (float)lua.CheckNumber(6);
					var pivot = *(Vector2*)api.CheckVal(lua, 7);
					var scale = *(Vector2*)api.CheckVal(lua, 8);
					var rotation = (float)lua.CheckNumber(9);
					var color = *(Color*)api.CheckVal(lua, 10);
					h.DrawPart(points, type, (int)index, (float)posX, (float)posY, pivot, scale, (float)rotation, color);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "DrawChain", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					var chain = api.CheckObj<Monster.Graphics.UVChain>(lua, 2);
					var firstUVIndex = (int)lua.CheckInteger(3);
					var length = (int)lua.CheckInteger(4);
					var posX = (float)lua.CheckNumber(5);
					var posY = (float)lua.CheckNumber(6);
					var pivot = *(Vector2*)api.CheckVal(lua, 7);
					var lineWidth = (float)lua.CheckNumber(8);
					var uvScale = (float)lua.CheckNumber(9);
					var positions = api.CheckObj<Monster.Graphics.UVChainState>(lua, 10);
					var color = *(Color*)api.CheckVal(lua, 11);
					// DrawChain uses eleven stack slots. firstUVIndex and length are narrowed to
					// int like the other integers, and the UVChainState from slot 10 is passed as
					// positions.
					h.DrawChain(chain, (int)firstUVIndex, (int)length, (float)posX, (float)posY, pivot, (float)lineWidth, (float)uvScale,  positions, color);
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister(){ name = "create", function = (state =>{
				try {
					int luaHandle;
					var metaObj = api.CheckMeta(lua, 1, out luaHandle);
					// Sprite is built with its parameterless constructor, so create needs only the
					// metatable and handle from slot 1.
					metaObj.SetObj(luaHandle, new Monster.Graphics.Sprite());
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "get_Material", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					 // Material is written as a ManagedTexture2D userdata into slot 2, so
					 // get_Material returns 0, whereas the numeric getters below push a value and
					 // return 1.
					 api._SetUserData(lua, 2, h.Material, "Monster_Graphics_ManagedTexture2D");
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "get_Width", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					// Width and Height are pushed as Lua integers, while InvWidth and InvHeight
					// below are pushed as floating-point numbers.
					lua.PushInteger(h.Width);
				} catch(Exception e) { HandleError(e); };
				return 1;})},
			new LuaRegister() { name = "get_Height", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					lua.PushInteger(h.Height);
				} catch(Exception e) { HandleError(e); };
				return 1;})},
			new LuaRegister() { name = "get_InvWidth", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					lua.PushNumber(h.InvWidth);
				} catch(Exception e) { HandleError(e); };
				return 1;})},
			new LuaRegister() { name = "get_InvHeight", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					lua.PushNumber(h.InvHeight);
				} catch(Exception e) { HandleError(e); };
				return 1;})},
			new LuaRegister() { name = "get_Rect", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					 // Rect is written into the IntRect userdata passed at slot 2, the same
					 // destination convention used by get_Material and get_Attachment.
					 api._SetUserData(lua, 2, h.Rect, "Monster_Engine_IntRect");
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "get_FractionPivot", function = (state =>{
				try {
					// FractionPivot is stored directly into the Vector2 memory at slot 2, in the
					// same way as the SpriteAttachment getters.
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					*(Vector2*)api.CheckVal(lua, 2) = h.FractionPivot;
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister() { name = "get_Attachment", function = (state =>{
				try {
					var h = api.CheckObj<Monster.Graphics.Sprite>(lua, 1);
					 api._SetUserData(lua, 2, h.Attachment, "Monster_Graphics_SpriteAttachment");
				} catch(Exception e) { HandleError(e); };
				return 0;})},
			new LuaRegister(){ name = "__close", function = closeFunc },
			new LuaRegister(){ name = "__gc", function = gcFunc },
			new LuaRegister(){ name = "free", function = closeFunc },
			new LuaRegister()
		}, 0);

		metaObj.SetGlobal(shortName);
		return metaObj;
	}
	}
}
