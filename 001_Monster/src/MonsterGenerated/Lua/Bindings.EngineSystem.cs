/*
 * Builds the Lua metatable that exposes Monster.EngineSystem to scripts. It assembles an array of
 * name/callback pairs, registers it with api.AddGenType, publishes it as a global under shortName
 * and returns it. Instance callbacks expect the EngineSystem object at stack index 1 and read
 * further arguments from index 2 onward; the static entries and the fixed-constant getters read no
 * instance. Primitive results are pushed and counted in the return value, while object and struct
 * results are written into a slot the caller passes at a fixed argument index, so those callbacks
 * return 0. Every callback defined here catches exceptions and hands them to HandleError.
 */
namespace MonsterGenerated.Lua
{
	using System;

	internal partial class Bindings
	{
		/// <summary>
		/// The method is unsafe because two callbacks move structs through raw pointers returned by
		/// api.CheckVal: the Color argument of DrawDebugInfoLine_0 and the DisplayResolution result
		/// of FindBestPixelResolution.
		/// </summary>
		unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_EngineSystem(string metaName, string shortName,
				Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
		{
			// Starts null and is assigned only after AddGenType returns. Any code that reads it
			// through getMeta before then sees null.
			Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable metaObj, not its current value. The reserve
			// callback built from it therefore sees the registered metatable once it exists, even
			// though the callback is created before registration.
			Func<Monster.Engine.LuaApi.LuaMeta> getMeta = ()=>{return metaObj;};
			// Each entry maps a Lua-visible name to a callback. Overloaded C# methods need
			// distinct Lua names, which is why the second DrawDebugInfoLine overload is registered
			// as DrawDebugInfoLine_0. Properties appear as get_/set_ pairs, and read-only members
			// have only a get_ entry.
			KeraLua.LuaRegister[] m =
			{
				new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
				new KeraLua.LuaRegister{name = "isType", function = CreateIsType<Monster.EngineSystem>()},
				new KeraLua.LuaRegister{name = "Load3DAnimationsConverter", function = (state)=>{
					try
					{
						// api.CheckObj pulls the EngineSystem at index 1, so scripts call these
						// entries with the object first, for example
						// engine:Load3DAnimationsConverter() using colon syntax.
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						_this.Load3DAnimationsConverter();
					}
					catch (Exception exc)
					{
						// Catching here keeps a managed exception from unwinding out of the
						// callback into the Lua runtime that invoked it; HandleError receives it
						// instead.
						HandleError(exc);
					}
					// The return value tells Lua how many results were pushed. Zero means the
					// script call yields nothing, whether or not the method threw.
					return 0;
				}},
				new KeraLua.LuaRegister{name = "LoadStateOrMenu", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						_this.LoadStateOrMenu();
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "LoadStateOrLevel", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// CheckString raises a Lua argument error when index 2 is not a string or
						// number, so a missing path never reaches LoadStateOrLevel.
						var path = lua.CheckString(2);
						_this.LoadStateOrLevel(path);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "EditLevel", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// The filename is taken as given and passed straight to EditLevel; no path
						// resolution happens at this layer.
						var filename = lua.CheckString(2);
						_this.EditLevel(filename);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "ExpectFPSHiccup", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						_this.ExpectFPSHiccup();
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "PrintRenderTargetDiagnostics", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						_this.PrintRenderTargetDiagnostics();
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "DisplayExternalScriptError", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// The error text comes from the script as a plain string at index 2 and is
						// forwarded unchanged.
						var err = lua.CheckString(2);
						_this.DisplayExternalScriptError(err);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "LoadSpritesheet", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// The argument named configPath is read as a SpritesheetContainer object,
						// not a string. The string filename follows at index 3.
						var configPath = api.CheckObj<Monster.SpritesheetContainer>(lua, 2);
						var configFilename = lua.CheckString(3);
						// CheckInteger yields a long, and the cast to BatchSpriteUse accepts any
						// integer. A value that matches no named member still becomes an enum
						// value and is passed through.
						var batchUse = (Monster.Graphics.BatchSpriteUse)lua.CheckInteger(4);
						var name = lua.CheckString(5);
						var __ret = _this.LoadSpritesheet(configPath, configFilename, batchUse, name);
						// The returned object is not pushed. It is stored into the slot the caller
						// supplies at argument index 6, which is why this callback returns 0 even
						// though LoadSpritesheet has a result.
						api.SetObj(lua, 6, __ret);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "LoadAnimationSuite", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Same pattern as LoadSpritesheet with two inputs: the container at index
						// 2, the name at index 3, and the result written into index 4.
						var dir = api.CheckObj<Monster.SpritesheetContainer>(lua, 2);
						var name = lua.CheckString(3);
						var __ret = _this.LoadAnimationSuite(dir, name);
						api.SetObj(lua, 4, __ret);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "DrawDebugInfoLine", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						// This overload takes a GarbageFreeString object rather than a Lua string,
						// so the script must pass an already wrapped instance at index 3.
						var s = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 3);
						_this.DrawDebugInfoLine(batch, s);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "DrawDebugInfoLine_0", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
						var text = lua.CheckString(3);
						// CheckVal returns a pointer to the Color held at index 4. Dereferencing
						// it copies the struct into col, so DrawDebugInfoLine works on its own
						// copy and does not write through to the Lua-side value.
						var col = *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 4);
						_this.DrawDebugInfoLine(batch, text, col);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "Restart", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Restart takes no arguments beyond the instance; everything it does
						// happens inside EngineSystem.
						_this.Restart();
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "GetFullAssetPath", function = (state)=>{
					try
					{
						// Static entry: index 1 is the filename itself, not an instance. Scripts
						// call it with dot syntax on the global, for example
						// EngineSystem.GetFullAssetPath(name) when shortName is EngineSystem.
						var filename = lua.CheckString(1);
						var __ret = Monster.EngineSystem.GetFullAssetPath(filename);
						// Unlike object results, a string result is pushed onto the stack, and the
						// callback returns 1 to match.
						lua.PushString(__ret);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "EnsureThatDirectoryExists", function = (state)=>{
					try
					{
						// Static as well; the directory path is the first and only argument.
						var saveDir = lua.CheckString(1);
						Monster.EngineSystem.EnsureThatDirectoryExists(saveDir);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "InitLua", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Both paths are read as strings at indexes 2 and 3 and passed in that
						// order, game directory first, then module path.
						var game_dir = lua.CheckString(2);
						var module_path = lua.CheckString(3);
						_this.InitLua(game_dir, module_path);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "FindBestPixelResolution", function = (state)=>{
					try
					{
						// The static call reads width and height from indexes 1 and 2. The (int)
						// casts narrow the long from CheckInteger, and in C#'s default unchecked
						// context an out-of-range value wraps; for example 4294967297 becomes 1.
						var viewportWidth = (int)lua.CheckInteger(1);
						var viewportHeight = (int)lua.CheckInteger(2);
						// The DisplayResolution result is written through the pointer CheckVal
						// gives for index 3, overwriting the struct the caller passed there in
						// place. Nothing is pushed, hence the 0 return.
						var __ret = Monster.EngineSystem.FindBestPixelResolution(viewportWidth, viewportHeight);
						*(Monster.Graphics.DisplayResolution*)api.CheckVal(lua, 3) = __ret;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "SetResolutionFromSettings", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						_this.SetResolutionFromSettings();
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "SetNativeResolution", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// ToBoolean does not raise on a missing argument. Absent or nil reads as
						// false, and any value other than nil or false reads as true, including 0
						// and the empty string.
						var enable = lua.ToBoolean(2);
						_this.SetNativeResolution(enable);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "SetFixedAspectRatio", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Both multipliers narrow from long to int the same way as
						// FindBestPixelResolution's arguments.
						var multiplierX = (int)lua.CheckInteger(2);
						var multiplierY = (int)lua.CheckInteger(3);
						_this.SetFixedAspectRatio(multiplierX, multiplierY);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "SetUnfixedAspectRatio", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						_this.SetUnfixedAspectRatio();
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "SetResolution", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var ppx = (int)lua.CheckInteger(2);
						var ppy = (int)lua.CheckInteger(3);
						// The four flags at indexes 4 to 7 use ToBoolean, so a script may omit
						// trailing ones and they arrive as false. For example SetResolution(e,
						// 1920, 1080, true) passes saveSettings, force and forceApplyOnly all as
						// false.
						var fs = lua.ToBoolean(4);
						var saveSettings = lua.ToBoolean(5);
						var force = lua.ToBoolean(6);
						var forceApplyOnly = lua.ToBoolean(7);
						_this.SetResolution(ppx, ppy, fs, saveSettings, force, forceApplyOnly);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "SetGraphVisible", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// The three Set* toggles route through methods, while the
						// set_isGraphVisible, set_isDebugInfo and set_isMusicDebugInfo entries
						// further down assign the fields directly. Both routes exist, and they can
						// differ in whatever extra work the methods do.
						var v = lua.ToBoolean(2);
						_this.SetGraphVisible(v);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "SetDebugInfo", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						_this.SetDebugInfo(v);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "SetMusicDebugInfo", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						_this.SetMusicDebugInfo(v);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "LoadMenu", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// LoadMenu and LoadSandbox, like LoadStateOrMenu, take only the instance.
						_this.LoadMenu();
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "LoadSandbox", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						_this.LoadSandbox();
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "create", function = (state)=>{
					try
					{
						int lo;
						// CheckMeta validates index 1 and outputs lo, the slot that receives the
						// new instance. The fresh EngineSystem is stored there and nothing is
						// pushed, so the callback returns 0.
						api.CheckMeta(lua, 1, out lo).SetObj(lo, new Monster.EngineSystem());
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_PixelWidth", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// PixelWidth is widened to long for PushInteger, which takes Lua's 64-bit
						// integer type.
						lua.PushInteger((long)_this.PixelWidth);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_PixelHeight", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushInteger((long)_this.PixelHeight);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_AreModsInstalled", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Boolean properties are pushed directly and counted as one result.
						lua.PushBoolean(_this.AreModsInstalled);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_ButtonGlyphs", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Object-valued getters follow the out-slot convention: the caller passes
						// a holder at index 2 that receives the reference, and the callback
						// returns 0.
						api.SetObj(lua, 2, _this.ButtonGlyphs);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_CellsEffect", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.CellsEffect);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_BloomFog", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.BloomFog);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_UIManager", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.UIManager);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_Input", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.Input);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_CurrentSystem", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// CurrentSystem is written into the holder at index 2 in the same way; the
						// getter reads it at call time, so repeated calls reflect later changes.
						api.SetObj(lua, 2, _this.CurrentSystem);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_Materials", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.Materials);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_ScreenFreezeEffect", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.ScreenFreezeEffect);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_LUTEffect", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.LUTEffect);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_FadeOutEffect", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.FadeOutEffect);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_JsonUtils", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.JsonUtils);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_Settings", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.Settings);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_IntermediateTexturePool", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.IntermediateTexturePool);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_Screen", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.Screen);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_CurrentFrame", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Frame counters are converted to long and pushed as Lua integers.
						lua.PushInteger((long)_this.CurrentFrame);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_CurrentPhysicsFrame", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushInteger((long)_this.CurrentPhysicsFrame);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_Batches", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.Batches);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_IsConsoleDisplayed", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Pushed as a Lua boolean and returned as one result.
						lua.PushBoolean(_this.IsConsoleDisplayed);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_Sprites", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.Sprites);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_TileSprites", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.TileSprites);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_SoundSystem", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.SoundSystem);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_Music", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.Music);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_KeyCombinationManager", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.KeyCombinationManager);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_PlayerControls", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.PlayerControls);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_GeneratorTextures", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.GeneratorTextures);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_RenderTargetPool", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.RenderTargetPool);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_Localization", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.Localization);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_IsNewGameModeScheduled", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Read fresh on every call, so the script sees the current scheduling flag
						// rather than a cached one.
						lua.PushBoolean(_this.IsNewGameModeScheduled);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_Meter", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						api.SetObj(lua, 2, _this.Meter);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_IsLoading", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.IsLoading);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_IsEditor", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.IsEditor);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_firstHeadRippedOff", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						// Setters write the field directly, with no method call in between. Like
						// the other boolean setters, a missing value sets it to false.
						_this.firstHeadRippedOff = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_firstHeadRippedOff", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.firstHeadRippedOff);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_firstHumanEaten", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Same ToBoolean rule: any non-nil, non-false value sets the flag to true.
						var v = lua.ToBoolean(2);
						_this.firstHumanEaten = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_firstHumanEaten", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.firstHumanEaten);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_isRecordMode", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						_this.isRecordMode = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_isRecordMode", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.isRecordMode);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_isDrawing", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						_this.isDrawing = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_isDrawing", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.isDrawing);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_scaledDeltaTimeTicks", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// The tick fields take CheckInteger's long without narrowing, so the full
						// 64-bit range reaches the field.
						var v = lua.CheckInteger(2);
						_this.scaledDeltaTimeTicks = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_scaledDeltaTimeTicks", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushInteger(_this.scaledDeltaTimeTicks);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_time", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// CheckNumber accepts Lua integers as well as floats and yields a double,
						// which is stored as is.
						var v = lua.CheckNumber(2);
						_this.time = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_time", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// The value is cast to double before pushing, so Lua always receives a
						// float here, even for whole values.
						lua.PushNumber((double)_this.time);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_timeScale", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// timeScale follows the same double round trip as time.
						var v = lua.CheckNumber(2);
						_this.timeScale = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_timeScale", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushNumber((double)_this.timeScale);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_modeTimeTicks", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Stored without narrowing, like scaledDeltaTimeTicks.
						var v = lua.CheckInteger(2);
						_this.modeTimeTicks = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_modeTimeTicks", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushInteger(_this.modeTimeTicks);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_timeTicks", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.CheckInteger(2);
						// timeTicks likewise takes the full long.
						_this.timeTicks = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_timeTicks", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushInteger(_this.timeTicks);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_tmpString", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// The setter requires a GarbageFreeString object at index 2. CheckObj
						// rejects other values before the assignment runs.
						var v = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						_this.tmpString = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_tmpString", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// The getter uses the out-slot at index 2 rather than pushing the object.
						api.SetObj(lua, 2, _this.tmpString);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_threadPool", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						// Only a getter exists for threadPool, so scripts can reach it but cannot
						// replace it.
						api.SetObj(lua, 2, _this.threadPool);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "set_isHUDEnabled", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						// The HUD flag is assigned directly; only Set* methods exist for the debug
						// toggles, not for this one.
						_this.isHUDEnabled = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_isHUDEnabled", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.isHUDEnabled);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_isUILayerVisible", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						_this.isUILayerVisible = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_isUILayerVisible", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.isUILayerVisible);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_isDebugInfo", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						// The direct field path for the flag that SetDebugInfo also sets.
						_this.isDebugInfo = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_isDebugInfo", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.isDebugInfo);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_isGraphVisible", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						_this.isGraphVisible = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_isGraphVisible", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.isGraphVisible);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "set_isMusicDebugInfo", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						var v = lua.ToBoolean(2);
						// The direct field path for the flag that SetMusicDebugInfo also sets.
						_this.isMusicDebugInfo = v;
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 0;
				}},
				new KeraLua.LuaRegister{name = "get_isMusicDebugInfo", function = (state)=>{
					try
					{
						var _this = api.CheckObj<Monster.EngineSystem>(lua, 1);
						lua.PushBoolean(_this.isMusicDebugInfo);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_startupEngagementButton", function = (state)=>{
					try
					{
						// Constant getter: it reads no instance and no arguments and pushes the
						// same fixed integer on every call. The value exceeds int.MaxValue and is
						// held as a long, which PushInteger accepts.
						var __ret = 2147483660L;
						lua.PushInteger(__ret);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_engagementButton", function = (state)=>{
					try
					{
						// Also a fixed long constant pushed unchanged; the callback ignores any
						// arguments passed to it.
						var __ret = 2147483663L;
						lua.PushInteger(__ret);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_publicBinding", function = (state)=>{
					try
					{
						// Fixed constant, pushed as a Lua integer and counted as one result.
						var __ret = 84L;
						lua.PushInteger(__ret);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "get_intermediateTextureSize", function = (state)=>{
					try
					{
						// Fixed constant; scripts get the same number without needing an
						// EngineSystem instance.
						var __ret = 256L;
						lua.PushInteger(__ret);
					}
					catch (Exception exc)
					{
						HandleError(exc);
					}
					return 1;
				}},
				new KeraLua.LuaRegister{name = "__close", function = closeFunc},
				new KeraLua.LuaRegister{name = "__gc", function = gcFunc},
				new KeraLua.LuaRegister{name = "free", function = closeFunc},
				new KeraLua.LuaRegister{name = null, function = null},
			};
			// The array ends with the __close, __gc and free entries, where free reuses the close
			// callback, followed by a null name/function pair that marks the end of the list for
			// registration. AddGenType ties the list to the EngineSystem type, and only then does
			// metaObj become non-null.
			metaObj = api.AddGenType(typeof(Monster.EngineSystem), metaName, m, 0);
			// Publishing under shortName lets scripts reach create, the static functions and the
			// constant getters by that global name.
			metaObj.SetGlobal(shortName);

			// The same metatable object that getMeta now returns to the reserve callback.
			return metaObj;
		}
	}
}
