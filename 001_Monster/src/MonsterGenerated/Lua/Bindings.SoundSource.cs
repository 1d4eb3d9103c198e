/*
 * Exposes the sound engine's SoundSource class, the SoundException type and the
 * SOUND_OCCLUSION_MODE enum to Lua by building one function table per type. Each generator method
 * fills an array of name/function pairs whose callbacks read their arguments from the Lua stack by
 * position, call the matching .NET member and push any result. The array is then registered with
 * api.AddGenType, and the returned metatable is published as a global under the short name. C#
 * overloads get distinct Lua names through suffixes such as _0 and _1, because each table key
 * holds only one function. Every callback catches exceptions and passes them to HandleError.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Sounds;


namespace MonsterGenerated.Lua
{
  internal partial class Bindings
  {


    /// <summary>
    /// Marked unsafe because the Vector2 arguments of PlaySound_0, PlaySoundDelayed, PlaySoundAI_0,
    /// Update and Update_0 are read through raw pointers from api.CheckVal.
    /// </summary>
    private unsafe LuaApi.LuaMeta Generate_Monster_Sounds_SoundSource
    (
      string metaName,
      string shortName,
      LuaApi.LuaMeta genMeta = null,
      LuaApi.LuaMeta elementMeta = null,
      LuaApi.LuaMeta elementArrMeta = null
    )
    {
      // metaObj stays null until AddGenType returns below. MetaResolver reads the variable at call
      // time rather than at creation time, so CreateReserve can reach a metatable that does not
      // yet exist while this array is being built.
      LuaApi.LuaMeta metaObj = null;
      LuaApi.LuaMeta MetaResolver() => metaObj;
      var fields = new KeraLua.LuaRegister[]
      {
        new KeraLua.LuaRegister {name = "reserve", function = CreateReserve(MetaResolver)},
        new KeraLua.LuaRegister {name = "isType", function = CreateIsType<SoundSource>()},
        new KeraLua.LuaRegister
        {
          name = "GetParameterIndex",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              // In every instance binding, stack slot 1 is the receiver, checked as a SoundSource.
              // The remaining arguments start at slot 2.
              var self = api.CheckObj<SoundSource>(lua, 1);
              var path = api.CheckObj<SoundPath>(lua, 2);
              // The integer pushed here is the kind of index that SetParameter_0 and
              // GetParameter_0 accept in slot 2.
              var ret = self.GetParameterIndex(path);
              lua.PushInteger(ret);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            // The return value tells Lua how many results the callback left on the stack: 1 for
            // getters, 0 for actions.
            return 1;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "SetParameter",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var path = api.CheckObj<SoundPath>(lua, 2);
              // Lua numbers arrive as doubles, and the cast narrows them to float, so a script
              // value of 0.1 reaches SetParameter as about 0.100000001.
              var value = (float) lua.CheckNumber(3);
              self.SetParameter(path, (float) value);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "SetParameter_0",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              // CheckInteger yields a 64-bit integer. In an unchecked context the int cast keeps
              // only the low 32 bits, so 4294967301 (2^32 + 5) becomes 5.
              var parameterIndex = (int) lua.CheckInteger(2);
              var value = (float) lua.CheckNumber(3);
              // This is the index-based overload of SetParameter, which skips the path lookup that
              // the plain SetParameter entry performs.
              self.SetParameter(parameterIndex, (float) value);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "GetParameter",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var path = api.CheckObj<SoundPath>(lua, 2);
              var ret = self.GetParameter(path);
              lua.PushNumber(ret);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 1;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "GetParameter_0",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var parameterIndex = (int) lua.CheckInteger(2);
              // This is the index-based counterpart of GetParameter. The float result is pushed as
              // a Lua number.
              var ret = self.GetParameter(parameterIndex);
              lua.PushNumber(ret);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 1;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "PlaySound",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var description = api.CheckObj<SoundDescription>(lua, 2);
              // This is the one-argument PlaySound overload, which takes no position or velocity.
              self.PlaySound(description);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "PlaySound_0",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var description = api.CheckObj<SoundDescription>(lua, 2);
              // api.CheckVal returns a pointer for stack slot 3, and dereferencing it copies the
              // two floats into a local Vector2. Later changes to the Lua-side value therefore do
              // not affect this call.
              var position = *(Vector2*)api.CheckVal(lua, 3);
              var velocity = *(Vector2*)api.CheckVal(lua, 4);
              self.PlaySound(description, position, velocity);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "PlaySoundDelayed",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var description = api.CheckObj<SoundDescription>(lua, 2);
              var position = *(Vector2*)api.CheckVal(lua, 3);
              var velocity = *(Vector2*)api.CheckVal(lua, 4);
              // PlaySoundDelayed uses the same stack layout as PlaySound_0: description, then
              // position, then velocity.
              self.PlaySoundDelayed(description, position, velocity);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "StartSound",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              self.StartSound();
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "StartSound_0",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var frequencyMultiplier = (float) lua.CheckNumber(2);
              // Slot 2 holds the frequency multiplier, narrowed from double to float like the
              // other numeric arguments.
              self.StartSound((float) frequencyMultiplier);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "GetPtr",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              // The result of GetPtr is handed to Lua as an integer.
              var ret = self.GetPtr();
              lua.PushInteger(ret);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 1;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "PlaySoundAI",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var description = api.CheckObj<SoundDescription>(lua, 2);
              var soundTS = (float) lua.CheckNumber(3);
              // The integer from slot 4 is cast to AISoundType with no range check here. Any
              // integer, whether or not it matches a named member, reaches PlaySoundAI.
              var AiSoundType = (AISoundType) lua.CheckInteger(4);
              self.PlaySoundAI(description, (float) soundTS, (AISoundType) AiSoundType);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "PlaySoundAI_0",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var description = api.CheckObj<SoundDescription>(lua, 2);
              var position = *(Vector2*)api.CheckVal(lua, 3);
              var velocity = *(Vector2*)api.CheckVal(lua, 4);
              // soundTS and the AI sound type move to slots 5 and 6 because position and velocity
              // occupy slots 3 and 4 in this overload.
              var soundTS = (float) lua.CheckNumber(5);
              var AiSoundType = (AISoundType) lua.CheckInteger(6);
              self.PlaySoundAI
              (
                description,
                position,
                velocity,
                (float) soundTS,
                (AISoundType) AiSoundType
              );
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "IsPlaying",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var ret = self.IsPlaying();
              // The C# bool becomes a Lua boolean, so scripts can test it directly in an if
              // statement.
              lua.PushBoolean(ret);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 1;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "IsPlaying_0",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var description = api.CheckObj<SoundDescription>(lua, 2);
              // This overload checks only the given description, whereas IsPlaying with no
              // argument reports on the source as a whole.
              var ret = self.IsPlaying(description);
              lua.PushBoolean(ret);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 1;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "Stop",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              // Stop, StopNow and ReleaseNow each take only the receiver and push nothing, so
              // their Lua calls return no values.
              self.Stop();
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "StopNow",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              self.StopNow();
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "ReleaseNow",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              self.ReleaseNow();
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "Update",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var position = *(Vector2*)api.CheckVal(lua, 2);
              // The Update overloads are numbered in the order they are listed: Update takes a
              // position, Update_0 takes a position and a velocity, and Update_1 takes neither.
              self.Update(position);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "Update_0",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              var position = *(Vector2*)api.CheckVal(lua, 2);
              var velocity = *(Vector2*)api.CheckVal(lua, 3);
              self.Update(position, velocity);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "Update_1",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var self = api.CheckObj<SoundSource>(lua, 1);
              // Update_1 reads only slot 1, so any extra arguments a script passes are ignored.
              self.Update();
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "create",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              // For create, slot 1 holds a metatable rather than an instance. CheckMeta also
              // reports, through newMetaIdx, where SetObj should store the new object.
              var newMeta = api.CheckMeta(lua, 1, out var newMetaIdx);
              var soundSys = api.CheckObj<SoundSystem>(lua, 2);
              var aiSoundSys = api.CheckObj<AISoundSystem>(lua, 3);
              // The new SoundSource is stored through SetObj instead of being pushed, which is why
              // this callback returns 0.
              newMeta.SetObj(newMetaIdx, new SoundSource(soundSys, aiSoundSys));
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister {name = "__close", function = closeFunc},
        new KeraLua.LuaRegister {name = "__gc", function = gcFunc},
        new KeraLua.LuaRegister {name = "free", function = closeFunc},
        new KeraLua.LuaRegister(),
      };

      // Before this call, the array ends with __close and free sharing closeFunc, __gc using
      // gcFunc, and a default entry whose null name and function act as the terminator of the Lua
      // register list. After this assignment, MetaResolver returns the registered table.
      metaObj = api.AddGenType(typeof(SoundSource), metaName, fields, 0);
      // Publishing under shortName lets scripts reach the type by that global name, while metaName
      // identifies the type at registration.
      metaObj.SetGlobal(shortName);
      return metaObj;
    }

    /// <summary>
    /// SoundException gets only reserve, isType and create, with no instance methods. It needs no
    /// unsafe context because no pointer arguments are read.
    /// </summary>
    private LuaApi.LuaMeta Generate_Monster_Sounds_SoundException
    (
      string metaName,
      string shortName,
      LuaApi.LuaMeta genMeta = null,
      LuaApi.LuaMeta elementMeta = null,
      LuaApi.LuaMeta elementArrMeta = null
    )
    {
      LuaApi.LuaMeta metaObj = null;
      LuaApi.LuaMeta MetaResolver() => metaObj;
      var fields = new KeraLua.LuaRegister[]
      {
        new KeraLua.LuaRegister {name = "reserve", function = CreateReserve(MetaResolver)},
        new KeraLua.LuaRegister
        {
          name = "isType",
          function = CreateIsType<SoundException>()
        },
        new KeraLua.LuaRegister
        {
          name = "create",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              var newMeta = api.CheckMeta(lua, 1, out var newMetaIdx);
              // Slot 2 must be a string, which CheckString converts into the exception message.
              var message = lua.CheckString(2);
              newMeta.SetObj(newMetaIdx, new SoundException(message));
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 0;
          }),
        },
        new KeraLua.LuaRegister {name = "__close", function = closeFunc},
        new KeraLua.LuaRegister {name = "__gc", function = gcFunc},
        new KeraLua.LuaRegister {name = "free", function = closeFunc},
        new KeraLua.LuaRegister(),
      };

      metaObj = api.AddGenType(typeof(SoundException), metaName, fields, 0);
      metaObj.SetGlobal(shortName);
      return metaObj;
    }

    /// <summary>
    /// The enum is exposed as a table of getters, one per member. Each getter returns the member's
    /// integer value instead of an object.
    /// </summary>
    private LuaApi.LuaMeta Generate_Monster_Sounds_SOUND_OCCLUSION_MODE
    (
      string metaName,
      string shortName,
      LuaApi.LuaMeta genMeta = null,
      LuaApi.LuaMeta elementMeta = null,
      LuaApi.LuaMeta elementArrMeta = null
    )
    {
      LuaApi.LuaMeta metaObj = null;
      LuaApi.LuaMeta MetaResolver() => metaObj;
      var fields = new KeraLua.LuaRegister[]
      {
        new KeraLua.LuaRegister {name = "reserve", function = CreateReserve(MetaResolver)},
        new KeraLua.LuaRegister
        {
          name = "get_OCCLUDE",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              // Scripts see only the integer pushed below, so comparisons against this mode on the
              // Lua side are plain integer comparisons.
              var enumVal = SOUND_OCCLUSION_MODE.OCCLUDE;
              lua.PushInteger((int) enumVal);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 1;
          }),
        },
        new KeraLua.LuaRegister
        {
          name = "get_DONT_OCCLUDE",
          function = new KeraLua.LuaFunction((state) =>
          {
            try
            {
              // This entry follows the same pattern as get_OCCLUDE, pushing DONT_OCCLUDE's integer
              // value as the getter's single result.
              var enumVal = SOUND_OCCLUSION_MODE.DONT_OCCLUDE;
              lua.PushInteger((int) enumVal);
            }
            catch (Exception e)
            {
              HandleError(e);
            }
            return 1;
          }),
        },
        new KeraLua.LuaRegister {name = "__close", function = closeFunc},
        new KeraLua.LuaRegister {name = "__gc", function = gcFunc},
        new KeraLua.LuaRegister {name = "free", function = closeFunc},
        new KeraLua.LuaRegister(),
      };

      // This registration is the same as for the two classes except for the last argument to
      // AddGenType.
      metaObj = api.AddGenType(typeof(SOUND_OCCLUSION_MODE), metaName, fields, 4);
      metaObj.SetGlobal(shortName);
      return metaObj;
    }
  }
}
