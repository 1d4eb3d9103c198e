/*
 * Exposes the game's player-impersonation object to Lua scripts by building a metatable of wrapper
 * functions and registering it as a global. Each wrapper reads its arguments from fixed Lua stack
 * positions, with the target object at position 1, calls the matching C# member, and sends any
 * exception to HandleError. Boolean results are pushed and reported as one return value. Vector,
 * bounding-box and object results are instead written into a slot the caller passes at a fixed
 * stack position, and those wrappers report zero return values. The metatable is created last, and
 * a local accessor lets wrappers built earlier reach it once it exists.
 */
namespace MonsterGenerated.Lua
{
    partial class Bindings
    {

        /// <summary>
        /// Builds the method table, registers it under metaName via api.AddGenType, publishes it as
        /// the global shortName and returns the resulting meta. genMeta, elementMeta and
        /// elementArrMeta are optional and default to null.
        /// </summary>
        unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_PlayerImpersonation(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null until AddGenType returns near the end of this method, so nothing may read
            // it before registration.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;

            // Have to have a variable so that we can have a recursive structure
            Monster.Engine.LuaApi.LuaMeta getMeta()
            {
                // Returns the variable's value at call time, not at capture time, so the "reserve"
                // wrapper built below sees the finished meta once registration has run.
                return metaObj;
            }

            // Each entry maps a Lua-visible name to a native function. The trailing default entry
            // has a null name and function, which is the end marker Lua expects when it walks a
            // register array.
            var methods = new KeraLua.LuaRegister[]
            {
                new() { name = "reserve", function = CreateReserve(getMeta) },
                new() { name = "isType", function = CreateIsType<Monster.Gameplay.Objects.PlayerImpersonation>() },
                new() { name = "Followable_Position", function = new(state =>
                    {
                        // Catching here keeps a .NET exception from unwinding through the native
                        // Lua call boundary and hands it to HandleError instead.
                        try
                        {

                            // Position 1 is always the target object, as with a method call using
                            // colon syntax, so every instance wrapper below starts by checking it.
                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);
                            // CheckNumber raises a Lua error when argument 2 is not a number. The
                            // double it returns is narrowed to float, so a Lua value of 0.25
                            // arrives as 0.25f.
                            var v1 = (float)lua.CheckNumber(2);

                            // The Vector2 result is not pushed. It is copied into the value slot
                            // the caller passes at position 3, which is why this wrapper reports
                            // zero results.
                            var v2 = v0.Followable_Position(v1);

                            *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3)) = v2;
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        // Zero results, because the output went into the caller-supplied slot.
                        return 0;
                    })
                },
                new() { name = "Impersonate", function = new(state =>
                    {
                        try
                        {

                            // Expected stack layout: self, a Controller, a GameObject, a Brain,
                            // then three flags at positions 5 to 7.
                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);
                            var v1 = api.CheckObj<Monster.Engine.Controller>(lua, 2);
                            var v2 = api.CheckObj<Monster.Engine.GameObject>(lua, 3);
                            var v3 = api.CheckObj<Monster.Gameplay.Objects.Components.Brain>(lua, 4);
                            // ToBoolean follows Lua truthiness: nil, false or a missing argument
                            // read as false, and any other value reads as true, so scripts may
                            // leave out trailing flags.
                            var v4 = lua.ToBoolean(5);
                            var v5 = lua.ToBoolean(6);
                            var v6 = lua.ToBoolean(7);

                            v0.Impersonate(v1, v2, v3, v4, v5, v6);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "UltimateImpersonationMorph", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);
                            // Dereferencing the value slot at position 2 copies the Vector2
                            // struct, so later changes to that Lua value do not affect what was
                            // passed.
                            var v1 = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);

                            v0.UltimateImpersonationMorph(v1);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "EndImpersonation", function = new(state =>
                    {
                        try
                        {

                            // Takes only the target object and returns nothing to Lua.
                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            v0.EndImpersonation();
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "GenerateVictimPicture", function = new(state =>
                    {
                        try
                        {

                            // Only the target object is read, and nothing is returned to the
                            // script.
                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            v0.GenerateVictimPicture();
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "Update", function = new(state =>
                    {
                        try
                        {

                            // Called from scripts with only the target object, so any timing
                            // information has to come from state the object already holds.
                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            v0.Update();
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "DrawBackground", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);
                            // Position 2 must hold a BatchManager. CheckObj applies the same type
                            // check it uses for the target object at position 1.
                            var v1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

                            v0.DrawBackground(v1);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "Draw", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);
                            // Same layout as DrawBackground: self, then the BatchManager to draw
                            // with.
                            var v1 = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);

                            v0.Draw(v1);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "create", function = new(state =>
                    {
                        try
                        {

                            int v0Idx;
                            // Position 1 holds a meta rather than an instance, and v0Idx receives
                            // the stack index that SetObj later writes to.
                            var v0 = api.CheckMeta(lua, 1, out v0Idx);
                            var v1 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            var v2 = api.CheckObj<Monster.Gameplay.Objects.PlayerManager>(lua, 3);

                            // The new instance is stored into the slot at v0Idx instead of being
                            // pushed, so the script reads the object from the value it passed in.
                            v0.SetObj((int)v0Idx, new Monster.Gameplay.Objects.PlayerImpersonation(v1, v2));
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "get_IsUltimate", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            // Pushed as a Lua boolean, and the wrapper reports exactly one return
                            // value.
                            var v1 = v0.IsUltimate;

                            lua.PushBoolean(v1);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        // One result, the boolean pushed above.
                        return 1;
                    })
                },
                new() { name = "get_IsImpersonating", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            var v1 = v0.IsImpersonating;

                            lua.PushBoolean(v1);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 1;
                    })
                },
                new() { name = "get_IsDead", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            var v1 = v0.IsDead;

                            lua.PushBoolean(v1);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 1;
                    })
                },
                new() { name = "get_OccupiedBrain", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            // Object-valued getters write into the slot at position 2 instead of
                            // pushing, so the script must pass a holder as the second argument.
                            api.SetObj(lua, 2, v0.OccupiedBrain);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "get_Controller", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            // Same output convention: the Controller reference goes into the
                            // holder at position 2.
                            api.SetObj(lua, 2, v0.Controller);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "get_ImpersonatedObject", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            // Writes the impersonated GameObject reference into the holder at
                            // position 2.
                            api.SetObj(lua, 2, v0.ImpersonatedObject);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "get_ControllerAim", function = new(state =>
                    {
                        try
                        {

                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            // Writes the aim value into the holder at position 2 through the same
                            // SetObj path used by the other object getters.
                            api.SetObj(lua, 2, v0.ControllerAim);
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "get_Followable_Velocity", function = new(state =>
                    {
                        try
                        {

                            // The velocity is copied into the Vector2 slot at position 2, and the
                            // wrapper reports zero results.
                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = v0.Followable_Velocity;
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "get_Followable_ChamberPosition", function = new(state =>
                    {
                        try
                        {

                            // Same convention as Followable_Velocity: the chamber position is
                            // copied into the caller's Vector2 slot at position 2.
                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = v0.Followable_ChamberPosition;
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "get_Followable_AABB", function = new(state =>
                    {
                        try
                        {

                            // The AABB struct is copied whole into the caller's value slot at
                            // position 2, which must be typed to hold an AABB.
                            var v0 = api.CheckObj<Monster.Gameplay.Objects.PlayerImpersonation>(lua, 1);

                            *((Monster.Engine.AABB*)api.CheckVal(lua, 2)) = v0.Followable_AABB;
                        }
                        catch (System.Exception exc)
                        {
                            HandleError(exc);
                        }
                        return 0;
                    })
                },
                new() { name = "__close", function = closeFunc },
                new() { name = "__gc", function = gcFunc },
                new() { name = "free", function = closeFunc },
                default
            };


            // From here on getMeta returns this meta, so "reserve" works only when called after
            // registration completes.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.PlayerImpersonation), metaName, methods, 0);

            // Publishes the meta under shortName so scripts can reach "create" and the other
            // entries by that name.
            metaObj.SetGlobal(shortName);

            // The meta is returned as well as published, so the caller can keep its own reference.
            return metaObj;
        }
    }
}
