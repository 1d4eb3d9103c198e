/*
 * Makes GlassWallSystem usable from Lua: Add takes GlassWall objects, lifecycle and draw entries
 * forward to the system, and create builds a new system. Every member wrapper reads the system
 * from slot 1 and returns 0, so no entry listed here pushes a value back to Lua. The table is
 * registered with AddGenType, and the metatable is stored under shortName.
 */
using System;
using KeraLua;
using Monster;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Objects;
using Monster.Graphics;

namespace MonsterGenerated.Lua
{
    unsafe partial class Bindings
    {
        /// <summary>
        /// Same registration shape as the per-object bindings. metaName goes to AddGenType and
        /// shortName becomes the global.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GlassWallSystem(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMetaObj = () => { return metaObj; };

            LuaRegister[] lib = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<GlassWallSystem>() },
                new LuaRegister { name = "Add", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWallSystem>(lua, 1);
                            // Slot 2 must pass CheckObj as a GlassWall. Whether the same wall can
                            // be added twice is decided by GlassWallSystem.Add, not by this
                            // wrapper.
                            var interactive = api.CheckObj<GlassWall>(lua, 2);
                            self.Add(interactive);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "InitializeForLoad", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWallSystem>(lua, 1);
                            var gameSystem = api.CheckObj<GameSystem>(lua, 2);
                            // InitializeForLoad takes the GameSystem from slot 2, the same slot
                            // used by the per-object InitializeForLoad wrappers.
                            self.InitializeForLoad(gameSystem);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "Update", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWallSystem>(lua, 1);
                            self.Update();
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "DrawTranslucent", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWallSystem>(lua, 1);
                            var batch = api.CheckObj<BatchManager>(lua, 2);
                            // DrawTranslucent and DrawForeground1 both take a BatchManager at slot
                            // 2. The system has no plain Draw entry, unlike GlassWall.
                            self.DrawTranslucent(batch);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "DrawForeground1", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GlassWallSystem>(lua, 1);
                            var batch = api.CheckObj<BatchManager>(lua, 2);
                            self.DrawForeground1(batch);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "create", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            int gref;
                            // CheckMeta validates slot 1 and yields gref, and a new, empty
                            // GlassWallSystem is attached through SetObj on that reference.
                            api.CheckMeta(lua, 1, out gref).SetObj(gref, new GlassWallSystem());
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // Registers lib for GlassWallSystem. After this, reserve can see the metatable through
            // getMetaObj.
            metaObj = api.AddGenType(typeof(GlassWallSystem), metaName, lib);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
