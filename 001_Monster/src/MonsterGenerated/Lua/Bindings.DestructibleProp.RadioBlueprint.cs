/*
 * Builds the Lua bindings for seven destructible-prop blueprint classes, one method per class, all
 * of the same shape. Each method fills an array of name-to-function registrations, passes it to
 * api.AddGenType with the CLR type and metaName, and binds the resulting LuaMeta to the global
 * shortName. Each wrapper reads its arguments from the Lua stack with api.CheckObj or
 * api.CheckVal, calls the matching blueprint member, sends any exception to HandleError and
 * returns 0. The reserve entry reaches the finished LuaMeta through a closure over a local. That
 * local is assigned only after AddGenType returns, so the assignment must stay after the array is
 * built.
 */
using System;
using KeraLua;
using Monster.Engine;
using Microsoft.Xna.Framework;
using System.Runtime.CompilerServices;
namespace MonsterGenerated.Lua {

 internal partial class Bindings {

  /// <summary>
  /// Registers RadioBlueprint and returns the LuaMeta from api.AddGenType. Besides the reserve,
  /// isType, create and lifetime entries that every method here has, it exposes Setup, OnDestroy,
  /// SetupObstacle and the static OnElectronicsDestroy.
  /// </summary>
  private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_RadioBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {

   // Starts as null because the LuaMeta for this type exists only once AddGenType runs at the end
   // of the method.
   Monster.Engine.LuaApi.LuaMeta metaObj = null;
   // The lambda captures the variable metaObj, not its current null value. When reserve runs it
   // later, it therefore returns the LuaMeta assigned below.
   Func<Monster.Engine.LuaApi.LuaMeta> genFunc = () => metaObj;
   // The null/null entry must stay last: as in Lua's luaL_Reg convention, an entry with a null
   // name marks the end of the array.
   var register = new KeraLua.LuaRegister[] {
    new KeraLua.LuaRegister {
     // CreateReserve gets the getter rather than metaObj itself, because metaObj is still null at
     // this point.
     name = "reserve",
     function = CreateReserve(genFunc)
    },
    new KeraLua.LuaRegister {
     name = "isType",
     function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint>()
    },
    new KeraLua.LuaRegister {
     name = "Setup",
     function = new KeraLua.LuaFunction((nint state) => {
// Instance wrappers expect the blueprint itself at stack index 1, as Lua's colon call syntax
// supplies it, and the C# parameters from index 2 on.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint.Setup (DestructibleProp parent,Microsoft.Xna.Framework.Vector2 position,Microsoft.Xna.Framework.Vector2 offset)
  Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint>(lua, 1);
  // If CheckObj throws here or on a later argument, control jumps to the catch, so Setup is not
  // invoked with a partial set of arguments.
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  // CheckVal yields a raw pointer to the value at index 3. Dereferencing it as Vector2 copies the
  // X and Y floats into this local, so Setup receives its own copy. The cast assumes the slot
  // really holds Vector2 data.
  Microsoft.Xna.Framework.Vector2 arg_position = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
  // Offset is read from index 4. A script must therefore pass the arguments in the order parent,
  // position, offset, because both vectors have the same type and a swap would not be caught.
  Microsoft.Xna.Framework.Vector2 arg_offset = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 4);
  // Runs only when the receiver and all three arguments were read without an exception.
  __Instance.Setup(arg_parent, arg_position, arg_offset);
}catch(Exception e) {
 // Catching here stops a C# exception from unwinding out of the Lua callback. HandleError decides
 // what, if anything, the script sees.
 HandleError(e);
}
// A Lua C function's return value is the number of results it pushed. Zero means a script calling
// Setup gets no values back.
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "OnDestroy",
     function = new KeraLua.LuaFunction((nint state) => {
// OnDestroy has the same receiver-then-parent layout: the blueprint at index 1 and the
// DestructibleProp at index 2.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint.OnDestroy (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint>(lua, 1);
  // A value at index 2 that is not a DestructibleProp goes through the same catch path as a failed
  // call.
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  __Instance.OnDestroy(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "OnElectronicsDestroy",
     function = new KeraLua.LuaFunction((nint state) => {
// OnElectronicsDestroy is static, so there is no receiver and parent is read from index 1. It must
// be called with a dot, not a colon. A colon call would put the table at index 1 and parent at
// index 2.
try {
  // static Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint.OnElectronicsDestroy (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 1);
  // Called on the type itself, so no RadioBlueprint instance needs to exist for this entry.
  Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint.OnElectronicsDestroy(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "SetupObstacle",
     function = new KeraLua.LuaFunction((nint state) => {
// SetupObstacle uses the same layout as OnDestroy: receiver at index 1, parent at index 2.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint.SetupObstacle (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  // Whatever SetupObstacle returns is not pushed; the wrapper still returns 0.
  __Instance.SetupObstacle(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "create",
     function = new KeraLua.LuaFunction((nint state) => {
// The create entry resolves argument 1 through api.CheckMeta, which also reports a stack slot in
// top. SetObj then stores a new RadioBlueprint at that slot.
try {
 int top;
 // The parameterless constructor runs on each call, so two create calls never share an instance.
 api.CheckMeta(lua, 1, out top).SetObj(top, new Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint());
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "__close",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = "__gc",
     function = gcFunc
    },
    new KeraLua.LuaRegister {
     name = "free",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = null,
     function = null
    }
   };
   // Receives the CLR type, metaName and the finished register array. After this assignment,
   // genFunc returns this LuaMeta instead of null.
   metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.RadioBlueprint), metaName, register);
   // Binds the LuaMeta to the Lua global named shortName. That global is what the dot-called
   // static entries and create are looked up on.
   metaObj.SetGlobal(shortName);
   return metaObj;
 }

  /// <summary>
  /// Registers ShipWindowBlueprint the same way as the radio. It exposes only Setup and OnDestroy
  /// beyond the shared reserve, isType, create, __close, __gc and free entries.
  /// </summary>
  private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_ShipWindowBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {

   // Stays null until AddGenType below; only the closure on the next line reads it before then.
   Monster.Engine.LuaApi.LuaMeta metaObj = null;
   Func<Monster.Engine.LuaApi.LuaMeta> genFunc = () => metaObj;
   var register = new KeraLua.LuaRegister[] {
    new KeraLua.LuaRegister {
     // Reserve is bound through genFunc for the same reason as above: metaObj is not yet assigned
     // here.
     name = "reserve",
     function = CreateReserve(genFunc)
    },
    new KeraLua.LuaRegister {
     name = "isType",
     function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.ShipWindowBlueprint>()
    },
    new KeraLua.LuaRegister {
     name = "Setup",
     function = new KeraLua.LuaFunction((nint state) => {
// Setup arguments: the ShipWindowBlueprint at index 1, parent at 2, position at 3, offset at 4.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.ShipWindowBlueprint.Setup (DestructibleProp parent,Microsoft.Xna.Framework.Vector2 position,Microsoft.Xna.Framework.Vector2 offset)
  Monster.Gameplay.Objects.DestructibleProp.ShipWindowBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.ShipWindowBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  // The dereference copies the vector out of the Lua-owned slot, so later changes to that slot do
  // not affect the value passed on.
  Microsoft.Xna.Framework.Vector2 arg_position = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
  Microsoft.Xna.Framework.Vector2 arg_offset = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 4);
  // Reached only after every CheckObj and CheckVal above has succeeded.
  __Instance.Setup(arg_parent, arg_position, arg_offset);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "OnDestroy",
     function = new KeraLua.LuaFunction((nint state) => {
// OnDestroy: the receiver at index 1 and the DestructibleProp parent at index 2.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.ShipWindowBlueprint.OnDestroy (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp.ShipWindowBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.ShipWindowBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  // Any exception thrown inside OnDestroy is also routed to HandleError, not only failures in
  // argument checks.
  __Instance.OnDestroy(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "create",
     function = new KeraLua.LuaFunction((nint state) => {
// Same construction path as the radio: CheckMeta on argument 1 supplies top, and SetObj fills it
// with a new ShipWindowBlueprint.
try {
 int top;
 api.CheckMeta(lua, 1, out top).SetObj(top, new Monster.Gameplay.Objects.DestructibleProp.ShipWindowBlueprint());
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "__close",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = "__gc",
     function = gcFunc
    },
    new KeraLua.LuaRegister {
     name = "free",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = null,
     function = null
    }
   };
   // Registers the type. __close and free share closeFunc, so a script's explicit free and closing
   // a to-be-closed variable take the same path. __gc uses gcFunc.
   metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.ShipWindowBlueprint), metaName, register);
   metaObj.SetGlobal(shortName);
   return metaObj;
 }

  /// <summary>
  /// Registers SinkBlueprint with the same entry set as the ship window: Setup, OnDestroy, create
  /// and the shared entries.
  /// </summary>
  private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_SinkBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {

   // Captured by genFunc; assigned once AddGenType has built the type.
   Monster.Engine.LuaApi.LuaMeta metaObj = null;
   Func<Monster.Engine.LuaApi.LuaMeta> genFunc = () => metaObj;
   var register = new KeraLua.LuaRegister[] {
    new KeraLua.LuaRegister {
     name = "reserve",
     function = CreateReserve(genFunc)
    },
    new KeraLua.LuaRegister {
     name = "isType",
     function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.SinkBlueprint>()
    },
    new KeraLua.LuaRegister {
     name = "Setup",
     function = new KeraLua.LuaFunction((nint state) => {
// Instance call: the SinkBlueprint is expected at index 1, so the C# parameters start at index 2.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.SinkBlueprint.Setup (DestructibleProp parent,Microsoft.Xna.Framework.Vector2 position,Microsoft.Xna.Framework.Vector2 offset)
  Monster.Gameplay.Objects.DestructibleProp.SinkBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.SinkBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  // Position is copied from the pointer CheckVal returns for index 3.
  Microsoft.Xna.Framework.Vector2 arg_position = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
  Microsoft.Xna.Framework.Vector2 arg_offset = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 4);
  // Receives the blueprint, the parent and both copied vectors in declaration order.
  __Instance.Setup(arg_parent, arg_position, arg_offset);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "OnDestroy",
     function = new KeraLua.LuaFunction((nint state) => {
// OnDestroy reads its receiver at index 1 and the parent at index 2, then forwards only the
// parent.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.SinkBlueprint.OnDestroy (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp.SinkBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.SinkBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  __Instance.OnDestroy(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
// No results are pushed back to Lua.
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "create",
     function = new KeraLua.LuaFunction((nint state) => {
// Builds a fresh SinkBlueprint and stores it at the stack slot that CheckMeta reported for
// argument 1.
try {
 int top;
 api.CheckMeta(lua, 1, out top).SetObj(top, new Monster.Gameplay.Objects.DestructibleProp.SinkBlueprint());
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "__close",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = "__gc",
     function = gcFunc
    },
    new KeraLua.LuaRegister {
     name = "free",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = null,
     function = null
    }
   };
   // The register array is consumed here; the terminator entry must already be in place.
   metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.SinkBlueprint), metaName, register);
   metaObj.SetGlobal(shortName);
   return metaObj;
 }

  /// <summary>
  /// Registers ToiletBlueprint with Setup, OnDestroy, create and the shared lifetime entries. The
  /// layout is identical to the sink.
  /// </summary>
  private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_ToiletBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {

   Monster.Engine.LuaApi.LuaMeta metaObj = null;
   // Deferred lookup of the LuaMeta for reserve, resolved when the entry is called rather than
   // when the array is built.
   Func<Monster.Engine.LuaApi.LuaMeta> genFunc = () => metaObj;
   var register = new KeraLua.LuaRegister[] {
    new KeraLua.LuaRegister {
     name = "reserve",
     function = CreateReserve(genFunc)
    },
    new KeraLua.LuaRegister {
     name = "isType",
     function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.ToiletBlueprint>()
    },
    new KeraLua.LuaRegister {
     name = "Setup",
     function = new KeraLua.LuaFunction((nint state) => {
// Setup: receiver at index 1, then parent, position and offset at indices 2 to 4.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.ToiletBlueprint.Setup (DestructibleProp parent,Microsoft.Xna.Framework.Vector2 position,Microsoft.Xna.Framework.Vector2 offset)
  Monster.Gameplay.Objects.DestructibleProp.ToiletBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.ToiletBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  // Interprets the data at index 3 as a Vector2 and copies it.
  Microsoft.Xna.Framework.Vector2 arg_position = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
  Microsoft.Xna.Framework.Vector2 arg_offset = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 4);
  __Instance.Setup(arg_parent, arg_position, arg_offset);
}catch(Exception e) {
 // Exceptions from Setup or from reading its arguments end here instead of propagating into Lua.
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "OnDestroy",
     function = new KeraLua.LuaFunction((nint state) => {
// OnDestroy: receiver at index 1, DestructibleProp at index 2.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.ToiletBlueprint.OnDestroy (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp.ToiletBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.ToiletBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  __Instance.OnDestroy(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "create",
     function = new KeraLua.LuaFunction((nint state) => {
try {
 int top;
 // Each call creates a new ToiletBlueprint with the parameterless constructor at the slot given by
 // top.
 api.CheckMeta(lua, 1, out top).SetObj(top, new Monster.Gameplay.Objects.DestructibleProp.ToiletBlueprint());
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "__close",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = "__gc",
     function = gcFunc
    },
    new KeraLua.LuaRegister {
     name = "free",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = null,
     function = null
    }
   };
   // The LuaMeta is created here and assigned to metaObj, after which reserve can see it.
   metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.ToiletBlueprint), metaName, register);
   metaObj.SetGlobal(shortName);
   return metaObj;
 }

  /// <summary>
  /// Registers TVBlueprint. Besides Setup, OnDestroy and create, it exposes the static
  /// CreateBaseTVAnimation, which takes the same parent, position and offset as Setup but no
  /// instance.
  /// </summary>
  private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_TVBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {

   Monster.Engine.LuaApi.LuaMeta metaObj = null;
   // As in the other methods, the closure reads metaObj at call time, after it has been assigned.
   Func<Monster.Engine.LuaApi.LuaMeta> genFunc = () => metaObj;
   var register = new KeraLua.LuaRegister[] {
    new KeraLua.LuaRegister {
     name = "reserve",
     function = CreateReserve(genFunc)
    },
    new KeraLua.LuaRegister {
     name = "isType",
     function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.TVBlueprint>()
    },
    new KeraLua.LuaRegister {
     name = "Setup",
     function = new KeraLua.LuaFunction((nint state) => {
// Instance Setup: the TVBlueprint at index 1, parent at 2, position at 3, offset at 4.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.TVBlueprint.Setup (DestructibleProp parent,Microsoft.Xna.Framework.Vector2 position,Microsoft.Xna.Framework.Vector2 offset)
  Monster.Gameplay.Objects.DestructibleProp.TVBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.TVBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  Microsoft.Xna.Framework.Vector2 arg_position = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
  Microsoft.Xna.Framework.Vector2 arg_offset = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 4);
  // Forwards the two copied vectors unchanged.
  __Instance.Setup(arg_parent, arg_position, arg_offset);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "CreateBaseTVAnimation",
     function = new KeraLua.LuaFunction((nint state) => {
// CreateBaseTVAnimation is static, so each argument sits one index lower than in Setup: parent at
// 1, position at 2, offset at 3. Calling it with a colon would shift them all up by one.
try {
  // static Monster.Gameplay.Objects.DestructibleProp.TVBlueprint.CreateBaseTVAnimation (DestructibleProp parent,Microsoft.Xna.Framework.Vector2 position,Microsoft.Xna.Framework.Vector2 offset)
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 1);
  // The Vector2 at index 2 here plays the role that index 3 plays in Setup.
  Microsoft.Xna.Framework.Vector2 arg_position = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 2);
  Microsoft.Xna.Framework.Vector2 arg_offset = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
  // No TVBlueprint instance is read or needed; the method is invoked on the type.
  Monster.Gameplay.Objects.DestructibleProp.TVBlueprint.CreateBaseTVAnimation(arg_parent, arg_position, arg_offset);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "OnDestroy",
     function = new KeraLua.LuaFunction((nint state) => {
// OnDestroy: receiver at index 1, parent at index 2.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.TVBlueprint.OnDestroy (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp.TVBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.TVBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  __Instance.OnDestroy(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "create",
     function = new KeraLua.LuaFunction((nint state) => {
try {
 int top;
 // Stores a new TVBlueprint at the slot that CheckMeta on argument 1 reports.
 api.CheckMeta(lua, 1, out top).SetObj(top, new Monster.Gameplay.Objects.DestructibleProp.TVBlueprint());
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "__close",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = "__gc",
     function = gcFunc
    },
    new KeraLua.LuaRegister {
     name = "free",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = null,
     function = null
    }
   };
   // Builds the Lua type for TVBlueprint from the register array above.
   metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.TVBlueprint), metaName, register);
   metaObj.SetGlobal(shortName);
   return metaObj;
 }

  /// <summary>
  /// Registers TVStockBlueprint with Setup, OnDestroy, create and the shared entries.
  /// </summary>
  private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_TVStockBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {

   Monster.Engine.LuaApi.LuaMeta metaObj = null;
   Func<Monster.Engine.LuaApi.LuaMeta> genFunc = () => metaObj;
   var register = new KeraLua.LuaRegister[] {
    new KeraLua.LuaRegister {
     name = "reserve",
     function = CreateReserve(genFunc)
    },
    new KeraLua.LuaRegister {
     name = "isType",
     function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.TVStockBlueprint>()
    },
    new KeraLua.LuaRegister {
     name = "Setup",
     function = new KeraLua.LuaFunction((nint state) => {
// Setup expects the TVStockBlueprint at index 1 and parent, position and offset at indices 2 to 4.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.TVStockBlueprint.Setup (DestructibleProp parent,Microsoft.Xna.Framework.Vector2 position,Microsoft.Xna.Framework.Vector2 offset)
  Monster.Gameplay.Objects.DestructibleProp.TVStockBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.TVStockBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  Microsoft.Xna.Framework.Vector2 arg_position = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
  Microsoft.Xna.Framework.Vector2 arg_offset = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 4);
  // Invoked only after all four stack values were read.
  __Instance.Setup(arg_parent, arg_position, arg_offset);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "OnDestroy",
     function = new KeraLua.LuaFunction((nint state) => {
// OnDestroy: receiver at index 1, parent at index 2.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.TVStockBlueprint.OnDestroy (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp.TVStockBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.TVStockBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  __Instance.OnDestroy(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "create",
     function = new KeraLua.LuaFunction((nint state) => {
try {
 int top;
 // Each call creates a new TVStockBlueprint at the slot given by top.
 api.CheckMeta(lua, 1, out top).SetObj(top, new Monster.Gameplay.Objects.DestructibleProp.TVStockBlueprint());
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "__close",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = "__gc",
     function = gcFunc
    },
    new KeraLua.LuaRegister {
     name = "free",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = null,
     function = null
    }
   };
   // From here on, genFunc yields this LuaMeta.
   metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.TVStockBlueprint), metaName, register);
   metaObj.SetGlobal(shortName);
   return metaObj;
 }

  /// <summary>
  /// Registers TVNewsBlueprint with the same entry set as TVStockBlueprint.
  /// </summary>
  private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_TVNewsBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {

   Monster.Engine.LuaApi.LuaMeta metaObj = null;
   Func<Monster.Engine.LuaApi.LuaMeta> genFunc = () => metaObj;
   var register = new KeraLua.LuaRegister[] {
    new KeraLua.LuaRegister {
     name = "reserve",
     function = CreateReserve(genFunc)
    },
    new KeraLua.LuaRegister {
     name = "isType",
     function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.TVNewsBlueprint>()
    },
    new KeraLua.LuaRegister {
     name = "Setup",
     function = new KeraLua.LuaFunction((nint state) => {
// Setup: receiver at index 1, parent at 2, vectors at 3 and 4.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.TVNewsBlueprint.Setup (DestructibleProp parent,Microsoft.Xna.Framework.Vector2 position,Microsoft.Xna.Framework.Vector2 offset)
  Monster.Gameplay.Objects.DestructibleProp.TVNewsBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.TVNewsBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  Microsoft.Xna.Framework.Vector2 arg_position = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
  // Offset is copied from the pointer for index 4.
  Microsoft.Xna.Framework.Vector2 arg_offset = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 4);
  __Instance.Setup(arg_parent, arg_position, arg_offset);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "OnDestroy",
     function = new KeraLua.LuaFunction((nint state) => {
// OnDestroy reads the receiver at index 1 and the parent at index 2.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.TVNewsBlueprint.OnDestroy (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp.TVNewsBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.TVNewsBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  __Instance.OnDestroy(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "create",
     function = new KeraLua.LuaFunction((nint state) => {
try {
 int top;
 // Stores a new TVNewsBlueprint at the slot CheckMeta reports for argument 1.
 api.CheckMeta(lua, 1, out top).SetObj(top, new Monster.Gameplay.Objects.DestructibleProp.TVNewsBlueprint());
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "__close",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = "__gc",
     function = gcFunc
    },
    new KeraLua.LuaRegister {
     name = "free",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = null,
     function = null
    }
   };
   // Registers the type under metaName; the global under shortName follows.
   metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.TVNewsBlueprint), metaName, register);
   metaObj.SetGlobal(shortName);
   return metaObj;
 }

  /// <summary>
  /// Registers TVCodeBlueprint, the last of the seven, with Setup, OnDestroy, create and the shared
  /// entries.
  /// </summary>
  private unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_DestructibleProp_TVCodeBlueprint(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {

   Monster.Engine.LuaApi.LuaMeta metaObj = null;
   Func<Monster.Engine.LuaApi.LuaMeta> genFunc = () => metaObj;
   var register = new KeraLua.LuaRegister[] {
    new KeraLua.LuaRegister {
     name = "reserve",
     function = CreateReserve(genFunc)
    },
    new KeraLua.LuaRegister {
     name = "isType",
     function = CreateIsType<Monster.Gameplay.Objects.DestructibleProp.TVCodeBlueprint>()
    },
    new KeraLua.LuaRegister {
     name = "Setup",
     function = new KeraLua.LuaFunction((nint state) => {
// Setup: the TVCodeBlueprint at index 1, then parent, position and offset.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.TVCodeBlueprint.Setup (DestructibleProp parent,Microsoft.Xna.Framework.Vector2 position,Microsoft.Xna.Framework.Vector2 offset)
  Monster.Gameplay.Objects.DestructibleProp.TVCodeBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.TVCodeBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  Microsoft.Xna.Framework.Vector2 arg_position = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 3);
  Microsoft.Xna.Framework.Vector2 arg_offset = *(Microsoft.Xna.Framework.Vector2 *)api.CheckVal(lua, 4);
  // Receives copies of both vectors, not references to the Lua values.
  __Instance.Setup(arg_parent, arg_position, arg_offset);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "OnDestroy",
     function = new KeraLua.LuaFunction((nint state) => {
// OnDestroy: receiver at index 1, parent at index 2.
try {
  //  Monster.Gameplay.Objects.DestructibleProp.TVCodeBlueprint.OnDestroy (DestructibleProp parent)
  Monster.Gameplay.Objects.DestructibleProp.TVCodeBlueprint __Instance = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp.TVCodeBlueprint>(lua, 1);
  Monster.Gameplay.Objects.DestructibleProp arg_parent = api.CheckObj<Monster.Gameplay.Objects.DestructibleProp>(lua, 2);
  __Instance.OnDestroy(arg_parent);
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "create",
     function = new KeraLua.LuaFunction((nint state) => {
try {
 int top;
 // Creates a new TVCodeBlueprint at the stack slot CheckMeta reports in top.
 api.CheckMeta(lua, 1, out top).SetObj(top, new Monster.Gameplay.Objects.DestructibleProp.TVCodeBlueprint());
}catch(Exception e) {
 HandleError(e);
}
return 0;
})
    },
    new KeraLua.LuaRegister {
     name = "__close",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = "__gc",
     function = gcFunc
    },
    new KeraLua.LuaRegister {
     name = "free",
     function = closeFunc
    },
    new KeraLua.LuaRegister {
     name = null,
     function = null
    }
   };
   // Assigns metaObj, completing the deferred lookup that the reserve entry depends on.
   metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.DestructibleProp.TVCodeBlueprint), metaName, register);
   // Binds the LuaMeta to the global named shortName.
   metaObj.SetGlobal(shortName);
   return metaObj;
 }

 }

}
