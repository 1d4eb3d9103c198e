/*
 * Builds the Lua metatables that let scripts drive two physics body types, SegmentBody and
 * SinglePointBody, as userdata. Each generator method hands api.AddGenType an array of named
 * native callbacks. The method wrappers read the receiver from stack slot 1 and arguments from the
 * slots after it, a create entry constructs a body, get_/set_ pairs expose public fields, and
 * shared handlers cover close and collection. Every callback runs inside a try block that routes
 * exceptions to HandleError. After registration the meta is stored where the reserve callback can
 * reach it and is published as a Lua global under the short name, so scripts can use that name
 * only after the generator has run.
 */
using System;
using KeraLua;
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Microsoft.Xna.Framework;
using Monster.Engine;
using System.Runtime.CompilerServices;

namespace MonsterGenerated.Lua
{
internal partial class Bindings
{
/// <summary>
/// Registers SegmentBody with Lua and returns its meta; metaName is the name given to AddGenType,
/// while shortName becomes the global that scripts see. Lua tables cannot overload by argument
/// count, so the two-vector MoveTo and TeleportTo overloads get the separate names MoveTo_0 and
/// TeleportTo_0.
/// </summary>
unsafe private LuaApi.LuaMeta Generate_Monster_Physics_Bodies_SegmentBody(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
{
    // Starts null and is filled in only after AddGenType returns, because the callback array has
    // to exist before the meta it produces.
    LuaApi.LuaMeta metaObj = null;
    // The lambda reads metaObj when it is invoked, not when it is created, so reserve sees the
    // finished meta; invoked before the assignment further down, it would get null.
    Func<LuaApi.LuaMeta> thisMeta = () => metaObj; 
    // Each callback ignores its _state argument and works through the class's lua and api fields.
    // The array ends with an empty LuaRegister, the terminator that the Lua registration
    // convention expects.
    LuaApi.LuaMeta meta = api.AddGenType(typeof(Monster.Physics.Bodies.SegmentBody), metaName, new LuaRegister[] {
new LuaRegister { name = "reserve", function = CreateReserve(thisMeta) },
new LuaRegister { name = "isType", function = CreateIsType<Monster.Physics.Bodies.SegmentBody>() },
new LuaRegister { name = "InterpolateSegment", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ var _varLocal2 = (Single)lua.CheckNumber(2);
{ var _varLocal1 = _obj.InterpolateSegment((Single)_varLocal2);
// The result is not pushed: SetObj writes it into the value the caller passed in slot 3, which is
// why this callback reports zero return values. A script must therefore supply a receiving value
// as the third argument.
api.SetObj(lua, 3, _varLocal1);
}
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "AddForce", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
// The dereference above copies the Vector2 out of the memory held by the Lua value, so the body
// receives its own copy of the struct.
_obj.AddForce(_varLocal2);
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "ContainsPoint", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
{ var _varLocal1 = _obj.ContainsPoint(_varLocal2);
// One boolean is pushed and the callback returns 1, so Lua receives it as the call's single
// result.
lua.PushBoolean(_varLocal1);
}
}
 } catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "DrawDebug", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ var _varLocal2 = (Single)lua.CheckNumber(2);
{ var _varLocal3 = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 3);
// CheckNumber returns a double that is narrowed to float here; for example, 0.1 arrives as roughly
// 0.1000000015.
_obj.DrawDebug((Single)_varLocal2, _varLocal3);
}
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "SetRotation", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
// SetRotation takes a Vector2 rather than a number, read from slot 2 in the same way as the other
// vector arguments.
_obj.SetRotation(_varLocal2);
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "MoveTo", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
// This is the single-vector overload; the two-vector form is reached from Lua only through
// MoveTo_0.
_obj.MoveTo(_varLocal2);
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "MoveTo_0", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
{ var _varLocal3 = *(Vector2*)api.CheckVal(lua, 3);
// The vectors come from slots 2 and 3 in that order, so the argument order in the script must
// match the C# overload's parameter order.
_obj.MoveTo(_varLocal2,
_varLocal3);
}
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "TeleportTo", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
_obj.TeleportTo(_varLocal2);
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "TeleportTo_0", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
{ var _varLocal3 = *(Vector2*)api.CheckVal(lua, 3);
_obj.TeleportTo(_varLocal2,
_varLocal3);
}
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "Prepare", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ 
// The no-argument calls from Prepare through UpdateAABB only check the receiver in slot 1 and
// forward to it, and the binding imposes no ordering among them.
_obj.Prepare();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "PrepareForThreading", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ 
_obj.PrepareForThreading();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "Reset", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ 
_obj.Reset();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "SynchronizeWithMainThread", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ 
_obj.SynchronizeWithMainThread();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "ThreadUpdateAABB", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ 
_obj.ThreadUpdateAABB();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "Update", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ 
_obj.Update();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "UpdateAABB", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
{ 
_obj.UpdateAABB();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "create", function = new LuaFunction((_state) => { try { int _start;
// CheckMeta resolves the meta that create was invoked on and reports in _start the stack slot
// where the new object is stored; the constructor arguments are read from slots 2 to 4.
var meta = api.CheckMeta(lua, 1, out _start);
{ var _arg0 = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 2);
{ var _arg1 = api.CheckObj<Monster.Physics.PhysicalPoint>(lua, 3);
{ var _arg2 = (Single)lua.CheckNumber(4);
// The new body is stored through meta.SetObj at _start rather than pushed, which is why the
// callback returns 0 values.
meta.SetObj(_start, new Monster.Physics.Bodies.SegmentBody(_arg0,
_arg1,
(Single)_arg2));
}
}
} } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "set_extent", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
// If slot 2 is not a number, CheckNumber fails before the assignment runs, so the field keeps its
// old value.
obj.extent = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_extent", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
// Widening a float to a double is exact, so the script sees the stored float without any further
// rounding.
lua.PushNumber((Double)obj.extent);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_normal", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
// CheckVal gives a pointer to the vector data held by the Lua value in slot 2.
var _val2 = api.CheckVal(lua, 2);
// Dereferencing the pointer copies the struct into the field.
obj.normal = *(Vector2 *)_val2;
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_normal", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
*(Vector2 *)api.CheckVal(lua, 2) = obj.normal;
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "set_sponge", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
obj.sponge = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_sponge", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
// sponge appears on both body types under the same Lua name, but each binding reads and writes the
// field of its own class.
lua.PushNumber((Double)obj.sponge);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_isDoubleSided", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
// ToBoolean follows Lua truthiness and never raises: nil, a missing argument and false all give
// false, while any other value, including 0, gives true.
obj.isDoubleSided = (Boolean)lua.ToBoolean(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_isDoubleSided", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
lua.PushBoolean(obj.isDoubleSided);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_extent2D", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
var _val2 = api.CheckVal(lua, 2);
obj.extent2D = *(Vector2 *)_val2;
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_extent2D", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SegmentBody>(lua, 1);
*(Vector2 *)api.CheckVal(lua, 2) = obj.extent2D;
} catch(Exception e) { HandleError(e); } return 0; }) },

new LuaRegister { name = "__close", function = closeFunc },
new LuaRegister { name = "__gc", function = gcFunc },
new LuaRegister { name = "free", function = closeFunc },
new LuaRegister(),
}, 0);
    // Storing the meta in the captured variable makes reserve usable from this point on.
    metaObj = meta;
    // Scripts reach create, reserve and the other entries through this global name.
    meta.SetGlobal(shortName);

