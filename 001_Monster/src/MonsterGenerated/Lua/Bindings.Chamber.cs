/*
 * Exposes the scene `Chamber` class to Lua by building a metatable of wrapper functions for its
 * methods, fields and lifecycle hooks. Every wrapper reads the target chamber from Lua stack index
 * 1 with `api.CheckObj` and converts the remaining arguments from Lua numbers, booleans, object
 * handles or raw value pointers. It then calls the matching member. Numbers and booleans go back
 * by pushing them and returning 1. Structs and object references are written into a destination
 * slot the caller already placed at the next stack index, and those wrappers return 0. Any
 * exception from conversion or the call goes to `HandleError`. Registration happens once, after
 * the array is built, through `api.AddGenType`, and the result is also published as a global under
 * a short name.
 */
namespace MonsterGenerated.Lua;

using System;
using static Monster.Engine.LuaApi;
using System.Runtime.InteropServices;
using GCHandle = System.Runtime.InteropServices.GCHandle;
using API = KeraLua.Lua;

using Chamber = Monster.Scene.Chamber;

using Monster.Engine;
using KeraLua;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using HivePlace = Monster.Gameplay.Objects.HivePlace;
using AmbientSound = Monster.Scene.AmbientSound;
using EternalFog = Monster.Scene.EternalFog;
using Monster.Gameplay.Objects;
using Monster.Graphics;
using Monster.Scene;
using static Monster.Scene.Lighting;

