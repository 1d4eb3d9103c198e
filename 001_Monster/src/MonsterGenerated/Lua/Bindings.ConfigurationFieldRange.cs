/*
 * Builds the Lua bindings for four configuration types: an integer range, two callback types and
 * the configuration file. Each Generate_ method fills a LuaRegister table of named functions,
 * passes it to api.AddGenType together with the CLR type and metaName, publishes the resulting
 * meta as a Lua global called shortName, and returns it. Every registered function follows the
 * same pattern: it reads its arguments from fixed Lua stack slots, calls the engine object, pushes
 * any result, and sends any exception to HandleError before returning its count of pushed values.
 * Constructors and object-valued getters do not push anything; they write into a slot that the
 * caller has already placed on the stack.
 */
using System;
using System.Runtime.CompilerServices;
using KeraLua;
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.Input;

namespace MonsterGenerated.Lua {
	internal partial class Bindings {

		/// <summary>
		/// Binds ConfigurationFieldRange, giving Lua a create constructor that takes three
		/// integers, plus the shared reserve, isType, close and gc entries. The genMeta,
		/// elementMeta and elementArrMeta parameters are not read in this method.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Configuration_ConfigurationFieldRange( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null ) {
 	// The meta is not known until AddGenType returns at the end of the method. It therefore starts
 	// as null and is assigned afterwards.
 	Monster.Engine.LuaApi.LuaMeta metaObj = null;
			// The lambda captures the variable, not its current value. When reserve later calls
			// metaFunc, it sees the meta assigned by AddGenType rather than the null held at this
			// point.
			Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => { return metaObj; };

			// The table ends with a default LuaRegister, which marks the end of the list in the
			// Lua registration convention. New entries must go before that empty entry or they
			// will not be registered.
			var funcs = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(metaFunc) },
				new LuaRegister{ name = "isType", function = CreateIsType<Monster.Engine.Configuration.ConfigurationFieldRange>() },
				new LuaRegister{
					name="create",
					function = ( IntPtr state ) => {
						try {
							int ofs;
							// Slot 1 holds the target meta, not an existing instance. CheckMeta
							// also returns, through ofs, the position where the new object is
							// stored, and SetObj uses that position below.
							var meta= api.CheckMeta( lua, 1, out ofs );
							// CheckInteger yields a Lua integer, which is 64 bits wide, and the
							// explicit cast narrows it to int. In the default unchecked context, a
							// value such as 4294967297 keeps only its low 32 bits and becomes 1.
							int min = (int)lua.CheckInteger( 2 );
							int max = (int)lua.CheckInteger( 3 );
							// The three values are passed to the constructor in slot order (min,
							// max, step), so a Lua call must supply them in that order after the
							// meta.
							int step= (int)lua.CheckInteger( 4 );
							
							// The new range is stored in the slot reserved by the meta instead of
							// being pushed. This is why the function returns 0 even on success.
							meta.SetObj(ofs,new Monster.Engine.Configuration.ConfigurationFieldRange(min,max,step));
						}
						catch ( Exception e ) {
							// Exceptions from argument checks or from the constructor are caught
							// here, so they do not propagate out of the C# callback into the Lua
							// runtime.
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj=api.AddGenType( typeof(Monster.Engine.Configuration.ConfigurationFieldRange), metaName, funcs );
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
		/// <summary>
		/// Binds the OnKeyBindingsChanged callback type. No create entry is registered for it, so
		/// Lua can only call Invoke on an instance it already holds; it cannot construct one
		/// through this table.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Configuration_OnKeyBindingsChanged( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null ) {
 	Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => { return metaObj; };

			var funcs = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(metaFunc) },
				new LuaRegister{ name = "isType", function = CreateIsType<Monster.Engine.Configuration.OnKeyBindingsChanged>() },
				
					new LuaRegister{
						name = "Invoke",
						function = ( IntPtr state ) => {
							try {
								// Slot 1 must hold an OnKeyBindingsChanged object. CheckObj does
								// the type check before Invoke runs, so a wrong value ends in
								// HandleError and no call is made.
								var self=api.CheckObj<Monster.Engine.Configuration.OnKeyBindingsChanged>(lua,1);
								self.Invoke();
								
							}
							catch ( Exception e ) {
								HandleError(e);
							}
							// Invoke returns nothing, so no value is pushed and the count is 0.
							return 0;
						}
					},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj=api.AddGenType( typeof(Monster.Engine.Configuration.OnKeyBindingsChanged), metaName, funcs );
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
		/// <summary>
		/// Binds the OnSettingChanged callback type the same way as OnKeyBindingsChanged. The
		/// difference is that Invoke passes two strings, a key and a value.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Configuration_OnSettingChanged( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null ) {
 	Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => { return metaObj; };

			var funcs = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(metaFunc) },
				new LuaRegister{ name = "isType", function = CreateIsType<Monster.Engine.Configuration.OnSettingChanged>() },
				
					new LuaRegister{
						name = "Invoke",
						function = ( IntPtr state ) => {
							try {
								var self=api.CheckObj<Monster.Engine.Configuration.OnSettingChanged>(lua,1);
								// The key is read from slot 2 and the value from slot 3. Both go
								// through CheckString, which follows the Lua convention of also
								// accepting numbers and converting them to their string form.
								var key= lua.CheckString( 2 );
								var value= lua.CheckString( 3 );
								// The arguments are forwarded in slot order, so a call written as
								// Invoke(self, key, value) in Lua reaches the delegate with the
								// same ordering.
								self.Invoke(key,value);
								
							}
							catch ( Exception e ) {
								HandleError(e);
							}
							return 0;
						}
					},
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};

