/*
 * Registers Lua metatables for one-dimensional arrays of ten game and scene types, with one method
 * per array type built from the same template. Each method builds a table of named native
 * callbacks: type reservation and checks, indexed Get and Set, create with a length, and
 * close/collect hooks. It passes that table to api.AddGenType, keeps the returned metatable in a
 * local that the reserve callback reads through a closure, and hands the short name to SetGlobal.
 * Each callback reads its arguments from the Lua stack in a fixed order starting at slot 1. Any
 * exception raised inside a callback is passed to HandleError instead of propagating out of it.
 */
#region Using Directives

using System;

using KeraLua;

#endregion
namespace MonsterGenerated
{
    namespace Lua
    {
        partial class Bindings
        {
            Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_HivePlace_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
            {
                // Starts null and is assigned only after AddGenType returns, so the reserve
                // callback reads it through the lambda when it runs rather than capturing a value
                // now; a reserve call made before registration finishes would see null.
                Monster.Engine.LuaApi.LuaMeta metaObj = null;
                // The entries form the name-to-function list handed to AddGenType; the final
                // default LuaRegister, with no name and no function, is the sentinel that ends the
                // list, so any new entry must go before it.
                var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Gameplay.Objects.HivePlace[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
// Lua stack slots are 1-based, and pos++ walks them in argument order: array at slot 1, index at
// slot 2, result written at slot 3.
int pos=1;
try {
var self = api.CheckObj<Monster.Gameplay.Objects.HivePlace[]>(lua,pos++);
int num1;
// The index goes to the C# array unchanged, so it is zero-based: on a three-element array Get(0)
// returns the first element, and Get(3) throws IndexOutOfRangeException, which lands in the catch
// below.
num1 = (int)lua.CheckInteger(pos++);
var returnValue = (self)[num1];
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
// Failures from the argument checks and from the indexing all end here, so a bad call never leaves
// this callback as an exception.
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
// Set reads array, index and new element in that order; a script call arr:Set(2, x) finds arr at
// slot 1, 2 at slot 2 and x at slot 3.
var self = api.CheckObj<Monster.Gameplay.Objects.HivePlace[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// The new element is type-checked before the store, so a value of the wrong type fails here and
// leaves the array unchanged.
var arg2 = api.CheckObj<Monster.Gameplay.Objects.HivePlace>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
// create takes a metatable as its first argument; CheckMeta returns it and also reports through
// objType the type that SetObj pairs with the new array.
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
// Zero yields an empty array; a negative length makes the allocation below throw
// OverflowException, which reaches HandleError.
num1 = (int)lua.CheckInteger(pos++);
// Every element starts at the default value of the element type until a Set call fills it.
var returnValue = new Monster.Gameplay.Objects.HivePlace[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
// Runs only after the whole callback table exists, and its result becomes the metaObj that the
// reserve closure reads. The close and free entries both use closeFunc, so an explicit free from
// script and Lua's to-be-closed handling run the same handler, while __gc uses gcFunc.
metaObj= api.AddGenType(typeof(Monster.Gameplay.Objects.HivePlace[]),metaName, meta, 0);
// The metatable is returned after SetGlobal so a caller can keep a handle to it.
metaObj.SetGlobal(shortName);
return metaObj;
}
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_EternalFog_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Scene.EternalFog[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.EternalFog[]>(lua,pos++);
int num1;
// CheckInteger yields a 64-bit value that the cast narrows to int; in an unchecked context
// 4294967301 becomes 5, so an out-of-range script number can map to a valid slot instead of
// failing.
num1 = (int)lua.CheckInteger(pos++);
var returnValue = (self)[num1];
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.EternalFog[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// The element is checked against EternalFog, not EternalFog[], so passing a whole array as the
// value fails the check.
var arg2 = api.CheckObj<Monster.Scene.EternalFog>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// Length comes from the second stack slot, after the metatable; a script call with only the
// metatable fails in CheckInteger before anything is allocated.
var returnValue = new Monster.Scene.EternalFog[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
metaObj= api.AddGenType(typeof(Monster.Scene.EternalFog[]),metaName, meta, 0);
metaObj.SetGlobal(shortName);
return metaObj;
}
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_Water_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Gameplay.Objects.Water[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
int pos=1;
try {
// The array is fetched first, so a call whose first argument is not a Water[] fails before the
// index is even read.
var self = api.CheckObj<Monster.Gameplay.Objects.Water[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
var returnValue = (self)[num1];
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Gameplay.Objects.Water[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// With three arguments the stack positions end at 3; an extra fourth argument is never read.
var arg2 = api.CheckObj<Monster.Gameplay.Objects.Water>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// The new Water[] is not written back to the stack here; it goes only to SetObj together with the
// metatable and type from CheckMeta.
var returnValue = new Monster.Gameplay.Objects.Water[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
metaObj= api.AddGenType(typeof(Monster.Gameplay.Objects.Water[]),metaName, meta, 0);
metaObj.SetGlobal(shortName);
return metaObj;
}
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_Chamber_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
    // Each Generate method keeps its own metaObj, so the reserve closure of the Chamber[] table
    // never sees another array type's metatable.
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Scene.Chamber[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Chamber[]>(lua,pos++);
int num1;
// A script index of -1 passes the integer check but fails on the array access with
// IndexOutOfRangeException, which the catch handles.
num1 = (int)lua.CheckInteger(pos++);
var returnValue = (self)[num1];
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Chamber[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// Lua numbers that are not integers are rejected by CheckInteger at slot 2 before this element
// check runs.
var arg2 = api.CheckObj<Monster.Scene.Chamber>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// A script create with length 4 yields a Chamber[] of four default elements, readable as Get(0)
// through Get(3).
var returnValue = new Monster.Scene.Chamber[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
metaObj= api.AddGenType(typeof(Monster.Scene.Chamber[]),metaName, meta, 0);
metaObj.SetGlobal(shortName);
return metaObj;
}
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_LookGenerator_Context_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Scene.LookGenerator.Context[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.LookGenerator.Context[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// Reading an element that has never been set returns the element type's default value rather than
// raising an error.
var returnValue = (self)[num1];
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.LookGenerator.Context[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// If the check throws, the catch runs and slot num1 keeps its old value.
var arg2 = api.CheckObj<Monster.Scene.LookGenerator.Context>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// The array length is fixed once created here; Get and Set offer no way to grow it, so a script
// needing more room has to create a new array.
var returnValue = new Monster.Scene.LookGenerator.Context[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
metaObj= api.AddGenType(typeof(Monster.Scene.LookGenerator.Context[]),metaName, meta, 0);
metaObj.SetGlobal(shortName);
return metaObj;
}
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_ObjectSystem_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    // The ObjectSystem[] table has the same seven named entries plus sentinel as every other
    // method here, so a script can use the same calls on any of these array types.
    var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Scene.ObjectSystem[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.ObjectSystem[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// Reads the element at the zero-based position; the array itself is left unchanged.
var returnValue = (self)[num1];
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.ObjectSystem[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
var arg2 = api.CheckObj<Monster.Scene.ObjectSystem>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
// CheckMeta consumes slot 1 and advances pos, so the length is always read from slot 2 whatever
// the metatable is.
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
num1 = (int)lua.CheckInteger(pos++);
var returnValue = new Monster.Scene.ObjectSystem[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
metaObj= api.AddGenType(typeof(Monster.Scene.ObjectSystem[]),metaName, meta, 0);
metaObj.SetGlobal(shortName);
return metaObj;
}
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledObjectProperty_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Scene.Reader.RawTiledObjectProperty[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
var returnValue = (self)[num1];
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty[]>(lua,pos++);
int num1;
// Narrowing applies here as in Get, so a large script index is reduced to int before the bounds
// check.
num1 = (int)lua.CheckInteger(pos++);
var arg2 = api.CheckObj<Monster.Scene.Reader.RawTiledObjectProperty>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// A huge positive length can make the allocation fail, and that failure goes to HandleError like
// the other errors.
var returnValue = new Monster.Scene.Reader.RawTiledObjectProperty[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
metaObj= api.AddGenType(typeof(Monster.Scene.Reader.RawTiledObjectProperty[]),metaName, meta, 0);
metaObj.SetGlobal(shortName);
return metaObj;
}
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledLayer_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Scene.Reader.RawTiledLayer[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Reader.RawTiledLayer[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
var returnValue = (self)[num1];
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Reader.RawTiledLayer[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// The value at slot 3 is the only one this table checks against the element type; slot 1 must
// already be a RawTiledLayer[].
var arg2 = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
num1 = (int)lua.CheckInteger(pos++);
var returnValue = new Monster.Scene.Reader.RawTiledLayer[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
// The typeof here must match the generic argument used in CheckObj and CreateIsType above; if they
// differ, scripts would get a table whose callbacks reject the arrays it describes.
metaObj= api.AddGenType(typeof(Monster.Scene.Reader.RawTiledLayer[]),metaName, meta, 0);
metaObj.SetGlobal(shortName);
return metaObj;
}
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledObject_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Scene.Reader.RawTiledObject[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
var returnValue = (self)[num1];
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Reader.RawTiledObject[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// Storing into index num1 replaces any element already there; Set never shifts the other elements.
var arg2 = api.CheckObj<Monster.Scene.Reader.RawTiledObject>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// A length of 0 is valid and gives an array on which every Get and Set call fails the bounds
// check.
var returnValue = new Monster.Scene.Reader.RawTiledObject[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
metaObj= api.AddGenType(typeof(Monster.Scene.Reader.RawTiledObject[]),metaName, meta, 0);
metaObj.SetGlobal(shortName);
return metaObj;
}
Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledChunk_Arr(string metaName, string shortName,Monster.Engine.LuaApi.LuaMeta genMeta = null,Monster.Engine.LuaApi.LuaMeta elementMeta = null,Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
{
    Monster.Engine.LuaApi.LuaMeta metaObj = null;
    var meta = new[]{new KeraLua.LuaRegister{name="reserve",function=CreateReserve(()=>metaObj)
},new KeraLua.LuaRegister{name="isType",function=CreateIsType<Monster.Scene.Reader.RawTiledChunk[]>()
},new KeraLua.LuaRegister{name="Get",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Reader.RawTiledChunk[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
var returnValue = (self)[num1];
// The fetched element is written at slot 3, after the array and index slots that were read.
api.SetObj(lua,pos++,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="Set",function=new LuaFunction((state)=>{
int pos=1;
try {
var self = api.CheckObj<Monster.Scene.Reader.RawTiledChunk[]>(lua,pos++);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// A failed element check ends the callback through the catch, leaving the chunk array as it was.
var arg2 = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(lua,pos++);
(self)[num1] = arg2;
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="create",function=new LuaFunction((state)=>{
int pos=1;
try {
Monster.Engine.LuaApi.LuaMeta meta = api.CheckMeta(lua,pos++,out var objType);
int num1;
num1 = (int)lua.CheckInteger(pos++);
// Elements start at their default until filled with Set; scripts should fill each slot before
// reading it.
var returnValue = new Monster.Scene.Reader.RawTiledChunk[num1];
meta.SetObj(objType,returnValue);
}
catch (System.Exception ex)
{
HandleError(ex);
}
      return 0;
})
},new KeraLua.LuaRegister{name="__close",function=closeFunc},new KeraLua.LuaRegister{name="__gc",function=gcFunc
},new KeraLua.LuaRegister{name="free",function=closeFunc
},new KeraLua.LuaRegister()};
// Registering the same array type a second time would call AddGenType again with a new callback
// table; this method does nothing to prevent that.
metaObj= api.AddGenType(typeof(Monster.Scene.Reader.RawTiledChunk[]),metaName, meta, 0);
// shortName is the script-visible name for this array table; the longer metaName is passed only to
// AddGenType.
metaObj.SetGlobal(shortName);
return metaObj;
}
        }
    }
}
