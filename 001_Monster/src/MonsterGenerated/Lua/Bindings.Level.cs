/*
 * Builds the Lua method table for Monster.Scene.Level and registers it as a type, returning the
 * resulting metadata object. Each callback reads its arguments off the Lua stack by position,
 * calls the matching Level member and hands back any result. Instance callbacks take the Level
 * itself at slot 1 and further arguments from slot 2 on, while static members read from slot 1.
 * Numbers, booleans and strings are pushed and counted in the return value. Object and struct
 * results are instead written into a holder the caller passes after the arguments, and the
 * callback reports zero results. The local metaObj is captured by the reserve callback before it
 * is assigned, and only receives its value once AddGenType runs at the end.
 */
using System;
using KeraLua;
namespace MonsterGenerated.Lua
{
  internal partial class Bindings
  {
/// <summary>
/// Marked unsafe because several callbacks reinterpret the raw pointer returned by api.CheckVal as
/// a Vector2 or an AABB and read or write through it. The metaName and shortName inputs decide how
/// the finished type is registered and published in the last three statements.
/// </summary>
unsafe Monster.Engine.LuaApi.LuaMeta Generate_Monster_Scene_Level(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
  // Starts as null and is captured by the reserve lambda below. The lambda reads the variable when
  // it runs, not when the array is built, so later calls see the object assigned from AddGenType.
  // A call to reserve made before that assignment would see null.
  Monster.Engine.LuaApi.LuaMeta metaObj = null;
  // Entries pair a Lua-visible name with a callback. Names starting with get_ and set_ read and
  // write the Level member of the same name. A member that has only a get_ entry cannot be
  // assigned from Lua through this table.
  var funcs = new LuaRegister[] {
      new LuaRegister { name = "reserve", function = CreateReserve(() => metaObj) },
      new LuaRegister { name = "isType", function = this.CreateIsType<Monster.Scene.Level>() },
    new LuaRegister {
      name = "PaintExplosion", function = (state) => {
        // An exception from an argument check or from Level is caught here and routed to
        // HandleError. Control then falls through to the fixed result count at the end of the
        // callback.
        try {
            // CheckObj unwraps the handle at slot 1 into the Level instance this call acts on.
            // Every instance callback in this table starts the same way.
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Dereferencing the pointer copies the Vector2 out of the Lua-held value.
            // PaintExplosion therefore works on its own copy, and later edits to the Lua value do
            // not reach it.
            var p = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
            var explosion = api.CheckObj<Monster.Graphics.Sprite>(lua, 3);
            // CheckNumber yields a double, and narrowing to float rounds to roughly seven
            // significant digits, so 1.23456789 arrives as about 1.234568.
            var pLeft = (float)lua.CheckNumber(4);
            var pRight = (float)lua.CheckNumber(5);
            // The long from CheckInteger is cut to its low 32 bits in an unchecked context, so
            // 4294967297 arrives as 1.
            var damageRadius = (int)lua.CheckInteger(6);
            // Any integer is accepted as a LevelPaintMode. The cast does not check that the value
            // names a defined member, so 99 reaches PaintExplosion as (LevelPaintMode)99.
            var damageType = (Monster.Scene.LevelPaintMode)(int)lua.CheckInteger(7);
            self.PaintExplosion(p, explosion, (float)pLeft, (float)pRight, damageRadius, damageType);

        } catch(Exception e) {
            HandleError(e);
        }

        // Zero results, because PaintExplosion produces nothing for Lua.
        return 0;
      }
    },
    new LuaRegister {
      name = "RemoveForegroundTiles", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var x = (int)lua.CheckInteger(2);
            var y = (int)lua.CheckInteger(3);
            // List is a reference type, so RemoveForegroundTiles receives the very list instance
            // the Lua handle wraps. Anything it adds or removes stays visible through that handle
            // after the call.
            var tilesRemoved = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Level.TileToRemove>>(lua, 4);
            self.RemoveForegroundTiles(x, y, tilesRemoved);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "GetLevelAssetName", function = (state) => {
        try {
            // Static member, so no Level is read. The level name is therefore the first stack
            // argument rather than the second.
            var name = Monster.Scene.Level.GetLevelAssetName(lua.CheckString(1));
            lua.PushString(name);

        } catch(Exception e) {
            HandleError(e);
        }

        // One result: the string pushed above is what the Lua caller receives.
        return 1;
      }
    },
    new LuaRegister {
      name = "IsObjectLoadedExternally", function = (state) => {
        try {
            // Narrowed to a byte before becoming LevelObjectSaveMode, so only the low 8 bits
            // count: 300 arrives as 44 and 256 as 0.
            var loadMode = (byte)lua.CheckInteger(1);
            // Cast to ObjectTypeOrder without range checking, like every enum argument in this
            // table.
            var type = (Monster.Scene.ObjectTypeOrder)(int)lua.CheckInteger(2);
            // Static call, so neither input has to come with a Level instance.
            var ret = Monster.Scene.Level.IsObjectLoadedExternally((Monster.SaveState.LevelObjectSaveMode)loadMode, type);
            lua.PushBoolean(ret);

        } catch(Exception e) {
            HandleError(e);
        }

        return 1;
      }
    },
    new LuaRegister {
      name = "InitializeForLoad", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // The GameSystem is taken at slot 2. InitializeForLoad is exposed separately from
            // Initialize, and this callback never calls Initialize itself.
            var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            self.InitializeForLoad(system);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "Initialize", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var system = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
            var controller = api.CheckObj<Monster.Engine.Controller>(lua, 3);
            // ToBoolean follows Lua truthiness. Nil, a missing argument and false give false,
            // while any other value, including the number 0, gives true.
            var saveForOverworld = lua.ToBoolean(4);
            // The result is not pushed on the stack. SetObj stores it into the holder at slot 5,
            // which the caller must pass after the three arguments.
            var ret = self.Initialize(system, controller, saveForOverworld);
            api.SetObj(lua, 5, ret);

        } catch(Exception e) {
            HandleError(e);
        }

        // Zero even though Initialize returns a value, because that value travels through slot 5
        // rather than the stack.
        return 0;
      }
    },
    new LuaRegister {
      name = "ReloadLocale", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Takes no argument beyond the Level, so the callback only forwards the call.
            self.ReloadLocale();

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "ReloadControls", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            self.ReloadControls();

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "GetGoalState", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // The Lua integer is cut to its low 32 bits, so -1 becomes 4294967295. Goal values
            // that differ only above bit 31 reach GetGoalState as the same goal.
            var goal = (uint)lua.CheckInteger(2);
            var ret = self.GetGoalState(goal);
            lua.PushBoolean(ret);

        } catch(Exception e) {
            HandleError(e);
        }

