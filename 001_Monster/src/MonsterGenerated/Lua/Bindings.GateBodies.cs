/*
 * Registers Lua bindings for three gameplay component types: GateBodies, its struct configuration
 * GateBodiesConfig, and GrabForceTrack. Each type has its own method, which fills a table of named
 * LuaFunction entries, hands it to api.AddGenType and publishes the resulting metatable as a
 * global. Most member entries read their receiver from stack slot 1, with api.CheckObj for class
 * instances or api.CheckVal for raw struct memory, and convert the later slots into C# arguments
 * before calling the matching member. Scalar results are pushed onto the Lua stack, while Vector2,
 * struct and object results are written into a slot the Lua caller supplies. Constructors take a
 * reserved target from api.CheckMeta in slot 1 and attach the new instance there with SetObj.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Monster;
using Monster.Gameplay;
using Monster.Engine;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.Gameplay.Sequences;
using KeraLua;
using Gen = MonsterGenerated.Lua;
using LuaMeta = Monster.Engine.LuaApi.LuaMeta;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {

        /// <summary>
        /// Builds the GateBodies metatable under metaName, registers it with the CLR type
        /// GateBodies and exposes it to scripts as the global shortName.
        /// </summary>
        unsafe LuaMeta Generate_Monster_Gameplay_Objects_Components_GateBodies(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // GateBodies is registered with zero flags, as GrabForceTrack is. The GateBodiesConfig
            // registration below passes a nonzero set, and AddGenType interprets the bits.
            const int metaFlags = 0b000000000000000000;
            LuaMeta metaObj = null;
            // The lambda captures the variable metaObj itself, not its current null value. So the
            // reserve entry built from getMeta sees the metatable assigned by AddGenType at the
            // end of this method whenever scripts call it later.
            Func<LuaMeta> getMeta = () => metaObj;
            // Each entry pairs a Lua-visible name with a delegate; get_ names read properties or
            // fields. The trailing null pair terminates the list, in the style of a Lua C API
            // registration array.
            LuaRegister[] funcs = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = this.CreateIsType<GateBodies>() },
                new LuaRegister { name = "SetDestroyed", function = new LuaFunction((state) =>
                    {
                        // SetDestroyed takes only the receiver in slot 1, and any further Lua
                        // arguments are ignored.
                        try {
                            api.CheckObj<GateBodies>(lua, 1).SetDestroyed();
                        } catch (Exception e) {
                            // Any exception from the argument checks or from the GateBodies call
                            // is passed to HandleError instead of leaving the lambda directly, and
                            // every entry below repeats this pattern.
                            HandleError(e);
                        }
                        // Nothing is pushed, so the function reports zero results to Lua.
                        return 0;
                    })
                },
                new LuaRegister { name = "SetAIObscurer", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = api.CheckObj<GateBodies>(lua, 1);
                            // ToBoolean follows Lua truthiness: only nil and false give false. A
                            // missing second argument therefore passes false, and the number 0
                            // passes true.
                            var priority = lua.ToBoolean(2);
                            self.SetAIObscurer(priority);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "Deactivate", function = new LuaFunction((state) =>
                    {
                        try {
                            // Like Activate below, Deactivate needs only the receiver, so extra
                            // arguments from the script have no effect.
                            api.CheckObj<GateBodies>(lua, 1).Deactivate();
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "Activate", function = new LuaFunction((state) =>
                    {
                        try {
                            api.CheckObj<GateBodies>(lua, 1).Activate();
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "SetPosition", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = api.CheckObj<GateBodies>(lua, 1);
                            // Dereferencing the pointer copies the Vector2 out of the Lua-held
                            // value. Later edits to that value on the Lua side do not reach what
                            // SetPosition received.
                            var newPosition = *(Vector2*)api.CheckVal(lua, 2);
                            self.SetPosition(newPosition);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "UpdatePosition", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = api.CheckObj<GateBodies>(lua, 1);
                            // Same layout as SetPosition: receiver in slot 1 and a Vector2 value
                            // in slot 2, copied at the moment of the call.
                            var delta = *(Vector2*)api.CheckVal(lua, 2);
                            self.UpdatePosition(delta);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "DrawDebug", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = api.CheckObj<GateBodies>(lua, 1);
                            // The batch must be a registered BatchManager object rather than a
                            // value slot, which is why CheckObj is used here instead of CheckVal.
                            var batch = api.CheckObj<BatchManager>(lua, 2);
                            self.DrawDebug(batch);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                    {
                        try {
                            int ptr;
                            // Slot 1 is a reserved target, not an instance: CheckMeta returns the
                            // meta to store into and, through ptr, the slot to fill. The new
                            // GateBodies is attached only after all seven following arguments
                            // convert, so a failed check leaves the target empty.
                            var newMeta = api.CheckMeta(lua, 1, out ptr);
                            var system = api.CheckObj<GameSystem>(lua, 2);
                            var mapPos = *(Vector2*)api.CheckVal(lua, 3);
                            // Lua integers are 64-bit, and in C#'s default unchecked context the
                            // int cast keeps only the low 32 bits, so 4294967298 arrives as 2. The
                            // same applies to unitsY.
                            int unitsX = (int)lua.CheckInteger(4);
                            int unitsY = (int)lua.CheckInteger(5);
                            var velocity = *(Vector2*)api.CheckVal(lua, 6);
                            // The dereference copies the whole GateBodiesConfig into a local
                            // before the constructor runs, so the script's struct can be changed
                            // afterwards without touching this local copy.
                            var configuration = *(GateBodiesConfig*)api.CheckVal(lua, 7);
                            // The object to collide with must be a registered GameObject in slot
                            // 8. It is read with CheckObj like the system argument.
                            var onlyCollideWith = api.CheckObj<GameObject>(lua, 8);
                            newMeta.SetObj(ptr, new GateBodies(system, mapPos, unitsX, unitsY, velocity, configuration, onlyCollideWith));
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_GlobalOffset", function = new LuaFunction((state) =>
                    {
                        try {
                            var ptr = api.CheckObj<GateBodies>(lua, 1);
                            // Vector2 results are not pushed. The caller passes a Vector2 value in
                            // slot 2, and this ref local writes GlobalOffset straight into that
                            // memory, which is why zero results are returned.
                            ref var ret = ref *(Vector2*)api.CheckVal(lua, 2);
                            ret = ptr.GlobalOffset;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_BodiesX", function = new LuaFunction((state) =>
                    {
                        try {
                            var ptr = api.CheckObj<GateBodies>(lua, 1);
                            var ret = ptr.BodiesX;
                            // BodiesX is pushed as a Lua integer and the return of 1 reports that
                            // single value. BodiesY and Count below follow the same path.
                            lua.PushInteger(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "get_BodiesY", function = new LuaFunction((state) =>
                    {
                        try {
                            var ptr = api.CheckObj<GateBodies>(lua, 1);
                            var ret = ptr.BodiesY;
                            lua.PushInteger(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "get_Count", function = new LuaFunction((state) =>
                    {
                        try {
                            var ptr = api.CheckObj<GateBodies>(lua, 1);
                            var ret = ptr.Count;
                            lua.PushInteger(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "get_Item", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = api.CheckObj<GateBodies>(lua, 1);
                            // The index is truncated to int and handed to the GateBodies indexer
                            // without any range check here. Any exception the indexer raises goes
                            // to HandleError.
                            var i = (int)lua.CheckInteger(2);
                            var ret = self[i];
                            // The element is stored into slot 3 with api.SetObj rather than
                            // pushed, so the script must supply a target there, and the function
                            // returns 0.
                            api.SetObj(lua, 3, ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_leftTopBody", function = new LuaFunction((state) =>
                    {
                        try {
                            var ptr = api.CheckObj<GateBodies>(lua, 1);
                            // leftTopBody is written into the caller's slot 2 using the same
                            // SetObj convention as get_Item.
                            var ret = ptr.leftTopBody;
                            api.SetObj(lua, 2, ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_collideWith", function = new LuaFunction((state) =>
                    {
                        try {
                            // collideWith is static, so no receiver is read and the function works
                            // with no arguments. The value is converted to long because
                            // PushInteger takes a 64-bit integer.
                            var ret = GateBodies.collideWith;
                            lua.PushInteger((long)ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "get_collisionFlags", function = new LuaFunction((state) =>
                    {
                        try {
                            // collisionFlags is static too and is pushed the same way, as its
                            // integer value.
                            var ret = GateBodies.collisionFlags;
                            lua.PushInteger((long)ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };
            // AddGenType receives the CLR type, the metatable name, the entry list and the flags.
            // Assigning its result to metaObj is what makes getMeta return a real meta from then
            // on.
            metaObj = api.AddGenType(typeof(GateBodies), metaName, funcs, metaFlags);
            // Publishing under shortName gives scripts a global through which these entries,
            // including create, are reached.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers GateBodiesConfig as a value type. Every accessor works on the raw struct
        /// memory returned by CheckVal for slot 1, so setters change the Lua-held struct in place
        /// with no copy back.
        /// </summary>
        unsafe LuaMeta Generate_Monster_Gameplay_Objects_Components_GateBodiesConfig(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            // Nonzero flags, unlike the zero passed for the GateBodies and GrabForceTrack
            // registrations.
            const int metaFlags = 0b000000000000011000;
            LuaMeta metaObj = null;
            Func<LuaMeta> getMeta = () => metaObj;
            // The list has no isType or create entry; fields are reached only through the
            // get_/set_ pairs and get_Default below.
            LuaRegister[] funcs = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "set_unitRadius", function = new LuaFunction((state) =>
                    {
                        try {
                            // self points into the Lua-side struct, so assigning through self->
                            // updates that value directly and every later get_ on the same value
                            // sees it.
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            // As in the GateBodies constructor, the 64-bit Lua integer is cut to
                            // 32 bits by the unchecked int cast.
                            var val = (int)lua.CheckInteger(2);
                            self->unitRadius = val;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_unitRadius", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            var ret = self->unitRadius;
                            lua.PushInteger(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "set_unitRealRadius", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            // CheckNumber yields a double, and the float cast rounds it to single
                            // precision. unitRaycastRadius below is narrowed the same way.
                            var val = (float)lua.CheckNumber(2);
                            self->unitRealRadius = val;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_unitRealRadius", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            var ret = self->unitRealRadius;
                            // PushNumber widens the stored float back to double. A value set as
                            // 0.1 therefore reads back as about 0.100000001, not exactly 0.1.
                            lua.PushNumber(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "set_unitRaycastRadius", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            var val = (float)lua.CheckNumber(2);
                            self->unitRaycastRadius = val;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_unitRaycastRadius", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            var ret = self->unitRaycastRadius;
                            lua.PushNumber(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "set_horizontalRounding", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            // The integer is cast to GateBodiesRoundMode without checking that it
                            // names a defined member, so any 32-bit value is stored as given.
                            // verticalRounding below does the same.
                            var val = (GateBodiesRoundMode)(int)lua.CheckInteger(2);
                            self->horizontalRounding = val;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_horizontalRounding", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            var ret = self->horizontalRounding;
                            // The enum is returned as its underlying integer, so scripts compare
                            // rounding modes as numbers.
                            lua.PushInteger((int)ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "set_verticalRounding", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            var val = (GateBodiesRoundMode)(int)lua.CheckInteger(2);
                            self->verticalRounding = val;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_verticalRounding", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            var ret = self->verticalRounding;
                            lua.PushInteger((int)ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "set_initiallyActive", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            // Lua truthiness applies again: nil, false or a missing argument
                            // stores false, and any other value stores true.
                            var val = lua.ToBoolean(2);
                            self->initiallyActive = val;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_initiallyActive", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            var ret = self->initiallyActive;
                            lua.PushBoolean(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "get_Default", function = new LuaFunction((state) =>
                    {
                        try {
                            // Slot 1 is a destination value, not a receiver. The whole struct
                            // there is overwritten with GateBodiesConfig.Default, so nothing is
                            // pushed and zero results are returned.
                            var ret = (GateBodiesConfig*)api.CheckVal(lua, 1);
                            *ret = GateBodiesConfig.Default;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };
            // Registration and global publication follow the same sequence as for GateBodies, with
            // this struct's own flags.
            metaObj = api.AddGenType(typeof(GateBodiesConfig), metaName, funcs, metaFlags);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Registers GrabForceTrack with two constructors: create, which takes only the target
        /// slot, and create_0, which takes a tear vector and two force scalars. Vector2 results are
        /// written into slots the caller supplies.
        /// </summary>
        unsafe LuaMeta Generate_Monster_Gameplay_Objects_Components_GrabForceTrack(string metaName, string shortName, LuaMeta genMeta = null, LuaMeta elementMeta = null, LuaMeta elementArrMeta = null)
        {
            const int metaFlags = 0b000000000000000000;
            LuaMeta metaObj = null;
            Func<LuaMeta> getMeta = () => metaObj;
            LuaRegister[] funcs = new LuaRegister[] {
                new LuaRegister { name = "reserve", function = CreateReserve(getMeta) },
                new LuaRegister { name = "isType", function = this.CreateIsType<GrabForceTrack>() },
                new LuaRegister { name = "GetRelativeForce2f", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = api.CheckObj<GrabForceTrack>(lua, 1);
                            var diff = (float)lua.CheckNumber(2);
                            // The method runs before slot 3 is checked, and its Vector2 result is
                            // then written into the value there. If that check fails, the computed
                            // force is discarded and HandleError receives the exception.
                            var ret = self.GetRelativeForce2f(diff);
                            *(Vector2*)api.CheckVal(lua, 3) = ret;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "TrackForce", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = api.CheckObj<GrabForceTrack>(lua, 1);
                            var val = *(Vector2*)api.CheckVal(lua, 2);
                            // TrackForce receives a copy of the Vector2 from slot 2 and returns
                            // nothing to Lua.
                            self.TrackForce(val);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "NormalizeExternalForce", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = api.CheckObj<GrabForceTrack>(lua, 1);
                            var val = *(Vector2*)api.CheckVal(lua, 2);
                            // Same ordering as GetRelativeForce2f: NormalizeExternalForce runs
                            // first, and its result lands in the value at slot 3.
                            var ret = self.NormalizeExternalForce(val);
                            *(Vector2*)api.CheckVal(lua, 3) = ret;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "Update", function = new LuaFunction((state) =>
                    {
                        try {
                            var self = api.CheckObj<GrabForceTrack>(lua, 1);
                            // The time step arrives as a double and is narrowed to float before
                            // Update is called.
                            var delta = (float)lua.CheckNumber(2);
                            self.Update(delta);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "create", function = new LuaFunction((state) =>
                    {
                        try {
                            int ptr;
                            // CheckMeta supplies the target meta and slot, and a GrabForceTrack
                            // built with its parameterless constructor is attached there.
                            var newMeta = api.CheckMeta(lua, 1, out ptr);
                            newMeta.SetObj(ptr, new GrabForceTrack());
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "create_0", function = new LuaFunction((state) =>
                    {
                        try {
                            int newPtr;
                            // The slot order is target, tearSkin, maxForce, then decayForce. The
                            // instance is attached only after every argument converts.
                            var newMeta = api.CheckMeta(lua, 1, out newPtr);
                            var tearSkin = *(Vector2*)api.CheckVal(lua, 2);
                            var maxForce = (float)lua.CheckNumber(3);
                            var decayForce = (float)lua.CheckNumber(4);
                            newMeta.SetObj(newPtr, new GrabForceTrack(tearSkin, (float)maxForce, (float)decayForce));
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "get_CanTearOff", function = new LuaFunction((state) =>
                    {
                        try {
                            var ptr = api.CheckObj<GrabForceTrack>(lua, 1);
                            // CanTearOff is pushed as a Lua boolean, one result. Force and
                            // ScaledForce below are pushed as numbers the same way.
                            var ret = ptr.CanTearOff;
                            lua.PushBoolean(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "get_Force", function = new LuaFunction((state) =>
                    {
                        try {
                            var ptr = api.CheckObj<GrabForceTrack>(lua, 1);
                            var ret = ptr.Force;
                            lua.PushNumber(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "get_ScaledForce", function = new LuaFunction((state) =>
                    {
                        try {
                            var ptr = api.CheckObj<GrabForceTrack>(lua, 1);
                            var ret = ptr.ScaledForce;
                            lua.PushNumber(ret);
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 1;
                    })
                },
                new LuaRegister { name = "get_Force2f", function = new LuaFunction((state) =>
                    {
                        try {
                            var ptr = api.CheckObj<GrabForceTrack>(lua, 1);
                            // Force2f follows the slot-writing convention: the caller's Vector2
                            // value in slot 2 is overwritten and zero results are reported.
                            ref var ret = ref *(Vector2*)api.CheckVal(lua, 2);
                            ret = ptr.Force2f;
                        } catch (Exception e) {
                            HandleError(e);
                        }
                        return 0;
                    })
                },
                new LuaRegister { name = "__close", function = closeFunc },
                new LuaRegister { name = "__gc", function = gcFunc },
                new LuaRegister { name = "free", function = closeFunc },
                new LuaRegister { name = null, function = null }
            };
            // AddGenType registers GrabForceTrack with zero flags, and metaObj is filled for the
            // reserve closure before the meta is published as a global.
            metaObj = api.AddGenType(typeof(GrabForceTrack), metaName, funcs, metaFlags);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
