/*
 * Exposes seven gameplay types to Lua: two from the credits sequence, and the door, slerp and
 * flood-gate objects. Each Generate_ method builds a table of named native callbacks, registers it
 * for one .NET type through api.AddGenType under metaName, and publishes the result as the Lua
 * global shortName. The shown callbacks read the class members lua and api rather than their state
 * argument. Argument 1 is the receiver object, or the meta for create. Failures are routed to
 * HandleError. The captured metaObj only becomes visible to reserve once AddGenType has returned,
 * so registration must finish before Lua calls reserve.
 */
#pragma warning disable 1591, 1573, 0105

using System;

using KeraLua;
using Monster.Engine;
using LuaState = System.IntPtr;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {


#region generated Monster.Gameplay.Sequences.Credits.CreditsElement
        /// <summary>
        /// Builds and registers the Lua binding for CreditsElement. The method is unsafe because
        /// the position and namePosition accessors read and write Vector2 values through raw
        /// pointers returned by api.CheckVal.
        /// </summary>
        unsafe LuaApi.LuaMeta
        Generate_Monster_Gameplay_Sequences_Credits_CreditsElement(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null
        )
        {
            // Starts as null and is assigned only at the end, once AddGenType returns. The getMeta
            // lambda captures the variable itself, not its current value, so the reserve callback
            // sees the finished meta. A reserve call made before that assignment would get null.
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            // Each property accessor is a separate callback, with a get_ or set_ prefix on the
            // member name. Members the binding exposes read-only, such as IsOn and IsMax, get only
            // a get_ entry.
            LuaRegister[] binds =
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Gameplay.Sequences.Credits.CreditsElement>() },
                new LuaRegister { name = "create", function = (LuaState state) =>
                {
                    // Any exception from the argument checks or the constructor goes to
                    // HandleError instead of leaving the callback. The callback then returns its
                    // fixed result count.
                    try
                    {
                        int index;
                        // Argument 1 must be a meta. CheckMeta also yields the index that SetObj
                        // needs. Any constructor arguments therefore start at Lua index 2, as the
                        // slerp create callbacks further down show.
                        var meta = api.CheckMeta(lua, 1, out index);
                        // CreditsElement is built with its parameterless constructor and stored
                        // through the meta at the index CheckMeta reported.
                        meta.SetObj(index, new global::Monster.Gameplay.Sequences.Credits.CreditsElement());
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }

                    // Nothing is pushed onto the Lua stack, so the callback reports zero results;
                    // the new object reaches Lua only through meta.SetObj.
                    return 0;
                } },

                new LuaRegister { name = "get_IsOn", function = (LuaState state) =>
                    {
                        try
                        {
                            // The receiver must be argument 1 and must pass the CreditsElement
                            // type check. Every instance callback in this file reads self the same
                            // way before touching any other argument.
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Boolean properties are pushed directly onto the Lua stack, which is
                            // why this getter returns 1 while object getters return 0.
                            lua.PushBoolean( self.IsOn );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        // One value, the boolean, was pushed, so one result is reported to Lua.
                        return 1;
                } },
                new LuaRegister { name = "get_IsMax", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Same pattern as get_IsOn: the value is read through the receiver and
                            // pushed as a Lua boolean.
                            lua.PushBoolean( self.IsMax );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "set_frameOffset", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // CheckInteger raises a Lua error unless argument 2 is an integer or a
                            // float with an exact integer value, so 3.0 works and 3.5 fails. The
                            // (int) cast then narrows the 64-bit value; in the default unchecked
                            // context 4294967297 becomes 1.
                            var arg0 = (int)lua.CheckInteger(2);
                            // The narrowed value is stored as-is; no range check happens here, so
                            // any int, including a negative one, is accepted.
                            self.frameOffset = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        // Setters push nothing, so they always report zero results.
                        return 0;
                } },
                new LuaRegister { name = "get_frameOffset", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // The int field widens to Lua's 64-bit integer without loss, so a
                            // value written with set_frameOffset reads back unchanged.
                            lua.PushInteger( self.frameOffset );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "set_nameOffset", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Same integer check and narrowing cast as set_frameOffset, applied to
                            // nameOffset.
                            var arg0 = (int)lua.CheckInteger(2);
                            self.nameOffset = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_nameOffset", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Pushes nameOffset as a Lua integer and reports one result.
                            lua.PushInteger( self.nameOffset );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "set_separation", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Same integer check and narrowing cast as set_frameOffset, applied to
                            // separation.
                            var arg0 = (int)lua.CheckInteger(2);
                            self.separation = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_separation", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Pushes separation as a Lua integer and reports one result.
                            lua.PushInteger( self.separation );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "set_isActive", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Unlike the integer setters, ToBoolean performs no argument check and
                            // follows Lua truthiness. Only nil and false give false, so a missing
                            // argument sets isActive to false, while 0 or an empty string sets it
                            // to true.
                            var arg0 = lua.ToBoolean(2);
                            self.isActive = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_isActive", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Pushes isActive as a Lua boolean, so a value stored through
                            // set_isActive reads back as true or false.
                            lua.PushBoolean( self.isActive );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "set_position", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // CheckVal returns a pointer to the Vector2 held by argument 2.
                            // Dereferencing it copies the struct into arg0, so later changes to
                            // the Lua value do not reach the stored position.
                            var arg0 = *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
                            self.position = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_position", function = (LuaState state) =>
                    {
                        try
                        {
                            // The result is not pushed. The caller must pass a Vector2 value as
                            // argument 2, and its storage is overwritten with the current position
                            // through the pointer CheckVal returns.
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = self.position;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        // Zero results, because the position was written into argument 2 rather
                        // than pushed onto the stack.
                        return 0;
                } },
                new LuaRegister { name = "set_namePosition", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Same pointer read and struct copy as set_position, applied to
                            // namePosition.
                            var arg0 = *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
                            self.namePosition = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_namePosition", function = (LuaState state) =>
                    {
                        try
                        {
                            // Same out-parameter convention as get_position: the Vector2 passed as
                            // argument 2 receives namePosition and nothing is pushed.
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = self.namePosition;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "set_suffix", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // CheckString follows Lua's luaL_checkstring rules, so a number
                            // argument is accepted and converted; passing 42 stores the string
                            // "42". A table or nil raises a Lua error.
                            var arg0 = lua.CheckString(2);
                            self.suffix = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_suffix", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Strings are pushed as Lua values and counted as one result, unlike
                            // the array and sprite getters.
                            lua.PushString( self.suffix );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "set_names", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Argument 2 must be a bound object that passes the string[] check; a
                            // plain Lua table is not converted here.
                            var arg0 = api.CheckObj<string[]>(lua, 2);
                            self.names = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_names", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Reference-typed members are handed back by writing into argument 2
                            // with SetObj instead of pushing, so the caller supplies the
                            // destination slot and the getter returns 0.
                            api.SetObj( lua, 2, self.names );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "set_sprite", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Argument 2 must be a bound Monster.Graphics.Sprite object, checked
                            // the same way as the receiver.
                            var arg0 = api.CheckObj<global::Monster.Graphics.Sprite>(lua, 2);
                            self.sprite = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_sprite", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement>( lua, 1 );
                            // Same out-parameter convention as get_names: the sprite is written
                            // into argument 2 and zero results are returned.
                            api.SetObj( lua, 2, self.sprite );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
            };

            // Registers the callback table for CreditsElement under metaName and assigns metaObj.
            // From this point on, getMeta, and so the reserve callback, returns the registered
            // meta.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Sequences.Credits.CreditsElement), metaName, binds, 0);
            // Publishes the meta as a Lua global named shortName; metaName stays the registration
            // key passed to AddGenType.
            metaObj.SetGlobal(shortName);
            // Returns the same meta that was published, so the caller can keep a reference to it.
            return metaObj;
        }
#endregion generated

#region generated Monster.Gameplay.Sequences.Credits.CreditsPage
        /// <summary>
        /// Builds the CreditsPage binding. It needs no unsafe modifier because none of its members
        /// are passed as Vector2 pointers.
        /// </summary>
        LuaApi.LuaMeta
        Generate_Monster_Gameplay_Sequences_Credits_CreditsPage(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null
        )
        {
            LuaApi.LuaMeta metaObj = null;
            // Same deferred lookup as in the CreditsElement binding: reserve reads metaObj only
            // after AddGenType has assigned it.
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            LuaRegister[] binds =
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Gameplay.Sequences.Credits.CreditsPage>() },
                new LuaRegister { name = "ComputeTimingAndPositioning", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsPage>( lua, 1 );
                            // Forwards to the .NET method with no arguments beyond the receiver
                            // and returns nothing to Lua.
                            self.ComputeTimingAndPositioning();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "Start", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsPage>( lua, 1 );
                            // Argument 2 goes through the same integer check and int narrowing as
                            // the integer setters before Start receives it.
                            var arg0 = (int)lua.CheckInteger(2);
                            self.Start( arg0 );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "Update", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsPage>( lua, 1 );
                            // Update takes its integer argument through the same checked,
                            // narrowing path; the value reaches the page unchanged whenever it
                            // fits in an int.
                            var arg0 = (int)lua.CheckInteger(2);
                            self.Update( arg0 );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "Draw", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsPage>( lua, 1 );
                            // Draw needs two further bound objects, a GameSystem at index 2 and a
                            // BatchManager at index 3. Either one failing its type check goes to
                            // HandleError before Draw runs.
                            var arg0 = api.CheckObj<global::Monster.Engine.GameSystem>(lua, 2);
                            var arg1 = api.CheckObj<global::Monster.Graphics.BatchManager>(lua, 3);
                            self.Draw( arg0, arg1 );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "create", function = (LuaState state) =>
                {
                    try
                    {
                        int index;
                        var meta = api.CheckMeta(lua, 1, out index);
                        // CreditsPage is built with its parameterless constructor and stored
                        // through the meta at the index CheckMeta reported.
                        meta.SetObj(index, new global::Monster.Gameplay.Sequences.Credits.CreditsPage());
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }

                    return 0;
                } },

                new LuaRegister { name = "get_IsDone", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsPage>( lua, 1 );
                            // IsDone is exposed read-only; it is pushed as a boolean and counted
                            // as one result.
                            lua.PushBoolean( self.IsDone );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "set_creditsElements", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsPage>( lua, 1 );
                            // The elements array must arrive as a bound CreditsElement[] object in
                            // argument 2.
                            var arg0 = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsElement[]>(lua, 2);
                            self.creditsElements = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_creditsElements", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsPage>( lua, 1 );
                            // Writes the array into argument 2 rather than pushing it, matching
                            // the other object getters, and returns 0.
                            api.SetObj( lua, 2, self.creditsElements );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "set_duration", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsPage>( lua, 1 );
                            // Same integer check and int narrowing as the CreditsElement setters.
                            var arg0 = (int)lua.CheckInteger(2);
                            self.duration = arg0;
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_duration", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Sequences.Credits.CreditsPage>( lua, 1 );
                            // Pushes duration as a Lua integer and reports one result.
                            lua.PushInteger( self.duration );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
            };

            // Registers CreditsPage and assigns metaObj for the reserve callback before publishing
            // the global.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Sequences.Credits.CreditsPage), metaName, binds, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
#endregion generated

#region generated Monster.Gameplay.Objects.Door
        /// <summary>
        /// Builds the Door binding: lifecycle and draw methods, plus read-only access to its
        /// circuit node, operating state, bodies and _Material_GetMaterial.
        /// </summary>
        LuaApi.LuaMeta
        Generate_Monster_Gameplay_Objects_Door(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null
        )
        {
            LuaApi.LuaMeta metaObj = null;
            // Same deferred lookup of metaObj as the other bindings.
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            LuaRegister[] binds =
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.Door>() },
                new LuaRegister { name = "CreateParentObjectSystem", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // The Lua integer is cast straight to FrameCountBehavior. C# enum
                            // casts do not validate, so a number with no named member is still
                            // passed on.
                            var arg0 = (global::Monster.Graphics.Animator.FrameCountBehavior)lua.CheckInteger(2);
                            var ret_ = self.CreateParentObjectSystem( arg0 );
                            // The boolean result of CreateParentObjectSystem is pushed, which is
                            // why this method binding returns 1 while the void methods return 0.
                            lua.PushBoolean(ret_);
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "InitializeForLoad", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // InitializeForLoad, Initialize, Update and the two chamber hooks
                            // below each take only the receiver and push nothing. Any order
                            // between them is up to the Lua caller.
                            self.InitializeForLoad();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "Initialize", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // Forwards Initialize to the receiver and returns nothing to Lua.
                            self.Initialize();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "Update", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // Door.Update takes no frame argument, unlike CreditsPage.Update.
                            self.Update();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "OnChamberActivate", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // Forwards the chamber activation hook to the receiver.
                            self.OnChamberActivate();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "OnChamberDeactivate", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // Forwards the chamber deactivation hook to the receiver.
                            self.OnChamberDeactivate();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "Draw", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // GameSystem at index 2 and BatchManager at index 3, both
                            // type-checked, as in the CreditsPage Draw binding.
                            var arg0 = api.CheckObj<global::Monster.Engine.GameSystem>(lua, 2);
                            var arg1 = api.CheckObj<global::Monster.Graphics.BatchManager>(lua, 3);
                            self.Draw( arg0, arg1 );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "DrawForeground", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // DrawForeground takes the same two arguments in the same slots as
                            // Draw.
                            var arg0 = api.CheckObj<global::Monster.Engine.GameSystem>(lua, 2);
                            var arg1 = api.CheckObj<global::Monster.Graphics.BatchManager>(lua, 3);
                            self.DrawForeground( arg0, arg1 );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "create", function = (LuaState state) =>
                {
                    try
                    {
                        int index;
                        var meta = api.CheckMeta(lua, 1, out index);
                        // Door is built with its parameterless constructor and stored through the
                        // meta.
                        meta.SetObj(index, new global::Monster.Gameplay.Objects.Door());
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }

                    return 0;
                } },

                new LuaRegister { name = "get_CircuitNode", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // CircuitNode has no setter here; it is handed back by writing into
                            // argument 2.
                            api.SetObj( lua, 2, self.CircuitNode );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_OperatingState", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // The enum is converted to long and pushed as a plain Lua integer, so
                            // Lua sees the underlying numeric value rather than a name.
                            lua.PushInteger( (long)self.OperatingState );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "get_Bodies", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // Bodies is written into argument 2 like the other object getters, and
                            // zero results are reported.
                            api.SetObj( lua, 2, self.Bodies );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get__Material_GetMaterial", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.Door>( lua, 1 );
                            // The value is pushed as Lua light userdata, a bare pointer value that
                            // Lua neither owns nor collects.
                            lua.PushLightUserData( self._Material_GetMaterial );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
            };

            // Registers Door and assigns metaObj before the global is published.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.Door), metaName, binds, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
#endregion generated

#region generated Monster.Gameplay.Objects.DoorFallSlerp
        /// <summary>
        /// Builds the DoorFallSlerp binding. Apart from reserve, isType and the close hooks, it
        /// exposes only a constructor, which is why the method is unsafe.
        /// </summary>
        unsafe LuaApi.LuaMeta
        Generate_Monster_Gameplay_Objects_DoorFallSlerp(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null
        )
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            LuaRegister[] binds =
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.DoorFallSlerp>() },
                new LuaRegister { name = "create", function = (LuaState state) =>
                {
                    try
                    {
                        int index;
                        var meta = api.CheckMeta(lua, 1, out index);
                        // The two Vector2 constructor arguments come from indexes 2 and 3, after
                        // the meta at 1. Each is copied out of the pointer CheckVal returns.
                        var arg0 = *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
                        var arg1 = *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        // Both copied vectors are passed to the two-argument DoorFallSlerp
                        // constructor and the result is stored through the meta.
                        meta.SetObj(index, new global::Monster.Gameplay.Objects.DoorFallSlerp(arg0, arg1));
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }

                    return 0;
                } },


                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
            };

            // Registers DoorFallSlerp; only create and the lifecycle entries are available to Lua.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.DoorFallSlerp), metaName, binds, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
#endregion generated

#region generated Monster.Gameplay.Objects.DoorSlerp
        /// <summary>
        /// Builds the DoorSlerp binding: a static function, a three-argument constructor and
        /// read-only access to four static values.
        /// </summary>
        unsafe LuaApi.LuaMeta
        Generate_Monster_Gameplay_Objects_DoorSlerp(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null
        )
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            LuaRegister[] binds =
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.DoorSlerp>() },
                new LuaRegister { name = "ComputeDoorSlerp", function = (LuaState state) =>
                    {
                        try
                        {
                            // ComputeDoorSlerp is static, so there is no receiver and its number
                            // is read from index 1. CheckNumber's double is narrowed to float, so
                            // a value like 0.1 loses precision before the call.
                            var arg0 = (float)lua.CheckNumber(1);
                            var ret_ = global::Monster.Gameplay.Objects.DoorSlerp.ComputeDoorSlerp( arg0 );
                            // The float result widens back to a Lua double and is reported as one
                            // result.
                            lua.PushNumber(ret_);
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "create", function = (LuaState state) =>
                {
                    try
                    {
                        int index;
                        var meta = api.CheckMeta(lua, 1, out index);
                        var arg0 = *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
                        var arg1 = *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        // The third constructor argument, at index 4, is checked as a number and
                        // narrowed to float like the input of ComputeDoorSlerp.
                        var arg2 = (float)lua.CheckNumber(4);
                        // Passes the two copied vectors and the narrowed number to the
                        // three-argument DoorSlerp constructor.
                        meta.SetObj(index, new global::Monster.Gameplay.Objects.DoorSlerp(arg0, arg1, (float)arg2));
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }

                    return 0;
                } },

                new LuaRegister { name = "get_lerpCoef", function = (LuaState state) =>
                    {
                        try
                        {
                            // Reads a static member, so no receiver is checked and any arguments
                            // are ignored; the value is pushed as a Lua number.
                            lua.PushNumber( global::Monster.Gameplay.Objects.DoorSlerp.lerpCoef );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "get_slowClosingThreshold", function = (LuaState state) =>
                    {
                        try
                        {
                            // Same static read as get_lerpCoef, applied to slowClosingThreshold.
                            lua.PushNumber( global::Monster.Gameplay.Objects.DoorSlerp.slowClosingThreshold );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "get_invSlowClosingThreshold", function = (LuaState state) =>
                    {
                        try
                        {
                            // Same static read, applied to invSlowClosingThreshold.
                            lua.PushNumber( global::Monster.Gameplay.Objects.DoorSlerp.invSlowClosingThreshold );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "get_invSlowClosingScale", function = (LuaState state) =>
                    {
                        try
                        {
                            // Same static read, applied to invSlowClosingScale. None of these four
                            // static values has a setter in this binding.
                            lua.PushNumber( global::Monster.Gameplay.Objects.DoorSlerp.invSlowClosingScale );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
            };

            // Registers DoorSlerp so that Lua can call its static function and read the static
            // values through the published global.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.DoorSlerp), metaName, binds, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
#endregion generated

#region generated Monster.Gameplay.Objects.InvDoorSlerp
        /// <summary>
        /// Builds the InvDoorSlerp binding, which exposes only a constructor with the same argument
        /// layout as DoorSlerp.
        /// </summary>
        unsafe LuaApi.LuaMeta
        Generate_Monster_Gameplay_Objects_InvDoorSlerp(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null
        )
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            LuaRegister[] binds =
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.InvDoorSlerp>() },
                new LuaRegister { name = "create", function = (LuaState state) =>
                {
                    try
                    {
                        int index;
                        var meta = api.CheckMeta(lua, 1, out index);
                        // Vector2 arguments are read from indexes 2 and 3 and copied out of their
                        // pointers, as in the DoorSlerp constructor.
                        var arg0 = *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
                        var arg1 = *((global::Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                        // The number at index 4 goes through the same check and float narrowing as
                        // in DoorSlerp.
                        var arg2 = (float)lua.CheckNumber(4);
                        // Passes both vectors and the narrowed number to the InvDoorSlerp
                        // constructor and stores the result through the meta.
                        meta.SetObj(index, new global::Monster.Gameplay.Objects.InvDoorSlerp(arg0, arg1, (float)arg2));
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }

                    return 0;
                } },


                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
            };

            // Registers InvDoorSlerp with only create and the lifecycle entries.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.InvDoorSlerp), metaName, binds, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
#endregion generated

#region generated Monster.Gameplay.Objects.FloodGate
        /// <summary>
        /// Builds the FloodGate binding. Its members mirror Door, except that FloodGate exposes
        /// DrawLevelBackground and has no DrawForeground or Bodies entries.
        /// </summary>
        LuaApi.LuaMeta
        Generate_Monster_Gameplay_Objects_FloodGate(
            string metaName,
            string shortName,
            LuaApi.LuaMeta genMeta = null,
            LuaApi.LuaMeta elementMeta = null,
            LuaApi.LuaMeta elementArrMeta = null
        )
        {
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            LuaRegister[] binds =
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<global::Monster.Gameplay.Objects.FloodGate>() },
                new LuaRegister { name = "CreateParentObjectSystem", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // Same unvalidated enum cast as in the Door binding; any integer
                            // becomes a FrameCountBehavior.
                            var arg0 = (global::Monster.Graphics.Animator.FrameCountBehavior)lua.CheckInteger(2);
                            var ret_ = self.CreateParentObjectSystem( arg0 );
                            // Pushes the boolean result and reports one value.
                            lua.PushBoolean(ret_);
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "InitializeForLoad", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // Forwards InitializeForLoad to the receiver and pushes nothing.
                            self.InitializeForLoad();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "Initialize", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // Forwards Initialize to the receiver and pushes nothing.
                            self.Initialize();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "Update", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // Parameterless Update, the same as the Door binding.
                            self.Update();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "OnChamberActivate", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // Forwards the chamber activation hook to the receiver.
                            self.OnChamberActivate();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "OnChamberDeactivate", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // Forwards the chamber deactivation hook to the receiver.
                            self.OnChamberDeactivate();
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "DrawLevelBackground", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // DrawLevelBackground takes the same GameSystem at 2 and BatchManager
                            // at 3 arguments as the Draw bindings.
                            var arg0 = api.CheckObj<global::Monster.Engine.GameSystem>(lua, 2);
                            var arg1 = api.CheckObj<global::Monster.Graphics.BatchManager>(lua, 3);
                            self.DrawLevelBackground( arg0, arg1 );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "Draw", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // Draw uses the same argument layout; both objects are type-checked
                            // before the call.
                            var arg0 = api.CheckObj<global::Monster.Engine.GameSystem>(lua, 2);
                            var arg1 = api.CheckObj<global::Monster.Graphics.BatchManager>(lua, 3);
                            self.Draw( arg0, arg1 );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "create", function = (LuaState state) =>
                {
                    try
                    {
                        int index;
                        var meta = api.CheckMeta(lua, 1, out index);
                        // FloodGate is built with its parameterless constructor and stored through
                        // the meta.
                        meta.SetObj(index, new global::Monster.Gameplay.Objects.FloodGate());
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }

                    return 0;
                } },

                new LuaRegister { name = "get_CircuitNode", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // CircuitNode is written into argument 2 and zero results are
                            // returned, the same as for Door.
                            api.SetObj( lua, 2, self.CircuitNode );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                } },
                new LuaRegister { name = "get_OperatingState", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // The operating state is pushed as its underlying integer value, as
                            // for Door.
                            lua.PushInteger( (long)self.OperatingState );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },
                new LuaRegister { name = "get__Material_GetMaterial", function = (LuaState state) =>
                    {
                        try
                        {
                            var self = api.CheckObj<global::Monster.Gameplay.Objects.FloodGate>( lua, 1 );
                            // The value is pushed as light userdata, matching the Door binding.
                            lua.PushLightUserData( self._Material_GetMaterial );
                        }
                        catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                } },

                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
            };

            // Registers FloodGate and assigns metaObj so reserve can resolve it.
            metaObj = api.AddGenType(typeof(global::Monster.Gameplay.Objects.FloodGate), metaName, binds, 0);
            // Publishes the FloodGate meta under shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
#endregion generated

    } // end class Bindings
} // end namespace
