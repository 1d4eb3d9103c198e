/*
 * Registers Lua metatables for the scene reader's Tiled map data: raw and resolved map objects,
 * their raw and resolved properties, a property lookup holder and a raw template wrapper. Each
 * generator builds a table of KeraLua callbacks that check their Lua arguments, act on the wrapped
 * .NET object and report back. It then hands that table to api.AddGenType and publishes the
 * resulting metatable as a Lua global. Strings, numbers and booleans are pushed as results;
 * object, Vector2 and Color results are written into a target the caller passes as a later
 * argument, and nothing is pushed. All warnings stay disabled until the matching restore at the
 * end.
 */
#pragma warning disable 
using System;
using KeraLua;
using Monster.Engine;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Scene;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        /// <summary>
        /// Builds the metatable for the mutable raw map object. Its six fields (name, type,
        /// template, polyline, polygon and properties) each get a set_ and a get_ entry. Also
        /// registered are create, reserve, isType and the lifetime entries. metaName is passed to
        /// AddGenType and shortName becomes the global scripts use.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledObject(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            
            // Stays null until AddGenType returns, so the register array below cannot hold the
            // metatable directly.
            LuaApi.LuaMeta metaObj = null;
            // A C# lambda captures the variable itself, not its current value. Calls through
            // getMeta after the assignment below therefore see the registered metatable rather
            // than the null it held when the array was built.
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            
            // The entry with a null name and null function must stay last, because Lua's
            // function-register arrays are read up to that terminating entry.
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.RawTiledObject>() },
                
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    // Argument 1 is the metatable rather than an instance, so create is called on
                    // the type, as in RawTiledObject.create(...), with no self object.
                    try
                    {
                        int index;
                        // CheckMeta validates argument 1 and yields an index, and the new default
                        // instance is stored through SetObj at that index. Nothing is pushed,
                        // which is why the function returns 0.
                        api.CheckMeta(lua, 1, out index).SetObj(index, new Monster.Scene.Reader.RawTiledObject());
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from argument checks or from the member access go to
                        // HandleError instead of leaving this callback.
                        HandleError(ex);
                    }
                    return 0;
                }) },
                
                new LuaRegister { name = "set_name", function = new LuaFunction((state) =>
                {
                    try
                    {
                        // Every instance member reads its receiver from argument 1 through
                        // CheckObj, so Lua calls use method syntax like obj:set_name(v).
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        // CheckString follows Lua's string check, so a number at argument 2 is
                        // converted to its string form rather than rejected.
                        self.name = lua.CheckString(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_name", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        // Plain values are returned the normal Lua way: pushed onto the stack,
                        // with the count of 1 telling Lua how many results there are.
                        lua.PushString(self.name);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "set_type", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        self.type = lua.CheckString(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_type", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        lua.PushString(self.type);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "set_template", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        self.template = lua.CheckString(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_template", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        lua.PushString(self.template);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "set_polyline", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        // The list must already be wrapped as a Lua object of
                        // List<RawTiledVector2>, and CheckObj resolves argument 2 to that instance
                        // before it is assigned.
                        self.polyline = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledVector2>>(lua, 2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_polyline", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        // Object-valued getters push nothing. The field's value is handed to
                        // api.SetObj for argument 2, so the script passes a target wrapper as in
                        // obj:get_polyline(target), and the call reports 0 results.
                        api.SetObj(lua, 2, self.polyline);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                
                new LuaRegister { name = "set_polygon", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        // The polygon field uses the same list-of-vectors contract as
                        // set_polyline.
                        self.polygon = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledVector2>>(lua, 2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_polygon", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        api.SetObj(lua, 2, self.polygon);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                
                new LuaRegister { name = "set_properties", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        // The properties field takes a wrapped List<RawTiledObjectProperty>, the
                        // element type whose metatable
                        // Generate_Monster_Scene_Reader_RawTiledObjectProperty builds.
                        self.properties = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledObjectProperty>>(lua, 2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_properties", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 1);
                        // Follows the get_polyline contract: the list goes into the wrapper passed
                        // as argument 2.
                        api.SetObj(lua, 2, self.properties);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };
            
            // Registers the finished array under metaName with 0 as the last argument. After this
            // line getMeta returns this object. The __close and free entries share closeFunc, so
            // releasing a to-be-closed variable and calling obj:free() run the same handler, while
            // __gc runs gcFunc on collection.
            metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawTiledObject), metaName, regs, 0);
            // Exposes the metatable as a Lua global named shortName, which is how scripts reach
            // create and the other type-level entries.
            metaObj.SetGlobal(shortName);
            
            // The metatable is also returned to the caller of this generator.
            return metaObj;
        }
        /// <summary>
        /// Builds the metatable for the resolved map object. It is unsafe because its Vector2
        /// arguments and results move through raw pointers from api.CheckVal. It offers a
        /// parameterless create and a three-argument create_0. Apart from position, every member is
        /// read-only from Lua.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledObject(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.TiledObject>() },
                
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int index;
                        // This create wraps a default instance built with the parameterless
                        // constructor, following the same convention as the raw object's create.
                        api.CheckMeta(lua, 1, out index).SetObj(index, new Monster.Scene.Reader.TiledObject());
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                
                new LuaRegister { name = "create_0", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int index;
                        // The metatable and target index come from argument 1 exactly as in
                        // create, so the three constructor arguments start at argument 2.
                        var meta = api.CheckMeta(lua, 1, out index);
                        // The level and the raw object must already be wrapped Lua objects of
                        // these exact types, and CheckObj resolves arguments 2 and 3 to them.
                        var p0 = api.CheckObj<Monster.Scene.Reader.TiledLevel>(lua, 2);
                        var p1 = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 3);
                        // CheckVal yields a pointer to the Vector2 held by argument 4, and
                        // dereferencing copies the struct, so later changes to that Lua value do
                        // not reach the constructor argument.
                        var p2 = *(Vector2*)api.CheckVal(lua, 4);
                        // The level, raw object and vector are passed to the TiledObject
                        // constructor in that order, and the result is stored at the index from
                        // CheckMeta.
                        meta.SetObj(index, new Monster.Scene.Reader.TiledObject(p0, p1, p2));
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                
                new LuaRegister { name = "get_Center", function = new LuaFunction((state) =>
                {
                    try
                    {
                        // Vector2 getters write through the pointer CheckVal returns for argument
                        // 2, so the caller supplies a Vector2 value holder that receives the copy
                        // and nothing is pushed.
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = self.Center;
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                
                new LuaRegister { name = "get_id", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        // PushInteger takes a 64-bit Lua integer, so the id widens without loss.
                        lua.PushInteger(self.id);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_name", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        lua.PushString(self.name);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_template", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        // Unlike on the raw object, template here goes through SetObj into
                        // argument 2 rather than being pushed as a string, so it is an object
                        // value, not text.
                        api.SetObj(lua, 2, self.template);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                
                new LuaRegister { name = "get_type", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        // type also uses the SetObj contract here, which differs from the string
                        // getter of the same name on RawTiledObject.
                        api.SetObj(lua, 2, self.type);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                
                new LuaRegister { name = "set_position", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        // This is the only setter this type exposes. The Vector2 is copied out of
                        // the value at argument 2 by pointer dereference.
                        self.position = *(Vector2*)api.CheckVal(lua, 2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_position", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = self.position;
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                
                new LuaRegister { name = "get_rotation", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        // PushNumber sends a Lua float, so rotation reaches scripts as a double.
                        lua.PushNumber(self.rotation);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_direction", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = self.direction;
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                
                new LuaRegister { name = "get_size", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        *(Vector2*)api.CheckVal(lua, 2) = self.size;
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                
                new LuaRegister { name = "get_visible", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        lua.PushBoolean(self.visible);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_isEllipse", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        // isEllipse, isPolyline and isPolygon are separate booleans exposed as
                        // three getters, not as one shape value.
                        lua.PushBoolean(self.isEllipse);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_isPolyline", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        lua.PushBoolean(self.isPolyline);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_isPolygon", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        lua.PushBoolean(self.isPolygon);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_points", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObject>(lua, 1);
                        // points goes into the target wrapper at argument 2 like other object
                        // results, so a script needs a wrapper of the matching type ready before
                        // calling.
                        api.SetObj(lua, 2, self.points);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };
            
            // The resolved object is registered with the same 0 argument as the raw type.
            metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledObject), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            
            return metaObj;
        }
        /// <summary>
        /// Builds the metatable for the raw property record, whose name, type and value are all
        /// strings with a get_ and a set_ entry each. No create entry is registered here, so Lua
        /// cannot construct one through this table.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledObjectProperty(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            
            // Entries with set_ names, which this table has, assign their field on the instance at
            // argument 1; those with get_ names push a single result.
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.RawTiledObjectProperty>() },
                
                new LuaRegister { name = "set_name", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty>(lua, 1);
                        self.name = lua.CheckString(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_name", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty>(lua, 1);
                        lua.PushString(self.name);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "set_type", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty>(lua, 1);
                        self.type = lua.CheckString(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_type", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty>(lua, 1);
                        lua.PushString(self.type);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "set_value", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty>(lua, 1);
                        // value is kept as text here whatever the property's declared type. The
                        // typed getters of TiledObjectProperty expose the typed forms.
                        self.value = lua.CheckString(2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_value", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty>(lua, 1);
                        // The stored string is returned unchanged.
                        lua.PushString(self.value);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };
            
            // The raw property type is registered under metaName the same way as the other types.
            metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawTiledObjectProperty), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            
            return metaObj;
        }
        /// <summary>
        /// Builds the metatable for the resolved property, which Lua can only build from a raw
        /// property and can then only read. It is unsafe because colorValue is written through a
        /// Color pointer.
        /// </summary>
        private unsafe LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledObjectProperty(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.TiledObjectProperty>() },
                
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int index;
                        // Argument 1 supplies the target metatable and index, as in the other
                        // create functions.
                        var meta = api.CheckMeta(lua, 1, out index);
                        // The single constructor input is a wrapped RawTiledObjectProperty at
                        // argument 2.
                        var p0 = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty>(lua, 2);
                        // The TiledObjectProperty constructor receives that raw property.
                        meta.SetObj(index, new Monster.Scene.Reader.TiledObjectProperty(p0));
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                
                new LuaRegister { name = "get_IsEmpty", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObjectProperty>(lua, 1);
                        // IsEmpty is exposed as a plain boolean result.
                        lua.PushBoolean(self.IsEmpty);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_name", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObjectProperty>(lua, 1);
                        lua.PushString(self.name);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_stringValue", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObjectProperty>(lua, 1);
                        // The getters below expose the same property through separate typed
                        // accessors, so scripts pick the one matching the property's type.
                        lua.PushString(self.stringValue);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_floatValue", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObjectProperty>(lua, 1);
                        // floatValue is pushed as a Lua float through PushNumber.
                        lua.PushNumber(self.floatValue);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_intValue", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObjectProperty>(lua, 1);
                        // PushInteger sends a Lua integer, so a script gets integer arithmetic on
                        // this value rather than a float.
                        lua.PushInteger(self.intValue);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                
                new LuaRegister { name = "get_colorValue", function = new LuaFunction((state) =>
                {
                    try
                    {
                        // Color follows the struct convention: the next statement copies
                        // colorValue into the Color value held by argument 2 and pushes nothing.
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObjectProperty>(lua, 1);
                        *(Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2) = self.colorValue;
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                
                new LuaRegister { name = "get_boolValue", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledObjectProperty>(lua, 1);
                        // boolValue is pushed as a Lua boolean.
                        lua.PushBoolean(self.boolValue);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };
            
            metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledObjectProperty), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            
            return metaObj;
        }
        /// <summary>
        /// Builds the metatable for the property lookup holder, which exposes two by-name queries
        /// and no constructor or fields.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledPropertyHolder(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.TiledPropertyHolder>() },
                
                new LuaRegister { name = "HasProperty", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledPropertyHolder>(lua, 1);
                        // The property name is read as a string from argument 2, after the holder
                        // at argument 1.
                        var p0 = lua.CheckString(2);
                        // The result is pushed as one Lua boolean.
                        var result = self.HasProperty(p0);
                        lua.PushBoolean(result);
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 1;
                    }
                }) },
                new LuaRegister { name = "GetProperty", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledPropertyHolder>(lua, 1);
                        var p0 = lua.CheckString(2);
                        // The name comes from argument 2, so GetProperty's result cannot use
                        // argument 2 as its target.
                        var result = self.GetProperty(p0);
                        // The result is written into the target wrapper passed as argument 3, as
                        // in holder:GetProperty(name, target), and nothing is pushed.
                        api.SetObj(lua, 3, result);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };
            
            metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledPropertyHolder), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            
            return metaObj;
        }
        /// <summary>
        /// Builds the metatable for the raw template wrapper. It holds one field, a RawTiledObject,
        /// with a getter, a setter and a parameterless create.
        /// </summary>
        private LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledTemplateRaw(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            
            LuaRegister[] regs = new LuaRegister[]
            {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = CreateIsType<Monster.Scene.Reader.TiledTemplateRaw>() },
                
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                {
                    try
                    {
                        int index;
                        // A default instance is constructed and stored at the index CheckMeta
                        // yields, as in the other create functions.
                        api.CheckMeta(lua, 1, out index).SetObj(index, new Monster.Scene.Reader.TiledTemplateRaw());
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                
                new LuaRegister { name = "set_object", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledTemplateRaw>(lua, 1);
                        // The @ prefix lets the field named object be used even though object is a
                        // C# keyword. The value at argument 2 must be a wrapped RawTiledObject.
                        self.@object = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua, 2);
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }
                    return 0;
                }) },
                new LuaRegister { name = "get_object", function = new LuaFunction((state) =>
                {
                    try
                    {
                        var self = api.CheckObj<Monster.Scene.Reader.TiledTemplateRaw>(lua, 1);
                        // The wrapped object goes into the target at argument 2, following the
                        // object-getter convention.
                        api.SetObj(lua, 2, self.@object);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                        return 0;
                    }
                }) },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null },
            };
            
            // The template wrapper is registered and published last in this file, under its own
            // metaName and shortName.
            metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledTemplateRaw), metaName, regs, 0);
            metaObj.SetGlobal(shortName);
            
            return metaObj;
        }
    }
}

#pragma warning restore 
