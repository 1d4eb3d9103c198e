/*
 * Exposes three engine types to Lua: the sound system, scene ambient sounds and the
 * level-generator configuration. Each Generate_ method builds a table of named callbacks,
 * registers it with api.AddGenType under metaName and publishes it as a global under shortName.
 * Every callback reads its arguments from the Lua stack in order with a running argAt counter,
 * with the target object first for instance members. It then calls the C# member and either pushes
 * a number or writes an object or struct back through a stack slot. Exceptions are routed to
 * HandleError.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using System;
using System.Collections.Generic;
using FMOD;
using Monster.Graphics;
using Monster.Sounds;
using Monster.Scene;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// Builds the SoundSystem metatable with its methods, property accessors, static helpers
        /// and constants, then registers it and makes it global.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Sounds_SoundSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Starts as null but is captured by the reserve lambda below; that lambda reads the
            // variable when it runs, so it sees the value assigned from AddGenType later in this
            // method, not this null.
            LuaApi.LuaMeta metaObj = null;
            // The array ends with a default LuaRegister after the lifecycle entries, an empty
            // entry that marks the end of the list for the native registration.
            LuaRegister[] regs = {
new LuaRegister() { name = "reserve", function=CreateReserve(() => metaObj) },
new LuaRegister() { name = "isType", function=CreateIsType<Monster.Sounds.SoundSystem>() },
	new LuaRegister() { name = "GetSampleLoadingProgress", function = new LuaFunction(state =>
				{
					// argAt is the 1-based Lua stack index of the argument being read, and each
					// ++argAt moves to the next one. For instance members, position 1 is always
					// the target object.
					int argAt = 0;
					try
					{
						// Checks that stack position 1 holds a SoundSystem and fetches it as t;
						// the method call only happens if this check passes.
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = t.GetSampleLoadingProgress();
						// The float progress is widened to a double, the only number type that
						// PushNumber takes, and lands on top of the stack for the Lua caller.
						lua.PushNumber(arg0);

					}
					catch (Exception e)
					{
						// Any failure in the argument checks or the call ends here, so the C#
						// exception is not carried into the Lua native call.
						HandleError(e);
					}

					// Reports one pushed result. The callbacks that write through SetObj or a
					// struct buffer instead return 0.
					return 1;
				}) },
	new LuaRegister() { name = "SetUnderwater", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// ToBoolean uses Lua truthiness and does not raise an error, so a missing
						// or nil second argument turns underwater off, and any value that is not
						// nil or false turns it on.
						var arg0 = lua.ToBoolean(++argAt);
						 t.SetUnderwater(arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "InitializeSoundBuses", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// The bus names have to arrive as an object the binding layer knows as a
						// string[]; CheckObj does the conversion, not a plain Lua table read.
						var arg0 = api.CheckObj<string[]>(lua,++argAt);
						 t.InitializeSoundBuses(arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "InitializeGameSoundBuses", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = api.CheckObj<string[]>(lua,++argAt);
						 t.InitializeGameSoundBuses(arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "InitializeMusicBuses", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = api.CheckObj<string[]>(lua,++argAt);
						 t.InitializeMusicBuses(arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "FindSoundDescription", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// CheckString makes the sound name required: a missing or non-string
						// argument fails here, and the lookup never runs.
						var arg0 = lua.CheckString(++argAt);
						var arg1 = t.FindSoundDescription(arg0);
						// The description is not pushed: it goes through SetObj to position 3, the
						// slot after self (1) and the name (2). That is why this callback returns
						// 0 and not 1.
						api.SetObj(lua,++argAt,arg1);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "TryFindingSoundDescription", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = lua.CheckString(++argAt);
						// Same stack layout as FindSoundDescription (self 1, name 2, result
						// written to 3); only the SoundSystem method called differs.
						var arg1 = t.TryFindingSoundDescription(arg0);
						api.SetObj(lua,++argAt,arg1);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "PlayOneShot", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// CheckVal returns a pointer to the struct data for the argument at
						// position 2, and here it is read as a Vector2.
						var arg0 = ((Vector2 *)api.CheckVal(lua,++argAt));
						var arg1 = (float)lua.CheckNumber(++argAt);
						var arg2 = api.CheckObj<Monster.Sounds.SoundDescription>(lua,++argAt);
						 // Dereferencing *arg0 copies the Vector2 by value into the call, so the
						 // callee does not get the caller's storage.
						 t.PlayOneShot(*arg0,(float)arg1,arg2);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "PlayOneShot_0", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// Layout for this overload: self 1, first Vector2 2, second Vector2 3,
						// number 4, SoundDescription 5.
						var arg0 = ((Vector2 *)api.CheckVal(lua,++argAt));
						var arg1 = ((Vector2 *)api.CheckVal(lua,++argAt));
						var arg2 = (float)lua.CheckNumber(++argAt);
						var arg3 = api.CheckObj<Monster.Sounds.SoundDescription>(lua,++argAt);
						 t.PlayOneShot(*arg0,*arg1,(float)arg2,arg3);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "TestMuffleInMeters", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = ((Vector2 *)api.CheckVal(lua,++argAt));
						// The float result of the muffle test at the given position is pushed as a
						// number, like TestMuffleInPixels below.
						var arg1 = t.TestMuffleInMeters(*arg0);
						lua.PushNumber(arg1);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "TestMuffleInPixels", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = ((Vector2 *)api.CheckVal(lua,++argAt));
						var arg1 = t.TestMuffleInPixels(*arg0);
						lua.PushNumber(arg1);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "ReleaseAllSounds", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						 t.ReleaseAllSounds();
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "CreateSound", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = api.CheckObj<Monster.Sounds.SoundDescription>(lua,++argAt);
						// The Lua integer is cast straight to SOUND_OCCLUSION_MODE, so the caller
						// passes the enum's numeric value; no check against the defined members is
						// done here.
						var arg1 = (Monster.Sounds.SOUND_OCCLUSION_MODE)lua.CheckInteger(++argAt);
						var arg2 = t.CreateSound(arg0,arg1);
						// The created sound is written to position 4, after self (1), description
						// (2) and mode (3).
						api.SetObj(lua,++argAt,arg2);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "LoadBank", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = lua.CheckString(++argAt);
						// As in SetUnderwater, the flag is read with ToBoolean, so leaving it out
						// passes false to LoadBank.
						var arg1 = lua.ToBoolean(++argAt);
						 t.LoadBank(arg0,arg1);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "InitializeUnderwaterEffect", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						 t.InitializeUnderwaterEffect();
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "Update", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						 t.Update();
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "UpdateLowLevel", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						 t.UpdateLowLevel();
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "DrawDebug", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// Debug drawing needs a BatchManager object at position 2, checked the
						// same way as the SoundSystem at position 1.
						var arg0 = api.CheckObj<Monster.Graphics.BatchManager>(lua,++argAt);
						 t.DrawDebug(arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "AssertThrow", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						// AssertThrow is static, so there is no self argument: position 1 is the
						// numeric FMOD.RESULT code, cast straight to the enum.
						var arg0 = (FMOD.RESULT)lua.CheckInteger(++argAt);
						Monster.Sounds.SoundSystem.AssertThrow(arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "Assert", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var arg0 = (FMOD.RESULT)lua.CheckInteger(++argAt);
						// Same stack layout as AssertThrow: one integer result code at position 1,
						// passed to the static Assert.
						Monster.Sounds.SoundSystem.Assert(arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "create", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						int selfId;
						// Position 1 is the metatable the constructor is called on. CheckMeta also
						// gives the slot id (selfId) where the new instance is stored.
						LuaApi.LuaMeta meta = api.CheckMeta(lua,++argAt, out selfId);
						// The constructor argument, an EngineSystem, comes at position 2 because
						// position 1 is taken by the metatable.
						var arg0 = api.CheckObj<Monster.EngineSystem>(lua,++argAt);
						// Builds the SoundSystem and binds it to selfId in the metatable. Nothing
						// is pushed, so the callback returns 0.
						meta.SetObj(selfId, new Monster.Sounds.SoundSystem(arg0));
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "set_ListenerPosition", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// Setter layout: self 1, then a struct buffer at position 2 whose Vector2
						// contents are copied into ListenerPosition.
						var tmp = api.CheckVal(lua,++argAt);
						var arg0 = ((Vector2 *)tmp);
						t.ListenerPosition = *arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_ListenerPosition", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// The getter takes a buffer from the caller at position 2 and writes the
						// listener position into it through the pointer; nothing is pushed, so it
						// returns 0.
						var tmp = api.CheckVal(lua,++argAt);
						var arg0 = ((Vector2 *)tmp);
						*arg0 = t.ListenerPosition;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "set_MusicVolume", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// The Lua double is narrowed to float here. The extra (float) cast on the
						// next line changes nothing.
						var arg0 = (float)lua.CheckNumber(++argAt);
						t.MusicVolume = (float)arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_MusicVolume", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// The float volume is widened to double for Lua. Lua may see values like
						// 0.1 as 0.100000001490116, because the float could not store them
						// exactly.
						lua.PushNumber(t.MusicVolume);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "set_SoundVolume", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = (float)lua.CheckNumber(++argAt);
						t.SoundVolume = (float)arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_SoundVolume", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						lua.PushNumber(t.SoundVolume);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "set_GameSoundVolume", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = (float)lua.CheckNumber(++argAt);
						t.GameSoundVolume = (float)arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_GameSoundVolume", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						lua.PushNumber(t.GameSoundVolume);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "get_ActiveSounds", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// ActiveSounds is pushed as a Lua integer, not a float number, so Lua gets
						// an integer value.
						lua.PushInteger(t.ActiveSounds);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "get_AllocatedSounds", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						lua.PushInteger(t.AllocatedSounds);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "set_muffleTest", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// The value must be an object of the nested SoundSystem.MuffleTest type,
						// and it is stored into the muffleTest member by assignment.
						var arg0 = api.CheckObj<Monster.Sounds.SoundSystem.MuffleTest>(lua,++argAt);
						 t.muffleTest = arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_muffleTest", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// Object-typed getter: the muffleTest value is written to position 2, the
						// slot after self, and not pushed.
						api.SetObj(lua,++argAt,t.muffleTest);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "set_mufflingPosition", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// Same buffer pattern as set_ListenerPosition: the Vector2 at position 2
						// is copied into mufflingPosition.
						var tmp = api.CheckVal(lua,++argAt);
						var arg0 = ((Vector2 *)tmp);
						t.mufflingPosition = *arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_mufflingPosition", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						// Same buffer pattern as get_ListenerPosition: the Vector2 at position 2
						// is overwritten with mufflingPosition.
						var tmp = api.CheckVal(lua,++argAt);
						var arg0 = ((Vector2 *)tmp);
						*arg0 = t.mufflingPosition;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_occlusionParameter", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						// occlusionParameter is static, so no self is read, and the value goes to
						// position 1, the first argument slot.
						api.SetObj(lua,++argAt,Monster.Sounds.SoundSystem.occlusionParameter);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_pixelsToMeters", function = new LuaFunction(state =>
				{
					// The static constant getters read no arguments, so they have no argAt. Each
					// pushes one double and returns 1.
					try
					{
						// pixelsToMeters is widened to double before the push; metersToPixels,
						// listenerZPosition and physicsVelocityToSoundSystemVelocity below are
						// pushed the same way.
						lua.PushNumber((double)Monster.Sounds.SoundSystem.pixelsToMeters);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "get_metersToPixels", function = new LuaFunction(state =>
				{
					try
					{
						lua.PushNumber((double)Monster.Sounds.SoundSystem.metersToPixels);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "get_listenerZPosition", function = new LuaFunction(state =>
				{
					try
					{
						lua.PushNumber((double)Monster.Sounds.SoundSystem.listenerZPosition);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "get_physicsVelocityToSoundSystemVelocity", function = new LuaFunction(state =>
				{
					try
					{
						lua.PushNumber((double)Monster.Sounds.SoundSystem.physicsVelocityToSoundSystemVelocity);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },

                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // Registers the callbacks, including __close, __gc and free (the last sharing
            // closeFunc with __close), under metaName for the SoundSystem type. The returned meta
            // is stored in metaObj for reserve to use.
            metaObj = api.AddGenType(typeof(Monster.Sounds.SoundSystem), metaName, regs);

            // Makes the metatable reachable from Lua as a global named shortName. This is how
            // scripts reach create and the static members.
            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the AmbientSound metatable: setup, load-time setup, a static PlayAll and chamber
        /// deactivation, plus a constructor that takes no arguments.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Scene_AmbientSound(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] regs = {
new LuaRegister() { name = "reserve", function=CreateReserve(() => metaObj) },
new LuaRegister() { name = "isType", function=CreateIsType<Monster.Scene.AmbientSound>() },
	new LuaRegister() { name = "Initialize", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						// Position 1 is the AmbientSound to set up; the GameSystem, name,
						// position, four numbers and an integer follow in positions 2 to 9.
						var t = api.CheckObj<Monster.Scene.AmbientSound>(lua,++argAt);
						var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua,++argAt);
						var arg1 = lua.CheckString(++argAt);
						// The position is read as a Vector3 from the struct buffer at position 4,
						// unlike the Vector2 arguments of the sound system.
						var arg2 = ((Vector3 *)api.CheckVal(lua,++argAt));
						var arg3 = (float)lua.CheckNumber(++argAt);
						var arg4 = (float)lua.CheckNumber(++argAt);
						var arg5 = (float)lua.CheckNumber(++argAt);
						var arg6 = (float)lua.CheckNumber(++argAt);
						// CheckInteger yields a 64-bit Lua integer, and the cast narrows it to the
						// int that Initialize takes.
						var arg7 = (int)lua.CheckInteger(++argAt);
						var arg8 = t.Initialize(arg0,arg1,*arg2,(float)arg3,(float)arg4,(float)arg5,(float)arg6,arg7);
						// The result of Initialize is written to position 10, the slot after the
						// nine inputs, so nothing is pushed and the callback returns 0.
						api.SetObj(lua,++argAt,arg8);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "InitializeForLoad", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.AmbientSound>(lua,++argAt);
						var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua,++argAt);
						 // Takes only the GameSystem at position 2; this is the setup path used
						 // when loading, separate from the full Initialize above.
						 t.InitializeForLoad(arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "PlayAll", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						// PlayAll is static, but position 1 is a SoundSystem, not an AmbientSound;
						// the list of ambient sounds to play comes at position 2.
						var t = api.CheckObj<Monster.Sounds.SoundSystem>(lua,++argAt);
						var arg0 = api.CheckObj<System.Collections.Generic.List<Monster.Scene.AmbientSound>>(lua,++argAt);
						Monster.Scene.AmbientSound.PlayAll(t,arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "OnChamberDeactivate", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.AmbientSound>(lua,++argAt);
						 // Takes only the AmbientSound at position 1 and has no other arguments.
						 t.OnChamberDeactivate();
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "create", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						int selfId;
						{ var meta=api.CheckMeta(lua,++argAt, out selfId);meta.SetObj(selfId, new Monster.Scene.AmbientSound()); }
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },

                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // Registers the AmbientSound table in the same way as SoundSystem, with the same
            // close, gc and free entries, and publishes it under shortName below.
            metaObj = api.AddGenType(typeof(Monster.Scene.AmbientSound), metaName, regs);

            metaObj.SetGlobal(shortName);

            return metaObj;
        }

        /// <summary>
        /// Builds the LevelGeneratorConfig metatable: one load-time setup call, a parameterless
        /// constructor, and get/set pairs for two AABB fields and four float fields.
        /// </summary>
        unsafe LuaApi.LuaMeta Generate_Monster_Scene_LevelGeneratorConfig(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            LuaRegister[] regs = {
new LuaRegister() { name = "reserve", function=CreateReserve(() => metaObj) },
new LuaRegister() { name = "isType", function=CreateIsType<Monster.Scene.LevelGeneratorConfig>() },
	new LuaRegister() { name = "InitializeForLoad", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						var arg0 = api.CheckObj<Monster.Engine.GameSystem>(lua,++argAt);
						 t.InitializeForLoad(arg0);
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "create", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						int selfId;
						{ var meta=api.CheckMeta(lua,++argAt, out selfId);meta.SetObj(selfId, new Monster.Scene.LevelGeneratorConfig()); }
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "set_originalAABB", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						var tmp = api.CheckVal(lua,++argAt);
						// AABB is read through a pointer, which C# allows only for unmanaged
						// structs, so the assignment on the next line copies the whole box by
						// value.
						var arg0 = ((Monster.Engine.AABB *)tmp);
						t.originalAABB = *arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_originalAABB", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						var tmp = api.CheckVal(lua,++argAt);
						// The getter copies originalAABB into the caller's buffer at position 2.
						// Later changes made by Lua to that buffer do not reach the config until
						// set_originalAABB is called.
						var arg0 = ((Monster.Engine.AABB *)tmp);
						*arg0 = t.originalAABB;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "set_aabb", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						var tmp = api.CheckVal(lua,++argAt);
						// The same pattern applies to aabb as to originalAABB; the two fields are
						// stored apart, so setting one does not change the other.
						var arg0 = ((Monster.Engine.AABB *)tmp);
						t.aabb = *arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_aabb", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						var tmp = api.CheckVal(lua,++argAt);
						var arg0 = ((Monster.Engine.AABB *)tmp);
						*arg0 = t.aabb;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "set_genHue", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						// The three gen colour values and fadeDistance follow one pattern: the
						// setter narrows the Lua number to float, and the getter widens it back
						// and returns 1.
						var arg0 = (float)lua.CheckNumber(++argAt);
						t.genHue = (float)arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_genHue", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						lua.PushNumber(t.genHue);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "set_genChroma", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						var arg0 = (float)lua.CheckNumber(++argAt);
						t.genChroma = (float)arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_genChroma", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						lua.PushNumber(t.genChroma);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "set_genLuminance", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						var arg0 = (float)lua.CheckNumber(++argAt);
						t.genLuminance = (float)arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_genLuminance", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						lua.PushNumber(t.genLuminance);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
	new LuaRegister() { name = "set_fadeDistance", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						var arg0 = (float)lua.CheckNumber(++argAt);
						t.fadeDistance = (float)arg0;
					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 0;
				}) },
	new LuaRegister() { name = "get_fadeDistance", function = new LuaFunction(state =>
				{
					int argAt = 0;
					try
					{
						var t = api.CheckObj<Monster.Scene.LevelGeneratorConfig>(lua,++argAt);
						lua.PushNumber(t.fadeDistance);

					}
					catch (Exception e)
					{
						HandleError(e);
					}

					return 1;
				}) },
				new LuaRegister() { name = "__close", function = closeFunc },
				new LuaRegister() { name = "__gc", function = gcFunc },

                new LuaRegister() { name = "free", function = closeFunc },
                new LuaRegister(),
            };

            // Registers LevelGeneratorConfig under metaName with the same lifecycle entries as the
            // other two types.
            metaObj = api.AddGenType(typeof(Monster.Scene.LevelGeneratorConfig), metaName, regs);

            metaObj.SetGlobal(shortName);

            // The returned meta is also what reserve in this table reads, through the captured
            // metaObj variable.
            return metaObj;
        }
    }
}
