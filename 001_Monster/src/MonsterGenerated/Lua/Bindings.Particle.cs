/*
 * Exposes the particle object and five particle curve types to Lua scripts by building one
 * metatable per type through the shared api object. Each Generate_ method fills a null-terminated
 * KeraLua.LuaRegister array of C# callbacks, then registers it with api.AddGenType under metaName
 * and publishes it as a Lua global named shortName. Every callback reads its arguments from the
 * shared lua field by stack position, starting with the receiver at index 1. Every callback also
 * catches exceptions and passes them to HandleError. Vector and colour fields move through raw
 * pointers into a value's storage, so the methods that use them must be unsafe. The metatable
 * reference is captured through a closure, so reserve works only after the method has returned.
 */
using System;
using KeraLua;
using S = Monster.Engine.LuaApi;
using N = Monster.Engine;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


using PE = System.IntPtr;
using PL = Monster.Engine.LuaApi;
namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// Builds the Particle metatable. Every public field gets a set_/get_ pair; the type also
        /// gets Die, create, reserve, isType and the close/free/gc hooks. The method is unsafe
        /// because the Vector2 and Vector4 accessors cast the pointer from api.CheckVal and
        /// dereference it. Only metaName and shortName are read here. The returned LuaMeta is the
        /// same object that is stored as a global under shortName.
        /// </summary>
        unsafe PL.LuaMeta Generate_Monster_Particles_Particle(string metaName, string shortName
            , S.LuaMeta genMeta = null
            , S.LuaMeta elementMeta = null
            , S.LuaMeta elementArrMeta = null
            )
        {
            // Starts as null and is assigned only after api.AddGenType runs at the end of this
            // method. Any code that reads it through metaFn before then sees null.
            PL.LuaMeta metaObj = null;
            // The lambda captures the local variable, not its current value, so CreateReserve can
            // be handed the metatable before it exists. By the time a script can call reserve,
            // metaObj holds the registered meta.
            Func<PL.LuaMeta> metaFn = () => metaObj;
            
            // The array ends with a {null, null} entry, which is the Lua convention for marking
            // the end of a registration list. The get_/set_ prefixes pair each field with a reader
            // and a writer. Entries return the number of values they push onto the Lua stack.
            var methods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaFn) },
                new KeraLua.LuaRegister{name = "isType", function = CreateIsType<Monster.Particles.Particle>() },
                new KeraLua.LuaRegister{name = "Die", function = (PE state) => {
                    // Every callback wraps its whole body in try/catch, so no .NET exception
                    // leaves the callback. After HandleError the callback continues to its own
                    // return statement.
                    try 
                    {
                        // The lambda's state parameter is ignored. Arguments are read from the
                        // shared lua field, with index 1 being the object the method is called on.
                        // CheckObj fails through an exception, which the catch below handles, if
                        // that slot does not hold a Particle.
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Takes no further arguments and pushes nothing, so the callback returns
                        // zero results.
                        obj.Die();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    // Zero results: Die produces no value for the script.
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "create", function = (PE state) => {
                    try 
                    {
                        // Argument 1 is a metatable rather than an instance. CheckMeta also
                        // reports, through index, the stack slot that SetObj should fill.
                        var meta = api.CheckMeta(lua, 1, out int index);
                        // The new Particle is built with its parameterless constructor. It is
                        // stored through meta.SetObj at the slot CheckMeta reported, not pushed as
                        // a return value, which is why create returns 0.
                        meta.SetObj(index, new Monster.Particles.Particle());
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "set_userData", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Argument 2 must be a Monster.Engine.Handle object. Any other type makes
                        // CheckObj throw, and then userData keeps its old value.
                        obj.userData = api.CheckObj<Monster.Engine.Handle>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_userData", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Unlike the scalar getters, this one does not push. It writes the handle
                        // into stack slot 2 through api.SetObj, so the caller passes a holder in
                        // that slot and the callback returns 0.
                        api.SetObj(lua, 2, obj.userData);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "set_id", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // CheckInteger yields a 64-bit Lua integer, and the cast keeps only its
                        // low 32 bits in C#'s default unchecked context. For example, 4294967297
                        // (2^32 + 1) stores as 1.
                        obj.id = (int)lua.CheckInteger(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_id", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Pushes the id back as a Lua integer. This is the one value the callback
                        // returns, hence the return of 1.
                        lua.PushInteger(obj.id);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_startPosition", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // CheckVal returns a pointer to the storage of the value in slot 2. The
                        // next line reads that storage as a Vector2, so the script must pass a
                        // value laid out as two floats (8 bytes).
                        var _value = api.CheckVal(lua, 2);
                        // Dereferencing copies the two floats into the field. Later changes to the
                        // Lua-side value do not affect the particle.
                        obj.startPosition = *(Microsoft.Xna.Framework.Vector2*)_value;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_startPosition", function = (PE state) => {
                    try
                    {
                        // The caller supplies a Vector2-shaped value in slot 2 and the field is
                        // copied into its storage. The result comes back through that argument, so
                        // nothing is pushed and the callback returns 0.
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.startPosition;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "set_oldPosition", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        var _value = api.CheckVal(lua, 2);
                        // Same pointer copy as for startPosition. oldPosition is an independent
                        // field, so setting position does not update it.
                        obj.oldPosition = *(Microsoft.Xna.Framework.Vector2*)_value;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_oldPosition", function = (PE state) => {
                    try
                    {
                        // Writes oldPosition into the caller's slot-2 value, the same way the
                        // other vector getters do.
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.oldPosition;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "set_position", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        var _value = api.CheckVal(lua, 2);
                        // position is copied by value from the slot-2 storage, like the other
                        // Vector2 setters.
                        obj.position = *(Microsoft.Xna.Framework.Vector2*)_value;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_position", function = (PE state) => {
                    try
                    {
                        // Fills the caller's slot-2 value with the current position and returns no
                        // stack values.
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.position;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "set_velocity", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        var _value = api.CheckVal(lua, 2);
                        // velocity follows the same 8-byte Vector2 copy from the argument's
                        // storage.
                        obj.velocity = *(Microsoft.Xna.Framework.Vector2*)_value;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_velocity", function = (PE state) => {
                    try
                    {
                        // Copies velocity out into the slot-2 value supplied by the script.
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.velocity;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "set_color", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Here the storage in slot 2 must hold four floats (16 bytes), because the
                        // next line reads it as Vector4 rather than Vector2.
                        var _value = api.CheckVal(lua, 2);
                        // All four components are copied at once, so a partial update requires
                        // reading the colour first with get_color.
                        obj.color = *(Microsoft.Xna.Framework.Vector4*)_value;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_color", function = (PE state) => {
                    try
                    {
                        // Writes all four colour floats into the caller's slot-2 value. The script
                        // must pass a Vector4-shaped value, or the 16-byte write lands in the
                        // wrong layout.
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        *(Microsoft.Xna.Framework.Vector4*)api.CheckVal(lua, 2) = obj.color;
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "set_rotation", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // The byte cast keeps only the low 8 bits of the Lua integer in the
                        // default unchecked context. For example, 300 becomes 44 (300 − 256), and
                        // −1 becomes 255.
                        obj.rotation = (byte)lua.CheckInteger(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_rotation", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Because of the byte cast in set_rotation, the value pushed back is
                        // always in 0..255, even if a larger number was set.
                        lua.PushInteger(obj.rotation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_timeStart", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // No cast is applied here, so the double from CheckNumber is assigned as
                        // is, unlike the float fields further down.
                        obj.timeStart = lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_timeStart", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Pushes timeStart as a Lua number and returns it as the single result.
                        lua.PushNumber(obj.timeStart);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_life", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Assigned straight from the double, like timeStart.
                        obj.life = lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_life", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // One Lua number is pushed, so the callback reports 1 result.
                        lua.PushNumber(obj.life);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_bounceTimeOffset", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // The double is narrowed to float. For example, 0.1 comes back from
                        // get_bounceTimeOffset as about 0.100000001, not exactly 0.1.
                        obj.bounceTimeOffset = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_bounceTimeOffset", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // The float widens to a double when pushed, so the value a script reads
                        // back carries the float's rounding.
                        lua.PushNumber(obj.bounceTimeOffset);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_lifeMul", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Narrowed to float like bounceTimeOffset. Values beyond float range
                        // become infinity.
                        obj.lifeMul = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_lifeMul", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Returns lifeMul as a single Lua number.
                        lua.PushNumber(obj.lifeMul);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_lifeRandom", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // Stored as float after the same double-to-float narrowing.
                        obj.lifeRandom = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_lifeRandom", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        lua.PushNumber(obj.lifeRandom);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_colorRandom", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // colorRandom takes a float through the same CheckNumber and cast pattern.
                        obj.colorRandom = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_colorRandom", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        lua.PushNumber(obj.colorRandom);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_velocityRandom", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // velocityRandom is narrowed to float before it is stored.
                        obj.velocityRandom = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_velocityRandom", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        lua.PushNumber(obj.velocityRandom);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_scaleRandom", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // scaleRandom is stored as float.
                        obj.scaleRandom = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_scaleRandom", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        lua.PushNumber(obj.scaleRandom);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_directionRandom", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // directionRandom is stored as float.
                        obj.directionRandom = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_directionRandom", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        lua.PushNumber(obj.directionRandom);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_animationRandom", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        // animationRandom is the last field accessor pair. Like the other random
                        // fields, it is read back with PushNumber.
                        obj.animationRandom = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_animationRandom", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Particle>(lua, 1);
                        lua.PushNumber(obj.animationRandom);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister{name = "free", function = closeFunc},
                new KeraLua.LuaRegister{name = null, function = null},
            };
            // The registration happens only after the array is complete. Assigning the result to
            // metaObj is what makes metaFn, and therefore reserve, return a real meta.
            metaObj = api.AddGenType(typeof(Monster.Particles.Particle), metaName, methods);
            // Publishes the meta under shortName in Lua's global table, while metaName is the name
            // passed to AddGenType.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the metatable for AirResistance. The type has no field accessors, only
        /// ComputeForAll, create, reserve, isType and the close/free/gc hooks. It is unsafe because
        /// create reads a Vector2 through a pointer.
        /// </summary>
        unsafe PL.LuaMeta Generate_Monster_Particles_Curves_AirResistance(string metaName, string shortName
            , S.LuaMeta genMeta = null
            , S.LuaMeta elementMeta = null
            , S.LuaMeta elementArrMeta = null
            )
        {
            // Assigned at the end of the method, so reserve's closure finds it once registration
            // is done.
            PL.LuaMeta metaObj = null;
            Func<PL.LuaMeta> metaFn = () => metaObj;
            
            // Null-terminated like the Particle list. Here the only field-free entries beyond the
            // shared ones are ComputeForAll and create.
            var methods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaFn) },
                new KeraLua.LuaRegister{name = "isType", function = CreateIsType<Monster.Particles.Curves.AirResistance>() },
                new KeraLua.LuaRegister{name = "ComputeForAll", function = (PE state) => {
                    try 
                    {
                        // Argument 1 is the AirResistance instance itself. Arguments 2 to 6 are
                        // passed through to ComputeForAll in order.
                        var obj = api.CheckObj<Monster.Particles.Curves.AirResistance>(lua, 1);
                        var particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
                        // The arrays are fetched with CheckObj as object references, not through
                        // CheckVal pointers, so ComputeForAll receives the array objects
                        // themselves.
                        var positions = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
                        var life = api.CheckObj<float[]>(lua, 4);
                        var lifeStart = api.CheckObj<float[]>(lua, 5);
                        // The sixth argument is a 64-bit Lua integer, cast to int with the same
                        // low-32-bit truncation as set_id.
                        var i = (int)lua.CheckInteger(6);
                        obj.ComputeForAll(particleSystem, positions, life, lifeStart, i);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "create", function = (PE state) => {
                    try 
                    {
                        // As in Particle's create, the new object is stored through the meta and
                        // slot that CheckMeta returns.
                        var meta = api.CheckMeta(lua, 1, out int index);
                        // Constructor argument 2 is read as a double and narrowed to float.
                        var magnitude = (float)lua.CheckNumber(2);
                        // The wind vector is copied out of the storage of argument 3, which must
                        // be laid out as a Vector2.
                        var hwind = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                        // Both values are passed to the constructor. Nothing is pushed, so the
                        // callback returns 0.
                        meta.SetObj(index, new Monster.Particles.Curves.AirResistance(magnitude, hwind));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister{name = "free", function = closeFunc},
                new KeraLua.LuaRegister{name = null, function = null},
            };
            // Registers the finished list for AirResistance, then assigns metaObj so that reserve
            // can see it.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.AirResistance), metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the FlameScale metatable. It is not unsafe because every argument is a number or
        /// an object reference. It exposes ComputeForAll, a two-argument create, and get/set pairs
        /// for scaleX and scaleY.
        /// </summary>
        PL.LuaMeta Generate_Monster_Particles_Curves_FlameScale(string metaName, string shortName
            , S.LuaMeta genMeta = null
            , S.LuaMeta elementMeta = null
            , S.LuaMeta elementArrMeta = null
            )
        {
            // Same deferred-assignment pattern: null until AddGenType returns below.
            PL.LuaMeta metaObj = null;
            Func<PL.LuaMeta> metaFn = () => metaObj;
            
            var methods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaFn) },
                new KeraLua.LuaRegister{name = "isType", function = CreateIsType<Monster.Particles.Curves.FlameScale>() },
                new KeraLua.LuaRegister{name = "ComputeForAll", function = (PE state) => {
                    try 
                    {
                        // The receiver must be a FlameScale; the remaining arguments follow
                        // AirResistance's ComputeForAll order.
                        var obj = api.CheckObj<Monster.Particles.Curves.FlameScale>(lua, 1);
                        var particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
                        var positions = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
                        var life = api.CheckObj<float[]>(lua, 4);
                        var lifeStart = api.CheckObj<float[]>(lua, 5);
                        var i = (int)lua.CheckInteger(6);
                        // The arrays and the integer index are forwarded unchanged, and no value
                        // is pushed.
                        obj.ComputeForAll(particleSystem, positions, life, lifeStart, i);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "create", function = (PE state) => {
                    try 
                    {
                        var meta = api.CheckMeta(lua, 1, out int index);
                        // scaleX and scaleY are read from slots 2 and 3 and each is narrowed to
                        // float before reaching the constructor.
                        var scaleX = (float)lua.CheckNumber(2);
                        var scaleY = (float)lua.CheckNumber(3);
                        // The new instance goes into the slot that CheckMeta reported, not onto
                        // the top of the stack.
                        meta.SetObj(index, new Monster.Particles.Curves.FlameScale(scaleX, scaleY));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "set_scaleX", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.FlameScale>(lua, 1);
                        // Overwrites the value given at construction. The double is narrowed to
                        // float.
                        obj.scaleX = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_scaleX", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.FlameScale>(lua, 1);
                        // Returns the current scaleX, including any change made through
                        // set_scaleX.
                        lua.PushNumber(obj.scaleX);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "set_scaleY", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.FlameScale>(lua, 1);
                        // Narrowed to float, mirroring set_scaleX.
                        obj.scaleY = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "get_scaleY", function = (PE state) => {
                    try
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.FlameScale>(lua, 1);
                        // One number is pushed, so the callback returns 1.
                        lua.PushNumber(obj.scaleY);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
                },
                new KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister{name = "free", function = closeFunc},
                new KeraLua.LuaRegister{name = null, function = null},
            };
            // Registration for FlameScale. The global comes from shortName, as for the other
            // types.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.FlameScale), metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the RandomColorCurves metatable. It exposes SetupBuffers, ComputeForAll, reserve,
        /// isType and the close/free/gc hooks, with no create entry and no field accessors. It
        /// needs no unsafe context.
        /// </summary>
        PL.LuaMeta Generate_Monster_Particles_Curves_RandomColorCurves(string metaName, string shortName
            , S.LuaMeta genMeta = null
            , S.LuaMeta elementMeta = null
            , S.LuaMeta elementArrMeta = null
            )
        {
            // Filled in by AddGenType at the end of the method, so that reserve resolves it.
            PL.LuaMeta metaObj = null;
            Func<PL.LuaMeta> metaFn = () => metaObj;
            
            var methods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaFn) },
                new KeraLua.LuaRegister{name = "isType", function = CreateIsType<Monster.Particles.Curves.RandomColorCurves>() },
                new KeraLua.LuaRegister{name = "SetupBuffers", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.RandomColorCurves>(lua, 1);
                        // The count comes from a 64-bit Lua integer and is truncated to int before
                        // SetupBuffers receives it.
                        var _count = (int)lua.CheckInteger(2);
                        // Only the truncated count is passed on, and no result is pushed.
                        obj.SetupBuffers(_count);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "ComputeForAll", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.RandomColorCurves>(lua, 1);
                        var particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
                        // Unlike the Vector2 overloads, this ComputeForAll takes a Color array in
                        // slot 3. Passing a Vector2 array here makes CheckObj throw.
                        var colors = api.CheckObj<Microsoft.Xna.Framework.Color[]>(lua, 3);
                        var life = api.CheckObj<float[]>(lua, 4);
                        var lifeStart = api.CheckObj<float[]>(lua, 5);
                        var i = (int)lua.CheckInteger(6);
                        // Arguments are forwarded in slot order 2 to 6.
                        obj.ComputeForAll(particleSystem, colors, life, lifeStart, i);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister{name = "free", function = closeFunc},
                new KeraLua.LuaRegister{name = null, function = null},
            };
            // Registers the RandomColorCurves list and publishes it under shortName.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.RandomColorCurves), metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the RandomVector2Curves metatable with the same entry set as RandomColorCurves,
        /// but ComputeForAll takes a Vector2 array.
        /// </summary>
        PL.LuaMeta Generate_Monster_Particles_Curves_RandomVector2Curves(string metaName, string shortName
            , S.LuaMeta genMeta = null
            , S.LuaMeta elementMeta = null
            , S.LuaMeta elementArrMeta = null
            )
        {
            // Deferred like the others: the closure below sees the meta only after registration.
            PL.LuaMeta metaObj = null;
            Func<PL.LuaMeta> metaFn = () => metaObj;
            
            var methods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaFn) },
                new KeraLua.LuaRegister{name = "isType", function = CreateIsType<Monster.Particles.Curves.RandomVector2Curves>() },
                new KeraLua.LuaRegister{name = "SetupBuffers", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.RandomVector2Curves>(lua, 1);
                        // The same int truncation of the count as in the colour variant.
                        var _count = (int)lua.CheckInteger(2);
                        obj.SetupBuffers(_count);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "ComputeForAll", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.RandomVector2Curves>(lua, 1);
                        var particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
                        // Slot 3 must hold a Vector2 array, fetched as an object reference.
                        var vector2s = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
                        var life = api.CheckObj<float[]>(lua, 4);
                        var lifeStart = api.CheckObj<float[]>(lua, 5);
                        var i = (int)lua.CheckInteger(6);
                        // Forwards the arguments and pushes nothing.
                        obj.ComputeForAll(particleSystem, vector2s, life, lifeStart, i);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister{name = "free", function = closeFunc},
                new KeraLua.LuaRegister{name = null, function = null},
            };
            // Registers the Vector2 variant.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.RandomVector2Curves), metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the RandomIntCurves metatable. It has the same SetupBuffers and ComputeForAll
        /// shape as the colour and Vector2 variants, with an int array as the data buffer.
        /// </summary>
        PL.LuaMeta Generate_Monster_Particles_Curves_RandomIntCurves(string metaName, string shortName
            , S.LuaMeta genMeta = null
            , S.LuaMeta elementMeta = null
            , S.LuaMeta elementArrMeta = null
            )
        {
            // Null until AddGenType below assigns the registered meta.
            PL.LuaMeta metaObj = null;
            Func<PL.LuaMeta> metaFn = () => metaObj;
            
            var methods = new KeraLua.LuaRegister[]
            {
                new KeraLua.LuaRegister{name = "reserve", function = CreateReserve(metaFn) },
                new KeraLua.LuaRegister{name = "isType", function = CreateIsType<Monster.Particles.Curves.RandomIntCurves>() },
                new KeraLua.LuaRegister{name = "SetupBuffers", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.RandomIntCurves>(lua, 1);
                        // The count is narrowed from a Lua integer to int.
                        var _count = (int)lua.CheckInteger(2);
                        obj.SetupBuffers(_count);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "ComputeForAll", function = (PE state) => {
                    try 
                    {
                        var obj = api.CheckObj<Monster.Particles.Curves.RandomIntCurves>(lua, 1);
                        var particleSystem = api.CheckObj<Monster.Particles.CPUParticleSystem>(lua, 2);
                        // Slot 3 must hold an int array. The next two slots are float arrays, as
                        // in every ComputeForAll binding here.
                        var ints = api.CheckObj<System.Int32[]>(lua, 3);
                        var life = api.CheckObj<float[]>(lua, 4);
                        var lifeStart = api.CheckObj<float[]>(lua, 5);
                        var i = (int)lua.CheckInteger(6);
                        // The five arguments are passed straight through, and the callback returns
                        // no Lua values.
                        obj.ComputeForAll(particleSystem, ints, life, lifeStart, i);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
                },
                new KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new KeraLua.LuaRegister{name = "free", function = closeFunc},
                new KeraLua.LuaRegister{name = null, function = null},
            };
            // The last registration in this class: RandomIntCurves becomes reachable from Lua
            // under shortName once SetGlobal runs.
            metaObj = api.AddGenType(typeof(Monster.Particles.Curves.RandomIntCurves), metaName, methods);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
