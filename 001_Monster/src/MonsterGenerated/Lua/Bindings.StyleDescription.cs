/*
 * Exposes a set of UI styling and layout types to Lua by building a table of named callbacks for
 * each type and registering it as a Lua metatable that is also published as a global. Each
 * Generate_ method fills a LuaRegister array with accessors, constructors and method wrappers. It
 * passes that array with the CLR type to api.AddGenType, calls SetGlobal with the short name, and
 * returns the resulting LuaMeta. Instance callbacks take the target object from Lua stack slot 1
 * and later arguments from higher slots. Object results go through api.SetObj at a chosen slot
 * instead of being pushed, and every callback sends caught exceptions to HandleError before
 * returning its fixed result count.
 */
using System;
using System.Collections.Generic;
using KeraLua;
using System.Reflection.Emit;
using Monster.Engine.UI;
using Monster.Engine;
using System.Runtime.CompilerServices;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings
	{

		/// <summary>
		/// Builds the StyleDescription binding: ReloadLocale plus get/set pairs for context, rect,
		/// clientRect, textRect and font; unlike SoundStyleDescription's table, this one registers
		/// no "create" entry.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_UI_StyleDescription(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj stays null until AddGenType returns at the end, so nothing built in the
			// function table can read it directly.
			LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable metaObj itself, not its current null value, so the
			// reserve callback built from it sees the LuaMeta assigned after registration.
			Func<LuaApi.LuaMeta> selfF = () => metaObj;
			// get_ and set_ names wrap members of the object, while __close, __gc and free are
			// shared lifetime handlers; free reuses the same closeFunc as __close.
			var funcs = new[] {
				new LuaRegister{ name="reserve", function=CreateReserve(selfF) },
				new LuaRegister{ name="isType", function=CreateIsType<StyleDescription>() },
				new LuaRegister{ name="ReloadLocale", function=new LuaFunction((state) => { try
				{
					// Slot 1 is the receiver converted to StyleDescription, and slot 2 must
					// convert to the Localization passed to ReloadLocale.
					var selfiUnqle = api.CheckObj<StyleDescription>(lua, 1);
						var param0Omnla = api.CheckObj<Localization>(lua, 2);
						selfiUnqle.ReloadLocale(param0Omnla);
				}
				catch(System.Exception e) { HandleError(e); }  return 0; }) },
				new LuaRegister{ name="set_context", function = new LuaFunction((state) =>
				 { 
					 // Any exception thrown in the body goes to HandleError instead of leaving the
					 // callback, and the fixed result count is returned afterwards.
					 try
					 { 
						 // Setters take the receiver in slot 1 and the new value in slot 2, and
						 // they return no Lua results.
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 // The Lua integer is narrowed to byte before it becomes the enum, so in
						 // the default unchecked context only its low 8 bits survive: 257 (0x101)
						 // becomes 1, the MAIN_MENU value, and 511 (0x1FF) becomes 0xFF, the ANY
						 // value.
						 styleDescA.context = (StylesheetContext)(byte)lua.CheckInteger(2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_context", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 // Going through byte to long gives Lua a value in 0..255 that matches the
						 // StylesheetContext constants; this getter pushes its result, hence the
						 // return of 1.
						 lua.PushInteger((long)(byte)styleDescA.context);
					 }
					catch (Exception e) { HandleError(e); } return 1; 
				}) },
				new LuaRegister{ name="set_rect", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 styleDescA.rect = api.CheckObj<StyleRect>(lua, 2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_rect", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 // The rect goes to api.SetObj with target slot 2 instead of being pushed,
						 // so this getter reports 0 results; the clientRect, textRect and font
						 // getters follow the same pattern.
						 api.SetObj(lua, 2, styleDescA.rect);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="set_clientRect", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 styleDescA.clientRect = api.CheckObj<StyleRect>(lua, 2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_clientRect", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 api.SetObj(lua, 2, styleDescA.clientRect);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="set_textRect", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 styleDescA.textRect = api.CheckObj<StyleRect>(lua, 2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_textRect", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 api.SetObj(lua, 2, styleDescA.textRect);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="set_font", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 // font is typed as LocToken, so slot 2 has to pass CheckObj<LocToken>
						 // rather than any other font type.
						 styleDescA.font = api.CheckObj<LocToken>(lua, 2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_font", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<StyleDescription>(lua, 1);
						 // The explicit object cast fixes which SetObj parameter type the call
						 // binds to for the LocToken value.
						 api.SetObj(lua, 2, (object)styleDescA.font);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="__close", function = closeFunc },
				new LuaRegister{ name="__gc", function = gcFunc },
				new LuaRegister{ name="free", function = closeFunc },
				new LuaRegister() };
			// AddGenType receives the CLR type, the metatable name, the callback array and a
			// trailing integer, here 0. The array ends with an empty LuaRegister because Lua
			// function-registration lists stop at an entry with no name. SetGlobal then exposes
			// the table under shortName.
			metaObj = api.AddGenType(typeof(StyleDescription), metaName, funcs, 0); metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds SoundStyleDescription with a parameterless constructor, context, and four
		/// SoundDescription members (onActivate, onSelect, onAction, onAltAction), which are read
		/// and written the same way as StyleDescription's rects.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_UI_SoundStyleDescription(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> selfF = () => metaObj;
			var funcs = new[] {
				new LuaRegister{ name="reserve", function=CreateReserve(selfF) },
				new LuaRegister{ name="isType", function=CreateIsType<SoundStyleDescription>() },
				new LuaRegister{ name="create", function = new LuaFunction((state) => 
				{ 
					try 
					{ 
						int metaIndex;
						// For "create", slot 1 is the metatable, not an instance. CheckMeta checks
						// it and reports its stack index through metaIndex, and the new object is
						// then stored with SetObj at that index.
						api.CheckMeta(lua, 1, out metaIndex).SetObj(metaIndex, new SoundStyleDescription());
					} 
					catch(Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="set_context", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 // This uses the same byte narrowing as StyleDescription's set_context, so
						 // values above 255 wrap: 258 stores 2, the PAUSE_MENU value.
						 styleDescA.context = (StylesheetContext)(byte)lua.CheckInteger(2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_context", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 lua.PushInteger((long)(byte)styleDescA.context);
					 }
					catch (Exception e) { HandleError(e); } return 1; 
				}) },
				new LuaRegister{ name="set_onActivate", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 // Each sound member takes a Monster.Sounds.SoundDescription from slot 2;
						 // the matching getters hand theirs to SetObj at slot 2 and report zero
						 // results.
						 styleDescA.onActivate = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_onActivate", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 api.SetObj(lua, 2, styleDescA.onActivate);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="set_onSelect", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 styleDescA.onSelect = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_onSelect", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 api.SetObj(lua, 2, styleDescA.onSelect);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="set_onAction", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 styleDescA.onAction = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_onAction", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 api.SetObj(lua, 2, styleDescA.onAction);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="set_onAltAction", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 styleDescA.onAltAction = api.CheckObj<Monster.Sounds.SoundDescription>(lua, 2);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="get_onAltAction", function = new LuaFunction((state) =>
				 { 
					 try
					 { 
						 var styleDescA = api.CheckObj<SoundStyleDescription>(lua, 1);
						 api.SetObj(lua, 2, styleDescA.onAltAction);
					 }
					catch (Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="__close", function = closeFunc },
				new LuaRegister{ name="__gc", function = gcFunc },
				new LuaRegister{ name="free", function = closeFunc },
				new LuaRegister() };
			metaObj = api.AddGenType(typeof(SoundStyleDescription), metaName, funcs, 0); metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds TransparentStyle with only a parameterless "create", isType and the lifetime
		/// handlers; this table exposes no members of the style itself.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_UI_TransparentStyle(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> selfF = () => metaObj;
			var funcs = new[] {
				new LuaRegister{ name="reserve", function=CreateReserve(selfF) },
				new LuaRegister{ name="isType", function=CreateIsType<TransparentStyle>() },
				new LuaRegister{ name="create", function = new LuaFunction((state) => 
				{ 
					try 
					{ 
						int metaIndex;
						api.CheckMeta(lua, 1, out metaIndex).SetObj(metaIndex, new TransparentStyle());
					} 
					catch(Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="__close", function = closeFunc },
				new LuaRegister{ name="__gc", function = gcFunc },
				new LuaRegister{ name="free", function = closeFunc },
				new LuaRegister() };
			metaObj = api.AddGenType(typeof(TransparentStyle), metaName, funcs, 0); metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Exposes StylesheetContext values as get_ callbacks that push fixed integers: ANY is 0xFF
		/// (255), MAIN_MENU is 1 and PAUSE_MENU is 2. These are the byte values that set_context,
		/// GetStyle and GetSoundStyle accept after narrowing.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_UI_StylesheetContext(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> selfF = () => metaObj;
			var funcs = new[] {
				new LuaRegister{ name="reserve", function=CreateReserve(selfF) },
				new LuaRegister{ name="get_ANY", function = new LuaFunction((state) => 
				 { 
					 try
					 { 
						 // 0xFF is the largest byte value, so it passes through the setters' byte
						 // cast unchanged.
						 lua.PushInteger(0xff);
					 }
					catch (Exception e) { HandleError(e); } return 1; 
				}) },
				new LuaRegister{ name="get_MAIN_MENU", function = new LuaFunction((state) => 
				 { 
					 try
					 { 
						 lua.PushInteger(1);
					 }
					catch (Exception e) { HandleError(e); } return 1; 
				}) },
				new LuaRegister{ name="get_PAUSE_MENU", function = new LuaFunction((state) => 
				 { 
					 try
					 { 
						 lua.PushInteger(2);
					 }
					catch (Exception e) { HandleError(e); } return 1; 
				}) },
				new LuaRegister{ name="__close", function = closeFunc },
				new LuaRegister{ name="__gc", function = gcFunc },
				new LuaRegister{ name="free", function = closeFunc },
				new LuaRegister() };
			// This table registers no isType entry and passes 1 as AddGenType's last argument,
			// where the class bindings pass 0.
			metaObj = api.AddGenType(typeof(StylesheetContext), metaName, funcs, 1); metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds Stylesheet: a constructor taking a UIManager, the static CreateDefaultStyle,
		/// ReloadLocale, and paired add/get calls for visual and sound styles keyed by name, with
		/// the getters also taking a context.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_UI_Stylesheet(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> selfF = () => metaObj;
			var funcs = new[] {
				new LuaRegister{ name="reserve", function=CreateReserve(selfF) },
				new LuaRegister{ name="isType", function=CreateIsType<Stylesheet>() },
				new LuaRegister{ name="CreateDefaultStyle", function = new LuaFunction((state) =>  { try { var result0 = Stylesheet.CreateDefaultStyle(); api.SetObj(lua, 1, result0); }
				catch(System.Exception e) { HandleError(e); }  return 0; }) },
				new LuaRegister{ name="ReloadLocale", function=new LuaFunction((state) => { try
				{
					// CreateDefaultStyle, just above, has no receiver and writes its result
					// through SetObj at slot 1. ReloadLocale here needs only the receiver, while
					// StyleDescription's version also takes a Localization.
					var selfiUnqle = api.CheckObj<Stylesheet>(lua, 1);
						selfiUnqle.ReloadLocale();
				}
				catch(System.Exception e) { HandleError(e); }  return 0; }) },
				new LuaRegister{ name="AddStyle", function=new LuaFunction((state) => { try
				{
					var selfiUnqle = api.CheckObj<Stylesheet>(lua, 1);
						// AddStyle takes the style name from slot 2, checked as a string, and the
						// StyleDescription to register under it from slot 3.
						string param0Qvezm = lua.CheckString(2);
						var param1Ocprn = api.CheckObj<StyleDescription>(lua, 3);
						selfiUnqle.AddStyle(param0Qvezm, param1Ocprn);
				}
				catch(System.Exception e) { HandleError(e); }  return 0; }) },
				new LuaRegister{ name="GetStyle", function=new LuaFunction((state) => { try
				{
					var selfiLohjc = api.CheckObj<Stylesheet>(lua, 1);
						string param0Limmn = lua.CheckString(2);
						// GetStyle takes the name from slot 2 and the context from slot 3,
						// narrowed to byte as in set_context, so passing 255 or 511 both select
						// the ANY value 0xFF.
						StylesheetContext param1Kkhxk = (StylesheetContext)(byte)lua.CheckInteger(3);
						var result0Damtv = selfiLohjc.GetStyle(param0Limmn, param1Kkhxk);
						// The found style goes to SetObj at slot 4, one past the three inputs, and
						// the callback returns zero results.
						api.SetObj(lua, 4, result0Damtv);
				}
				catch(System.Exception e) { HandleError(e); }  return 0; }) },
				new LuaRegister{ name="AddSoundStyle", function=new LuaFunction((state) => { try
				{
					var selfiLohjc = api.CheckObj<Stylesheet>(lua, 1);
						string param0Limmn = lua.CheckString(2);
						var param1Dshbk = api.CheckObj<SoundStyleDescription>(lua, 3);
						// AddSoundStyle mirrors AddStyle with a SoundStyleDescription in slot 3;
						// GetSoundStyle below mirrors GetStyle, including the byte-narrowed
						// context and the result written to slot 4.
						selfiLohjc.AddSoundStyle(param0Limmn, param1Dshbk);
				}
				catch(System.Exception e) { HandleError(e); }  return 0; }) },
				new LuaRegister{ name="GetSoundStyle", function=new LuaFunction((state) => { try
				{
					var selfiLohjc = api.CheckObj<Stylesheet>(lua, 1);
						string param0Limmn = lua.CheckString(2);
						StylesheetContext param1Kkhxk = (StylesheetContext)(byte)lua.CheckInteger(3);
						var result0Gmoel = selfiLohjc.GetSoundStyle(param0Limmn, param1Kkhxk);
						api.SetObj(lua, 4, result0Gmoel);
				}
				catch(System.Exception e) { HandleError(e); }  return 0; }) },
				new LuaRegister{ name="create", function = new LuaFunction((state) => 
				{ 
					try 
					{ 
						int metaIndex;
						// Slot 1 is the metatable, as in the other "create" callbacks, and
						// metaIndex records where it sits so the new Stylesheet is stored there.
						var idxZemdig = api.CheckMeta(lua, 1, out metaIndex);
						// If CheckObj throws for slot 2, the exception reaches HandleError before
						// the Stylesheet constructor runs, so no instance is stored.
						var param0 = api.CheckObj<UIManager>(lua, 2);
						idxZemdig.SetObj(metaIndex, new Stylesheet(param0));
					} 
					catch(Exception e) { HandleError(e); } return 0; 
				}) },
				new LuaRegister{ name="__close", function = closeFunc },
				new LuaRegister{ name="__gc", function = gcFunc },
				new LuaRegister{ name="free", function = closeFunc },
				new LuaRegister() };
			metaObj = api.AddGenType(typeof(Stylesheet), metaName, funcs, 0); metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Exposes LayoutState values as constant getters: CLEAN pushes 0 and DIRTY pushes 1.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_UI_LayoutState(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> selfF = () => metaObj;
			var funcs = new[] {
				new LuaRegister{ name="reserve", function=CreateReserve(selfF) },
				new LuaRegister{ name="get_CLEAN", function = new LuaFunction((state) => 
				 { 
					 try
					 { 
						 lua.PushInteger(0);
					 }
					catch (Exception e) { HandleError(e); } return 1; 
				}) },
				new LuaRegister{ name="get_DIRTY", function = new LuaFunction((state) => 
				 { 
					 try
					 { 
						 lua.PushInteger(1);
					 }
					catch (Exception e) { HandleError(e); } return 1; 
				}) },
				new LuaRegister{ name="__close", function = closeFunc },
				new LuaRegister{ name="__gc", function = gcFunc },
				new LuaRegister{ name="free", function = closeFunc },
				new LuaRegister() };
			// LayoutState passes 4 as AddGenType's last argument and, like StylesheetContext,
			// registers no isType entry.
			metaObj = api.AddGenType(typeof(LayoutState), metaName, funcs, 4); metaObj.SetGlobal(shortName);
			return metaObj;
		}

		/// <summary>
		/// Binds two UILayout methods, ComputeLayout and ComputeSelectableRelations; this table has
		/// no "create" entry.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_UI_UILayout(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> selfF = () => metaObj;
			var funcs = new[] {
				new LuaRegister{ name="reserve", function=CreateReserve(selfF) },
				new LuaRegister{ name="isType", function=CreateIsType<UILayout>() },
				new LuaRegister{ name="ComputeLayout", function=new LuaFunction((state) => { try
				{
					var selfiKxaqw = api.CheckObj<UILayout>(lua, 1);
						// Slot 2 must convert to a List<UIControl> through the same CheckObj path
						// that single objects use.
						var param0Mnpjg = api.CheckObj<System.Collections.Generic.List<UIControl>>(lua, 2);
						var result0Pipuv = selfiKxaqw.ComputeLayout(param0Mnpjg);
						// ComputeLayout's result is cast to long and pushed, so Lua receives a
						// plain integer; this is why the callback returns 1 instead of writing
						// through SetObj.
						lua.PushInteger((long)result0Pipuv);
				}
				catch(System.Exception e) { HandleError(e); }  return 1; }) },
				new LuaRegister{ name="ComputeSelectableRelations", function=new LuaFunction((state) => { try
				{
					var selfiCbdrs = api.CheckObj<UILayout>(lua, 1);
						var param0Awzrp = api.CheckObj<System.Collections.Generic.List<Selectable>>(lua, 2);
						// ComputeSelectableRelations takes a List<Selectable> from slot 2 and
						// returns nothing to Lua.
						selfiCbdrs.ComputeSelectableRelations(param0Awzrp);
				}
				catch(System.Exception e) { HandleError(e); }  return 0; }) },
				new LuaRegister{ name="__close", function = closeFunc },
				new LuaRegister{ name="__gc", function = gcFunc },
				new LuaRegister{ name="free", function = closeFunc },
				new LuaRegister() };
			// Registers the UILayout table with a last argument of 0 and publishes it under
			// shortName, as the other class bindings do.
			metaObj = api.AddGenType(typeof(UILayout), metaName, funcs, 0); metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
