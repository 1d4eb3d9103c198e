/*
 * Registers the sprite classes and structs as Lua types. Each Generate method builds a table of
 * named C# callbacks and hands it, with the .NET type, to api.AddGenType. It then publishes the
 * resulting LuaMeta as a global under shortName and returns it. In every callback, stack slot 1
 * holds the receiver: the object, a value-type block, or the type's meta for create. Class
 * instances come from CheckObj; structs are registered with their marshalled size and reached
 * through raw pointers from CheckVal. Object results go to api.SetObj at index 2 with zero results
 * reported, scalars are pushed and counted as one, and exceptions go to HandleError.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;
using Monster.Engine;
using static Monster.Engine.LuaApi;

namespace MonsterGenerated.Lua
{
using Monster;
using Monster.Engine;
using Monster.Graphics;
using System.Collections.Generic;

internal partial class Bindings
{

    /// <summary>
    /// Builds the Lua type for CompiledSpritesheetFile, a class exposing a type test, a Read call
    /// that yields a SpritesheetFile, and a constructor taking one SpritesheetFile. The three
    /// trailing LuaMeta parameters are not read in this method.
    /// </summary>
    private LuaMeta Generate_Monster_Graphics_CompiledSpritesheetFile(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
    {
        // Declared before the member table so the reserve closure can capture the variable itself.
        // The lambda reads it only when reserve runs, so it sees the LuaMeta that AddGenType
        // assigns below; a reserve call before that point would get null.
        LuaMeta metaObj = null;
        // One reserve callback per type, created up front so it can sit first in the member table
        // alongside the generated accessors.
        var reserveFunc = CreateReserve(() => metaObj);
        LuaRegister[] members = {
            new LuaRegister(){ name = "reserve", function = reserveFunc },

            new(){ name = "isType", function = CreateIsType<CompiledSpritesheetFile>() },
            new()
            {
                name = "Read",
                function = state =>
                {
                    try
                    {
                        // Slot 1 must already hold a CompiledSpritesheetFile, for example from a
                        // method-style call such as obj:Read(). CheckObj decides what happens when
                        // it holds something else.
                        var obj_self = api.CheckObj<CompiledSpritesheetFile>(lua, 1);
                        SpritesheetFile Returnvar = obj_self.Read();
                        // The returned SpritesheetFile is not pushed onto the Lua stack. It is
                        // handed to SetObj with index 2, which is why this callback reports zero
                        // results below.
                        api.SetObj(lua, 2, Returnvar);
                    }
                    catch (Exception e)
                    {
                        // Any exception from Read, CheckObj or SetObj ends up here, so the C#
                        // exception never unwinds through the Lua call boundary directly.
                        HandleError(e);
                    }
                    // Zero is returned on both the success and error paths, because nothing is
                    // pushed on either path.
                    return 0;
                }
            }
            ,
            new()
            {
                name = "create",
                function = state =>
                {
                    try
                    {
                        // For create, slot 1 is the type's meta rather than an instance. CheckMeta
                        // also yields the integer requestSpace that SetObj needs to store the new
                        // object.
                        var var_self = api.CheckMeta(lua, 1, out var requestSpace);
                        // The constructor argument comes from slot 2 and must be a bound
                        // SpritesheetFile instance.
                        var var_file = api.CheckObj<SpritesheetFile>(lua, 2);
                        // The new instance is stored through the meta that CheckMeta returned, not
                        // pushed, so create also reports zero Lua results.
                        var_self.SetObj(requestSpace, new CompiledSpritesheetFile(var_file));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new(){name = "__close", function = closeFunc},
            new(){name = "__gc", function = gcFunc},
            new(){name = "free", function = closeFunc},
            new(),
        };
        // Size 0 is passed for class types; the struct types below pass their marshalled byte size
        // instead. The final entries route __close and the explicit free method to the same
        // closeFunc and __gc to gcFunc, and an empty entry ends the list in the style of Lua's own
        // registration arrays.
        metaObj = api.AddGenType(typeof(CompiledSpritesheetFile), metaName, members, 0);
        // Publishes the meta under the short global name, so scripts reach the type by that name
        // rather than by metaName.
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// SpriteRect is a struct reached through a raw pointer, hence unsafe. The type exposes four
    /// float fields, x, y, w and h, each with a get_ and set_ callback.
    /// </summary>
    private unsafe LuaMeta Generate_Monster_Graphics_SpriteRect(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
    {
        LuaMeta metaObj = null;
        var reserveFunc = CreateReserve(() => metaObj);
        LuaRegister[] members = {
            new LuaRegister(){ name = "reserve", function = reserveFunc },

            new()
            {
                name = "set_x",
                function = state =>
                {
                    try
                    {
                        // CheckVal returns the address of the struct's storage for the value in
                        // slot 1. Casting it to SpriteRect* lets the setter write the field in
                        // place, with no copy back needed.
                        var obj_self = (SpriteRect*)api.CheckVal(lua, 1);
                        // Lua numbers are doubles and the field is a float, so precision is lost.
                        // For example, 0.1 is stored as the nearest float, and a later get_x
                        // returns 0.100000001490116… rather than 0.1.
                        obj_self->x = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_x",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteRect*)api.CheckVal(lua, 1);
                        // The float widens to double exactly, so the pushed number is the stored
                        // value with no further rounding.
                        lua.PushNumber(obj_self->x);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    // One value, the pushed number, is reported as the result.
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_y",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteRect*)api.CheckVal(lua, 1);
                        // Same in-place write as set_x, through a freshly fetched pointer; no
                        // pointer is kept between calls.
                        obj_self->y = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_y",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteRect*)api.CheckVal(lua, 1);
                        lua.PushNumber(obj_self->y);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_w",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteRect*)api.CheckVal(lua, 1);
                        // Width is written exactly like the coordinates. No check here stops a
                        // negative or zero width.
                        obj_self->w = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_w",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteRect*)api.CheckVal(lua, 1);
                        lua.PushNumber(obj_self->w);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_h",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteRect*)api.CheckVal(lua, 1);
                        // Height likewise accepts any number, including negative values, after
                        // narrowing to float.
                        obj_self->h = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_h",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteRect*)api.CheckVal(lua, 1);
                        lua.PushNumber(obj_self->h);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new(){name = "__close", function = closeFunc},
            new(){name = "__gc", function = gcFunc},
            new(){name = "free", function = closeFunc},
            new(),
        };
        // Marshal.SizeOf gives the unmanaged byte size of the struct, which AddGenType receives as
        // the size of each value of this type. The raw pointers from CheckVal are cast to
        // SpriteRect* on that basis.
        metaObj = api.AddGenType(typeof(SpriteRect), metaName, members, Marshal.SizeOf(default(SpriteRect)));
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// SpritePoint is a two-float struct, x and y, bound the same way as SpriteRect: pointer access
    /// through CheckVal and a marshalled size at registration.
    /// </summary>
    private unsafe LuaMeta Generate_Monster_Graphics_SpritePoint(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
    {
        LuaMeta metaObj = null;
        var reserveFunc = CreateReserve(() => metaObj);
        LuaRegister[] members = {
            new LuaRegister(){ name = "reserve", function = reserveFunc },

            new()
            {
                name = "set_x",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpritePoint*)api.CheckVal(lua, 1);
                        // The float narrowing from set_x on SpriteRect applies here too.
                        obj_self->x = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_x",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpritePoint*)api.CheckVal(lua, 1);
                        // Pushes the stored float widened to a Lua number.
                        lua.PushNumber(obj_self->x);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_y",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpritePoint*)api.CheckVal(lua, 1);
                        // Writes y in place through the pointer to the value in slot 1.
                        obj_self->y = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_y",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpritePoint*)api.CheckVal(lua, 1);
                        // One result is reported after pushing y.
                        lua.PushNumber(obj_self->y);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new(){name = "__close", function = closeFunc},
            new(){name = "__gc", function = gcFunc},
            new(){name = "free", function = closeFunc},
            new(),
        };
        // Registered with SpritePoint's marshalled size, so each Lua-side value carries the raw
        // struct bytes that the pointer casts above read.
        metaObj = api.AddGenType(typeof(SpritePoint), metaName, members, Marshal.SizeOf(default(SpritePoint)));
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// SpriteAttachmentFile is a struct of four floats: x and y, plus nx and ny. Each field gets
    /// the same pointer-based getter and setter pair as the other structs.
    /// </summary>
    private unsafe LuaMeta Generate_Monster_Graphics_SpriteAttachmentFile(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
    {
        LuaMeta metaObj = null;
        var reserveFunc = CreateReserve(() => metaObj);
        LuaRegister[] members = {
            new LuaRegister(){ name = "reserve", function = reserveFunc },

            new()
            {
                name = "set_x",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteAttachmentFile*)api.CheckVal(lua, 1);
                        // Narrows the Lua number to float, the same rounding as on the other float
                        // fields.
                        obj_self->x = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_x",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteAttachmentFile*)api.CheckVal(lua, 1);
                        lua.PushNumber(obj_self->x);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_y",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteAttachmentFile*)api.CheckVal(lua, 1);
                        // Writes y in place; other fields of the struct are untouched.
                        obj_self->y = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_y",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteAttachmentFile*)api.CheckVal(lua, 1);
                        lua.PushNumber(obj_self->y);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_nx",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteAttachmentFile*)api.CheckVal(lua, 1);
                        // nx is stored exactly like x and y. Nothing here normalises or checks it
                        // against ny.
                        obj_self->nx = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_nx",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteAttachmentFile*)api.CheckVal(lua, 1);
                        // Pushes nx widened to double.
                        lua.PushNumber(obj_self->nx);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_ny",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteAttachmentFile*)api.CheckVal(lua, 1);
                        // ny is written independently of nx, so a script that needs both updated
                        // must call both setters.
                        obj_self->ny = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_ny",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpriteAttachmentFile*)api.CheckVal(lua, 1);
                        // Pushes ny; one result is returned below.
                        lua.PushNumber(obj_self->ny);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new(){name = "__close", function = closeFunc},
            new(){name = "__gc", function = gcFunc},
            new(){name = "free", function = closeFunc},
            new(),
        };
        // Registered with the marshalled size of all four floats.
        metaObj = api.AddGenType(typeof(SpriteAttachmentFile), metaName, members, Marshal.SizeOf(default(SpriteAttachmentFile)));
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// SpritePointInt mirrors SpritePoint but with int fields. Its accessors use Lua's integer
    /// checks and pushes instead of the float ones.
    /// </summary>
    private unsafe LuaMeta Generate_Monster_Graphics_SpritePointInt(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
    {
        LuaMeta metaObj = null;
        var reserveFunc = CreateReserve(() => metaObj);
        LuaRegister[] members = {
            new LuaRegister(){ name = "reserve", function = reserveFunc },

            new()
            {
                name = "set_x",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpritePointInt*)api.CheckVal(lua, 1);
                        // CheckInteger yields a 64-bit Lua integer and the cast keeps only the low
                        // 32 bits in C#'s default unchecked context. For example, 4294967301 (2^32
                        // + 5) would be stored as 5.
                        obj_self->x = (int)lua.CheckInteger(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_x",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpritePointInt*)api.CheckVal(lua, 1);
                        // The int widens to a Lua integer, so the value round-trips exactly.
                        lua.PushInteger(obj_self->x);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_y",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpritePointInt*)api.CheckVal(lua, 1);
                        // Same integer check and 32-bit truncating cast as set_x.
                        obj_self->y = (int)lua.CheckInteger(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_y",
                function = state =>
                {
                    try
                    {
                        var obj_self = (SpritePointInt*)api.CheckVal(lua, 1);
                        // Pushes y as an integer, not as a float number.
                        lua.PushInteger(obj_self->y);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new(){name = "__close", function = closeFunc},
            new(){name = "__gc", function = gcFunc},
            new(){name = "free", function = closeFunc},
            new(),
        };
        // Registered with the marshalled size of its two ints.
        metaObj = api.AddGenType(typeof(SpritePointInt), metaName, members, Marshal.SizeOf(default(SpritePointInt)));
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// SingleSpriteFile is a class that holds struct-typed fields: a SpriteRect, a SpritePoint and
    /// a SpriteAttachmentFile. Those fields are copied in and out through pointers, hence unsafe,
    /// and the type also exposes Equals, a no-argument create and a material reference.
    /// </summary>
    private unsafe LuaMeta Generate_Monster_Graphics_SingleSpriteFile(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
    {
        LuaMeta metaObj = null;
        var reserveFunc = CreateReserve(() => metaObj);
        LuaRegister[] members = {
            new LuaRegister(){ name = "reserve", function = reserveFunc },

            new(){ name = "isType", function = CreateIsType<SingleSpriteFile>() },
            new()
            {
                name = nameof(SingleSpriteFile.Equals),
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SingleSpriteFile>(lua, 1);
                        // Reading slot 2 as object lets any bound value be compared, not only
                        // another SingleSpriteFile. The comparison itself is whatever
                        // SingleSpriteFile.Equals does.
                        var var_obj = api.CheckObj<object>(lua, 2);
                        bool Returnvar = obj_self.Equals(var_obj);
                        // The result is pushed as a Lua boolean and counted as one result below.
                        lua.PushBoolean(Returnvar);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                        // On an error this callback reports no result, because no boolean was
                        // pushed on that path.
                        return 0;
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "create",
                function = state =>
                {
                    try
                    {
                        var var_self = api.CheckMeta(lua, 1, out var requestSpace);
                        // create takes no constructor arguments, so all fields start with the
                        // class's own defaults until the setters are called.
                        var_self.SetObj(requestSpace, new SingleSpriteFile());
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "set_material",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SingleSpriteFile>(lua, 1);
                        // The material is fetched from slot 2 as a MaterialType object and
                        // assigned as is. It is a class reference, so no struct copy is made here.
                        obj_self.material = api.CheckObj<Monster.Engine.Materials.MaterialType>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_material",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SingleSpriteFile>(lua, 1);
                        // The material goes out through SetObj at index 2, so zero results are
                        // reported.
                        api.SetObj(lua, 2, obj_self.material);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "set_rect",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SingleSpriteFile>(lua, 1);
                        // Dereferencing the pointer copies the whole SpriteRect out of the
                        // Lua-side value into the field. Later changes to that Lua value do not
                        // reach this sprite unless set_rect is called again.
                        obj_self.rect = *(SpriteRect*)api.CheckVal(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_rect",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SingleSpriteFile>(lua, 1);
                        // Reading a struct field into a local makes a copy, so nothing handed back
                        // below refers to the field itself.
                        SpriteRect Returnvar = obj_self.rect;
                        var ptr = Marshal.AllocHGlobal(Marshal.SizeOf<SpriteRect>());
                        Marshal.StructureToPtr(Returnvar, ptr, true);
                        // SetObj receives the local copy. Editing the returned rect in Lua does
                        // not change the sprite; write it back with set_rect.
                        api.SetObj(lua, 2, Returnvar); Marshal.FreeHGlobal(ptr);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "set_pivotPixels",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SingleSpriteFile>(lua, 1);
                        // Copies the SpritePoint bytes into pivotPixels, with the same copy-in
                        // semantics as set_rect.
                        obj_self.pivotPixels = *(SpritePoint*)api.CheckVal(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_pivotPixels",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SingleSpriteFile>(lua, 1);
                        // The pivot is copied into a local before it goes back to Lua, so the
                        // field and the returned value are separate.
                        SpritePoint Returnvar = obj_self.pivotPixels;
                        var ptr = Marshal.AllocHGlobal(Marshal.SizeOf<SpritePoint>());
                        Marshal.StructureToPtr(Returnvar, ptr, true);
                        api.SetObj(lua, 2, Returnvar); Marshal.FreeHGlobal(ptr);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "set_attachment",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SingleSpriteFile>(lua, 1);
                        // The whole four-float attachment struct is copied into the field in one
                        // assignment.
                        obj_self.attachment = *(SpriteAttachmentFile*)api.CheckVal(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_attachment",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SingleSpriteFile>(lua, 1);
                        // Returns a copy of the attachment, so changes made to it in Lua need
                        // set_attachment to take effect on the sprite.
                        SpriteAttachmentFile Returnvar = obj_self.attachment;
                        var ptr = Marshal.AllocHGlobal(Marshal.SizeOf<SpriteAttachmentFile>());
                        Marshal.StructureToPtr(Returnvar, ptr, true);
                        api.SetObj(lua, 2, Returnvar); Marshal.FreeHGlobal(ptr);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new(){name = "__close", function = closeFunc},
            new(){name = "__gc", function = gcFunc},
            new(){name = "free", function = closeFunc},
            new(),
        };
        // Registered with size 0 because SingleSpriteFile is a class, even though it contains
        // struct fields.
        metaObj = api.AddGenType(typeof(SingleSpriteFile), metaName, members, 0);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// SpritesFile is a class whose fields are a parent SpritesheetFile, a name, a duration and a
    /// list of SingleSpriteFile. All are references or scalars, so this method needs no unsafe
    /// code.
    /// </summary>
    private LuaMeta Generate_Monster_Graphics_SpritesFile(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
    {
        LuaMeta metaObj = null;
        var reserveFunc = CreateReserve(() => metaObj);
        LuaRegister[] members = {
            new LuaRegister(){ name = "reserve", function = reserveFunc },

            new(){ name = "isType", function = CreateIsType<SpritesFile>() },
            new()
            {
                name = "create",
                function = state =>
                {
                    try
                    {
                        int requestSpace;
                        // The same steps as the other create callbacks, written as one chain.
                        // CheckMeta fills requestSpace before SetObj runs because the call's
                        // arguments are evaluated first.
                        api.CheckMeta(lua, 1, out requestSpace).SetObj(requestSpace, new SpritesFile());
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "set_parent",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SpritesFile>(lua, 1);
                        // The parent is replaced by whatever SpritesheetFile object sits in slot
                        // 2.
                        obj_self.parent = api.CheckObj<SpritesheetFile>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_parent",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SpritesFile>(lua, 1);
                        // The parent goes out through SetObj at index 2, so zero results are
                        // reported.
                        api.SetObj(lua, 2, obj_self.parent);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "set_name",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SpritesFile>(lua, 1);
                        // CheckString accepts a Lua string, and also a number, which Lua converts
                        // to its string form; for example, 12 is stored as "12".
                        obj_self.name = lua.CheckString(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_name",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SpritesFile>(lua, 1);
                        // The name is pushed as a Lua string and one result is reported.
                        lua.PushString(obj_self.name);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_duration",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SpritesFile>(lua, 1);
                        // duration is a float, so the same double-to-float narrowing applies as
                        // for the struct fields.
                        obj_self.duration = (float)lua.CheckNumber(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_duration",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SpritesFile>(lua, 1);
                        // Pushes duration widened to a Lua number.
                        lua.PushNumber(obj_self.duration);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "set_sprites",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SpritesFile>(lua, 1);
                        // Assigns the list object that CheckObj returns for slot 2 as the new
                        // sprites collection.
                        obj_self.sprites = api.CheckObj<List<SingleSpriteFile>>(lua, 2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_sprites",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<SpritesFile>(lua, 1);
                        // The list goes out through SetObj at index 2, so zero results are
                        // reported.
                        api.SetObj(lua, 2, obj_self.sprites);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new(){name = "__close", function = closeFunc},
            new(){name = "__gc", function = gcFunc},
            new(){name = "free", function = closeFunc},
            new(),
        };
        metaObj = api.AddGenType(typeof(SpritesFile), metaName, members, 0);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
    /// <summary>
    /// Binds ArrangedSingleSpriteInfoEnumerator, built from an ArrangedSpritesFile. Its Dispose,
    /// MoveNext, Reset and Current members are exposed one to one, so a Lua script drives the
    /// iteration itself; no looping logic lives in these callbacks.
    /// </summary>
    private LuaMeta Generate_Monster_Graphics_ArrangedSingleSpriteInfoEnumerator(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
    {
        LuaMeta metaObj = null;
        var reserveFunc = CreateReserve(() => metaObj);
        LuaRegister[] members = {
            new LuaRegister(){ name = "reserve", function = reserveFunc },

            new(){ name = "isType", function = CreateIsType<ArrangedSingleSpriteInfoEnumerator>() },
            new()
            {
                name = "Dispose",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<ArrangedSingleSpriteInfoEnumerator>(lua, 1);
                        // Calls the enumerator's own Dispose. It is a separate entry from the free
                        // and __close callbacks, which go to closeFunc.
                        obj_self.Dispose();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "MoveNext",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<ArrangedSingleSpriteInfoEnumerator>(lua, 1);
                        // The boolean from MoveNext is pushed so a Lua loop can test it, and one
                        // result is reported.
                        bool Returnvar = obj_self.MoveNext();
                        lua.PushBoolean(Returnvar);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }
            }
            ,
            new()
            {
                name = "Reset",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<ArrangedSingleSpriteInfoEnumerator>(lua, 1);
                        // Calls the enumerator's Reset; what state that restores is up to the
                        // enumerator class.
                        obj_self.Reset();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "create",
                function = state =>
                {
                    try
                    {
                        var var_self = api.CheckMeta(lua, 1, out var requestSpace);
                        var var_parent = api.CheckObj<ArrangedSpritesFile>(lua, 2);
                        // The enumerator is built around the ArrangedSpritesFile from slot 2 and
                        // stored through the meta from slot 1.
                        var_self.SetObj(requestSpace, new ArrangedSingleSpriteInfoEnumerator(var_parent));
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new()
            {
                name = "get_Current",
                function = state =>
                {
                    try
                    {
                        var obj_self = api.CheckObj<ArrangedSingleSpriteInfoEnumerator>(lua, 1);
                        // Current goes out through SetObj at index 2 rather than being pushed,
                        // matching the other object getters.
                        api.SetObj(lua, 2, obj_self.Current);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }
            }
            ,
            new(){name = "__close", function = closeFunc},
            new(){name = "__gc", function = gcFunc},
            new(){name = "free", function = closeFunc},
            new(),
        };
        // Registered as a class type with size 0; the type is then published globally under
        // shortName.
        metaObj = api.AddGenType(typeof(ArrangedSingleSpriteInfoEnumerator), metaName, members, 0);
        metaObj.SetGlobal(shortName);
        return metaObj;
    }
}
}