    return meta;
}
/// <summary>
/// Uses the same scheme as the SegmentBody generator, this time for SinglePointBody, whose tuning
/// fields each get a get_/set_ pair. Only single-vector MoveTo and TeleportTo entries are
/// registered here, so no _0 names exist for this type.
/// </summary>
unsafe private LuaApi.LuaMeta Generate_Monster_Physics_Bodies_SinglePointBody(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
{
    LuaApi.LuaMeta metaObj = null;
    Func<LuaApi.LuaMeta> thisMeta = () => metaObj; 
    LuaApi.LuaMeta meta = api.AddGenType(typeof(Monster.Physics.Bodies.SinglePointBody), metaName, new LuaRegister[] {
new LuaRegister { name = "reserve", function = CreateReserve(thisMeta) },
new LuaRegister { name = "isType", function = CreateIsType<Monster.Physics.Bodies.SinglePointBody>() },
new LuaRegister { name = "AddForce", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
// AddForce receives a copied Vector2, exactly as in the segment binding.
_obj.AddForce(_varLocal2);
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "Reset", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ 
_obj.Reset();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "UpdateAABB", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ 
_obj.UpdateAABB();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "ThreadUpdateAABB", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ 
_obj.ThreadUpdateAABB();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "Prepare", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ 
_obj.Prepare();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "PrepareForThreading", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ 
_obj.PrepareForThreading();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "SynchronizeWithMainThread", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ 
_obj.SynchronizeWithMainThread();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "Update", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ 
_obj.Update();
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "MoveTo", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
_obj.MoveTo(_varLocal2);
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "TeleportTo", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
_obj.TeleportTo(_varLocal2);
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "ComputeWallCollision", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ var _varLocal2 = api.CheckObj<System.Collections.Generic.List<Monster.Physics.StaticWallCollider>>(lua, 2);
{ var _varLocal3 = api.CheckObj<System.Collections.Generic.List<Monster.Physics.Bodies.WallCollision>>(lua, 3);
{ var _varLocal4 = api.CheckObj<System.Collections.Generic.List<Monster.Physics.Bodies.WallCollision>>(lua, 4);
{ var _varLocal1 = _obj.ComputeWallCollision(_varLocal2,
_varLocal3,
_varLocal4);
// The wall collider list and the two collision lists come from slots 2, 3 and 4 in that order, and
// only the boolean result goes back to Lua.
lua.PushBoolean(_varLocal1);
}
}
}
} } catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "DrawDebug", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ var _varLocal2 = (Single)lua.CheckNumber(2);
{ var _varLocal3 = api.CheckObj<Monster.Graphics.PixelBatch>(lua, 3);
_obj.DrawDebug((Single)_varLocal2, _varLocal3);
}
}
 } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "ContainsPoint", function = new LuaFunction((_state) => { try { var _obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
{ var _varLocal2 = *(Vector2*)api.CheckVal(lua, 2);
{ var _varLocal1 = _obj.ContainsPoint(_varLocal2);
lua.PushBoolean(_varLocal1);
}
}
 } catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "create", function = new LuaFunction((_state) => { try { int _start;
// The constructor arguments occupy slots 2 to 7. Slot 6 is read with ToBoolean, so leaving it out
// gives false instead of an error, while the values in slots 4, 5 and 7 must be numbers.
var meta = api.CheckMeta(lua, 1, out _start);
{ var _arg0 = api.CheckObj<Monster.Physics.PhysicsSystem>(lua, 2);
{ var _arg1 = api.CheckObj<Monster.Physics.PhysicalPoint>(lua, 3);
{ var _arg2 = (Single)lua.CheckNumber(4);
{ var _arg3 = (Single)lua.CheckNumber(5);
{ var _arg4 = (Boolean)lua.ToBoolean(6);
{ var _arg5 = (Single)lua.CheckNumber(7);
// As in the segment create, the new body is stored at _start through the meta and nothing is
// pushed.
meta.SetObj(_start, new Monster.Physics.Bodies.SinglePointBody(_arg0,
_arg1,
(Single)_arg2,
(Single)_arg3,
_arg4,
(Single)_arg5));
}
}
}
}
}
} } catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "set_radius", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
// Each float field setter below narrows the Lua number to float and each getter widens it back. A
// value that is set and read again therefore comes back rounded to float precision; for example,
// 0.3 reads back as about 0.30000001.
obj.radius = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_radius", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
lua.PushNumber((Double)obj.radius);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_restitution", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
obj.restitution = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_restitution", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
lua.PushNumber((Double)obj.restitution);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_sponge", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
obj.sponge = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_sponge", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
lua.PushNumber((Double)obj.sponge);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_repel", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
obj.repel = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_repel", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
lua.PushNumber((Double)obj.repel);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_raycastRadiusMultiplier", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
obj.raycastRadiusMultiplier = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_raycastRadiusMultiplier", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
lua.PushNumber((Double)obj.raycastRadiusMultiplier);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_boxRaycastRadiusMultiplier", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
obj.boxRaycastRadiusMultiplier = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_boxRaycastRadiusMultiplier", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
lua.PushNumber((Double)obj.boxRaycastRadiusMultiplier);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_wallCollisionVelocityDecay", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
obj.wallCollisionVelocityDecay = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_wallCollisionVelocityDecay", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
lua.PushNumber((Double)obj.wallCollisionVelocityDecay);
} catch(Exception e) { HandleError(e); } return 1; }) },
new LuaRegister { name = "set_pipeVelocityChange", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
obj.pipeVelocityChange = (Single)lua.CheckNumber(2);
} catch(Exception e) { HandleError(e); } return 0; }) },
new LuaRegister { name = "get_pipeVelocityChange", function = new LuaFunction((_state) => {  try { var obj = api.CheckObj<Monster.Physics.Bodies.SinglePointBody>(lua, 1);
lua.PushNumber((Double)obj.pipeVelocityChange);
} catch(Exception e) { HandleError(e); } return 1; }) },

new LuaRegister { name = "__close", function = closeFunc },
new LuaRegister { name = "__gc", function = gcFunc },
new LuaRegister { name = "free", function = closeFunc },
new LuaRegister(),
}, 0);
    // The assignment comes after AddGenType so that the reserve callback created above can resolve
    // this meta when it is first called.
    metaObj = meta;
    // The meta is published under shortName only after every entry has been registered.
    meta.SetGlobal(shortName);

    return meta;
}
}
}