        // One result: the boolean pushed from GetGoalState.
        return 1;
      }
    },
    new LuaRegister {
      name = "SetGoalState", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var goal = (uint)lua.CheckInteger(2);
            // Omitting the third argument reads as nil and therefore passes false.
            var finished = lua.ToBoolean(3);
            self.SetGoalState(goal, finished);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "SetJarState", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Despite its name this argument is an integer, not a string, and it is truncated to
            // 32 bits like the goal hashes.
            var name = (uint)lua.CheckInteger(2);
            // Same Lua truthiness as the other flags: nil or a missing value gives false.
            var isEmtpy = lua.ToBoolean(3);
            self.SetJarState(name, isEmtpy);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "SetOptionalState", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Same argument shape and conversions as SetGoalState, with the goal truncated to 32
            // bits and the flag read by truthiness.
            var goal = (uint)lua.CheckInteger(2);
            var finished = lua.ToBoolean(3);
            self.SetOptionalState(goal, finished);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "AddJammerReceiver", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // jammerType is a plain int rather than an enum, so its value reaches
            // AddJammerReceiver unchanged apart from the 32-bit truncation.
            var jammerType = (int)lua.CheckInteger(2);
            var jammerReceiver = api.CheckObj<Monster.Gameplay.Objects.JammerReceiver>(lua, 3);
            self.AddJammerReceiver(jammerType, jammerReceiver);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "GetJammerReceivers", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var jammerType = (int)lua.CheckInteger(2);
            // GetJammerReceivers returns nothing. Anything it produces can reach Lua only through
            // this list, which is the same instance the slot 3 handle wraps.
            var receivers = api.CheckObj<System.Collections.Generic.List<Monster.Gameplay.Objects.JammerReceiver>>(lua, 3);
            self.GetJammerReceivers(jammerType, receivers);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "AddGoalMarker", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var goalHash = (uint)lua.CheckInteger(2);
            // Copied out of the value at slot 3, so the marker position is fixed at the moment of
            // the call.
            var p = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
            self.AddGoalMarker(goalHash, p);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "CountMatchingCheckpoints", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var chamberNameHash = (uint)lua.CheckInteger(2);
            // A missing third argument reads as false.
            var countActivations = lua.ToBoolean(3);
            var ret = self.CountMatchingCheckpoints(chamberNameHash, countActivations);
            // Pushed directly, so this callback returns its count on the stack, unlike the
            // callbacks that return objects.
            lua.PushInteger(ret);

        } catch(Exception e) {
            HandleError(e);
        }

        return 1;
      }
    },
    new LuaRegister {
      name = "AddObject", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var obj = api.CheckObj<Monster.Engine.GameObject>(lua, 2);
            // Cast without validation, like the other enum arguments.
            var mode = (Monster.Scene.ObjectSystemAssignMode)(int)lua.CheckInteger(3);
            // Truncated to 32 bits like every hash argument here.
            var chamberHash = (uint)lua.CheckInteger(4);
            var ret = self.AddObject(obj, mode, chamberHash);
            // The object returned by AddObject goes into the holder at slot 5, after the three
            // inputs.
            api.SetObj(lua, 5, ret);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "AddPendingSystemIfAbsent", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var system = api.CheckObj<Monster.Scene.ObjectSystem>(lua, 2);
            // Only forwards the system object. The callback adds no check of its own on whether
            // the system is already present.
            self.AddPendingSystemIfAbsent(system);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "PrepareChamber", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var camera = api.CheckObj<Monster.Engine.Camera>(lua, 2);
            // Forwards the Camera taken at slot 2.
            self.PrepareChamber(camera);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawPendingSprites", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // No arguments beyond the Level.
            self.DrawPendingSprites();

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawBackground", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var camera = api.CheckObj<Monster.Engine.Camera>(lua, 2);
            // These draw callbacks only forward their Camera or BatchManager argument. Nothing in
            // them enforces an order between calls, so sequencing is left to the Lua caller.
            self.DrawBackground(camera);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawForeground", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var camera = api.CheckObj<Monster.Engine.Camera>(lua, 2);
            self.DrawForeground(camera);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawWater", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var camera = api.CheckObj<Monster.Engine.Camera>(lua, 2);
            self.DrawWater(camera);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawLightMask", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            // Takes a BatchManager rather than a Camera, as do the object-layer draw calls further
            // down.
            self.DrawLightMask(bm);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "GetChamber", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var p = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
            // The chamber found for the copied position is written to the holder at slot 3.
            var ret = self.GetChamber(p);
            api.SetObj(lua, 3, ret);

        } catch(Exception e) {
            HandleError(e);
        }

        // Zero results, because the chamber reaches Lua through slot 3 rather than the stack.
        return 0;
      }
    },
    new LuaRegister {
      name = "GetNewOrCurrentChamber", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var p = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
            // Same in and out slots as GetChamber, with the Vector2 at slot 2 and the result
            // holder at slot 3.
            var ret = self.GetNewOrCurrentChamber(p);
            api.SetObj(lua, 3, ret);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "GetOverlappingChambers", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // AABB is copied out through a pointer in the same way as Vector2. The pointer cast
            // itself does no type check, so the value at slot 2 has to hold an AABB.
            var aabb = *(Monster.Engine.AABB*)api.CheckVal(lua, 2);
            // The caller supplies the list that GetOverlappingChambers receives. Since the list is
            // passed by reference, its contents after the call are visible from Lua.
            var overlappingChambers = api.CheckObj<System.Collections.Generic.List<Monster.Scene.Chamber>>(lua, 3);
            self.GetOverlappingChambers(aabb, overlappingChambers);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "RandomizeChamberPosition", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // The Vector2 result is written through the CheckVal pointer into the value at slot 2.
            // The caller must pass a Vector2 there, and it is overwritten in place instead of a
            // new value being returned.
            var ret = self.RandomizeChamberPosition();
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = ret;

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "FindNode", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // The name is taken as a string.
            var name = lua.CheckString(2);
            var ret = self.FindNode(name);
            // FindNode's result goes to the holder at slot 3.
            api.SetObj(lua, 3, ret);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "FindObject", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var name = lua.CheckString(2);
            // Same slot layout as FindNode, with the name at slot 2 and the result holder at slot
            // 3.
            var ret = self.FindObject(name);
            api.SetObj(lua, 3, ret);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "CompleteWithoutBeating", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // The segment is a string and the type is truncated to a 32-bit unsigned value.
            var segment = lua.CheckString(2);
            var type = (uint)lua.CheckInteger(3);
            // Missing means false under ToBoolean.
            var resetsFinishCounter = lua.ToBoolean(4);
            self.CompleteWithoutBeating(segment, type, resetsFinishCounter);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "Beat", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var segment = lua.CheckString(2);
            var type = (uint)lua.CheckInteger(3);
            var resetsFinishCounter = lua.ToBoolean(4);
            // Takes the same three arguments in the same order as CompleteWithoutBeating, so the
            // two differ only in the Level method invoked.
            self.Beat(segment, type, resetsFinishCounter);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "UpdateObjects", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // No arguments beyond the Level.
            self.UpdateObjects();

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "SetSecretCount", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Truncated to 32 bits, so 2147483648 from Lua arrives as -2147483648.
            var value = (int)lua.CheckInteger(2);
            self.SetSecretCount(value);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "SetArea", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // The LocToken is taken from slot 2 and the file name as a string from slot 3.
            var locInfo = api.CheckObj<Monster.Engine.LocToken>(lua, 2);
            var file = lua.CheckString(3);
            // Missing means false under ToBoolean.
            var isExploring = lua.ToBoolean(4);
            self.SetArea(locInfo, file, isExploring);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DebugPrintGlobalSystems", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            self.DebugPrintGlobalSystems();

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "PostPhysicsUpdateObjects", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Exposed as a callback separate from UpdateObjects, and neither callback calls the
            // other.
            self.PostPhysicsUpdateObjects();

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawLevelBackgroundObjectLayer", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            var chamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
            // Both the BatchManager and the Chamber are required, at slots 2 and 3.
            self.DrawLevelBackgroundObjectLayer(bm, chamber);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawBackgroundObjectLayer", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            var chamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
            // Same argument layout as DrawLevelBackgroundObjectLayer.
            self.DrawBackgroundObjectLayer(bm, chamber);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawForegroundObjectLayer", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            var chamber = api.CheckObj<Monster.Scene.Chamber>(lua, 3);
            // Same argument layout as the two background layer calls above.
            self.DrawForegroundObjectLayer(bm, chamber);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawAdditive", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            // Takes only the BatchManager, unlike the per-chamber layer calls.
            self.DrawAdditive(bm);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawMonsterLayer", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.DrawMonsterLayer(bm);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawEnemiesLayer", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.DrawEnemiesLayer(bm);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawFogLayer", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.DrawFogLayer(bm);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "DrawUI", function = (state) => {
        try {
            var self = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var bm = api.CheckObj<Monster.Graphics.BatchManager>(lua, 2);
            self.DrawUI(bm);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
      }
    },
    new LuaRegister {
      name = "create", function = (state) => {
        try {
            int selfRef;
            // CheckMeta returns the metadata at slot 1 along with selfRef, the reference that
            // SetObj uses two lines down to tie the new Level to the Lua object.
            var meta = api.CheckMeta(lua, 1, out selfRef);
            // The parameterless constructor is the only setup done here. Initialize and
            // InitializeForLoad are not called, so those remain separate steps for the caller.
            var obj = new Monster.Scene.Level();
            meta.SetObj(selfRef, obj);

        } catch(Exception e) {
            HandleError(e);
        }

        // Zero results, because the new Level is reachable through the object bound to selfRef
        // rather than through a returned value.
        return 0;
      }
    },
    new LuaRegister {
      name = "get_AliveCount", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // AliveCount is pushed as an integer.
            lua.PushInteger(obj.AliveCount);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_ForegroundLayer", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Object-valued members use the same holder pattern as method results. The value goes
            // into slot 2 and the getter reports zero results.
            api.SetObj(lua, 2, obj.ForegroundLayer);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_BackgroundLayer", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.BackgroundLayer);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_IsCompleted", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Read-only from Lua, since the table has no set_IsCompleted entry.
            lua.PushBoolean(obj.IsCompleted);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_IsBeaten", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            lua.PushBoolean(obj.IsBeaten);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_NextLevel", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Pushed as a string result.
            lua.PushString(obj.NextLevel);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_GeneralBackgroundGenerator", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.GeneralBackgroundGenerator);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_GeneralForegroundGenerator", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.GeneralForegroundGenerator);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_GeneralBackgroundGeneratorConfig", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.GeneralBackgroundGeneratorConfig);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_GeneralForegroundGeneratorConfig", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.GeneralForegroundGeneratorConfig);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_PathfinderLattice", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.PathfinderLattice);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_Pathfinder", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.Pathfinder);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_Width", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Width is pushed as an integer. There is no set_Width entry, so Lua cannot change it.
            lua.PushInteger(obj.Width);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_Height", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            lua.PushInteger(obj.Height);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_GoalsOpened", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // GoalsOpened and TotalGoals are exposed only through getters.
            lua.PushInteger(obj.GoalsOpened);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_TotalGoals", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            lua.PushInteger(obj.TotalGoals);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_Lighting", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.Lighting);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_JointPool", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.JointPool);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_Players", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.Players);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_Humans", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.Humans);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_Cocoons", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.Cocoons);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_Name", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Pushed as a string, like FileName below.
            lua.PushString(obj.Name);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_FileName", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            lua.PushString(obj.FileName);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_CheckpointsToBeActivated", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Read-only from Lua, unlike activatedCheckpoints, which has a setter further down.
            lua.PushInteger(obj.CheckpointsToBeActivated);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "set_isHUDLocallyEnabled", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Under ToBoolean, assigning nil or false turns the flag off, while assigning 0 turns
            // it on.
            obj.isHUDLocallyEnabled = lua.ToBoolean(2);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
    }
    },
    new LuaRegister {
      name = "get_isHUDLocallyEnabled", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Read back as a boolean result.
            lua.PushBoolean(obj.isHUDLocallyEnabled);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_allHivePlaces", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // The holder at slot 2 receives the member's current object.
            api.SetObj(lua, 2, obj.allHivePlaces);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_water", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.water);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "set_initCamPosition", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            var val = api.CheckVal(lua, 2);
            // The Vector2 is copied out of the Lua value at assignment. Later changes to that Lua
            // value leave initCamPosition unchanged.
            obj.initCamPosition = *(Microsoft.Xna.Framework.Vector2*)val;

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
    }
    },
    new LuaRegister {
      name = "get_initCamPosition", function = (state) => {
      try {
            // This getter writes into the caller's Vector2 at slot 2 rather than pushing a value,
            // which is why it reports zero results.
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = obj.initCamPosition;

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_chambers", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Holder pattern again, with the object written into slot 2.
            api.SetObj(lua, 2, obj.chambers);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "get_subChambers", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.subChambers);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "set_isAutoFirstTimeCheckpoint", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Same truthiness rule as the other boolean setters.
            obj.isAutoFirstTimeCheckpoint = lua.ToBoolean(2);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
    }
    },
    new LuaRegister {
      name = "get_isAutoFirstTimeCheckpoint", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            lua.PushBoolean(obj.isAutoFirstTimeCheckpoint);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "set_isSavedInOverworld", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Same truthiness rule as the other boolean setters.
            obj.isSavedInOverworld = lua.ToBoolean(2);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
    }
    },
    new LuaRegister {
      name = "get_isSavedInOverworld", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            lua.PushBoolean(obj.isSavedInOverworld);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "set_lastActivatedCheckpoint", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // The field is assigned whatever CheckObj returns for slot 2, with no other check in
            // this callback.
            obj.lastActivatedCheckpoint = api.CheckObj<Monster.Gameplay.Objects.BaseObjects.Checkpoint>(lua, 2);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
    }
    },
    new LuaRegister {
      name = "get_lastActivatedCheckpoint", function = (state) => {
        try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            api.SetObj(lua, 2, obj.lastActivatedCheckpoint);

        } catch(Exception e) {
            HandleError(e);
        }

      return 0;
    }
    },
    new LuaRegister {
      name = "set_activatedCheckpoints", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Truncated to 32 bits on assignment.
            obj.activatedCheckpoints = (int)lua.CheckInteger(2);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
    }
    },
    new LuaRegister {
      name = "get_activatedCheckpoints", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            lua.PushInteger(obj.activatedCheckpoints);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "set_shownActivatedCheckpoints", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            // Written independently of activatedCheckpoints. Nothing in these setters keeps the
            // two in step.
            obj.shownActivatedCheckpoints = (int)lua.CheckInteger(2);

        } catch(Exception e) {
            HandleError(e);
        }

        return 0;
    }
    },
    new LuaRegister {
      name = "get_shownActivatedCheckpoints", function = (state) => {
      try {
            var obj = api.CheckObj<Monster.Scene.Level>(lua, 1);
            lua.PushInteger(obj.shownActivatedCheckpoints);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_tileSizeBits", function = (state) => {
        try {
            // Reads a static member of Level, and no argument is checked, so the call works
            // whatever is at slot 1.
            lua.PushInteger(Monster.Scene.Level.tileSizeBits);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_tilesPerBucketBits", function = (state) => {
        try {
            lua.PushInteger(Monster.Scene.Level.tilesPerBucketBits);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_bucketSizeBits", function = (state) => {
        try {
            lua.PushInteger(Monster.Scene.Level.bucketSizeBits);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_marginOfDestructionX", function = (state) => {
        try {
            // A literal fixed in the binding rather than read from Level, so Lua sees 1024
            // whatever the Level instance holds.
            lua.PushInteger(1024);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_marginOfDestructionY", function = (state) => {
        try {
            // The same fixed literal, 1024, as the X margin.
            lua.PushInteger(1024);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_FLIPPED_HORIZONTALLY_FLAG", function = (state) => {
        try {
            // Each of the three flag literals has exactly one bit set. 2147483648 is 2 to the
            // 31st, 1073741824 is 2 to the 30th and 536870912 is 2 to the 29th, so they combine
            // with bitwise or without overlap.
            lua.PushInteger(2147483648U);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_FLIPPED_VERTICALLY_FLAG", function = (state) => {
        try {
            lua.PushInteger(1073741824U);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_FLIPPED_DIAGONALLY_FLAG", function = (state) => {
        try {
            lua.PushInteger(536870912U);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_ALL_FLAGS", function = (state) => {
        try {
            // Equals the three flags added together: 2147483648 + 1073741824 + 536870912 =
            // 3758096384, which is the top three bits of a 32-bit value.
            lua.PushInteger(3758096384U);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_NO_FLAGS", function = (state) => {
        try {
            // 536870911 is 2 to the 29th minus one, the low 29 bits. Added to 3758096384 it gives
            // 4294967295, so the two masks are complements within 32 bits.
            lua.PushInteger(536870911U);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_occlusionTile", function = (state) => {
        try {
            lua.PushInteger(255U);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_tileSize", function = (state) => {
        try {
            // A fixed literal, like the other size getters that follow.
            lua.PushInteger(16);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_invTileSize", function = (state) => {
        try {
            // 0.0625 is 1/16, the reciprocal of the tileSize literal, so multiplying by it gives
            // the same result as dividing by 16.
            lua.PushNumber(0.0625);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_tilesPerBucket", function = (state) => {
        try {
            lua.PushInteger(2);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister {
      name = "get_bucketSize", function = (state) => {
        try {
            // Equals the tileSize literal 16 times the tilesPerBucket literal 2.
            lua.PushInteger(32);

        } catch(Exception e) {
            HandleError(e);
        }

      return 1;
    }
    },
    new LuaRegister { name = "__close", function = closeFunc },
    new LuaRegister { name = "__gc", function = gcFunc },
    new LuaRegister { name = "free", function = closeFunc },
    new LuaRegister { name = null, function = null },
  };
  // AddGenType receives the complete funcs array, ending in an entry with a null name and
  // function, the way Lua registration lists are terminated. In that array, __close and free share
  // closeFunc, while __gc uses gcFunc. Assigning metaObj here is what the reserve lambda reads
  // later.
  metaObj = api.AddGenType(typeof(Monster.Scene.Level), metaName, funcs, 0);
  // SetGlobal is given shortName, whereas AddGenType received metaName. The two are separate
  // inputs and need not match.
  metaObj.SetGlobal(shortName);
  // The same object the reserve lambda now refers to is returned to the caller.
  return metaObj;
}
  }
}