partial class Bindings
{
 /// <summary>
 /// Builds the registration table for `Chamber`, registers it under `metaName` as the binding for
 /// `typeof(Chamber)`, and exposes it globally as `shortName`. It is `unsafe` because value-type
 /// arguments and results are moved through raw pointers into Lua-owned memory, e.g.
 /// `*(Color*)api.CheckVal(lua, 2)`.
 /// </summary>
 unsafe LuaMeta Generate_Monster_Scene_Chamber(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null) {
     LuaMeta metaObj = null;
     // `CreateReserve` receives this lambda rather than `metaObj` itself, because the table only
     // exists after `AddGenType` runs further down. Passing the variable directly would hand
     // `reserve` a permanent null. The lambda reads the captured variable at call time, so it sees
     // the assigned metatable.
     Func<LuaMeta> getMeta = () => metaObj;
     // Entries are name/function pairs. Plain names are methods, `get_`/`set_` prefixes are field
     // or property accessors, and `__close`/`__gc` are Lua metamethods. The trailing empty
     // `LuaRegister()` terminates the list, in the same way Lua register arrays end with a null
     // name.
     LuaRegister[] regs = [
         new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
         new LuaRegister { name = "isType", function = CreateIsType<Chamber>() },
         new LuaRegister { name = "AddSkyColor", function = (nint state) => {
             // Every wrapper wraps conversion and the call in one try block. A bad argument type
             // and an exception thrown inside `Chamber` both end up in `HandleError` instead of
             // escaping across the native Lua boundary.
             try {
                 // Index 1 is always the chamber being operated on, so Lua calls look like
                 // `chamber:AddSkyColor(color, amount)`.
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 // `CheckVal` yields a pointer to the struct storage of the Lua value at index 2.
                 // Dereferencing it copies the `Color` into a local, so the caller must pass a
                 // `Color` value there.
                 var arg1 = *(Color*)api.CheckVal(lua, 2);
                 // Despite its name, this holds the third argument, not a result. The Lua number,
                 // a double, is narrowed to `float` before being passed on.
                 var ret = (float) lua.CheckNumber(3);
                 arg0.AddSkyColor(arg1, (float)ret);
             } catch (Exception e) {
                 HandleError(e);
             }
             // Returning 0 tells Lua the function produced no results. `AddSkyColor` only changes
             // the chamber.
             return 0;
         }},
         new LuaRegister { name = "AddAmbientColor", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 var arg1 = *(Color*)api.CheckVal(lua, 2);
                 // Same argument layout as `AddSkyColor`: chamber, a `Color` value, then a number
                 // narrowed to `float`.
                 var ret = (float) lua.CheckNumber(3);
                 arg0.AddAmbientColor(arg1, (float)ret);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "SetParallaxTransition", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 // The single argument is the only input. The Lua double is narrowed to `float`,
                 // so values beyond float precision are rounded.
                 var arg1 = (float) lua.CheckNumber(2);
                 arg0.SetParallaxTransition((float)arg1);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "AddObject", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 var arg1 = api.CheckObj<GameObject>(lua, 2);
                 // The integer is cast first to `int` and then to the enum without a range check.
                 // Any integer is accepted, even one matching no named member.
                 var arg2 = (ObjectSystemAssignMode) (int) lua.CheckInteger(3);
                 // `CheckInteger` returns a 64-bit value. Casting to `uint` keeps the low 32 bits
                 // in an unchecked context, so -1 becomes 4294967295.
                 var arg3 = (uint) lua.CheckInteger(4);
                 var ret = arg0.AddObject(arg1, arg2, arg3);
                 // The result is not pushed. It is stored into the object slot the caller placed
                 // at index 5, so Lua callers pass four arguments plus a destination, and the
                 // wrapper returns 0.
                 api.SetObj(lua, 5, ret);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "InitializeForLoad", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 // The game system comes from index 2 as an object handle. Everything
                 // `InitializeForLoad` needs is passed in this one call.
                 var arg1 = api.CheckObj<GameSystem>(lua, 2);
                 arg0.InitializeForLoad(arg1);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "PostLevelLoad", function = (nint state) => {
             try {
                 // The binding enforces no order between `InitializeForLoad`, `PostLevelLoad`,
                 // `Activate` and `Deactivate`. Each forwards straight to the chamber, so any
                 // sequencing rules live in the Lua caller and in `Chamber`.
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 arg0.PostLevelLoad();
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "GetCenter", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 // The centre is computed by `Chamber` and then copied into the `Vector2` the
                 // caller supplied at index 2. The caller must pass a `Vector2` value to receive
                 // it.
                 var ret = arg0.GetCenter();
                 *(Vector2*)api.CheckVal(lua, 2) = ret;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "TakeOverIntersectingObjects", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 // Takes only the chamber. Which objects count as intersecting is decided entirely
                 // inside `Chamber`.
                 arg0.TakeOverIntersectingObjects();
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "Activate", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 arg0.Activate();
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "Deactivate", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 arg0.Deactivate();
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "CreateGenerators", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 // The list argument has the same element type as the `subChambers` field, so a
                 // list read through `get_subChambers` can be handed to this call.
                 var arg1 = api.CheckObj<List<LevelGeneratorConfig>>(lua, 2);
                 arg0.CreateGenerators(arg1);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "UpdateObjects", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 arg0.UpdateObjects();
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "DrawBackgroundParallax", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 // The batch manager at index 2 is the drawing target. The three parallax and hive
                 // draw wrappers share this two-argument shape.
                 var arg1 = api.CheckObj<BatchManager>(lua, 2);
                 arg0.DrawBackgroundParallax(arg1);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "DrawForegroundParallax", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 var arg1 = api.CheckObj<BatchManager>(lua, 2);
                 arg0.DrawForegroundParallax(arg1);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "DrawHives", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 var arg1 = api.CheckObj<BatchManager>(lua, 2);
                 arg0.DrawHives(arg1);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "DrawLights", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 // Unlike the parallax and hive draws, light drawing takes no batch manager, only
                 // the chamber.
                 arg0.DrawLights();
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "DrawPendingHivesCorruption", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 arg0.DrawPendingHivesCorruption();
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "Equals", function = (nint state) => {
             try {
                 var arg0 = api.CheckObj<Chamber>(lua, 1);
                 var arg1 = api.CheckObj<Chamber>(lua, 2);
                 // Both operands must be chambers. A non-chamber second argument fails in
                 // `CheckObj` and goes to `HandleError` rather than yielding false.
                 var ret = arg0.Equals(arg1);
                 // The boolean is pushed onto the Lua stack, which is why this wrapper reports one
                 // result instead of writing to a caller slot.
                 lua.PushBoolean(ret);
             } catch (Exception e) {
                 HandleError(e);
             }
             // One return value, the pushed boolean.
             return 1;
         }},
         new LuaRegister { name = "create", function = (nint state) => {
             try {
                 // Index 1 here is a metatable rather than a chamber. `CheckMeta` returns it
                 // together with the userdata slot number in `udata` that will hold the new
                 // instance.
                 var meta = api.CheckMeta(lua, 1, out int udata);
                 // A fresh `Chamber` from its parameterless constructor is attached to that slot.
                 // All configuration is expected to happen afterwards through the `set_` entries.
                 meta.SetObj(udata, new Chamber());
             } catch (Exception err) {
                 HandleError(err);
             }
             return 0;
         }},
         new LuaRegister { name = "get_AABB", function = (nint state) => {
             try {
                 // `AABB` has only a getter in this table, so Lua can read the bounds but not
                 // assign them. The value is copied into the caller's `AABB` at index 2.
                 var c = api.CheckObj<Chamber>(lua, 1);
                 *(AABB*)api.CheckVal(lua, 2) = c.AABB;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_BackgroundGenerator", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Read-only from Lua: no `set_BackgroundGenerator` entry exists. The reference is
                 // stored into the caller's object slot at index 2.
                 api.SetObj(lua, 2, c.BackgroundGenerator);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_ForegroundGenerator", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Read-only like the background generator, and returned through the object slot
                 // at index 2.
                 api.SetObj(lua, 2, c.ForegroundGenerator);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_generatorConfig", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Object fields are replaced wholesale. The chamber's field becomes whatever
                 // object `CheckObj` returns for index 2.
                 c.generatorConfig = api.CheckObj<LevelGeneratorConfig>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_generatorConfig", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.generatorConfig);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_subChambers", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Assigns the whole list rather than adding elements.
                 c.subChambers = api.CheckObj<List<LevelGeneratorConfig>>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_subChambers", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.subChambers);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_decals", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // The decal list is replaced as one object, not merged with the existing list.
                 c.decals = api.CheckObj<List<ChamberDecal>>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_decals", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.decals);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_isBackgroundGenerated", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // `ToBoolean` follows Lua truthiness and raises no type error: nil and false give
                 // false, and every other value gives true, including the number 0. So
                 // `set_isBackgroundGenerated(0)` stores true.
                 c.isBackgroundGenerated = lua.ToBoolean(2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_isBackgroundGenerated", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Booleans come back pushed, with a return count of 1, unlike struct and object
                 // getters that fill a caller slot.
                 lua.PushBoolean(c.isBackgroundGenerated);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 1;
         }},
         new LuaRegister { name = "set_isForegroundGenerated", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Lua truthiness again, so a missing argument (nil) stores false.
                 c.isForegroundGenerated = lua.ToBoolean(2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_isForegroundGenerated", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 lua.PushBoolean(c.isForegroundGenerated);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 1;
         }},
         new LuaRegister { name = "set_overrideAmbientColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Uses the same truthiness conversion as the other boolean setters.
                 c.overrideAmbientColor = lua.ToBoolean(2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_overrideAmbientColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 lua.PushBoolean(c.overrideAmbientColor);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 1;
         }},
         new LuaRegister { name = "set_ambientColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // The raw pointer is taken first, then dereferenced as a `Color`. The value at
                 // index 2 must really be a `Color`, because the cast itself checks nothing.
                 var v = api.CheckVal(lua, 2);
                 c.ambientColor = *(Color*)v;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_ambientColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 *(Color*)api.CheckVal(lua, 2) = c.ambientColor;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_addedAmbientColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 var v = api.CheckVal(lua, 2);
                 // Unlike `ambientColor`, which is a `Color`, this field is a `Vector3`. The
                 // caller must pass a `Vector3` value, and the getter below likewise writes into a
                 // `Vector3` slot.
                 c.addedAmbientColor = *(Vector3*)v;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_addedAmbientColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 *(Vector3*)api.CheckVal(lua, 2) = c.addedAmbientColor;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_margin", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 var v = api.CheckVal(lua, 2);
                 // Stored as a `Vector4`. The same layout is used by `get_margin`.
                 c.margin = *(Vector4*)v;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_margin", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 *(Vector4*)api.CheckVal(lua, 2) = c.margin;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_staticLights", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Replaces the whole static-light list with the object at index 2.
                 c.staticLights = api.CheckObj<List<Light>>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_staticLights", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.staticLights);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_wind", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // The Lua double is narrowed to `float`. For example, 0.1 is stored as the
                 // nearest float.
                 c.wind = (float) lua.CheckNumber(2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_wind", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // The stored `float` is widened back to a double when pushed. A wind set to 0.1
                 // therefore reads back as about 0.10000000149, not exactly 0.1.
                 lua.PushNumber(c.wind);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 1;
         }},
         new LuaRegister { name = "set_ambientSounds", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // The ambient sound list is swapped as a whole object.
                 c.ambientSounds = api.CheckObj<List<AmbientSound>>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_ambientSounds", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.ambientSounds);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_backgroundParallax", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Background and foreground parallax are separate lists of the same element type,
                 // each with its own setter and getter.
                 c.backgroundParallax = api.CheckObj<List<ParallaxLayer>>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_backgroundParallax", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.backgroundParallax);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_foregroundParallax", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 c.foregroundParallax = api.CheckObj<List<ParallaxLayer>>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_foregroundParallax", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.foregroundParallax);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_foregroundGraphics", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // The foreground and background texture-graphics objects share one type but are
                 // distinct fields.
                 c.foregroundGraphics = api.CheckObj<ChamberTextureGraphics>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_foregroundGraphics", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.foregroundGraphics);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_backgroundGraphics", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 c.backgroundGraphics = api.CheckObj<ChamberTextureGraphics>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_backgroundGraphics", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.backgroundGraphics);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_foregroundCollision", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Collision objects have the same foreground/background split as the graphics
                 // fields.
                 c.foregroundCollision = api.CheckObj<ChamberCollision>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_foregroundCollision", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.foregroundCollision);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_backgroundCollision", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 c.backgroundCollision = api.CheckObj<ChamberCollision>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_backgroundCollision", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.backgroundCollision);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_hiveCheckpoints", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Replaces the list of checkpoint places with the object at index 2.
                 c.hiveCheckpoints = api.CheckObj<List<HivePlace>>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_hiveCheckpoints", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.hiveCheckpoints);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_id", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // The 64-bit Lua integer is truncated to `uint` in an unchecked context. An id of
                 // 4294967296 would be stored as 0.
                 c.id = (uint) lua.CheckInteger(2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_id", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // The `uint` widens losslessly to Lua's 64-bit integer, so every stored id reads
                 // back unchanged.
                 lua.PushInteger(c.id);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 1;
         }},
         new LuaRegister { name = "set_overrideSkyColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Sky color override uses the same truthiness rule as the ambient override.
                 c.overrideSkyColor = lua.ToBoolean(2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_overrideSkyColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 lua.PushBoolean(c.overrideSkyColor);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 1;
         }},
         new LuaRegister { name = "set_skyColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 var v = api.CheckVal(lua, 2);
                 // Copies a `Color` out of the caller's value at index 2.
                 c.skyColor = *(Color*)v;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_skyColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 *(Color*)api.CheckVal(lua, 2) = c.skyColor;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_addedSkyColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 var v = api.CheckVal(lua, 2);
                 // A `Vector3`, mirroring `addedAmbientColor`, not a `Color` like `skyColor`.
                 c.addedSkyColor = *(Vector3*)v;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_addedSkyColor", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 *(Vector3*)api.CheckVal(lua, 2) = c.addedSkyColor;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_copyMusicFromPrevious", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Stored with Lua truthiness.
                 c.copyMusicFromPrevious = lua.ToBoolean(2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_copyMusicFromPrevious", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 lua.PushBoolean(c.copyMusicFromPrevious);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 1;
         }},
         new LuaRegister { name = "set_forceUpdateAllShadowcasters", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Stored with the same truthiness conversion.
                 c.forceUpdateAllShadowcasters = lua.ToBoolean(2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_forceUpdateAllShadowcasters", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 lua.PushBoolean(c.forceUpdateAllShadowcasters);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 1;
         }},
         new LuaRegister { name = "set_forceUpdateAABB", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 var v = api.CheckVal(lua, 2);
                 // Unlike the read-only `AABB`, this box is writable from Lua. It is copied in
                 // from an `AABB` value at index 2.
                 c.forceUpdateAABB = *(AABB*)v;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_forceUpdateAABB", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 *(AABB*)api.CheckVal(lua, 2) = c.forceUpdateAABB;
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "set_eternalFogs", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Replaces the fog list as one object.
                 c.eternalFogs = api.CheckObj<List<EternalFog>>(lua, 2);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_eternalFogs", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 api.SetObj(lua, 2, c.eternalFogs);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "get_eternalFogsRenderer", function = (nint state) => {
             try {
                 var c = api.CheckObj<Chamber>(lua, 1);
                 // Only a getter exists, so Lua can reach the fog renderer but cannot replace it.
                 api.SetObj(lua, 2, c.eternalFogsRenderer);
             } catch (Exception e) {
                 HandleError(e);
             }
             return 0;
         }},
         new LuaRegister { name = "__close", function = closeFunc },
         new LuaRegister { name = "__gc", function = gcFunc },
         new LuaRegister { name = "free", function = closeFunc },
         new LuaRegister(),
     ];
     // Registers the table for `typeof(Chamber)` under `metaName`. The table includes `__close`
     // and `free`, which share `closeFunc`, so explicit freeing and to-be-closed variables take
     // the same path. Assigning `metaObj` here is what `getMeta` later returns to `reserve`.
     metaObj = api.AddGenType(typeof(Chamber), metaName, regs, 0);
     // Makes the metatable reachable from Lua under the short name, so scripts call `create` and
     // the other entries through that global.
     metaObj.SetGlobal(shortName);
     // The caller receives the same metatable that was just made global.
     return metaObj;
 }
}
