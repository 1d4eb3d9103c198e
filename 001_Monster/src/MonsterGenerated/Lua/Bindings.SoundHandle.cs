/*
 * Registers three sound types with the embedded Lua runtime so that scripts can construct, inspect
 * and drive them. Each Generate_ method fills a table of name-to-callback entries and hands it to
 * api.AddGenType together with the CLR type and metatable name. It then publishes the resulting
 * metatable as a global under the short name and returns it. Every callback reads its receiver and
 * arguments from fixed Lua stack positions and calls the matching C# member. It then either pushes
 * a scalar result or writes an object into a slot the caller supplied. Exceptions thrown inside
 * callbacks are caught and handed to HandleError.
 */
using System;
using Monster.Engine;
using Monster.Sounds;
using KeraLua;
using Microsoft.Xna.Framework;

namespace MonsterGenerated.Lua
{
    using Math = System.Math;

	partial class Bindings
    {

		/// <summary>
		/// Builds the Lua metatable for SoundHandle: a constructor that wraps a Sound, read-only
		/// accessors for the handle's members and the static NULL handle, plus the lifetime hooks
		/// shared by all three types.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Sounds_SoundHandle(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			// The delegate closes over metaObj, which is still null here and is only assigned once
			// AddGenType returns. CreateReserve therefore receives this getter instead of a value,
			// so it reads the metatable when it is called rather than the null it would capture
			// now.
			Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
			// The array length must equal the entry count, including the trailing empty
			// LuaRegister that ends the list as Lua register arrays require; adding a binding
			// means raising 12 as well.
			LuaRegister[] registerArr = new LuaRegister[12]{
				new LuaRegister()
				{
					name = "reserve",
					function = CreateReserve( metaGetter )
				},
				new LuaRegister()
				{
					name = "isType",
					function = CreateIsType<SoundHandle>()
				},
				new LuaRegister()
				{
					name = "create",
					function = ( state ) =>
					{
						try
						{
							// Argument 1 supplies the target metatable and, through intPtr0, the
							// slot that receives the new object; argument 2 is the Sound to wrap.
							// The new SoundHandle reaches Lua only through meta.SetObj and not
							// through the stack, so the callback returns 0.
							LuaApi.LuaMeta meta = api.CheckMeta( lua, 1, out int intPtr0 );
							Sound value = api.CheckObj<Sound>( lua, 2 );
							meta.SetObj( intPtr0, new SoundHandle( value ) );
						}
						catch ( Exception e )
						{
							// Any failure in the argument checks or the constructor is caught here
							// and passed to HandleError; every callback in this file follows the
							// same pattern.
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_Value",
					function = ( state ) =>
					{
						try
						{
							SoundHandle value = api.CheckObj<SoundHandle>( lua, 1 );
							// Object-valued results are written with api.SetObj into the object at
							// stack index 2 instead of being pushed. This is why this getter
							// returns 0 while the scalar getters return 1.
							api.SetObj( lua, 2, value.Value );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_IsValid",
					function = ( state ) =>
					{
						try
						{
							SoundHandle value = api.CheckObj<SoundHandle>( lua, 1 );
							// Scalar results are pushed onto the stack, and the return value of 1
							// tells Lua how many results to take.
							lua.PushBoolean( value.IsValid );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "get_generation",
					function = ( state ) =>
					{
						try
						{
							SoundHandle value = api.CheckObj<SoundHandle>( lua, 1 );
							lua.PushInteger( value.generation );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "get_sound",
					function = ( state ) =>
					{
						try
						{
							SoundHandle value = api.CheckObj<SoundHandle>( lua, 1 );
							api.SetObj( lua, 2, value.sound );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_NULL",
					function = ( state ) =>
					{
						try
						{
							// NULL is static, so no receiver is checked, and the destination
							// object is argument 1 rather than 2.
							api.SetObj( lua, 1, SoundHandle.NULL );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "__close",
					function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister()
				{
					name = "free",
					function = closeFunc
				},
				new LuaRegister()};
			// Registration happens only after the array is complete; from here on, metaGetter
			// returns the new metatable.
			metaObj = api.AddGenType( typeof( SoundHandle ),
										metaName,
										registerArr );
			// Publishes the metatable as a Lua global named shortName, while metaName is the name
			// it was registered under.
			metaObj.SetGlobal( shortName );
			return metaObj;
		}

		/// <summary>
		/// Builds the Lua metatable for Sound, which exposes playback control, 2D and 3D
		/// positioning, parameter access, pooling hooks and field accessors. The method is unsafe
		/// because vector arguments are read through raw pointers returned by api.CheckVal.
		/// </summary>
		unsafe LuaApi.LuaMeta Generate_Monster_Sounds_Sound(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
			// The table has 45 named bindings plus the empty terminator, giving 46.
			LuaRegister[] registerArr = new LuaRegister[46]{
				new LuaRegister()
				{
					name = "reserve",
					function = CreateReserve( metaGetter )
				},
				new LuaRegister()
				{
					name = "isType",
					function = CreateIsType<Sound>()
				},
				new LuaRegister()
				{
					name = "SetPosition",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// CheckVal yields a pointer to the Vector2 held for argument 2.
							// Dereferencing it copies the struct, so pos is independent of the
							// Lua-side value afterwards. The cast itself checks nothing, so the
							// type of the argument rests on CheckVal.
							Vector2 pos = *(Vector2*)api.CheckVal( lua, 2 );
							value.SetPosition( pos );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "SetPosition3D",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// Same pointer read as SetPosition, typed here as Vector3 for the 3D
							// variant.
							Vector3 pos = *(Vector3*)api.CheckVal( lua, 2 );
							value.SetPosition3D( pos );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "SetVelocity",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							Vector2 velocity = *(Vector2*)api.CheckVal( lua, 2 );
							value.SetVelocity( velocity );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "SetParameter",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// Lua integers are 64-bit, and in an unchecked context the cast to int
							// keeps only the low 32 bits; for example, 4294967297 would become
							// index 1.
							int index = (int)lua.CheckInteger(2);
							// CheckNumber returns a double, which is narrowed to float here, so
							// values beyond float precision are rounded.
							float v = (float)lua.CheckNumber(3);
							value.SetParameter( index, v );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "SetParameter_0",
					function = ( state ) =>
					{
						// Lua has no overloading, so the C# SetParameter overload that takes a
						// SoundPath instead of an index gets the _0 suffix. GetParameter and
						// GetParameter_0 use the same scheme with the roles reversed: path first,
						// index second.
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							SoundPath path = api.CheckObj<SoundPath>( lua, 2 );
							float v = (float)lua.CheckNumber(3);
							value.SetParameter( path, v );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "GetParameterIndex",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							SoundPath path = api.CheckObj<SoundPath>( lua, 2 );
							int ret0 = value.GetParameterIndex( path );
							lua.PushInteger( ret0 );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "GetParameter",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							SoundPath path = api.CheckObj<SoundPath>( lua, 2 );
							float ret0 = value.GetParameter( path );
							lua.PushNumber( ret0 );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "GetParameter_0",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							int index = (int)lua.CheckInteger(2);
							float ret0 = value.GetParameter( index );
							lua.PushNumber( ret0 );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "SetTimelinePosition",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// The timeline position is an int and goes through the same 32-bit
							// cast as the parameter index.
							int pos = (int)lua.CheckInteger(2);
							value.SetTimelinePosition( pos );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "GetTimelinePosition",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							int ret0 = value.GetTimelinePosition(  );
							lua.PushInteger( ret0 );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "Start",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							value.Start(  );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "Stop",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							value.Stop(  );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "StopNow",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							value.StopNow(  );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "SetPaused",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// ToBoolean follows Lua truthiness, where only nil and false give
							// false. A script passing 0 therefore gets true, and omitting the
							// argument gives false.
							bool paused = lua.ToBoolean( 2 );
							value.SetPaused( paused );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "SetMinMaxDistance",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// Both bounds are passed through as given; no ordering between min and
							// max is checked here.
							float min = (float)lua.CheckNumber(2);
							float max = (float)lua.CheckNumber(3);
							value.SetMinMaxDistance( min, max );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "DebugLog",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// CheckString follows Lua's argument rules, so a number in argument 2
							// is accepted and converted to its string form.
							string str = lua.CheckString(2);
							value.DebugLog( str );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "StopAndRelease",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							value.StopAndRelease(  );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "Release",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							value.Release(  );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "IsPlaying",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							bool ret0 = value.IsPlaying(  );
							lua.PushBoolean( ret0 );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "OnReturnToPool",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							value.OnReturnToPool(  );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "UpdateOcclusionParameter",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							value.UpdateOcclusionParameter(  );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "OnRevive",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							value.OnRevive(  );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "Equals",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							Sound obj = api.CheckObj<Sound>( lua, 2 );
							bool ret0 = value.Equals( obj );
							lua.PushBoolean( ret0 );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "create",
					function = ( state ) =>
					{
						try
						{
							// Argument 1 gives the metatable and the target slot, and argument 2
							// the SoundSystem handed to the Sound constructor; the result is
							// stored through meta.SetObj as in SoundHandle.create.
							LuaApi.LuaMeta meta = api.CheckMeta( lua, 1, out int intPtr0 );
							SoundSystem parentSoundSystem = api.CheckObj<SoundSystem>( lua, 2 );
							meta.SetObj( intPtr0, new Sound( parentSoundSystem ) );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_IsReleased",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							lua.PushBoolean( value.IsReleased );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "get_IsValid",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							lua.PushBoolean( value.IsValid );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "set_Volume",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							float v = (float)lua.CheckNumber(2);
							value.Volume = v;
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_Volume",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							lua.PushNumber( value.Volume );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "set_parentSoundSystem",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							SoundSystem v = api.CheckObj<SoundSystem>( lua, 2 );
							// Replaces the owner that was given to create; argument 2 must pass
							// the same SoundSystem object check as in create.
							value.parentSoundSystem = v;
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_parentSoundSystem",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							api.SetObj( lua, 2, value.parentSoundSystem );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "set_canAutoRelease",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// Field setters use the same truthiness as SetPaused: any value other
							// than nil or false stores true.
							bool v = lua.ToBoolean( 2 );
							value.canAutoRelease = v;
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_canAutoRelease",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							lua.PushBoolean( value.canAutoRelease );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "set_isOccluded",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							bool v = lua.ToBoolean( 2 );
							value.isOccluded = v;
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_isOccluded",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							lua.PushBoolean( value.isOccluded );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "set_isInstanceDead",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							bool v = lua.ToBoolean( 2 );
							value.isInstanceDead = v;
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_isInstanceDead",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							lua.PushBoolean( value.isInstanceDead );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "set_generation",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// In an unchecked context the uint cast wraps, so a script passing -1
							// stores 4294967295.
							uint v = (uint)lua.CheckInteger(2);
							value.generation = v;
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_generation",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// The value is pushed as a 64-bit Lua integer, so values 0 to
							// 4294967295 written by set_generation come back unchanged.
							lua.PushInteger( value.generation );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "set_description",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// Takes a SoundDescription object from argument 2, the same object
							// type that get_description writes back.
							SoundDescription v = api.CheckObj<SoundDescription>( lua, 2 );
							value.description = v;
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "get_description",
					function = ( state ) =>
					{
						try
						{
							Sound value = api.CheckObj<Sound>( lua, 1 );
							// Like the other object-valued getters, description is written through
							// SetObj into argument 2, so the callback returns 0.
							api.SetObj( lua, 2, value.description );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 0;
					}
				},
				new LuaRegister()
				{
					name = "__close",
					function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister()
				{
					name = "free",
					function = closeFunc
				},
				new LuaRegister()};
			metaObj = api.AddGenType( typeof( Sound ),
										metaName,
										registerArr );
			metaObj.SetGlobal( shortName );
			return metaObj;
		}

		/// <summary>
		/// Builds the Lua metatable for SoundDescription, which scripts can only query for its
		/// length and path; no constructor or setter is bound.
		/// </summary>
		LuaApi.LuaMeta Generate_Monster_Sounds_SoundDescription(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
			LuaApi.LuaMeta metaObj = null;
			Func<LuaApi.LuaMeta> metaGetter = () => { return metaObj; };
			// free is mapped to closeFunc, the handler Lua runs for a to-be-closed variable at
			// scope exit, so scripts can trigger it explicitly; __gc uses gcFunc.
			LuaRegister[] registerArr = new LuaRegister[8]{
				new LuaRegister()
				{
					name = "reserve",
					function = CreateReserve( metaGetter )
				},
				new LuaRegister()
				{
					name = "isType",
					function = CreateIsType<SoundDescription>()
				},
				new LuaRegister()
				{
					name = "GetLength",
					function = ( state ) =>
					{
						try
						{
							SoundDescription value = api.CheckObj<SoundDescription>( lua, 1 );
							float ret0 = value.GetLength(  );
							lua.PushNumber( ret0 );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "get_path",
					function = ( state ) =>
					{
						try
						{
							SoundDescription value = api.CheckObj<SoundDescription>( lua, 1 );
							// path is pushed as a Lua string, just as GetLength pushes its float
							// as a Lua number.
							lua.PushString( value.path );
						}
						catch ( Exception e )
						{
							HandleError( e );
						}
						return 1;
					}
				},
				new LuaRegister()
				{
					name = "__close",
					function = closeFunc
				},
				new LuaRegister()
				{
					name = "__gc",
					function = gcFunc
				},
				new LuaRegister()
				{
					name = "free",
					function = closeFunc
				},
				new LuaRegister()};
			// Uses the same registration order as the other two types: AddGenType first, then the
			// global, and finally the metatable is returned to the caller.
			metaObj = api.AddGenType( typeof( SoundDescription ),
										metaName,
										registerArr );
			metaObj.SetGlobal( shortName );
			return metaObj;
		}
	}
}
