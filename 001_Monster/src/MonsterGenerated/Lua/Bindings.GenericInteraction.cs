/*
 * Makes GenericInteraction callable from Lua by building a table of named native functions and
 * registering it as a generated type whose metatable is also stored as a global. Each wrapper for
 * a GenericInteraction member reads the instance from stack slot 1 and its arguments from later
 * slots, then calls the matching C# member. Booleans and enum values are pushed and counted as one
 * result. Object and Vector2 results are instead written into a slot the caller supplies, and
 * those wrappers report zero results. The metatable exists only after registration, so reserve
 * reaches it through a closure rather than a captured value.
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
        /// Returns the registered metatable. metaName is handed to AddGenType, and shortName is the
        /// global name the metatable is stored under.
        /// </summary>
        LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_GenericInteraction(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            LuaApi.LuaMeta metaObj = null;
            // The lib array is built before metaObj is assigned. The lambda captures the variable
            // itself, so reserve sees the value stored after AddGenType; passing metaObj directly
            // would hand it null.
            Func<LuaApi.LuaMeta> getMetaObj = () => { return metaObj; };

            // Each entry pairs a Lua-visible name with a LuaFunction. There are no set_ entries,
            // so every get_ value is read-only from Lua. The final null entry ends the list, as
            // Lua's luaL_Reg arrays do.
            LuaRegister[] lib = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMetaObj) },
                new LuaRegister { name = "isType", function = CreateIsType<GenericInteraction>() },
                new LuaRegister { name = "CreateParentObjectSystem", function = new LuaFunction(((IntPtr state) =>
                    {
                        // Exceptions from reading arguments or from the call itself are caught and
                        // given to HandleError instead of propagating into the native Lua caller.
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            var gameSystem = api.CheckObj<GameSystem>(lua, 2);
                            // Lua integers arrive as long and are narrowed to uint. In an
                            // unchecked context, -1 becomes 4294967295 and 4294967296 becomes 0.
                            uint parentUID = (uint)lua.CheckInteger(3);
                            var ret = self.CreateParentObjectSystem(gameSystem, parentUID);
                            // The returned object is not pushed. It goes to SetObj along with
                            // stack slot 4, so the Lua caller passes a fourth argument for it, and
                            // the wrapper then reports zero results.
                            api.SetObj(lua, 4, ret);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "InitializeForLoad", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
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
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            var gameSystem = api.CheckObj<GameSystem>(lua, 2);
                            // CheckVal yields a pointer to the Vector2 at slot 3. Dereferencing it
                            // copies the struct, so Initialize works on its own copy of the
                            // position.
                            var position = *(Vector2*)api.CheckVal(lua, 3);
                            var settings = api.CheckObj<GenericInteractionSettings>(lua, 4);
                            var ret = self.Initialize(gameSystem, position, settings);
                            // As with CreateParentObjectSystem, the result leaves through a
                            // caller-supplied slot, here slot 5, which follows the settings object
                            // in slot 4.
                            api.SetObj(lua, 5, ret);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "Update", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            // Update and the draw wrappers produce no value, so they return 0 and
                            // Lua receives no results.
                            self.Update();
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "Draw", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            var batch = api.CheckObj<BatchManager>(lua, 2);
                            self.Draw(batch);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "DrawForeground", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            var batch = api.CheckObj<BatchManager>(lua, 2);
                            self.DrawForeground(batch);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "_ImpersonationInteractive_OnRecognizeInteraction", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            self._ImpersonationInteractive_OnRecognizeInteraction();
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "_ImpersonationInteractive_OnImpersonationInteraction", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            var player = api.CheckObj<GameObject>(lua, 2);
                            // playerPosition is copied out of slot 3 in the same way as
                            // Initialize's position, and player comes from slot 2.
                            var playerPosition = *(Vector2*)api.CheckVal(lua, 3);
                            self._ImpersonationInteractive_OnImpersonationInteraction(player, playerPosition);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "Interact", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            // Interact takes only a position, at slot 2, and no player object,
                            // unlike the impersonation call above.
                            var playerPosition = *(Vector2*)api.CheckVal(lua, 2);
                            self.Interact(playerPosition);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "create", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            int gref;
                            // CheckMeta validates slot 1 and yields gref. A newly constructed
                            // GenericInteraction is then attached through SetObj on that
                            // reference. Nothing is pushed, so the wrapper returns 0.
                            api.CheckMeta(lua, 1, out gref).SetObj(gref, new GenericInteraction());
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_Position", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            *(Vector2*)api.CheckVal(lua, 2) = self.Position;
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        // Position is not pushed. It is written through the pointer CheckVal
                        // returns for slot 2, so the caller passes a Vector2 that gets
                        // overwritten.
                        return 0;
                    })) },
                new LuaRegister { name = "get_EnabledState", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            // EnabledState, CircuitNode and the interaction token are object
                            // results. Each goes to the slot 2 argument through SetObj, and the
                            // wrapper returns 0.
                            api.SetObj(lua, 2, self.EnabledState);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get_CircuitNode", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            api.SetObj(lua, 2, self.CircuitNode);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "get__ImpersonationInteractive_CanDisplayPrompt", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            lua.PushBoolean(self._ImpersonationInteractive_CanDisplayPrompt);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        // The boolean is pushed onto the stack, and returning 1 tells Lua to take
                        // that one value as the result.
                        return 1;
                    })) },
                new LuaRegister { name = "get__ImpersonationInteractive_Animation", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            // The animation value is cast to int before PushInteger, so Lua sees
                            // the enum's underlying number rather than a name.
                            lua.PushInteger((int)self._ImpersonationInteractive_Animation);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 1;
                    })) },
                new LuaRegister { name = "get__ImpersonationInteractive_InteractionToken", function = new LuaFunction(((IntPtr state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<GenericInteraction>(lua, 1);
                            api.SetObj(lua, 2, self._ImpersonationInteractive_InteractionToken);
                        }
                        catch (Exception __lua_e__) { HandleError(__lua_e__); }
                        return 0;
                    })) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };

            // AddGenType registers lib against the GenericInteraction type under metaName. From
            // this point on, getMetaObj returns this metatable.
            metaObj = api.AddGenType(typeof(GenericInteraction), metaName, lib);
            // Storing the metatable as the global shortName lets scripts reach create and the
            // other entries by a plain name.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
