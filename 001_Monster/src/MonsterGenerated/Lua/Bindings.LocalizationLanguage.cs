/*
 * Builds Lua bindings for a language enum, the static Localization API, two animation clip data
 * types and a parameter evaluator type, each through one Generate_ method of the partial Bindings
 * class. Every method fills a LuaRegister array of named wrappers and passes it, with the CLR
 * type, to api.AddGenType to get a LuaMeta. It then publishes that meta as a Lua global under
 * shortName. Each wrapper reads its arguments from fixed stack indices and calls the engine
 * member, then either pushes one result or writes into a slot the caller supplied. Exceptions
 * inside a wrapper go to HandleError instead of escaping across the native Lua boundary. The
 * reserve entry reaches the finished meta through a local function, because the meta exists only
 * after AddGenType returns.
 */
using System;
using KeraLua;
using Monster.Engine;
using Microsoft.Xna;
using Monster.Graphics3D;
using FMOD.Studio;
namespace MonsterGenerated.Lua
{
	partial class Bindings
	{
		/// <summary>
		/// Exposes the LocalizationLanguage members as getters that each push the member's numeric
		/// value, so scripts compare languages as integers.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_LocalizationLanguage (string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			// metaObj keeps its default value until AddGenType below assigns it, so anything that
			// needs the meta must read it later through getMeta rather than copy it now.
			LuaApi.LuaMeta metaObj = default;
			// The local function reads the captured metaObj when it is called, not when it is
			// created, so CreateReserve sees the meta assigned at the end even though the array is
			// built while metaObj is still default.
			LuaApi.LuaMeta getMeta () {return metaObj;};
			// Each entry pairs a Lua-visible name with a wrapper, and the get_ and set_ prefixes
			// mark property accessors. The list must end with the empty default(LuaRegister)
			// entry, which Lua-style registration arrays use as their terminator.
			var mets = new LuaRegister[] {
				new LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister{name = "get_English",function = l=>{
					try {
						// The cast to long matches PushInteger's parameter. A member whose
						// underlying value is 3 reaches Lua as the integer 3, and its name is not
						// passed along.
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.English);
					}
					catch (System.Exception ex)
					{
						// Catching here keeps a CLR exception from unwinding through the native
						// Lua call frame; HandleError decides how the failure is reported.
						HandleError(ex);
					}
					// Returning 1 tells Lua that one value sits on the stack as the call's result.
					return 1;}},
				new LuaRegister{name = "get_Polish",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.Polish);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_German",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.German);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_Spanish",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.Spanish);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_French",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.French);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_BrazilianPortuguese",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.BrazilianPortuguese);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_Russian",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.Russian);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_Japanese",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.Japanese);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_Korean",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.Korean);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_TraditionalChinese",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.TraditionalChinese);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_SimplifiedChinese",function = l=>{
					try {
						lua.PushInteger((long)Monster.Engine.LocalizationLanguage.SimplifiedChinese);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "__close", function = closeFunc},
				new LuaRegister{name = "__gc", function = gcFunc},
				new LuaRegister{name = "free", function = closeFunc},
				default(LuaRegister),
			};
			// AddGenType receives the CLR type together with the wrapper list. This registration
			// passes 4 as the last argument, where the other generators here pass 0.
			metaObj = api.AddGenType(typeof(Monster.Engine.LocalizationLanguage), metaName, mets, 4);
			// Publishing under shortName lets scripts reach the meta as a global by that name.
			metaObj.SetGlobal(shortName);
			// The returned meta is the same object that getMeta yields to the reserve wrapper.
			return metaObj;
		}
		/// <summary>
		/// Wraps the static Localization API: language names, plain and formatted translation,
		/// context feeding and maxFormatParams. Script arguments start at index 2, leaving index 1
		/// for the receiver, and only some wrappers check that slot with CheckMetaTable.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_Localization (string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = default;
			LuaApi.LuaMeta getMeta () {return metaObj;};
			var mets = new LuaRegister[] {
				new LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister{name = "isType", function = this.CreateIsType<Monster.Engine.Localization>()},
				new LuaRegister{name = "PlatformLanguageToString",function = l=>{
					try {
						// Rejects a call whose first slot is not a matching meta table before the
						// language is read; the meta output is not used afterwards.
						api.CheckMetaTable(l,1, out int meta);
						// Index 1 is read as the meta table and index 2 as the language value.
						string str = Monster.Engine.Localization.PlatformLanguageToString(api.Check<Monster.Engine.LocalizationLanguage>(lua,2));
						// The result goes through PushNewObject rather than PushString, which
						// get_name below uses, so scripts receive it in wrapped object form.
						api.PushNewObject(l,-1, str, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "Translate",function = l=>{
					try {
						// Both arguments arrive as wrapped GarbageFreeString objects and become
						// strings through an implicit conversion, since no cast is written and
						// string cannot be subclassed.
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						// Arguments keep stack order: index 2 becomes the first parameter and
						// index 3 the second.
						string str3 = Monster.Engine.Localization.Translate(str, str2);
						api.PushNewObject(l,-1, str3, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "TranslateFormat",function = l=>{
					try {
						// Lua has no overloading, so each arity gets its own name. TranslateFormat
						// takes only the two strings, TranslateFormat_0 adds one format parameter,
						// and TranslateFormat_k adds k+1.
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						// Even without format parameters, this calls the two-argument engine
						// overload; scripts choose the arity by picking the suffixed name.
						string str3 = Monster.Engine.Localization.TranslateFormat(str, str2);
						api.PushNewObject(l,-1, str3, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "TranslateFormat_0",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						// Format parameters stay GarbageFreeString rather than converting to
						// string like the first two arguments, so the engine overload receives the
						// wrapper objects.
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						string str4 = Monster.Engine.Localization.TranslateFormat(str, str2, str3);
						api.PushNewObject(l,-1, str4, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_1",function = l=>{
					try {
						// Indices 2 and 3 hold the two strings and indices 4 and 5 the two
						// parameters; each larger overload shifts the last index read by one.
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						string str5 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4);
						api.PushNewObject(l,-1, str5, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_2",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						Monster.Engine.GarbageFreeString str5 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,6);
						string str6 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4, str5);
						api.PushNewObject(l,-1, str6, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_3",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						Monster.Engine.GarbageFreeString str5 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,6);
						Monster.Engine.GarbageFreeString str6 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,7);
						// For TranslateFormat_3, six stack slots (indices 2 through 7) feed six
						// engine arguments: two strings, then four parameters.
						string str7 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4, str5, str6);
						api.PushNewObject(l,-1, str7, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_4",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						Monster.Engine.GarbageFreeString str5 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,6);
						Monster.Engine.GarbageFreeString str6 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,7);
						Monster.Engine.GarbageFreeString str7 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,8);
						string str8 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4, str5, str6, str7);
						api.PushNewObject(l,-1, str8, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_5",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						Monster.Engine.GarbageFreeString str5 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,6);
						Monster.Engine.GarbageFreeString str6 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,7);
						Monster.Engine.GarbageFreeString str7 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,8);
						Monster.Engine.GarbageFreeString str8 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,9);
						string str9 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4, str5, str6, str7, str8);
						api.PushNewObject(l,-1, str9, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_6",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						Monster.Engine.GarbageFreeString str5 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,6);
						Monster.Engine.GarbageFreeString str6 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,7);
						Monster.Engine.GarbageFreeString str7 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,8);
						Monster.Engine.GarbageFreeString str8 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,9);
						Monster.Engine.GarbageFreeString str9 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,10);
						string str10 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4, str5, str6, str7, str8, str9);
						api.PushNewObject(l,-1, str10, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_7",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						Monster.Engine.GarbageFreeString str5 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,6);
						Monster.Engine.GarbageFreeString str6 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,7);
						Monster.Engine.GarbageFreeString str7 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,8);
						Monster.Engine.GarbageFreeString str8 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,9);
						Monster.Engine.GarbageFreeString str9 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,10);
						Monster.Engine.GarbageFreeString str10 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,11);
						string str11 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4, str5, str6, str7, str8, str9, str10);
						api.PushNewObject(l,-1, str11, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_8",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						Monster.Engine.GarbageFreeString str5 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,6);
						Monster.Engine.GarbageFreeString str6 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,7);
						Monster.Engine.GarbageFreeString str7 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,8);
						Monster.Engine.GarbageFreeString str8 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,9);
						Monster.Engine.GarbageFreeString str9 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,10);
						Monster.Engine.GarbageFreeString str10 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,11);
						Monster.Engine.GarbageFreeString str11 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,12);
						string str12 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4, str5, str6, str7, str8, str9, str10, str11);
						api.PushNewObject(l,-1, str12, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_9",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						Monster.Engine.GarbageFreeString str5 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,6);
						Monster.Engine.GarbageFreeString str6 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,7);
						Monster.Engine.GarbageFreeString str7 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,8);
						Monster.Engine.GarbageFreeString str8 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,9);
						Monster.Engine.GarbageFreeString str9 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,10);
						Monster.Engine.GarbageFreeString str10 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,11);
						Monster.Engine.GarbageFreeString str11 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,12);
						Monster.Engine.GarbageFreeString str12 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,13);
						string str13 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4, str5, str6, str7, str8, str9, str10, str11, str12);
						api.PushNewObject(l,-1, str13, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "TranslateFormat_10",function = l=>{
					try {
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,3);
						Monster.Engine.GarbageFreeString str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.GarbageFreeString str4 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,5);
						Monster.Engine.GarbageFreeString str5 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,6);
						Monster.Engine.GarbageFreeString str6 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,7);
						Monster.Engine.GarbageFreeString str7 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,8);
						Monster.Engine.GarbageFreeString str8 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,9);
						Monster.Engine.GarbageFreeString str9 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,10);
						Monster.Engine.GarbageFreeString str10 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,11);
						Monster.Engine.GarbageFreeString str11 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,12);
						Monster.Engine.GarbageFreeString str12 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,13);
						Monster.Engine.GarbageFreeString str13 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,14);
						// TranslateFormat_10 is the largest wrapper here and reads indices 2
						// through 14, which is two strings plus eleven format parameters.
						string str14 = Monster.Engine.Localization.TranslateFormat(str, str2, str3, str4, str5, str6, str7, str8, str9, str10, str11, str12, str13);
						api.PushNewObject(l,-1, str14, 0);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
                        new LuaRegister{name = "FeedTranslationToContext",function = l=>{
					try {
						// The three context strings are read from indices 2 to 4, and each is
						// converted from GarbageFreeString like the Translate arguments.
						string str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 2);
						string str2 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua, 3);
						string str3 = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,4);
						Monster.Engine.Localization.FeedTranslationToContext(str, str2, str3);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					// Returns 0 because nothing is pushed, so the script gets no value back.
					return 0;}},
				new LuaRegister{name = "get_maxFormatParams",function = l=>{
					try {
						// Unlike Translate, this getter checks index 1, so it expects the class
						// table in the receiver slot.
						api.CheckMetaTable(l,1,out int meta);
						// The value is widened to long for PushInteger and arrives in Lua as an
						// integer.
						lua.PushInteger((long) Monster.Engine.Localization.maxFormatParams);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "__close", function = closeFunc},
				new LuaRegister{name = "__gc", function = gcFunc},
				new LuaRegister{name = "free", function = closeFunc},
				default(LuaRegister),
			};
			// Localization is registered with 0 as the final argument.
			metaObj = api.AddGenType(typeof(Monster.Engine.Localization), metaName, mets, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Marked unsafe because the Transform and translation accessors exchange Matrix and
		/// Vector3 values through raw pointers from api.CheckVal.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimationClipData_Keyframe (string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = default;
			LuaApi.LuaMeta getMeta () {return metaObj;};
			var mets = new LuaRegister[] {
				new LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister{name = "isType", function = this.CreateIsType<AnimationClipData.Keyframe>()},
				new LuaRegister{name = "create",function = l=>{
					try {
						// create stores a new Keyframe through SetObj into the meta found at index
						// 1 and pushes nothing, so it returns 0; the caller's existing slot now
						// refers to the new value.
						api.CheckMeta(lua,1,out int meta).SetObj(meta,new AnimationClipData.Keyframe());
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
						new LuaRegister{name = "set_Transform",function = l=>{
					try {
						AnimationClipData.Keyframe obj = api.CheckObj<AnimationClipData.Keyframe>(lua,1);
						// CheckVal yields the address of the value storage at index 2. The cast
						// assumes that storage holds a Matrix, and the dereference copies the
						// whole matrix into Transform.
						Microsoft.Xna.Framework.Matrix* val = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua,2);
						// Assigning through *val copies the Matrix held in the script-side storage
						// into the keyframe; later changes to that storage do not reach Transform
						// through this call.
						obj.Transform = *val;
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
				new LuaRegister{name = "get_Transform",function = l=>{
					try {
						AnimationClipData.Keyframe obj = api.CheckObj<AnimationClipData.Keyframe>(lua,1);
						// The getter runs the same pattern in reverse: the script supplies a
						// Matrix slot at index 2 and the value is copied into it. Nothing is
						// pushed, so the wrapper returns 0.
						Microsoft.Xna.Framework.Matrix* val = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua,2);
						*val = obj.Transform;
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
				new LuaRegister{name = "set_time",function = l=>{
					try {
						// CheckNumber reads index 2 as a Lua number, and the result is assigned to
						// time in the same expression.
						api.CheckObj<AnimationClipData.Keyframe>(lua,1).time = lua.CheckNumber(2);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
				new LuaRegister{name = "get_time",function = l=>{
					try {
						AnimationClipData.Keyframe obj = api.CheckObj<AnimationClipData.Keyframe>(lua,1);
						// time is pushed as a Lua number, which gives the single result that the
						// return of 1 reports.
						lua.PushNumber(obj.time);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "set_translation",function = l=>{
					try {
						AnimationClipData.Keyframe obj = api.CheckObj<AnimationClipData.Keyframe>(lua,1);
						// Uses the same pointer copy as set_Transform, applied to a Vector3.
						Microsoft.Xna.Framework.Vector3* val = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua,2);
						obj.translation = *val;
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
				new LuaRegister{name = "get_translation",function = l=>{
					try {
						AnimationClipData.Keyframe obj = api.CheckObj<AnimationClipData.Keyframe>(lua,1);
						// Mirrors get_Transform: the Vector3 is written into the caller's slot at
						// index 2.
						Microsoft.Xna.Framework.Vector3* val = (Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua,2);
						*val = obj.translation;
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
				new LuaRegister{name = "__close", function = closeFunc},
				new LuaRegister{name = "__gc", function = gcFunc},
				new LuaRegister{name = "free", function = closeFunc},
				default(LuaRegister),
			};
			metaObj = api.AddGenType(typeof(AnimationClipData.Keyframe), metaName, mets, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Wraps BoneReference with create, name accessors and read access to keyframes.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Graphics3D_AnimationClipData_BoneReference (string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = default;
			LuaApi.LuaMeta getMeta () {return metaObj;};
			var mets = new LuaRegister[] {
				new LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister{name = "isType", function = this.CreateIsType<AnimationClipData.BoneReference>()},
				new LuaRegister{name = "create",function = l=>{
					try {
						// Uses the same create pattern as Keyframe: the new object goes into the
						// meta at index 1 and nothing is pushed.
						api.CheckMeta(lua,1,out int meta).SetObj(meta,new AnimationClipData.BoneReference());
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
						new LuaRegister{name = "set_name",function = l=>{
					try {
						// CheckString reads index 2, and the assignment replaces the name.
						api.CheckObj<AnimationClipData.BoneReference>(lua,1).name = lua.CheckString(2);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
				new LuaRegister{name = "get_name",function = l=>{
					try {
						AnimationClipData.BoneReference obj = api.CheckObj<AnimationClipData.BoneReference>(lua,1);
						// The name is pushed as a plain Lua string.
						lua.PushString(obj.name);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 1;}},
				new LuaRegister{name = "get_keyframes",function = l=>{
					try {
						AnimationClipData.BoneReference obj = api.CheckObj<AnimationClipData.BoneReference>(lua,1);
						// SetObj places obj.keyframes into the slot at index 2 instead of pushing
						// a result, which is why the wrapper returns 0. No setter is registered,
						// so scripts cannot assign the field.
						api.SetObj(lua,2,obj.keyframes);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
				new LuaRegister{name = "__close", function = closeFunc},
				new LuaRegister{name = "__gc", function = gcFunc},
				new LuaRegister{name = "free", function = closeFunc},
				default(LuaRegister),
			};
			metaObj = api.AddGenType(typeof(AnimationClipData.BoneReference), metaName, mets, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
		/// <summary>
		/// Wraps the ParamEvaluator type so scripts can call an evaluator they hold; Invoke is its
		/// only entry besides reserve, isType and the release entries.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Engine_Localization_ParamEvaluator (string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
		{
			LuaApi.LuaMeta metaObj = default;
			LuaApi.LuaMeta getMeta () {return metaObj;};
			var mets = new LuaRegister[] {
				new LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
				new LuaRegister{name = "isType", function = this.CreateIsType<Localization.ParamEvaluator>()},
				new LuaRegister{name = "Invoke",function = l=>{
					try {
						// Index 1 must hold the evaluator, index 2 the string buffer and index 3
						// the start position.
						Localization.ParamEvaluator obj = api.CheckObj<Monster.Engine.Localization.ParamEvaluator>(lua,1);
						GarbageFreeString str = api.CheckObj<Monster.Engine.GarbageFreeString>(lua,2);
						// CheckInteger returns the Lua integer as a long, and the cast narrows it
						// to the int Invoke expects; an argument of 5 arrives as 5.
						int start = (int) lua.CheckInteger(3);
						// The wrapper pushes nothing and returns 0, so a script sees no return
						// value from this call.
						obj.Invoke(str, start);
					}
					catch (System.Exception ex)
					{
						HandleError(ex);
					}
					return 0;}},
				new LuaRegister{name = "__close", function = closeFunc},
				new LuaRegister{name = "__gc", function = gcFunc},
				new LuaRegister{name = "free", function = closeFunc},
				default(LuaRegister),
			};
			// Registered like the other types and published as a global under shortName.
			metaObj = api.AddGenType(typeof(Localization.ParamEvaluator), metaName, mets, 0);
			metaObj.SetGlobal(shortName);
			return metaObj;
		}
	}
}
