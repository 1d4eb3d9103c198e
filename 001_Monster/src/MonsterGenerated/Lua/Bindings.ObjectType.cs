/*
 * Registers five scene-reader types with a Lua state so scripts can construct them and read or
 * write their members. Each Generate method builds an array of named LuaFunction callbacks and
 * ends it with an empty LuaRegister. It passes the array to api.AddGenType for the CLR type, then
 * calls SetGlobal with shortName on the meta that AddGenType returns. Each inline callback reads
 * its receiver or target from Lua argument 1 through api.CheckObj or api.CheckMeta, and passes any
 * exception to HandleError. Each one returns how many values it pushed: 1 for strings, integers
 * and booleans, and 0 for setters, constructors and getters that write into an argument the caller
 * supplies. The methods share the Bindings members api, lua, closeFunc, gcFunc and HandleError.
 */
using System;
using KeraLua;
using Monster.Engine;

namespace MonsterGenerated.Lua{
  internal partial class Bindings{


/// <summary>
/// Builds and registers the Lua binding for ObjectType. Scripts can construct it from a string or
/// from a RawObjectType, and can read its name and order but not set them.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Scene_Reader_ObjectType(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null){
  LuaApi.LuaMeta metaObj = null;
  // The lambda captures the variable metaObj, not its current value. metaObj is still null while
  // funcs is built and is assigned only from AddGenType below, so reserve reads it through this
  // delegate at call time instead of receiving null now.
  Func<LuaApi.LuaMeta> GetMetaObj = () => { return metaObj; };
  // This is the Lua-side method table. The trailing empty LuaRegister marks the end of the array,
  // following Lua's convention of a terminating entry with no name, so it must stay last when
  // entries are added.
  var funcs = new KeraLua.LuaRegister[]{
	  new KeraLua.LuaRegister{ 
		  name = "reserve", 
		  function = CreateReserve(GetMetaObj)
	  },
	  new KeraLua.LuaRegister{ 
		  name = "isType", 
		  function = CreateIsType<Monster.Scene.Reader.ObjectType>()
	  },
	  new KeraLua.LuaRegister{ 
		  name = "create", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  int ud;
				  // Argument 1 is the meta userdata to fill. CheckMeta also yields ud, the slot
				  // that SetObj stores the new instance into, so create pushes nothing and returns
				  // 0.
				  var meta = api.CheckMeta(this.lua, 1, out ud);
				  var x = this.lua.CheckString(2);
				  meta.SetObj(ud, new Monster.Scene.Reader.ObjectType(x));
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "create_0", 
		  function = new KeraLua.LuaFunction((state) => {
			  // A Lua table cannot hold two functions under one key, so the RawObjectType
			  // constructor overload is exposed under the suffixed name create_0. It fills
			  // argument 1 the same way create does.
			  try{
				  int ud;
				  var meta = api.CheckMeta(this.lua, 1, out ud);
				  var x = api.CheckObj<Monster.Scene.Reader.RawObjectType>(this.lua, 2);
				  meta.SetObj(ud, new Monster.Scene.Reader.ObjectType(x));
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_name", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.ObjectType>(this.lua, 1);
				  // Exactly one string is left on the Lua stack, which is why this getter returns
				  // 1.
				  this.lua.PushString(meta.name);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_order", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.ObjectType>(this.lua, 1);
				  // order is converted to long because PushInteger takes a 64-bit Lua integer.
				  this.lua.PushInteger((long)meta.order);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{
		name = "__close",
		function = closeFunc
	  },
	  new KeraLua.LuaRegister{
		name = "__gc",
		function = gcFunc
	  },
	  new KeraLua.LuaRegister{
		name = "free", 
		function = closeFunc
	  },
	  new KeraLua.LuaRegister()
  };
  // AddGenType ties funcs to the CLR type under metaName. Assigning its result to metaObj is what
  // lets GetMetaObj, and so reserve, see a non-null meta afterwards.
  metaObj = api.AddGenType(typeof(Monster.Scene.Reader.ObjectType), metaName, funcs, 0);
  // SetGlobal is called on the meta that AddGenType returned, so this call must come after
  // registration.
  metaObj.SetGlobal(shortName);
  return metaObj;
}

/// <summary>
/// Binds ObjectTypes with a constructor that takes a TiledLevel, a lookup by file name and
/// ReadObjectTypes. It has no field getters or setters.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Scene_Reader_ObjectTypes(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null){
  LuaApi.LuaMeta metaObj = null;
  Func<LuaApi.LuaMeta> GetMetaObj = () => { return metaObj; };
  // In this table and the others, __close and free map to the same closeFunc, so an explicit free
  // from a script does what Lua's to-be-closed release does. __gc runs gcFunc when the collector
  // reclaims the userdata.
  var funcs = new KeraLua.LuaRegister[]{
	  new KeraLua.LuaRegister{ 
		  name = "reserve", 
		  function = CreateReserve(GetMetaObj)
	  },
	  new KeraLua.LuaRegister{ 
		  name = "isType", 
		  function = CreateIsType<Monster.Scene.Reader.ObjectTypes>()
	  },
	  new KeraLua.LuaRegister{ 
		  name = "GetType", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  // GetType reads a file name at argument 2 and a target at argument 3. The lookup
				  // result is written into that target through api.SetObj instead of being pushed,
				  // which is why the function returns 0. With a string argument, the call resolves
				  // to ObjectTypes.GetType(string), not object.GetType().
				  var meta = api.CheckObj<Monster.Scene.Reader.ObjectTypes>(this.lua, 1);
				  var fileName = this.lua.CheckString(2);
				  var obj = meta.GetType(fileName);
				  api.SetObj(this.lua, 3, obj);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "ReadObjectTypes", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.ObjectTypes>(this.lua, 1);
				  // Only the receiver is read from the stack and nothing is pushed, so this call
				  // exists for its effect on that C# object.
				  meta.ReadObjectTypes();
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "create", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  int ud;
				  var meta = api.CheckMeta(this.lua, 1, out ud);
				  // The new instance is built from the TiledLevel held at argument 2 and stored
				  // into the userdata slot taken from argument 1.
				  var x = api.CheckObj<Monster.Scene.Reader.TiledLevel>(this.lua, 2);
				  meta.SetObj(ud, new Monster.Scene.Reader.ObjectTypes(x));
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{
		name = "__close",
		function = closeFunc
	  },
	  new KeraLua.LuaRegister{
		name = "__gc",
		function = gcFunc
	  },
	  new KeraLua.LuaRegister{
		name = "free", 
		function = closeFunc
	  },
	  new KeraLua.LuaRegister()
  };
  metaObj = api.AddGenType(typeof(Monster.Scene.Reader.ObjectTypes), metaName, funcs, 0);
  metaObj.SetGlobal(shortName);
  return metaObj;
}

/// <summary>
/// Binds RawTiledChunk with a parameterless constructor, a CompareTo method, and a getter and
/// setter pair for each of startIndex, x, y, width, height and data.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledChunk(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null){
  LuaApi.LuaMeta metaObj = null;
  Func<LuaApi.LuaMeta> GetMetaObj = () => { return metaObj; };
  var funcs = new KeraLua.LuaRegister[]{
	  new KeraLua.LuaRegister{ 
		  name = "reserve", 
		  function = CreateReserve(GetMetaObj)
	  },
	  new KeraLua.LuaRegister{ 
		  name = "isType", 
		  function = CreateIsType<Monster.Scene.Reader.RawTiledChunk>()
	  },
	  new KeraLua.LuaRegister{ 
		  name = "CompareTo", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  var x = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 2);
				  // Both operands are RawTiledChunk values, taken from arguments 1 and 2. The int
				  // from CompareTo is widened to long and pushed unchanged, so Lua callers see the
				  // same value C# callers would.
				  var obj = meta.CompareTo(x);
				  this.lua.PushInteger((long)obj);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "create", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  int ud;
				  // There are no constructor arguments, so the meta from CheckMeta is used
				  // directly to store a default-constructed RawTiledChunk into slot ud.
				  api.CheckMeta(this.lua, 1, out ud).SetObj(ud, new Monster.Scene.Reader.RawTiledChunk());
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_startIndex", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  // CheckInteger yields a long, and the cast to int keeps only the low 32 bits in
				  // C#'s default unchecked context. For example, 4294967301 (2^32 + 5) would be
				  // stored as 5. The same narrowing applies to every integer setter in this file.
				  meta.startIndex = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_startIndex", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  this.lua.PushInteger((long)meta.startIndex);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_x", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  meta.x = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_x", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  this.lua.PushInteger((long)meta.x);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_y", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  meta.y = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_y", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  this.lua.PushInteger((long)meta.y);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_width", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  meta.width = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_width", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  this.lua.PushInteger((long)meta.width);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_height", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  meta.height = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_height", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  this.lua.PushInteger((long)meta.height);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_data", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  // A chunk's data must resolve through CheckObj to a uint[], while the layer
				  // binding below expects a List<uint> for its data. A value prepared for one of
				  // them therefore does not fit the other.
				  meta.data = api.CheckObj<uint[]>(this.lua, 2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_data", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledChunk>(this.lua, 1);
				  // Object-valued getters return 0 because the value goes through api.SetObj into
				  // the caller's argument 2 instead of being pushed. Every list and array getter
				  // in this file uses this pattern.
				  api.SetObj(this.lua, 2, meta.data);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{
		name = "__close",
		function = closeFunc
	  },
	  new KeraLua.LuaRegister{
		name = "__gc",
		function = gcFunc
	  },
	  new KeraLua.LuaRegister{
		name = "free", 
		function = closeFunc
	  },
	  new KeraLua.LuaRegister()
  };
  metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawTiledChunk), metaName, funcs, 0);
  metaObj.SetGlobal(shortName);
  return metaObj;
}

/// <summary>
/// Binds RawTiledLayer with a parameterless constructor. It has get and set pairs for name,
/// visibility, position, offsets, size and type, and for its lists of child layers, objects, tile
/// data, chunks and properties.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Scene_Reader_RawTiledLayer(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null){
  LuaApi.LuaMeta metaObj = null;
  Func<LuaApi.LuaMeta> GetMetaObj = () => { return metaObj; };
  var funcs = new KeraLua.LuaRegister[]{
	  new KeraLua.LuaRegister{ 
		  name = "reserve", 
		  function = CreateReserve(GetMetaObj)
	  },
	  new KeraLua.LuaRegister{ 
		  name = "isType", 
		  function = CreateIsType<Monster.Scene.Reader.RawTiledLayer>()
	  },
	  new KeraLua.LuaRegister{ 
		  name = "create", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  int ud;
				  api.CheckMeta(this.lua, 1, out ud).SetObj(ud, new Monster.Scene.Reader.RawTiledLayer());
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_name", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  // CheckString follows luaL_checklstring, so a number argument is accepted and
				  // converted to text. For example, 12 stores "12".
				  meta.name = this.lua.CheckString(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_name", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  this.lua.PushString(meta.name);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_visible", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  // ToBoolean applies Lua truthiness instead of checking the type. nil, false or a
				  // missing argument store false, and any other value, including 0, stores true.
				  meta.visible = this.lua.ToBoolean(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_visible", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  this.lua.PushBoolean(meta.visible);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_x", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.x = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_x", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  this.lua.PushInteger((long)meta.x);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_y", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.y = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_y", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  this.lua.PushInteger((long)meta.y);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_offsetx", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.offsetx = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_offsetx", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  this.lua.PushInteger((long)meta.offsetx);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_offsety", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.offsety = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_offsety", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  this.lua.PushInteger((long)meta.offsety);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_width", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.width = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_width", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  this.lua.PushInteger((long)meta.width);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_height", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.height = (int)this.lua.CheckInteger(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_height", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  this.lua.PushInteger((long)meta.height);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_type", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.type = this.lua.CheckString(2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_type", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  this.lua.PushString(meta.type);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_layers", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  // The list setters replace the whole field with whatever api.CheckObj returns
				  // for argument 2. That argument must resolve to a List of the exact element type
				  // named here, which for layers is RawTiledLayer.
				  meta.layers = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledLayer>>(this.lua, 2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_layers", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  api.SetObj(this.lua, 2, meta.layers);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_objects", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.objects = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledObject>>(this.lua, 2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_objects", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  api.SetObj(this.lua, 2, meta.objects);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_data", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.data = api.CheckObj<System.Collections.Generic.List<uint>>(this.lua, 2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_data", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  api.SetObj(this.lua, 2, meta.data);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_chunks", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  // Chunks are stored as a List<RawTiledChunk>, unlike the uint[] a single chunk
				  // holds in its own data field.
				  meta.chunks = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledChunk>>(this.lua, 2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_chunks", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  api.SetObj(this.lua, 2, meta.chunks);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "set_properties", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  meta.properties = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Reader.RawTiledObjectProperty>>(this.lua, 2);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_properties", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  api.SetObj(this.lua, 2, meta.properties);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{
		name = "__close",
		function = closeFunc
	  },
	  new KeraLua.LuaRegister{
		name = "__gc",
		function = gcFunc
	  },
	  new KeraLua.LuaRegister{
		name = "free", 
		function = closeFunc
	  },
	  new KeraLua.LuaRegister()
  };
  metaObj = api.AddGenType(typeof(Monster.Scene.Reader.RawTiledLayer), metaName, funcs, 0);
  metaObj.SetGlobal(shortName);
  return metaObj;
}

/// <summary>
/// Binds TiledLayer without create and without setters, so this table gives scripts no way to
/// construct or change one. A static assertion helper is exposed next to the getters.
/// </summary>
private LuaApi.LuaMeta Generate_Monster_Scene_Reader_TiledLayer(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null){
  LuaApi.LuaMeta metaObj = null;
  Func<LuaApi.LuaMeta> GetMetaObj = () => { return metaObj; };
  var funcs = new KeraLua.LuaRegister[]{
	  new KeraLua.LuaRegister{ 
		  name = "reserve", 
		  function = CreateReserve(GetMetaObj)
	  },
	  new KeraLua.LuaRegister{ 
		  name = "isType", 
		  function = CreateIsType<Monster.Scene.Reader.TiledLayer>()
	  },
	  new KeraLua.LuaRegister{ 
		  name = "AssertExtensionLayerTypeOrNull", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  // This is a static method, so argument 1 is a RawTiledLayer rather than a
				  // TiledLayer receiver, and argument 2 is the type string. Nothing is returned to
				  // Lua, and an exception from the assertion goes to HandleError like any other.
				  var layer = api.CheckObj<Monster.Scene.Reader.RawTiledLayer>(this.lua, 1);
				  var type = this.lua.CheckString(2);
				  Monster.Scene.Reader.TiledLayer.AssertExtensionLayerTypeOrNull(layer, type);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_name", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.TiledLayer>(this.lua, 1);
				  this.lua.PushString(meta.name);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_visible", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.TiledLayer>(this.lua, 1);
				  this.lua.PushBoolean(meta.visible);
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 1;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_position", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.TiledLayer>(this.lua, 1);
				  // CheckVal returns a pointer to the value at argument 2, which must hold a
				  // Vector2. The field is copied through that pointer inside an unsafe block, so
				  // the caller's value is overwritten in place and the getter returns 0.
				  unsafe{ *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 2)) = meta.position; }
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_extensionPosition", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.TiledLayer>(this.lua, 1);
				  // This uses the same copy-out pattern as get_position; the Vector2 the caller
				  // passes at argument 2 receives extensionPosition.
				  unsafe{ *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 2)) = meta.extensionPosition; }
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_offset", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.TiledLayer>(this.lua, 1);
				  // offset is copied into the caller's Vector2 at argument 2 in the same way.
				  unsafe{ *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 2)) = meta.offset; }
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{ 
		  name = "get_size", 
		  function = new KeraLua.LuaFunction((state) => {
			  try{
				  var meta = api.CheckObj<Monster.Scene.Reader.TiledLayer>(this.lua, 1);
				  // size is also returned as a Vector2 written into argument 2, not as separate
				  // width and height integers as in the raw layer binding.
				  unsafe{ *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(this.lua, 2)) = meta.size; }
			  }
			  catch(Exception __ex__){
				  HandleError(__ex__);
			  }
			  return 0;
		  })
	  },
	  new KeraLua.LuaRegister{
		name = "__close",
		function = closeFunc
	  },
	  new KeraLua.LuaRegister{
		name = "__gc",
		function = gcFunc
	  },
	  new KeraLua.LuaRegister{
		name = "free", 
		function = closeFunc
	  },
	  new KeraLua.LuaRegister()
  };
  // As in the other Generate methods, metaObj must be assigned here before any reserve call from
  // Lua, because reserve reads the meta through GetMetaObj.
  metaObj = api.AddGenType(typeof(Monster.Scene.Reader.TiledLayer), metaName, funcs, 0);
  metaObj.SetGlobal(shortName);
  return metaObj;
}

  }
}
