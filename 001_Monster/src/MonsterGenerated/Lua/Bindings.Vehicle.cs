/*
 * Exposes the Vehicle game object to Lua scripts. Its methods are mounting and unmounting
 * passengers, initialization, destruction and an impersonation cooldown, alongside read-only
 * properties for position, velocity, bounds, body, brain, passenger counts and affiliation. One
 * generator assembles a table of named callbacks, registers it for the CLR type with
 * api.AddGenType, and sets the metatable as a global under shortName. Scalars and booleans are
 * pushed directly as one result. Objects and struct values are instead written into a slot the Lua
 * caller provides, so those callbacks report no results.
 */
using Microsoft.Xna.Framework;

using Monster;
using Monster.Engine;
using Monster.Gameplay.Objects.BaseObjects;
using System;
using KeraLua;
namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// The method is unsafe because several callbacks copy Vector2 and AABB structs straight
        /// through a pointer into Lua-held storage.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_BaseObjects_Vehicle(string metaName, string shortName,
            LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj is only assigned after AddGenType runs, once the table is complete. The mObj
            // closure lets the reserve callback read that later value when it is invoked.
            LuaApi.LuaMeta metaObj = null;
            var mObj = new Func<LuaApi.LuaMeta>(() => metaObj);
            var reg = new LuaRegister[]
            {
                new LuaRegister
                {
                    name = "reserve",
                    function = CreateReserve(mObj)
                },

                // Check Type
                new LuaRegister
                {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.BaseObjects.Vehicle>()
                },

                // Methods

                new LuaRegister
                {
                    name = "_Followable_Position",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // The Lua number in slot 2 arrives as a double and is narrowed to
                            // float. For example, 0.1 becomes the nearest float, about
                            // 0.100000001, before _Followable_Position receives it. The resulting
                            // Vector2 is stored at the address CheckVal gives for slot 3, so the
                            // caller must pass a vector value there.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            var p0 = (float)lua.CheckNumber( 2);
                            var result = obj._Followable_Position(p0);
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = result;
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        // The result travels through slot 3 rather than the stack, so no values
                        // are returned.
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Destroy",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // Only the receiver is read, and Destroy runs on it with nothing
                            // pushed back.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            obj.Destroy();
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Initialize",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // The GameSystem in slot 2 is passed through to Initialize unchanged.
                            // An argument of the wrong type ends in HandleError instead of a call.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            var p0 = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            obj.Initialize(p0);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "Mount",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // Slot 2 holds the GameObject to mount. The boolean from Mount is
                            // pushed as the single result.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            var p0 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);

                            var result = obj.Mount(p0);
                            lua.PushBoolean(result);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "SetImpersonationCooldown",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);

                            // SetImpersonationCooldown takes no arguments beyond the receiver. Its
                            // boolean result becomes the single Lua return value.
                            var result = obj.SetImpersonationCooldown();
                            lua.PushBoolean(result);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "Unmount",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // Unmount mirrors Mount. It takes the GameObject in slot 2 and pushes
                            // the boolean outcome as one result.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            var p0 = api.CheckObj<Monster.Engine.GameObject>(lua, 2);

                            var result = obj.Unmount(p0);
                            lua.PushBoolean(result);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },

                // Properties

                new LuaRegister
                {
                    name = "get_Direction",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // Direction is cast to long for PushInteger, so Lua sees its
                            // underlying number. An enum member with value 2 arrives as the
                            // integer 2.
                            lua.PushInteger((long)obj.Direction);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "get_ExitPosition",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // ExitPosition is copied into the vector at slot 2 via the CheckVal
                            // address. The caller reads it from that value afterwards, hence zero
                            // results.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            var p0 = obj.ExitPosition;
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = p0;
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get__Followable_Velocity",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // Velocity is copied into the caller's vector in slot 2, the same way
                            // as ExitPosition.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            var p0 = obj._Followable_Velocity;
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = p0;
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get__Followable_ChamberPosition",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // Chamber position is copied into the caller-supplied vector in slot 2
                            // by pointer.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            var p0 = obj._Followable_ChamberPosition;
                            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = p0;
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get__Followable_AABB",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            // The pointer is cast to AABB rather than Vector2 here, so slot 2 must
                            // hold storage of that type.
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            var p0 = obj._Followable_AABB;
                            *(Monster.Engine.AABB*)api.CheckVal(lua, 2) = p0;
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get__HasBody_OwnBody",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // The body object is written into slot 2 with api.SetObj, the same
                            // output-slot style as the struct getters, so nothing is pushed.
                            api.SetObj(lua, 2, obj._HasBody_OwnBody);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get__HasPassengers_PassengerCount",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // The passenger count is pushed directly as a Lua integer, one result.
                            lua.PushInteger(obj._HasPassengers_PassengerCount);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "get_HostilityLevel",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // HostilityLevel goes onto the stack as an integer without a cast.
                            lua.PushInteger(obj.HostilityLevel);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "get_ThreatLevel",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // ThreatLevel is cast to int and then widened to the long that
                            // PushInteger takes. For example, a level whose underlying value is 3
                            // reaches Lua as 3.
                            lua.PushInteger((int)obj.ThreatLevel);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "get_IsFull",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // IsFull is pushed as one boolean result.
                            lua.PushBoolean(obj.IsFull);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "get_SeatsOccupied",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // SeatsOccupied is pushed as an integer result.
                            lua.PushInteger(obj.SeatsOccupied);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "get_FirstPassenger",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // FirstPassenger is handed back through slot 2 with SetObj, so the
                            // caller gets it from the object it passed in.
                            api.SetObj(lua, 2, obj.FirstPassenger);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get_IsDestroyed",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // IsDestroyed is pushed as one boolean result.
                            lua.PushBoolean(obj.IsDestroyed);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "get_CanImpersonationMount",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // CanImpersonationMount is a boolean pushed as the single result.
                            lua.PushBoolean(obj.CanImpersonationMount);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "get__HasBrain_AI",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // The AI object goes into slot 2 through SetObj, with no stack result.
                            api.SetObj(lua, 2, obj._HasBrain_AI);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get__HasBrain_Brain",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // The brain object is stored into the caller's slot 2, the same way as
                            // the AI getter.
                            api.SetObj(lua, 2, obj._HasBrain_Brain);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get_MainBody",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // MainBody is written into slot 2 with SetObj, and zero values are
                            // returned.
                            api.SetObj(lua, 2, obj.MainBody);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 0;
                    })
                },
                new LuaRegister
                {
                    name = "get_Affiliation",
                    function = new LuaFunction((state) =>
                    {
                        try
                        {
                            var obj = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Vehicle>(lua, 1);
                            // Affiliation is cast to long so Lua receives the enum's numeric value
                            // as an integer.
                            lua.PushInteger((long)obj.Affiliation);
                        } catch (Exception ex)
                        {
                            HandleError(ex);
                        }
                        return 1;
                    })
                },
                new LuaRegister
                {
                    name = "__close",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = "__gc",
                    function = gcFunc
                },
                new LuaRegister
                {
                    name = "free",
                    function = closeFunc
                },
                new LuaRegister
                {
                    name = null,
                    function = null
                }
            };

            // The table closes with an entry whose name and function are null, the usual
            // end-of-list marker. AddGenType then binds these callbacks to Vehicle under metaName.
            // The __close, __gc and free entries registered just before this route cleanup through
            // the shared handlers: free and __close use closeFunc, and __gc uses gcFunc.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.BaseObjects.Vehicle), metaName, reg);
            // SetGlobal exposes the metatable to scripts under shortName, and the same metatable
            // is returned to the caller.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