			metaObj=api.AddGenType( typeof(Monster.Engine.Configuration.OnSettingChanged), metaName, funcs );
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
		/// <summary>
		/// Binds ConfigurationFile. Lua gets methods for reading and writing settings, loading,
		/// applying and discarding, a create constructor, one getter per control and video field,
		/// an instance flag for suppressing events, and a static version string.
		/// </summary>
		private Monster.Engine.LuaApi.LuaMeta Generate_Monster_Engine_Configuration_ConfigurationFile( string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null ) {
 	Monster.Engine.LuaApi.LuaMeta metaObj = null;
			Func<Monster.Engine.LuaApi.LuaMeta> metaFunc = () => { return metaObj; };

			var funcs = new LuaRegister[] {
				new LuaRegister{ name = "reserve", function = CreateReserve(metaFunc) },
				new LuaRegister{ name = "isType", function = CreateIsType<Monster.Engine.Configuration.ConfigurationFile>() },
				
				new LuaRegister {
					name = "GetSetting",
					function = ( IntPtr state ) => {
						try {
							// Slot 1 is the file instance and slot 2 is the setting key. The
							// string returned by GetSetting is pushed unchanged as the single
							// result.
							var self=api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua,1);
							var key= lua.CheckString( 2 );
							var r=self.GetSetting(key);
							lua.PushString( r );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						// The count of 1 tells Lua that one value was pushed, namely the setting
						// string.
						return 1;
					}
				},
				
				new LuaRegister {
					name = "SetSetting",
					function = ( IntPtr state ) => {
						try {
							var self=api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua,1);
							var key= lua.CheckString( 2 );
							var value= lua.CheckString( 3 );
							// SetSetting reports success as a bool, which reaches Lua as a
							// boolean. The key and value are checked as strings first.
							var r=self.SetSetting(key,value);
							lua.PushBoolean( r );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 1;
					}
				},
				
					new LuaRegister{
						name = "Load",
						function = ( IntPtr state ) => {
							try {
								var self=api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua,1);
								// Load is passed straight through with no arguments beyond the
								// instance and no result.
								self.Load();
								
							}
							catch ( Exception e ) {
								HandleError(e);
							}
							return 0;
						}
					},
				
					new LuaRegister{
						name = "Apply",
						function = ( IntPtr state ) => {
							try {
								var self=api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua,1);
								// Apply is forwarded like Load. What it writes, and when, is
								// decided inside ConfigurationFile, not here.
								self.Apply();
								
							}
							catch ( Exception e ) {
								HandleError(e);
							}
							return 0;
						}
					},
				
