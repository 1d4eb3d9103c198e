/*
 * Registers four engine types with Lua: AABB, FloatRect, LocaleEntry and TranslationContext. Each
 * Generate_ method builds a table of named callbacks that unpack Lua stack arguments, call the
 * matching member, and either push a result or write it into a caller-supplied slot. The table is
 * handed to api.AddGenType together with the CLR type and the meta name, and the resulting meta
 * object is published as a Lua global under the short name. AABB values are reached through raw
 * pointers from api.CheckVal and changed in place. The other three types are fetched as objects
 * with api.CheckObj.
 */
using KeraLua;
using Microsoft.Xna.Framework;
using Monster.Engine;
using System;

namespace MonsterGenerated.Lua {
    unsafe partial class Bindings {

        // Generated Methods for Monster.Engine.AABB
        private LuaApi.LuaMeta Generate_Monster_Engine_AABB(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
            // Stays null until AddGenType returns at the end of this method; the lambdas below
            // capture the variable itself, not its current value.
            LuaApi.LuaMeta metaObj = null;
            // Reads metaObj only when called, so the reserve callback built from it sees the meta
            // object assigned after registration even though it is created before that assignment.
            Func<LuaApi.LuaMeta> metaGetter = ( ) => metaObj;
            // Each entry pairs a Lua-visible key with a callback. C# overloads cannot share one
            // key in a Lua table, so later overloads get suffixes such as Update_0, Update_1 and
            // Overlaps_0.
            var metaRegArr = new LuaRegister[ ] {
                new LuaRegister{name = "reserve", function = CreateReserve(metaGetter) },
                new LuaRegister{name = "Clear", function = new LuaFunction(state=>{
                    // Every callback follows the same shape: unpack arguments, call the member,
                    // push or write the result. Any exception is handed to HandleError so it does
                    // not leave the callback; what is reported depends on HandleError.
                    try {
                        AABB* obj_this;
                        // CheckVal yields a byte pointer into the storage behind argument 1, and
                        // it is cast to AABB*. Clear and the other member calls therefore act on
                        // that storage directly, and the change stays on the Lua-side value.
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        obj_this->Clear();
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    // Clear produces nothing, so zero results are reported to Lua.
                    return 0;
                })  },
                new LuaRegister{name = "UpdateIteration", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // Lua numbers arrive as doubles and are narrowed to float. For example,
                        // 0.1 becomes about 0.100000001, so tiny differences can appear when the
                        // value is read back.
                        float xVelocity = (float)lua.CheckNumber( 2 );
                        float yVelocity = (float)lua.CheckNumber( 3 );
                        obj_this->UpdateIteration( xVelocity , yVelocity );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "UpdateAdd", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // Dereferencing copies the second AABB into a local. Only the receiver at
                        // index 1 can be changed by UpdateAdd; the argument's storage is left
                        // alone.
                        AABB addRect = *(AABB*)api.CheckVal(lua, 2 );
                        obj_this->UpdateAdd( addRect );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Update", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // The Vector2 is copied out of its value storage in the same way. A
                        // non-Vector2 value at index 2 would be reinterpreted, because the cast
                        // does no type check.
                        Vector2 pos = *(Vector2*)api.CheckVal(lua, 2 );
                        float radius = (float)lua.CheckNumber( 3 );
                        obj_this->Update( pos , radius );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Update_0", function = new LuaFunction(state=>{
                    // Update_0 maps to the three-argument Update(pos, width, height) overload.
                    // Update, by contrast, takes a position and a radius.
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        Vector2 pos = *(Vector2*)api.CheckVal(lua, 2 );
                        float width = (float)lua.CheckNumber( 3 );
                        float height = (float)lua.CheckNumber( 4 );
                        obj_this->Update( pos , width , height );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Update_1", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // This overload needs five stack slots: the receiver, a position, a
                        // radius, and two Vector2 velocities at indices 4 and 5.
                        Vector2 pos = *(Vector2*)api.CheckVal(lua, 2 );
                        float radius = (float)lua.CheckNumber( 3 );
                        Vector2 velPerSec = *(Vector2*)api.CheckVal(lua, 4 );
                        Vector2 velPerPixel = *(Vector2*)api.CheckVal(lua, 5 );
                        obj_this->Update( pos , radius , velPerSec , velPerPixel );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Update_2", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // FloatRect is fetched with CheckObj, while AABB and Vector2 are read as
                        // raw bytes with CheckVal. The two kinds of storage are not
                        // interchangeable.
                        FloatRect boundingBox = api.CheckObj<FloatRect>(lua, 2 );
                        obj_this->Update( boundingBox );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Update_3", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        FloatRect boundingBox = api.CheckObj<FloatRect>(lua, 2 );
                        // The velocity is copied by value, as in Update_3 above; only the
                        // receiver's storage is written by the call.
                        Vector2 objVelocity = *(Vector2*)api.CheckVal(lua, 3 );
                        obj_this->Update( boundingBox , objVelocity );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Update_4", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        FloatRect boundingBox = api.CheckObj<FloatRect>(lua, 2 );
                        Vector2 objVelocity = *(Vector2*)api.CheckVal(lua, 3 );
                        Vector2 velAsPixels = *(Vector2*)api.CheckVal(lua, 4 );
                        // ToBoolean does not reject missing arguments. An absent or nil fifth
                        // argument gives false, and any other value, including the number 0, gives
                        // true.
                        bool extendOnY = lua.ToBoolean( 5 );
                        obj_this->Update( boundingBox , objVelocity , velAsPixels , extendOnY );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Extend", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // The amount is a plain number narrowed to float. What Extend does with
                        // negative or zero amounts is decided by AABB.Extend itself.
                        float extendAmount = (float)lua.CheckNumber( 2 );
                        obj_this->Extend( extendAmount );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Overlaps", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        AABB a = *(AABB*)api.CheckVal(lua, 2 );
                        // The boolean result is pushed onto the Lua stack rather than written into
                        // a slot.
                        bool ret__ = obj_this->Overlaps( a );
                        lua.PushBoolean( ret__ );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    // Reports exactly one result to Lua, the boolean pushed above.
                    return 1;
                })  },
                new LuaRegister{name = "Overlaps_0", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // Overlaps_0 is the FloatRect overload. The Lua caller picks it by name,
                        // since no dispatch on argument type happens here.
                        FloatRect other = api.CheckObj<FloatRect>(lua, 2 );
                        bool ret__ = obj_this->Overlaps( other );
                        lua.PushBoolean( ret__ );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "Contains", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 2 );
                        // Contains(position) tests a point. Contains_0 below adds a radius r taken
                        // from index 3.
                        bool ret__ = obj_this->Contains( position );
                        lua.PushBoolean( ret__ );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "Contains_0", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        Vector2 position = *(Vector2*)api.CheckVal(lua, 2 );
                        float r = (float)lua.CheckNumber( 3 );
                        bool ret__ = obj_this->Contains( position , r );
                        lua.PushBoolean( ret__ );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "ClipVector", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        Vector2 checkPosition = *(Vector2*)api.CheckVal(lua, 2 );
                        float diameter = (float)lua.CheckNumber( 3 );
                        // The Vector2 result is not pushed. It is written over the value at index
                        // 4, so the caller must pass a Vector2 there to receive it, and the
                        // callback reports zero results. For example, a call with (box, p, 2.0,
                        // out) leaves the clipped vector in out.
                        Vector2 ret__ = obj_this->ClipVector( checkPosition , diameter );
                        *(Vector2*)api.CheckVal(lua, 4 ) = ret__;
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "GetIntersection", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        AABB other = *(AABB*)api.CheckVal(lua, 2 );
                        // As with ClipVector, the resulting AABB is copied into the storage of
                        // argument 3, which must already hold an AABB-sized value. Nothing is
                        // pushed.
                        AABB ret__ = obj_this->GetIntersection( other );
                        *(AABB*)api.CheckVal(lua, 3 ) = ret__;
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "ToVector4", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // ToVector4 writes its result into the Vector4 value the caller supplies
                        // at index 2, and returns no Lua results.
                        Vector4 ret__ = obj_this->ToVector4( );
                        *(Vector4*)api.CheckVal(lua, 2 ) = ret__;
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Equals", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // The other AABB is copied before the comparison. The boolean from Equals
                        // is pushed as the single result.
                        AABB other = *(AABB*)api.CheckVal(lua, 2 );
                        bool ret__ = obj_this->Equals( other );
                        lua.PushBoolean( ret__ );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "MoveHorizontally", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // The delta is narrowed to float and applied in place through the pointer,
                        // so the receiver's stored bounds change.
                        float deltaX = (float)lua.CheckNumber( 2 );
                        obj_this->MoveHorizontally( deltaX );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "MoveVertically", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        float deltaY = (float)lua.CheckNumber( 2 );
                        obj_this->MoveVertically( deltaY );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "get_Width", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // Width is a member of AABB, and its float value is pushed as a Lua
                        // number.
                        lua.PushNumber( obj_this->Width );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "get_Height", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        lua.PushNumber( obj_this->Height );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "set_minX", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // The setter writes straight into the AABB storage at index 1. It stores
                        // the given value as is, so minX and maxX can be set independently in
                        // either order.
                        obj_this->minX = (float)lua.CheckNumber( 2 );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "get_minX", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // Getters push the raw field. Reading any of the four bounds does not call
                        // a property body on AABB.
                        lua.PushNumber( obj_this->minX );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "set_minY", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // Same in-place write as set_minX, for the vertical lower bound.
                        obj_this->minY = (float)lua.CheckNumber( 2 );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "get_minY", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        lua.PushNumber( obj_this->minY );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "set_maxX", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // Writes maxX in place through the pointer, like the other setters.
                        obj_this->maxX = (float)lua.CheckNumber( 2 );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "get_maxX", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        lua.PushNumber( obj_this->maxX );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "set_maxY", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        // Writes maxY in place through the pointer.
                        obj_this->maxY = (float)lua.CheckNumber( 2 );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "get_maxY", function = new LuaFunction(state=>{
                    try {
                        AABB* obj_this;
                        obj_this = (AABB*)api.CheckVal(lua, 1 );
                        lua.PushNumber( obj_this->maxY );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name="__close", function = closeFunc},
                new LuaRegister{name="__gc", function = gcFunc},
                new LuaRegister{name="free", function = closeFunc},
                new LuaRegister(),
            };
            // The table ends with an empty LuaRegister, the end marker that Lua register arrays
            // require. __close and __gc share closeFunc and gcFunc with the other types, and free
            // is a second name for closeFunc so scripts can release a value explicitly. The last
            // argument is 16 here and 0 for the other three types.
            metaObj = api.AddGenType( typeof ( AABB ), metaName, metaRegArr, 16 );
            // Publishes the meta object as a Lua global named shortName. From this point on,
            // metaGetter also returns it.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        // End Generated Methods for Monster.Engine.AABB

        // Generated Methods for Monster.Engine.FloatRect
        private LuaApi.LuaMeta Generate_Monster_Engine_FloatRect(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
            // Same closure arrangement as in the AABB method: the reserve callback reads metaObj
            // lazily through metaGetter.
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> metaGetter = ( ) => metaObj;
            // Unlike AABB, this table includes isType, built by CreateIsType<FloatRect>, and
            // constructors named create and create_0.
            var metaRegArr = new LuaRegister[ ] {
                new LuaRegister{name = "reserve", function = CreateReserve(metaGetter) },
                new LuaRegister{name = "isType", function = CreateIsType<FloatRect>() },
                new LuaRegister{name = "GetIntersection", function = new LuaFunction(state=>{
                    try {
                        FloatRect obj_this;
                        // CheckObj fetches the FloatRect object stored for argument 1. Every
                        // member call goes through that fetched value, not a raw pointer.
                        obj_this = api.CheckObj<FloatRect>(lua, 1 );
                        FloatRect val2 = api.CheckObj<FloatRect>(lua, 2 );
                        FloatRect ret__ = obj_this.GetIntersection( val2 );
                        // The intersection is stored with SetObj into slot 3, the object
                        // counterpart of the raw-byte writes used for AABB results, and nothing is
                        // pushed.
                        api.SetObj(lua, 3, ret__ );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "Intersects", function = new LuaFunction(state=>{
                    try {
                        FloatRect obj_this;
                        obj_this = api.CheckObj<FloatRect>(lua, 1 );
                        FloatRect val2 = api.CheckObj<FloatRect>(lua, 2 );
                        // Intersects returns only a boolean, which is pushed as the single Lua
                        // result.
                        bool ret__ = obj_this.Intersects( val2 );
                        lua.PushBoolean( ret__ );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "create", function = new LuaFunction(state=>{
                    try {
                        LuaApi.LuaMeta meta;
                        int objIndex;
                        // Argument 1 identifies the meta and, through objIndex, the slot that
                        // receives the new object. The constructor's result is stored there
                        // instead of being pushed, so create returns zero results.
                        meta = api.CheckMeta(lua, 1, out objIndex);
                        Vector2 _position = *(Vector2*)api.CheckVal(lua, 2 );
                        Vector2 _size = *(Vector2*)api.CheckVal(lua, 3 );
                        // This constructor takes two Vector2 values, a position and a size, read
                        // by value from indices 2 and 3.
                        meta.SetObj(objIndex, new FloatRect(_position, _size));
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "create_0", function = new LuaFunction(state=>{
                    try {
                        LuaApi.LuaMeta meta;
                        int objIndex;
                        // create_0 is the four-number constructor. After the meta lookup, left,
                        // top, width and height come from indices 2 through 5.
                        meta = api.CheckMeta(lua, 1, out objIndex);                        float _left = (float)lua.CheckNumber( 2 );
                        float _top = (float)lua.CheckNumber( 3 );
                        float _width = (float)lua.CheckNumber( 4 );
                        float _height = (float)lua.CheckNumber( 5 );
                        // Builds the FloatRect from the four numbers and places it in the slot
                        // found by CheckMeta, like create.
                        meta.SetObj(objIndex, new FloatRect((float)_left, (float)_top, (float)_width, (float)_height));
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "set_position", function = new LuaFunction(state=>{
                    try {
                        FloatRect rect;
                        rect = api.CheckObj<FloatRect>(lua, 1 );
                        // The new position is read from the raw Vector2 storage at index 2 and
                        // assigned to the fetched rect's position field.
                        byte* val = api.CheckVal(lua, 2 );
                        rect.position = *(Vector2*)val;
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "get_position", function = new LuaFunction(state=>{
                    try {
                        FloatRect rect;
                        // The position is written into the Vector2 value at index 2, which must
                        // already exist, rather than being pushed as a new Lua value.
                        rect = api.CheckObj<FloatRect>(lua, 1 );
                        *(Vector2*)api.CheckVal(lua, 2 ) = rect.position;
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "set_size", function = new LuaFunction(state=>{
                    try {
                        FloatRect rect;
                        rect = api.CheckObj<FloatRect>(lua, 1 );
                        byte* val = api.CheckVal(lua, 2 );
                        // Mirrors set_position for the size field: the Vector2 at index 2 is
                        // copied into rect.size.
                        rect.size = *(Vector2*)val;
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "get_size", function = new LuaFunction(state=>{
                    try {
                        FloatRect rect;
                        // Like get_position, this copies size into the caller's Vector2 at index 2
                        // and reports no results.
                        rect = api.CheckObj<FloatRect>(lua, 1 );
                        *(Vector2*)api.CheckVal(lua, 2 ) = rect.size;
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name="__close", function = closeFunc},
                new LuaRegister{name="__gc", function = gcFunc},
                new LuaRegister{name="free", function = closeFunc},
                new LuaRegister(),
            };
            // Registers FloatRect with 0 as the final argument, then publishes it under shortName
            // as with AABB.
            metaObj = api.AddGenType( typeof ( FloatRect ), metaName, metaRegArr, 0 );
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        // End Generated Methods for Monster.Engine.FloatRect

        // Generated Methods for Monster.Engine.LocaleEntry
        private LuaApi.LuaMeta Generate_Monster_Engine_LocaleEntry(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
            // Same lazily read metaObj pattern, here for LocaleEntry.
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> metaGetter = ( ) => metaObj;
            var metaRegArr = new LuaRegister[ ] {
                new LuaRegister{name = "reserve", function = CreateReserve(metaGetter) },
                new LuaRegister{name = "isType", function = CreateIsType<LocaleEntry>() },
                new LuaRegister{name = "GetString", function = new LuaFunction(state=>{
                    try {
                        LocaleEntry obj_this;
                        obj_this = api.CheckObj<LocaleEntry>(lua, 1 );
                        // CheckInteger returns a 64-bit Lua integer, which is narrowed to int
                        // before GetString receives it.
                        int argument = (int)lua.CheckInteger( 2 );
                        // GetString's string is pushed as the single result. How an out-of-range
                        // argument is handled is up to LocaleEntry.
                        string ret__ = obj_this.GetString( argument );
                        lua.PushString( ret__ );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name = "create", function = new LuaFunction(state=>{
                    try {
                        LuaApi.LuaMeta meta;
                        int objIndex;
                        meta = api.CheckMeta(lua, 1, out objIndex);
                        string n = lua.CheckString( 2 );
                        // The jagged string array is fetched as a stored object from index 3, not
                        // converted from a Lua table.
                        string[ ][ ] a = api.CheckObj<string[ ][ ]>(lua, 3 );
                        meta.SetObj( objIndex , new LocaleEntry( n , a ) );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "create_0", function = new LuaFunction(state=>{
                    try {
                        LuaApi.LuaMeta meta;
                        int objIndex;
                        meta = api.CheckMeta(lua, 1, out objIndex);
                        string n = lua.CheckString( 2 );
                        string[ ][ ] a = api.CheckObj<string[ ][ ]>(lua, 3 );
                        // create_0 also takes a jagged byte array at index 4, fetched the same
                        // way, and passes it as argOrder to the three-argument constructor.
                        byte[ ][ ] argOrder = api.CheckObj<byte[ ][ ]>(lua, 4 );
                        // The new LocaleEntry is stored in the slot chosen by CheckMeta, with zero
                        // results returned.
                        meta.SetObj( objIndex , new LocaleEntry( n , a , argOrder ) );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "get_name", function = new LuaFunction(state=>{
                    try {
                        LocaleEntry obj_this;
                        obj_this = api.CheckObj<LocaleEntry>(lua, 1 );
                        // Exposes only a getter for name; the table has no setter for it.
                        lua.PushString( obj_this.name );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 1;
                })  },
                new LuaRegister{name="__close", function = closeFunc},
                new LuaRegister{name="__gc", function = gcFunc},
                new LuaRegister{name="free", function = closeFunc},
                new LuaRegister(),
            };
            // Registers LocaleEntry with 0 as the final argument and publishes it under shortName.
            metaObj = api.AddGenType( typeof ( LocaleEntry ), metaName, metaRegArr, 0 );
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        // End Generated Methods for Monster.Engine.LocaleEntry

        // Generated Methods for Monster.Engine.TranslationContext
        private LuaApi.LuaMeta Generate_Monster_Engine_TranslationContext(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null) {
            // Same lazily read metaObj pattern, here for TranslationContext.
            LuaApi.LuaMeta metaObj = null;
            Func<LuaApi.LuaMeta> metaGetter = ( ) => metaObj;
            // These four callbacks forward straight to TranslationContext. The bindings enforce no
            // call order, so a script must follow whatever sequence TranslationContext needs
            // between BeginTranslation and FinalizeTranslation.
            var metaRegArr = new LuaRegister[ ] {
                new LuaRegister{name = "reserve", function = CreateReserve(metaGetter) },
                new LuaRegister{name = "isType", function = CreateIsType<TranslationContext>() },
                new LuaRegister{name = "BeginTranslation", function = new LuaFunction(state=>{
                    try {
                        TranslationContext obj_this;
                        obj_this = api.CheckObj<TranslationContext>(lua, 1 );
                        // Takes no arguments beyond the receiver and returns nothing to Lua.
                        obj_this.BeginTranslation(  );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "AppendString", function = new LuaFunction(state=>{
                    try {
                        TranslationContext obj_this;
                        obj_this = api.CheckObj<TranslationContext>(lua, 1 );
                        // CheckString requires a string-compatible value at index 2 before
                        // AppendString is called.
                        string s = lua.CheckString( 2 );
                        obj_this.AppendString( s );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "AppendParameter", function = new LuaFunction(state=>{
                    try {
                        TranslationContext obj_this;
                        obj_this = api.CheckObj<TranslationContext>(lua, 1 );
                        // The parameter index is read as a Lua integer and narrowed to int, as in
                        // LocaleEntry.GetString.
                        int argument = (int)lua.CheckInteger( 2 );
                        obj_this.AppendParameter( argument );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name = "FinalizeTranslation", function = new LuaFunction(state=>{
                    try {
                        TranslationContext obj_this;
                        obj_this = api.CheckObj<TranslationContext>(lua, 1 );
                        // Any result of finalizing stays inside TranslationContext, since this
                        // callback pushes nothing.
                        obj_this.FinalizeTranslation(  );
                    } catch(Exception error) {
                        HandleError(error);
                    }
                    return 0;
                })  },
                new LuaRegister{name="__close", function = closeFunc},
                new LuaRegister{name="__gc", function = gcFunc},
                new LuaRegister{name="free", function = closeFunc},
                new LuaRegister(),
            };
            // Registers TranslationContext the same way as the other three types.
            metaObj = api.AddGenType( typeof ( TranslationContext ), metaName, metaRegArr, 0 );
            // Publishes the meta under shortName so scripts can reach the type by that global.
            metaObj.SetGlobal(shortName);
            // Returns the meta object, which callers of this method receive just as for the other
            // three types.
            return metaObj;
        }
        // End Generated Methods for Monster.Engine.TranslationContext
    }
}
