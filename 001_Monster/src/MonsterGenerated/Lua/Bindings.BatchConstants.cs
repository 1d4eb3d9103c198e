/*
 * Registers Lua bindings for five graphics types. For each type, a Generate_ method builds a
 * LuaRegister table of named native functions, passes it to api.AddGenType along with the CLR type
 * and metaName, and publishes the resulting meta as a Lua global named shortName. Each delegate
 * written out here reads its arguments from the shared lua stack, calls the engine member, pushes
 * any result and sends exceptions to HandleError. For instance members the receiver sits at index
 * 1 and further arguments start at index 2. Entries named get_ and set_ wrap fields and
 * properties, create wraps a constructor, and __close, __gc and free map to the shared delegates
 * closeFunc and gcFunc.
 */
using System;
using System.Runtime.CompilerServices;
using KeraLua;
using Microsoft.Xna.Framework;
using static Monster.Engine.LuaApi;

namespace MonsterGenerated.Lua {
	internal partial class Bindings {
		/// <summary>
		/// Exposes only static members of BatchConstants, so no entry takes a receiver from index
		/// 1. The table has no reserve, isType, create or release entries, unlike the instance
		/// types below, and AddGenType receives 0 as its last argument.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_BatchConstants(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			// The trailing default LuaRegister() has a null name and ends the list in the luaL_Reg
			// style, so any new entry must be placed before it.
			LuaRegister[] regs = new LuaRegister[] {
				new LuaRegister() {
					name = "ToRange01",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							// CheckInteger returns a 64-bit Lua integer, and the (int) cast keeps
							// its low 32 bits in C#'s default unchecked context, so 4294967297
							// reaches ToRange01 as 1.
							int num1 = (int)lua.CheckInteger(1);
							float num2 = Monster.Graphics.BatchConstants.ToRange01(num1);
							// The float result widens exactly to a Lua number, so a value such as
							// 0.1f arrives in Lua as 0.100000001490116..., not as 0.1.
							lua.PushNumber((double)num2);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						// The return value tells Lua how many results this function left on the
						// stack; each getter in this table pushes one value and returns 1.
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_minDepth",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							// The static depth values are read on every call rather than captured
							// when the table is registered, so Lua always sees their current
							// value.
							float num = Monster.Graphics.BatchConstants.minDepth;
							lua.PushNumber((double)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_maxDepth",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							float num = Monster.Graphics.BatchConstants.maxDepth;
							lua.PushNumber((double)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_minMatrixDepth",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							float num = Monster.Graphics.BatchConstants.minMatrixDepth;
							lua.PushNumber((double)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_maxMatrixDepth",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							float num = Monster.Graphics.BatchConstants.maxMatrixDepth;
							lua.PushNumber((double)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_depthStep",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							float num = Monster.Graphics.BatchConstants.depthStep;
							lua.PushNumber((double)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_layerSize",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							// Integer constants go through PushInteger rather than PushNumber, so
							// Lua receives them with the integer subtype and not as floats;
							// layerSize, layerSizeMinus1, layerSizeBits and maxStackLevels all
							// follow this path.
							int num = Monster.Graphics.BatchConstants.layerSize;
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_layerSizeMinus1",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							int num = Monster.Graphics.BatchConstants.layerSizeMinus1;
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_layerSizeBits",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							int num = Monster.Graphics.BatchConstants.layerSizeBits;
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_maxStackLevels",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							int num = Monster.Graphics.BatchConstants.maxStackLevels;
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_invDepthSpan",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							float num = Monster.Graphics.BatchConstants.invDepthSpan;
							lua.PushNumber((double)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister()
			};
			// AddGenType binds the CLR type to metaName with this table, then SetGlobal makes the
			// returned meta reachable from Lua as shortName, and the same meta goes back to the
			// caller.
			metaObj = api.AddGenType(typeof(Monster.Graphics.BatchConstants), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_BatchLayerManager(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			// metaObj is still null while the array is built. The reserve entry captures it
			// through a lambda, so the delegate from CreateReserve reads the meta assigned by
			// AddGenType further down, not this initial null.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaRegister[] regs = new LuaRegister[] {
				new LuaRegister() {
					name = "reserve",
					function = CreateReserve(() => metaObj)
				},
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Monster.Graphics.BatchLayerManager>()
				},
				new LuaRegister() {
					name = "GenerateBatchID",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							// CheckObj takes the receiver from index 1, where a Lua colon call
							// such as m:GenerateBatchID() places it, and the int ID reaches Lua as
							// an integer.
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							int num = obj.GenerateBatchID();
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "CleanUp",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							obj.CleanUp();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						// Methods without a result push nothing and return 0, so a Lua call to
						// CleanUp yields no values; the same holds for CleanUpBetweenLayers,
						// BeginLayer and EndLayer.
						return 0;
					})
				},
				new LuaRegister() {
					name = "CleanUpBetweenLayers",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							obj.CleanUpBetweenLayers();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "BeginLayer",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							// The Lua integer is narrowed to int and then cast straight to the
							// BatchLayer enum. A C# enum cast accepts any int, so a number that
							// matches no declared member still reaches BeginLayer as an unnamed
							// BatchLayer value.
							Monster.Graphics.BatchLayer layerType = (Monster.Graphics.BatchLayer)(int)lua.CheckInteger(2);
							obj.BeginLayer(layerType);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "EndLayer",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							obj.EndLayer();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "GetDepth",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							// globalLayer is the first argument after the receiver, so the Lua
							// form is m:GetDepth(layer), and the float depth that comes back is
							// widened to a Lua number.
							int globalLayer = (int)lua.CheckInteger(2);
							float num = obj.GetDepth(globalLayer);
							lua.PushNumber((double)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							int type_id;
							// create receives the meta itself at index 1 and gets type_id from
							// CheckMeta. The new BatchLayerManager is handed to that meta through
							// SetObj rather than pushed, so the function returns 0.
							Monster.Engine.LuaApi.LuaMeta luaMeta = api.CheckMeta(lua, 1, out type_id);
							luaMeta.SetObj(type_id, new Monster.Graphics.BatchLayerManager());
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "get_Depth",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							int depth = obj.Depth;
							lua.PushInteger((long)depth);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_MaxSublayers",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							int maxSublayers = obj.MaxSublayers;
							lua.PushInteger((long)maxSublayers);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_MaxSublayersInFrame",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							int maxSublayersInFrame = obj.MaxSublayersInFrame;
							lua.PushInteger((long)maxSublayersInFrame);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_waterID",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							int num = obj.waterID;
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_weaponID",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchLayerManager obj = api.CheckObj<Monster.Graphics.BatchLayerManager>(lua, 1);
							int num = obj.weaponID;
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "__close",
					function = closeFunc
				},
				new LuaRegister() {
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister() {
					name = "free",
					function = closeFunc
				},
				new LuaRegister()
			};
			// When this table is registered, __close and free both map to closeFunc, so an
			// explicit m:free() and leaving a Lua to-be-closed scope run the same delegate. __gc
			// maps to gcFunc, which runs when Lua collects the userdata.
			metaObj = api.AddGenType(typeof(Monster.Graphics.BatchLayerManager), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Declared unsafe only because get_Matrix writes through a Matrix pointer. The remaining
		/// entries check the receiver at index 1 and forward to the matching BatchManager member.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_BatchManager(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaRegister[] regs = new LuaRegister[] {
				new LuaRegister() {
					name = "reserve",
					function = CreateReserve(() => metaObj)
				},
				new LuaRegister() {
					name = "isType",
					function = CreateIsType<Monster.Graphics.BatchManager>()
				},
				new LuaRegister() {
					name = "GetSpriteDepth",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							// The sprite depth is computed by the manager on each call and widened
							// from float to a Lua number before it is pushed.
							float spriteDepth = obj.GetSpriteDepth();
							lua.PushNumber((double)spriteDepth);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "CleanUp",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.CleanUp();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "ForceFlush",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.ForceFlush();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "BeginText",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.BeginText();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "EndText",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.EndText();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "EndSprite",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.EndSprite();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "BeginFastSprite",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.BeginFastSprite();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "EndFastSprite",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.EndFastSprite();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "BeginPixel",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.BeginPixel();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "EndPixel",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.EndPixel();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "BeginFastSpritePixel",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.BeginFastSpritePixel();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "EndFastSpritePixel",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.EndFastSpritePixel();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "UpdateRenderTargetMatrix",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.UpdateRenderTargetMatrix();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "ValidateFrameEnd",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							obj.ValidateFrameEnd();
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							int type_id;
							Monster.Engine.LuaApi.LuaMeta luaMeta = api.CheckMeta(lua, 1, out type_id);
							// The BatchManager constructor takes an EngineSystem, read from index
							// 2 with CheckObj, so Lua calls create with the meta first and the
							// engine object second.
							Monster.EngineSystem system = api.CheckObj<Monster.EngineSystem>(lua, 2);
							luaMeta.SetObj(type_id, new Monster.Graphics.BatchManager(system));
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "get_Matrix",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							// get_Matrix pushes nothing. The caller supplies a Matrix value at
							// index 2, CheckVal's result is treated as a pointer to that value,
							// and the manager's Matrix is written into it, so the function returns
							// 0 and Lua reads the result from the argument it passed.
							Microsoft.Xna.Framework.Matrix matrix = obj.Matrix;
							Microsoft.Xna.Framework.Matrix* obj_ptr2 = (Microsoft.Xna.Framework.Matrix*)api.CheckVal(lua, 2);
							*obj_ptr2 = matrix;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "get_layers",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							// Reference-typed fields use the same out-argument pattern: api.SetObj
							// stores obj.layers into the value at index 2 instead of pushing a new
							// one, and the function returns 0. get_fastSpriteBatch and
							// get_pixelBatch work the same way.
							api.SetObj(lua, 2, obj.layers);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "get_textID",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							// textID is an int field read on each call and pushed as a Lua
							// integer.
							int num = obj.textID;
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_fastSpriteBatch",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							api.SetObj(lua, 2, obj.fastSpriteBatch);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "get_pixelBatch",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							api.SetObj(lua, 2, obj.pixelBatch);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "set_lerp",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							// Lua numbers are doubles, and the cast to float rounds them, so
							// set_lerp(0.1) stores 0.1f and get_lerp then returns
							// 0.100000001490116... rather than the 0.1 that was written.
							float value = (float)lua.CheckNumber(2);
							obj.lerp = value;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "get_lerp",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							float lerp = obj.lerp;
							lua.PushNumber((double)lerp);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "set_time",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							// time is a double on both sides, so unlike lerp a value set from Lua
							// reads back unchanged through get_time.
							double value = lua.CheckNumber(2);
							obj.time = value;
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "get_time",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchManager obj = api.CheckObj<Monster.Graphics.BatchManager>(lua, 1);
							double time = obj.time;
							lua.PushNumber((double)time);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "__close",
					function = closeFunc
				},
				new LuaRegister() {
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister() {
					name = "free",
					function = closeFunc
				},
				new LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Graphics.BatchManager), metaName, regs, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Wraps DisplayResolution, a value type, so every entry reads its operand with
		/// api.CheckVal&lt;DisplayResolution&gt; rather than CheckObj. unsafe is needed for the
		/// pointer taken in get_desktop.
		/// </summary>
		private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_DisplayResolution(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaRegister[] regs = new LuaRegister[] {
				new LuaRegister() {
					name = "reserve",
					function = CreateReserve(() => metaObj)
				},
				new LuaRegister() {
					name = "Equals",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							// Equals and CompareTo both take two DisplayResolution values, the
							// receiver at index 1 and the other at index 2, so r:Equals(other) is
							// the Lua form.
							Monster.Graphics.DisplayResolution obj = api.CheckVal<Monster.Graphics.DisplayResolution>(lua, 1);
							Monster.Graphics.DisplayResolution other = api.CheckVal<Monster.Graphics.DisplayResolution>(lua, 2);
							bool flag = obj.Equals(other);
							lua.PushBoolean(flag);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "CompareTo",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.DisplayResolution obj = api.CheckVal<Monster.Graphics.DisplayResolution>(lua, 1);
							Monster.Graphics.DisplayResolution other = api.CheckVal<Monster.Graphics.DisplayResolution>(lua, 2);
							// CompareTo's int result is passed to Lua unchanged as an integer.
							int num = obj.CompareTo(other);
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "GetHashCode",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.DisplayResolution obj = api.CheckVal<Monster.Graphics.DisplayResolution>(lua, 1);
							int num = obj.GetHashCode();
							lua.PushInteger((long)num);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "ToString",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.DisplayResolution obj = api.CheckVal<Monster.Graphics.DisplayResolution>(lua, 1);
							// The text from ToString is pushed as a Lua string.
							string text = obj.ToString();
							lua.PushString(text);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "create",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							int type_id;
							Monster.Engine.LuaApi.LuaMeta luaMeta = api.CheckMeta(lua, 1, out type_id);
							// width and height come from indices 2 and 3, after the meta at index
							// 1, so create needs both. Each one is narrowed from a 64-bit Lua
							// integer to int before the constructor runs.
							int width = (int)lua.CheckInteger(2);
							int height = (int)lua.CheckInteger(3);
							luaMeta.SetObj(type_id, new Monster.Graphics.DisplayResolution(width, height));
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 0;
					})
				},
				new LuaRegister() {
					name = "get_width",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.DisplayResolution val = api.CheckVal<Monster.Graphics.DisplayResolution>(lua, 1);
							int width = val.width;
							lua.PushInteger((long)width);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_height",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.DisplayResolution val = api.CheckVal<Monster.Graphics.DisplayResolution>(lua, 1);
							int height = val.height;
							lua.PushInteger((long)height);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_desktop",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							// desktop is static, so no receiver is checked. The value is copied
							// into a local, addressed with a pointer and dereferenced for
							// api.PushObj, which leaves one DisplayResolution on the stack to
							// match return 1.
							Monster.Graphics.DisplayResolution desktop = Monster.Graphics.DisplayResolution.desktop;
							Monster.Graphics.DisplayResolution* obj_ptr0 = &desktop;
							api.PushObj(*obj_ptr0);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "__close",
					function = closeFunc
				},
				new LuaRegister() {
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister() {
					name = "free",
					function = closeFunc
				},
				new LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Graphics.DisplayResolution), metaName, regs, 8);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Exposes the BatchSpriteUse enum to Lua as read-only integer members. Each get_ entry
		/// converts one enum value to int and pushes it, so Lua compares against plain numbers
		/// rather than enum objects.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Graphics_BatchSpriteUse(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
			Monster.Engine.LuaApi.LuaMeta metaObj = null;

			LuaRegister[] regs = new LuaRegister[] {
				new LuaRegister() {
					name = "reserve",
					function = CreateReserve(() => metaObj)
				},
				new LuaRegister() {
					name = "get_DISPLAYED",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchSpriteUse displayed = Monster.Graphics.BatchSpriteUse.DISPLAYED;
							// The enum value passes through int before being widened to long, so
							// Lua sees exactly its underlying integer value, the form an
							// enum-typed parameter such as BeginLayer's layer type expects back.
							int value = (int)displayed;
							lua.PushInteger((long)value);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "get_PROCESSED",
					function = new LuaFunction(delegate(IntPtr state)
					{
						try
						{
							Monster.Graphics.BatchSpriteUse processed = Monster.Graphics.BatchSpriteUse.PROCESSED;
							int value = (int)processed;
							lua.PushInteger((long)value);
						}
						catch (Exception ex)
						{
							HandleError(ex);
						}
						return 1;
					})
				},
				new LuaRegister() {
					name = "__close",
					function = closeFunc
				},
				new LuaRegister() {
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister() {
					name = "free",
					function = closeFunc
				},
				new LuaRegister()
			};
			metaObj = api.AddGenType(typeof(Monster.Graphics.BatchSpriteUse), metaName, regs, 4);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
