/*
 * Builds and registers the Lua metatables through which scripts reach four enemy brain types: the
 * missile tank, scout drone, sentry drone and turret brains. Each generator fills a LuaRegister
 * table of native callbacks, hands it to api.AddGenType under the given metaName, and then
 * publishes the result as a global under shortName. Every callback reads its receiver and
 * arguments from fixed Lua stack indices and calls the brain member. Vector and AABB results are
 * not pushed; they are written through a pointer to a value slot the script passes as the last
 * argument. Any exception inside a callback goes to HandleError rather than crossing back into
 * native Lua code.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using System;

namespace MonsterGenerated.Lua {
    // generated

    internal partial class Bindings {


      /// <summary>
      /// Builds the metatable for MissileTankBrain with position queries, a constructor, boolean,
      /// vector, box and level getters, and close and gc hooks. genMeta, elementMeta and
      /// elementArrMeta are accepted but not read here. The returned LuaMeta is the same object
      /// that AddGenType produced.
      /// </summary>
      private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MissileTank_MissileTankBrain(string metaName,
        string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
      {
        LuaApi.LuaMeta metaObj = null;
        // The lambda captures the variable metaObj, not its current null value. CreateReserve can
        // therefore reach the finished metatable once AddGenType has assigned it below, even
        // though the table is built before that assignment.
        Func<LuaApi.LuaMeta> _here = () => { return metaObj; };
        // Entries are looked up by name from Lua. The default LuaRegister at the end, with a null
        // name and function, is the terminator that Lua register arrays require, so it must stay
        // last.
        LuaRegister[] metaRegister = new LuaRegister[] {
          new LuaRegister { name = "reserve", function = CreateReserve(_here) },
          new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>() },
          new LuaRegister { name = "BowelPosition", function = (IntPtr state) => {
            // Each callback is entered from native Lua code, so the try/catch keeps a managed
            // exception from unwinding through it.
            try {
              // Stack index 1 is the receiver, so Lua calls this with method syntax or passes the
              // brain explicitly first.
              var self = api.CheckObj<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>(lua, 1);
              // Lua numbers are doubles, so the argument is narrowed to float. For example, 0.25
              // from Lua becomes 0.25f before it is passed to BowelPosition.
              var a0 = (float)lua.CheckNumber(2);
              var _v_1 = self.BowelPosition((float)a0);
              Vector2 _v_1_out = (Vector2)_v_1;
              // The result goes into the caller's buffer at stack index 3 and nothing is pushed.
              // The script must supply that Vector2 slot and then read it after the call.
              unsafe { *(Vector2*)api.CheckVal(lua, 3) = _v_1_out; }
            } catch (Exception e) { HandleError(e); }
            // Zero tells Lua that no values were pushed, which matches the out-parameter style
            // above. It is also returned after HandleError.
            return 0;
          } },
          new LuaRegister { name = "_Followable_Position", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>(lua, 1);
              var a0 = (float)lua.CheckNumber(2);
              // Has the same shape as BowelPosition: receiver at 1, float at 2, and the Vector2
              // written into the slot at 3.
              var _v_1 = self._Followable_Position((float)a0);
              Vector2 _v_1_out = (Vector2)_v_1;
              unsafe { *(Vector2*)api.CheckVal(lua, 3) = _v_1_out; }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "create", function = (IntPtr state) => {
            try {
              int meta_arg_0_int;
              // Argument 1 is a meta object, not a brain. CheckMeta also reports an integer
              // position in it, and the new brain is stored at that position.
              var metaArg0L = api.CheckMeta(lua, 1, out meta_arg_0_int);
              // The owning MissileTank is argument 2 and is passed straight to the brain's
              // constructor.
              var a0 = api.CheckObj<Monster.Gameplay.Objects.MissileTank>(lua, 2);
              var metaArgObj = new Monster.Gameplay.Objects.MissileTank.MissileTankBrain(
                (Monster.Gameplay.Objects.MissileTank)a0
                );
              // The created brain is handed to the meta object at the reported position instead of
              // being pushed, which is why create returns 0.
              metaArg0L.SetObj(meta_arg_0_int, metaArgObj);
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get_IsImpersonableByTadpole", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>(lua, 1);
              // Pushes the property as a Lua boolean and returns one result.
              lua.PushBoolean(self.IsImpersonableByTadpole);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get_CanTransformInto", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>(lua, 1);
              lua.PushBoolean(self.CanTransformInto);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get__Followable_AABB", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>(lua, 1);
              { unsafe { *(AABB*)api.CheckVal(lua, 2) = self._Followable_AABB; } }
            } catch (Exception e) { HandleError(e); }
            // These getters write into the slot at stack index 2 and push nothing, so they return
            // 0, unlike the boolean and level getters.
            return 0;
          } },
          new LuaRegister { name = "get__Followable_ChamberPosition", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>(lua, 1);
              { unsafe { *(Vector2*)api.CheckVal(lua, 2) = self._Followable_ChamberPosition; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get__Followable_Velocity", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>(lua, 1);
              { unsafe { *(Vector2*)api.CheckVal(lua, 2) = self._Followable_Velocity; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get_HostilityLevel", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>(lua, 1);
              // HostilityLevel is converted to a Lua integer, so the script receives its numeric
              // value and not a name.
              lua.PushInteger((long)self.HostilityLevel);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get_ThreatLevel", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.MissileTank.MissileTankBrain>(lua, 1);
              // ThreatLevel goes through int before it is pushed as a Lua integer. Scripts compare
              // it as a number.
              lua.PushInteger((int)self.ThreatLevel);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "__close", function = closeFunc },
          new LuaRegister { name = "__gc", function = gcFunc },
          new LuaRegister { name = "free", function = closeFunc },
          new LuaRegister(),
        };
        // AddGenType runs only after metaRegister is complete, and its result is stored in
        // metaObj, which makes _here return a non-null value from this point on.
        metaObj = api.AddGenType(
          typeof(Monster.Gameplay.Objects.MissileTank.MissileTankBrain),
          metaName,
          metaRegister,
          0);
        // Exposes the metatable to scripts under shortName. This must happen after AddGenType,
        // because metaObj is null before it.
        metaObj.SetGlobal(shortName);
        return metaObj;
      }
      /// <summary>
      /// Scout drone counterpart of the missile tank binding. It has no HostilityLevel or
      /// ThreatLevel getters, and its create takes a float and a controls variant in addition to
      /// the ScoutDrone.
      /// </summary>
      private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_ScoutDrone_ScoutDroneBrain(string metaName,
        string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
      {
        LuaApi.LuaMeta metaObj = null;
        Func<LuaApi.LuaMeta> _here = () => { return metaObj; };
        LuaRegister[] metaRegister = new LuaRegister[] {
          new LuaRegister { name = "reserve", function = CreateReserve(_here) },
          new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain>() },
          new LuaRegister { name = "BowelPosition", function = (IntPtr state) => {
            try {
              // Receiver at index 1, float at index 2, and the Vector2 result written into the
              // slot at index 3, as in the other brains.
              var self = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain>(lua, 1);
              var a0 = (float)lua.CheckNumber(2);
              var _v_1 = self.BowelPosition((float)a0);
              Vector2 _v_1_out = (Vector2)_v_1;
              unsafe { *(Vector2*)api.CheckVal(lua, 3) = _v_1_out; }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "_Followable_Position", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain>(lua, 1);
              var a0 = (float)lua.CheckNumber(2);
              var _v_1 = self._Followable_Position((float)a0);
              Vector2 _v_1_out = (Vector2)_v_1;
              unsafe { *(Vector2*)api.CheckVal(lua, 3) = _v_1_out; }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "create", function = (IntPtr state) => {
            // Expects the meta object at index 1, the ScoutDrone at index 2, a number at index 3
            // and an integer at index 4.
            try {
              int meta_arg_0_int;
              var metaArg0L = api.CheckMeta(lua, 1, out meta_arg_0_int);
              var a0 = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone>(lua, 2);
              // Narrowed from a Lua double to float. The value is passed through without any range
              // check here.
              var a1 = (float)lua.CheckNumber(3);
              // The Lua integer is cut to int and then reinterpreted as the ControlsVariant enum
              // value with that number; for example, 1 from Lua becomes the variant whose
              // underlying value is 1. No check here rejects numbers that are not defined in the
              // enum.
              var a2 = (Monster.Engine.Input.ControlsVariant)(int)lua.CheckInteger(4);
              // Arguments reach the constructor in stack order: the drone, then the float, then
              // the variant.
              var metaArgObj = new Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain(
                (Monster.Gameplay.Objects.ScoutDrone)a0
                , a1
                , a2
                );
              // Stores the brain through the meta object, as in the other create callbacks, and
              // pushes nothing.
              metaArg0L.SetObj(meta_arg_0_int, metaArgObj);
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get_IsImpersonableByTadpole", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain>(lua, 1);
              // Boolean getters push one value and return 1, matching the other brain bindings.
              lua.PushBoolean(self.IsImpersonableByTadpole);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get_CanTransformInto", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain>(lua, 1);
              lua.PushBoolean(self.CanTransformInto);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get__Followable_AABB", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain>(lua, 1);
              { unsafe { *(AABB*)api.CheckVal(lua, 2) = self._Followable_AABB; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get__Followable_ChamberPosition", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain>(lua, 1);
              { unsafe { *(Vector2*)api.CheckVal(lua, 2) = self._Followable_ChamberPosition; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get__Followable_Velocity", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain>(lua, 1);
              { unsafe { *(Vector2*)api.CheckVal(lua, 2) = self._Followable_Velocity; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "__close", function = closeFunc },
          new LuaRegister { name = "__gc", function = gcFunc },
          new LuaRegister { name = "free", function = closeFunc },
          new LuaRegister(),
        };
        // Registered with the same trailing 0 as the other brain types.
        metaObj = api.AddGenType(
          typeof(Monster.Gameplay.Objects.ScoutDrone.ScoutDroneBrain),
          metaName,
          metaRegister,
          0);
        metaObj.SetGlobal(shortName);
        return metaObj;
      }
      /// <summary>
      /// Sentry drone counterpart, with the same entry set as the missile tank binding, including
      /// the HostilityLevel and ThreatLevel getters. Its create takes only the SentryDrone.
      /// </summary>
      private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_SentryDrone_SentryDroneBrain(string metaName,
        string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
      {
        LuaApi.LuaMeta metaObj = null;
        Func<LuaApi.LuaMeta> _here = () => { return metaObj; };
        LuaRegister[] metaRegister = new LuaRegister[] {
          new LuaRegister { name = "reserve", function = CreateReserve(_here) },
          new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>() },
          new LuaRegister { name = "BowelPosition", function = (IntPtr state) => {
            try {
              // The receiver is checked as SentryDroneBrain, so passing a brain of another type
              // lands in the catch.
              var self = api.CheckObj<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>(lua, 1);
              var a0 = (float)lua.CheckNumber(2);
              var _v_1 = self.BowelPosition((float)a0);
              Vector2 _v_1_out = (Vector2)_v_1;
              unsafe { *(Vector2*)api.CheckVal(lua, 3) = _v_1_out; }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "_Followable_Position", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>(lua, 1);
              var a0 = (float)lua.CheckNumber(2);
              var _v_1 = self._Followable_Position((float)a0);
              Vector2 _v_1_out = (Vector2)_v_1;
              unsafe { *(Vector2*)api.CheckVal(lua, 3) = _v_1_out; }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "create", function = (IntPtr state) => {
            try {
              int meta_arg_0_int;
              var metaArg0L = api.CheckMeta(lua, 1, out meta_arg_0_int);
              // The owning SentryDrone is read from index 2. No further arguments are consumed.
              var a0 = api.CheckObj<Monster.Gameplay.Objects.SentryDrone>(lua, 2);
              var metaArgObj = new Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain(
                (Monster.Gameplay.Objects.SentryDrone)a0
                );
              // The new brain is stored at the position reported by CheckMeta for argument 1.
              metaArg0L.SetObj(meta_arg_0_int, metaArgObj);
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get_IsImpersonableByTadpole", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>(lua, 1);
              lua.PushBoolean(self.IsImpersonableByTadpole);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get_CanTransformInto", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>(lua, 1);
              lua.PushBoolean(self.CanTransformInto);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get__Followable_AABB", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>(lua, 1);
              { unsafe { *(AABB*)api.CheckVal(lua, 2) = self._Followable_AABB; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get__Followable_ChamberPosition", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>(lua, 1);
              { unsafe { *(Vector2*)api.CheckVal(lua, 2) = self._Followable_ChamberPosition; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get__Followable_Velocity", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>(lua, 1);
              { unsafe { *(Vector2*)api.CheckVal(lua, 2) = self._Followable_Velocity; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get_HostilityLevel", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>(lua, 1);
              // Pushed as a Lua integer, in the same way as the missile tank's HostilityLevel.
              lua.PushInteger((long)self.HostilityLevel);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get_ThreatLevel", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain>(lua, 1);
              // Pushed as a Lua integer through int, in the same way as the missile tank's
              // ThreatLevel.
              lua.PushInteger((int)self.ThreatLevel);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "__close", function = closeFunc },
          new LuaRegister { name = "__gc", function = gcFunc },
          new LuaRegister { name = "free", function = closeFunc },
          new LuaRegister(),
        };
        // Built only after the full table exists, so the reserve closure captured above sees the
        // result.
        metaObj = api.AddGenType(
          typeof(Monster.Gameplay.Objects.SentryDrone.SentryDroneBrain),
          metaName,
          metaRegister,
          0);
        metaObj.SetGlobal(shortName);
        return metaObj;
      }
      /// <summary>
      /// Turret counterpart with the same entries as the missile tank binding. The level getters
      /// appear before the followable getters here, but lookup is by name, so the order within the
      /// table does not change behaviour.
      /// </summary>
      private LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Turret_TurretBrain(string metaName,
        string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
      {
        LuaApi.LuaMeta metaObj = null;
        Func<LuaApi.LuaMeta> _here = () => { return metaObj; };
        LuaRegister[] metaRegister = new LuaRegister[] {
          new LuaRegister { name = "reserve", function = CreateReserve(_here) },
          new LuaRegister { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.Turret.TurretBrain>() },
          new LuaRegister { name = "BowelPosition", function = (IntPtr state) => {
            try {
              // Index 1 must hold a TurretBrain.
              var self = api.CheckObj<Monster.Gameplay.Objects.Turret.TurretBrain>(lua, 1);
              var a0 = (float)lua.CheckNumber(2);
              var _v_1 = self.BowelPosition((float)a0);
              Vector2 _v_1_out = (Vector2)_v_1;
              unsafe { *(Vector2*)api.CheckVal(lua, 3) = _v_1_out; }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "_Followable_Position", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.Turret.TurretBrain>(lua, 1);
              var a0 = (float)lua.CheckNumber(2);
              var _v_1 = self._Followable_Position((float)a0);
              Vector2 _v_1_out = (Vector2)_v_1;
              unsafe { *(Vector2*)api.CheckVal(lua, 3) = _v_1_out; }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "create", function = (IntPtr state) => {
            try {
              int meta_arg_0_int;
              var metaArg0L = api.CheckMeta(lua, 1, out meta_arg_0_int);
              // The owning Turret is the only constructor argument and comes from index 2.
              var a0 = api.CheckObj<Monster.Gameplay.Objects.Turret>(lua, 2);
              var metaArgObj = new Monster.Gameplay.Objects.Turret.TurretBrain(
                (Monster.Gameplay.Objects.Turret)a0
                );
              // Like the other create callbacks, it stores rather than pushes the brain and
              // returns 0.
              metaArg0L.SetObj(meta_arg_0_int, metaArgObj);
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get_IsImpersonableByTadpole", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.Turret.TurretBrain>(lua, 1);
              lua.PushBoolean(self.IsImpersonableByTadpole);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get_CanTransformInto", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.Turret.TurretBrain>(lua, 1);
              lua.PushBoolean(self.CanTransformInto);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get_HostilityLevel", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.Turret.TurretBrain>(lua, 1);
              // Numeric value of HostilityLevel as a Lua integer, with one result returned.
              lua.PushInteger((long)self.HostilityLevel);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get_ThreatLevel", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.Turret.TurretBrain>(lua, 1);
              // Numeric value of ThreatLevel as a Lua integer, with one result returned.
              lua.PushInteger((int)self.ThreatLevel);
            } catch (Exception e) { HandleError(e); }
            return 1;
          } },
          new LuaRegister { name = "get__Followable_AABB", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.Turret.TurretBrain>(lua, 1);
              { unsafe { *(AABB*)api.CheckVal(lua, 2) = self._Followable_AABB; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get__Followable_ChamberPosition", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.Turret.TurretBrain>(lua, 1);
              { unsafe { *(Vector2*)api.CheckVal(lua, 2) = self._Followable_ChamberPosition; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "get__Followable_Velocity", function = (IntPtr state) => {
            try {
              var self = api.CheckObj<Monster.Gameplay.Objects.Turret.TurretBrain>(lua, 1);
              { unsafe { *(Vector2*)api.CheckVal(lua, 2) = self._Followable_Velocity; } }
            } catch (Exception e) { HandleError(e); }
            return 0;
          } },
          new LuaRegister { name = "__close", function = closeFunc },
          new LuaRegister { name = "__gc", function = gcFunc },
          new LuaRegister { name = "free", function = closeFunc },
          new LuaRegister(),
        };
        // Registers TurretBrain under metaName once the terminator-ended table is complete.
        metaObj = api.AddGenType(
          typeof(Monster.Gameplay.Objects.Turret.TurretBrain),
          metaName,
          metaRegister,
          0);
        // Makes the turret brain's metatable reachable from scripts by shortName before it is
        // returned.
        metaObj.SetGlobal(shortName);
        return metaObj;
      }
    }
}
