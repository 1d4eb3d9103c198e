/*
 * Makes GlassWall callable from Lua, using the same table-of-wrappers scheme as
 * GenericInteraction. Each member wrapper reads the wall from slot 1 and its arguments from later
 * slots. Results are either pushed as booleans or handed to SetObj with a caller-supplied slot.
 * The lifecycle entries match GenericInteraction's, and Initialize also takes a
 * GenericInteractionSettings, but drawing is split between Draw and DrawTranslucent. The table is
 * registered with AddGenType and stored as a global, after which reserve can see the metatable
 * through its closure.
 */
using System;
using KeraLua;
using Monster;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Scene;
using Microsoft.Xna.Framework;

namespace MonsterGenerated.Lua
{
    unsafe partial class Bindings
    {
        /// <summary>
        /// Builds and registers the GlassWall metatable. metaName is passed to AddGenType, and
        /// shortName becomes the global name.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GlassWall(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // The closure defers reading metaObj until reserve needs it, which is after AddGenType
            // has assigned it below.
            Func<LuaApi.LuaMeta> getMetaObj = () => { return metaObj; };

            LuaRegister[] lib = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<GlassWall>() },
                new LuaRegister { name = "CreateParentObjectSystem", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            var gameSystem = api.CheckObj<GameSystem>(lua, 2);
                            // parentUID is narrowed from Lua's long to uint before the call. The
                            // result is then written to the caller's slot 4 argument.
                            uint parentUID = (uint)lua.CheckInteger(3);
                            var ret = self.CreateParentObjectSystem(gameSystem, parentUID);
                            api.SetObj(lua, 4, ret);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "InitializeForLoad", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            var gameSystem = api.CheckObj<GameSystem>(lua, 2);
                            self.InitializeForLoad(gameSystem);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "Initialize", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            var gameSystem = api.CheckObj<GameSystem>(lua, 2);
                            var position = *(Vector2*)api.CheckVal(lua, 3);
                            // Slot 4 must hold a GenericInteractionSettings, the same type that
                            // GenericInteraction's Initialize reads, so settings built through the
                            // accessor bindings work for both types.
                            var settings = api.CheckObj<GenericInteractionSettings>(lua, 4);
                            var ret = self.Initialize(gameSystem, position, settings);
                            // The result of Initialize goes to the slot 5 argument, and the
                            // wrapper returns 0.
                            api.SetObj(lua, 5, ret);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "Update", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            self.Update();
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "DrawTranslucent", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            var batch = api.CheckObj<BatchManager>(lua, 2);
                            // DrawTranslucent is a separate entry from Draw. The wrapper only
                            // forwards the BatchManager from slot 2 and imposes no order between
                            // the two calls.
                            self.DrawTranslucent(batch);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "Draw", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            var batch = api.CheckObj<BatchManager>(lua, 2);
                            self.Draw(batch);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "_Hurtable_ForceVulnerability", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            self._Hurtable_ForceVulnerability();
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "_Hurtable_AbsorbsDamage", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            var shell = api.CheckObj<GameObject>(lua, 2);
                            // Unlike the other method wrappers here, which return 0, this one
                            // pushes the bool that _Hurtable_AbsorbsDamage returns and reports one
                            // result.
                            lua.PushBoolean(self._Hurtable_AbsorbsDamage(shell));
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "_Hurtable_Hurt", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            var sender = api.CheckObj<GameObject>(lua, 2);
                            var shell = *(Vector2*)api.CheckVal(lua, 3);
                            // The Vector2 read from slot 3 is copied into shell and passed by
                            // value, together with sender from slot 2.
                            self._Hurtable_Hurt(sender, shell);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "create", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            int gref;
                            // CheckMeta validates slot 1 and yields gref, and a new GlassWall is
                            // attached through SetObj on it. Nothing is pushed.
                            api.CheckMeta(lua, 1, out gref).SetObj(gref, new GlassWall());
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get__Hurtable_IsStunned", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            // The stun and death flags are each pushed as a Lua boolean, so each
                            // getter reports one result.
                            lua.PushBoolean(self._Hurtable_IsStunned);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "get__Hurtable_IsDead", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            lua.PushBoolean(self._Hurtable_IsDead);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "get__Material_GetMaterial", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWall>(lua, 1);
                            // The material value is passed to SetObj as object, targeting the
                            // caller's slot 2 argument. This getter therefore pushes nothing and
                            // returns 0.
                            api.SetObj(lua, 2, (object)self._Material_GetMaterial);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // AddGenType ties lib to the GlassWall type under metaName. The returned metatable is
            // what getMetaObj yields from now on.
            metaObj = api.AddGenType(typeof(GlassWall), metaName, lib);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