					new LuaRegister{
						name = "Discard",
						function = ( IntPtr state ) => {
							try {
								var self=api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua,1);
								// Discard is forwarded like Apply, with only the instance
								// argument.
								self.Discard();
								
							}
							catch ( Exception e ) {
								HandleError(e);
							}
							return 0;
						}
					},
				
					new LuaRegister{
						name = "OnChange",
						function = ( IntPtr state ) => {
							try {
								var self=api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua,1);
								// The second argument must be a ConfigurationField object. Plain
								// Lua values such as strings or numbers fail the CheckObj check
								// here.
								var field= api.CheckObj<ConfigurationField>(lua,2);
								self.OnChange(field);
								
							}
							catch ( Exception e ) {
								HandleError(e);
							}
							return 0;
						}
					},
				
				new LuaRegister {
					name = "create",
					function = ( IntPtr state ) => {
						try {
							int ofs;
							var meta= api.CheckMeta( lua, 1, out ofs );
							// Slot 1 is the meta that receives the object, as in the range
							// constructor. Slot 2 must hold the EngineSystem, which is passed to
							// the ConfigurationFile constructor.
							var monster= api.CheckObj<Monster.EngineSystem>( lua, 2 );
							
							// The new ConfigurationFile is stored at ofs rather than pushed. As a
							// result, create leaves the stack count at 0.
							meta.SetObj(ofs,new Monster.Engine.Configuration.ConfigurationFile(monster));
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_IsUnsaved",
					function = ( IntPtr state ) => {
						try {
								var self= api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua,1);
								// IsUnsaved is a read-only boolean property. It is pushed
								// directly, so this getter returns 1, unlike the object getters
								// that follow.
								lua.PushBoolean(self.IsUnsaved);
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 1;
					}
				},
				
				new LuaRegister {
					name = "get_videoResolution",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// The object-valued getters do not push anything. Each one writes the
							// field into the value already at slot 2 through api.SetObj and
							// returns 0, so the caller must provide that destination slot.
							api.SetObj( lua, 2, item.videoResolution );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_consoleHotkey",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// Same pattern as videoResolution: the consoleHotkey field object goes
							// into slot 2 and nothing is pushed.
							api.SetObj( lua, 2, item.consoleHotkey );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbMonsterMove",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// The controlsKbMonster getters start here. Each follows the slot-2
							// SetObj pattern above and differs only in which field it reads.
							api.SetObj( lua, 2, item.controlsKbMonsterMove );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbMonsterLook",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbMonsterLook );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbMonsterGrabTentacle",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// The keyboard set includes GrabTentacle as a single entry. The
							// gamepad set further down has separate Tentacle and Grab getters, so
							// the two lists are not mirror images.
							api.SetObj( lua, 2, item.controlsKbMonsterGrabTentacle );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbMonsterRoar",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbMonsterRoar );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbMonsterOffensive",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbMonsterOffensive );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbMonsterDefensive",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbMonsterDefensive );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbMonsterInteract",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// Like every getter in this group, this one reads from the instance in
							// slot 1, so a getter called without an instance fails in CheckObj.
							api.SetObj( lua, 2, item.controlsKbMonsterInteract );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbMonsterImpersonation",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbMonsterImpersonation );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadMonsterMove",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// The controlsGamepadMonster getters start here. They use the same
							// slot-2 pattern as the keyboard ones.
							api.SetObj( lua, 2, item.controlsGamepadMonsterMove );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadMonsterLook",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadMonsterLook );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadMonsterTentacle",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// Tentacle and the next entry, Grab, are separate fields for gamepad.
							// The keyboard side combines them in controlsKbMonsterGrabTentacle.
							api.SetObj( lua, 2, item.controlsGamepadMonsterTentacle );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadMonsterGrab",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadMonsterGrab );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadMonsterRoar",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadMonsterRoar );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadMonsterOffensive",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadMonsterOffensive );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadMonsterDefensive",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadMonsterDefensive );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadMonsterInteract",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadMonsterInteract );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadMonsterImpersonation",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadMonsterImpersonation );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanMoveLeft",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// The controlsKbHuman getters start here. Movement has one field per
							// direction: Left, Right, Up and Down.
							api.SetObj( lua, 2, item.controlsKbHumanMoveLeft );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanMoveRight",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbHumanMoveRight );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanMoveUp",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbHumanMoveUp );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanMoveDown",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbHumanMoveDown );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanLook",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbHumanLook );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanRun",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbHumanRun );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanInteract",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbHumanInteract );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanUtility",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbHumanUtility );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanOffensive",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbHumanOffensive );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanDefensive",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsKbHumanDefensive );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsKbHumanEndImpersonation",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// EndImpersonation closes the keyboard human group. Its monster-side
							// counterpart is controlsKbMonsterImpersonation.
							api.SetObj( lua, 2, item.controlsKbHumanEndImpersonation );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadHumanMoveClimb",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// The controlsGamepadHuman getters start here. Movement and climbing
							// share the single MoveClimb field, instead of the four directional
							// keyboard fields.
							api.SetObj( lua, 2, item.controlsGamepadHumanMoveClimb );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadHumanLook",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadHumanLook );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadHumanRun",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadHumanRun );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadHumanInteract",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadHumanInteract );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadHumanUtility",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadHumanUtility );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadHumanOffensive",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadHumanOffensive );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadHumanDefensive",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							api.SetObj( lua, 2, item.controlsGamepadHumanDefensive );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				new LuaRegister {
					name = "get_controlsGamepadHumanEndImpersonation",
					function = ( IntPtr state ) => {
						try {
							var item = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1);
							// This is the last object-valued getter. It is followed by the
							// supressEvents accessors, which move plain booleans instead of
							// writing into a slot.
							api.SetObj( lua, 2, item.controlsGamepadHumanEndImpersonation );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				
				
				new LuaRegister {
					name = "set_supressEvents",
					function = ( IntPtr state ) => {
						try {
							var self = api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>( lua, 1 );
							// ToBoolean applies Lua truthiness rather than a type check: nil,
							// false or a missing argument gives false, and any other value,
							// including 0, gives true.
							self.supressEvents=lua.ToBoolean( 2 );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister {
					name = "get_supressEvents",
					function = ( IntPtr state ) => {
						try {
							var self=api.CheckObj<Monster.Engine.Configuration.ConfigurationFile>(lua,1 );
							// The flag is pushed as a boolean and the function returns 1, so Lua
							// receives the value directly.
							lua.PushBoolean( self.supressEvents );
											}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 1;
					}
				},
				
				
				new LuaRegister {
					name = "set_configurationFileVersion",
					function = ( IntPtr state ) => {
						try {
							// configurationFileVersion is static. The setter therefore takes no
							// instance and reads the new string from slot 1, and the change
							// applies to every ConfigurationFile rather than to one object.
							Monster.Engine.Configuration.ConfigurationFile.configurationFileVersion=lua.CheckString( 1 );
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 0;
					}
				},
				new LuaRegister {
					name = "get_configurationFileVersion",
					function = ( IntPtr state ) => {
						try {
							// The static value is pushed without checking any instance, so this
							// getter can be called with no arguments.
							lua.PushString( Monster.Engine.Configuration.ConfigurationFile.configurationFileVersion);
							
						}
						catch ( Exception e ) {
							HandleError(e);
						}
						return 1;
					}
				},
				
				
				new LuaRegister{ name = "__close", function = closeFunc },
				new LuaRegister{ name = "__gc", function = gcFunc },
				
				new LuaRegister{ name = "free", function = closeFunc },
				new LuaRegister(),
			};

			// AddGenType ties the table to the ConfigurationFile CLR type. The same type is the
			// one CreateIsType and the CheckObj calls above test against.
			metaObj=api.AddGenType( typeof(Monster.Engine.Configuration.ConfigurationFile), metaName, funcs );
			// Publishing the meta under shortName is what makes the type reachable by name from
			// Lua scripts. The meta is also returned so the caller can keep its own reference.
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
	}
}
