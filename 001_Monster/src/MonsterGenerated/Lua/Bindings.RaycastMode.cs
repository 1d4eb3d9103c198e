/*
 * Exposes five physics types to Lua scripts: the RaycastMode enum, RaycastResult,
 * StaticWallCollider, the Constraint base and DistanceJoint. Each Generate_ method fills an array
 * of named native callbacks, registers it with api.AddGenType for its CLR type under metaName,
 * publishes it as the global shortName and returns the resulting meta. Each callback reads its
 * receiver and arguments from Lua stack slots by position, calls the engine member, and passes any
 * exception to HandleError. Vector2 and AABB values travel through raw pointers from api.CheckVal,
 * so getters for them write into a caller-supplied slot 2 instead of pushing a result.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;

namespace MonsterGenerated.Lua
{
	using LuaState = IntPtr;

	partial class Bindings
	{

        /// <summary>
        /// Builds the Lua meta for the RaycastMode enum. Besides reserve and the shared __close,
        /// __gc and free entries, it offers only three getters, get_NORMAL, get_INTERSECT_AT_START
        /// and get_BOX_RAYCAST, each pushing that member's underlying integer, so scripts compare
        /// modes as plain numbers. There is no create or setter entry. Unlike the other generators
        /// in this class, it passes 1 rather than 0 as the last AddGenType argument.
        /// </summary>
        private global::Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_RaycastMode(string metaName, string shortName, global::Monster.Engine.LuaApi.LuaMeta genMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            // metaObj starts null and is assigned only after AddGenType returns. The getMeta
            // lambda captures the variable rather than its current value, so reserve sees the
            // registered meta when a script calls it later. Calling getMeta before registration
            // would yield null.
            global::Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<global::Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            // The trailing default LuaRegister, with a null name and function, marks the end of
            // the list, following Lua's convention for function-registration arrays. New bindings
            // must go before it, or they will not be registered.
            global::KeraLua.LuaRegister[] binds = new global::KeraLua.LuaRegister[] {
                new global::KeraLua.LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
                new global::KeraLua.LuaRegister {name = "get_NORMAL", function = new KeraLua.LuaFunction((LuaState state) => {
                    // Any exception raised while pushing is caught here and handed to HandleError,
                    // so this callback does not throw it out of the delegate itself.
                    try {
                        // The enum value is cast to long, so Lua receives its underlying integer.
                        // The push goes through the lua field, and the state parameter is not
                        // read.
                        lua.PushInteger((long)global::Monster.Physics.RaycastMode.NORMAL);
                    } catch (Exception e) { HandleError(e); }
                    // One value is reported back to Lua: the integer just pushed.
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_INTERSECT_AT_START", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        lua.PushInteger((long)global::Monster.Physics.RaycastMode.INTERSECT_AT_START);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_BOX_RAYCAST", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        lua.PushInteger((long)global::Monster.Physics.RaycastMode.BOX_RAYCAST);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new global::KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new global::KeraLua.LuaRegister{name = "free", function = closeFunc},
                new global::KeraLua.LuaRegister(),
            };
            // From this point, getMeta returns the registered meta, so reserve works for scripts.
            metaObj = api.AddGenType(typeof(global::Monster.Physics.RaycastMode), metaName, binds, 1);
            // Makes the meta reachable from scripts as a global named shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua meta for RaycastResult. It exposes CompareTo, Equals, the static
        /// ChooseClosest, and get/set pairs for point, normal, sqrDistance and body. The
        /// sqrDistance getter pushes its number and returns 1. The Vector2 and Body getters write
        /// into the argument at slot 2 and return 0, so a script must pass a destination for those.
        /// </summary>
        private unsafe global::Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_RaycastResult(string metaName, string shortName, global::Monster.Engine.LuaApi.LuaMeta genMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            global::Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<global::Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            global::KeraLua.LuaRegister[] binds = new global::KeraLua.LuaRegister[] {
                new global::KeraLua.LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
                new global::KeraLua.LuaRegister{name = "isType", function = CreateIsType<global::Monster.Physics.RaycastResult>()},
                new global::KeraLua.LuaRegister {name = "CompareTo", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        // Slots 1 and 2 are both resolved as RaycastResult objects, so the
                        // receiver is the first argument and the comparand is the second.
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        var other = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 2);
                        var result = self.CompareTo(other);
                        // CompareTo's int is widened to long without change, so its sign and value
                        // reach Lua as they are.
                        lua.PushInteger((long)result);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister {name = "ChooseClosest", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        // ChooseClosest is static, so there is no receiver: slot 1 holds the list
                        // to choose from, fetched as a List of RaycastResult through api.CheckObj.
                        var result = global::Monster.Physics.RaycastResult.ChooseClosest(api.CheckObj<global::System.Collections.Generic.List<global::Monster.Physics.RaycastResult>>(lua, 1));
                        // The chosen result is not pushed. It is handed to api.SetObj for slot 2,
                        // which is why this callback returns 0, and why a script must supply the
                        // receiving object as the second argument.
                        api.SetObj(lua, 2, result);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "Equals", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        // The equality check runs on the two bound objects from slots 1 and 2. Its
                        // bool is pushed as a Lua boolean and counted as a single return value.
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        var other = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 2);
                        var result = self.Equals(other);
                        lua.PushBoolean(result);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_point", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        // api.CheckVal yields a raw pointer for slot 2. Dereferencing it as
                        // Vector2 copies the two floats into val2 before the assignment, so the
                        // Lua-side value and point do not share storage afterwards.
                        var pTmp2 = api.CheckVal(lua, 2);
                        var val2 = *(Vector2*)(pTmp2);
                        self.point = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_point", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        // The getter mirrors the setter. It takes the slot-2 pointer and writes
                        // point through it, returning 0 because the value lands in the caller's
                        // object rather than on the stack.
                        var pTmp2 = api.CheckVal(lua, 2);
                        *(Vector2*)pTmp2 = self.point;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_normal", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        // Same pointer-copy pattern as set_point, here assigning the normal field.
                        var pTmp2 = api.CheckVal(lua, 2);
                        var val2 = *(Vector2*)(pTmp2);
                        self.normal = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_normal", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        // Same out-parameter pattern as get_point: normal is copied into the
                        // Vector2 behind the slot-2 pointer.
                        var pTmp2 = api.CheckVal(lua, 2);
                        *(Vector2*)pTmp2 = self.normal;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_sqrDistance", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        // Lua numbers are doubles, and the cast to float rounds them. For example,
                        // 0.1 is stored as 0.100000001490116..., so reading sqrDistance back
                        // returns that rounded value, not the exact input.
                        var val2 = (float)lua.CheckNumber(2);
                        self.sqrDistance = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_sqrDistance", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        // Widening the stored float to double is exact, so get_sqrDistance returns
                        // precisely what the field holds.
                        lua.PushNumber((double)self.sqrDistance);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_body", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        // The new body must pass api.CheckObj as a Body. Whatever CheckObj raises
                        // for a mismatched argument goes to HandleError, and in that case the
                        // field is left unassigned.
                        var val2 = api.CheckObj<global::Monster.Physics.Bodies.Body>(lua, 2);
                        self.body = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_body", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.RaycastResult>(lua, 1);
                        // body is an object reference, so it is handed to api.SetObj for slot 2
                        // rather than pushed, and the getter returns 0.
                        api.SetObj(lua, 2, self.body);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new global::KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new global::KeraLua.LuaRegister{name = "free", function = closeFunc},
                new global::KeraLua.LuaRegister(),
			};
            // Registers RaycastResult with 0 as the last argument, as the other object types here
            // do.
            metaObj = api.AddGenType(typeof(global::Monster.Physics.RaycastResult), metaName, binds, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua meta for StaticWallCollider. It offers Equals, a create constructor,
        /// get/set pairs for Start, End and mask, and read-only Slopes, Segment, Normal and AABB.
        /// Read-only properties get only a get_ entry, so a script cannot assign Slopes, Segment,
        /// Normal or AABB through this meta. Vector2 and AABB values use the slot-2 pointer
        /// convention, and mask travels as a Lua integer.
        /// </summary>
        private unsafe global::Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_StaticWallCollider(string metaName, string shortName, global::Monster.Engine.LuaApi.LuaMeta genMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            global::Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<global::Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            global::KeraLua.LuaRegister[] binds = new global::KeraLua.LuaRegister[] {
                new global::KeraLua.LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
                new global::KeraLua.LuaRegister{name = "isType", function = CreateIsType<global::Monster.Physics.StaticWallCollider>()},
                new global::KeraLua.LuaRegister {name = "Equals", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        var other = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 2);
                        var result = self.Equals(other);
                        lua.PushBoolean(result);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister {name = "create", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        // api.CheckMeta at slot 1 returns the meta of the object being created and
                        // its id through __id. The new instance is stored there with SetObj, so
                        // create fills an existing Lua-side handle instead of pushing a new value,
                        // and it returns 0.
                        var __lastType = api.CheckMeta(lua, 1, out int __id);
                        // The constructor's first argument is a Segment object taken from slot 2,
                        // even though the local is named start.
                        var start = api.CheckObj<global::Monster.Engine.Segment>(lua, 2);
                        // slopes is copied straight out of the CheckVal pointer for slot 3, with
                        // no intermediate pointer variable.
                        var slopes = *(Vector2*)api.CheckVal(lua, 3);
                        // Lua integers are signed 64-bit, so the mask is reinterpreted through
                        // ulong in the default unchecked context. For example, -1 from Lua becomes
                        // ulong.MaxValue, all 64 bits set, before the enum conversion.
                        var mask = (CollisionMask)(ulong)lua.CheckInteger(4);
                        __lastType.SetObj(__id, new global::Monster.Physics.StaticWallCollider(start, slopes, mask));
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_Start", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        var pTmp2 = api.CheckVal(lua, 2);
                        var val2 = *(Vector2*)(pTmp2);
                        // Start is assigned through its property, after the Vector2 has been
                        // copied out of the slot-2 pointer.
                        self.Start = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_Start", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        // Start is written through the slot-2 pointer, and the callback returns no
                        // stack values.
                        var pTmp2 = api.CheckVal(lua, 2);
                        *(Vector2*)pTmp2 = self.Start;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_End", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        var pTmp2 = api.CheckVal(lua, 2);
                        var val2 = *(Vector2*)(pTmp2);
                        // End follows the same copy-then-assign pattern as Start.
                        self.End = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_End", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        var pTmp2 = api.CheckVal(lua, 2);
                        *(Vector2*)pTmp2 = self.End;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_Slopes", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        // Slopes has only this getter. It is filled the same way as Start, through
                        // the slot-2 pointer.
                        var pTmp2 = api.CheckVal(lua, 2);
                        *(Vector2*)pTmp2 = self.Slopes;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_Segment", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        // Segment is an object rather than a struct written through a pointer, so
                        // it goes through api.SetObj on slot 2.
                        api.SetObj(lua, 2, self.Segment);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_Normal", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        // Normal is read-only here and is copied out through the slot-2 pointer
                        // like the other Vector2 getters.
                        var pTmp2 = api.CheckVal(lua, 2);
                        *(Vector2*)pTmp2 = self.Normal;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_AABB", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        // The write uses AABB's layout, not Vector2's, so the destination passed
                        // at slot 2 must be an AABB value.
                        var pTmp2 = api.CheckVal(lua, 2);
                        *(AABB*)pTmp2 = self.AABB;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_mask", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        // Same signed-to-unsigned reinterpretation as in create: the Lua integer
                        // keeps its 64-bit pattern when it becomes a CollisionMask.
                        var val2 = (CollisionMask)(ulong)lua.CheckInteger(2);
                        self.mask = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_mask", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.StaticWallCollider>(lua, 1);
                        // (long)(ulong) is the inverse of set_mask's cast, so the bit pattern
                        // survives a round trip. A mask with the top bit set appears in Lua as a
                        // negative number; for example, only bit 63 reads back as
                        // -9223372036854775808.
                        lua.PushInteger((long)(ulong)self.mask);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new global::KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new global::KeraLua.LuaRegister{name = "free", function = closeFunc},
                new global::KeraLua.LuaRegister(),
			};
            metaObj = api.AddGenType(typeof(global::Monster.Physics.StaticWallCollider), metaName, binds, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua meta for the Constraint type. It exposes Update, DrawDebug, Activate,
        /// Deactivate, RemoveReferences, RemoveFromDynamic, Equals and a read-only DynamicIndex.
        /// This meta has no create entry, so scripts cannot construct a Constraint through it.
        /// Every method callback returns 0 except Equals and get_DynamicIndex, which each push one
        /// value.
        /// </summary>
        private global::Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Constraints_Constraint(string metaName, string shortName, global::Monster.Engine.LuaApi.LuaMeta genMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            global::Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<global::Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            global::KeraLua.LuaRegister[] binds = new global::KeraLua.LuaRegister[] {
                new global::KeraLua.LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
                new global::KeraLua.LuaRegister{name = "isType", function = CreateIsType<global::Monster.Physics.Constraints.Constraint>()},
                new global::KeraLua.LuaRegister {name = "Update", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        // Slot 1 is the receiver for each instance method here. The callback adds
                        // no state of its own; it just forwards the call.
                        var self = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 1);
                        self.Update();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "DrawDebug", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 1);
                        // Argument order from Lua is receiver, px, pixels. px arrives as a double
                        // and is narrowed to float before the PixelBatch is read from slot 3.
                        var px = (float)lua.CheckNumber(2);
                        var pixels = api.CheckObj<global::Monster.Graphics.PixelBatch>(lua, 3);
                        self.DrawDebug(px, pixels);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "Activate", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 1);
                        self.Activate();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "Deactivate", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 1);
                        self.Deactivate();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "RemoveReferences", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 1);
                        self.RemoveReferences();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "RemoveFromDynamic", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 1);
                        // Both slots are resolved as Constraint: the receiver in slot 1 and the
                        // constraint to remove in slot 2, which need not be the same object.
                        var constraint = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 2);
                        self.RemoveFromDynamic(constraint);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "Equals", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 1);
                        var other = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 2);
                        // Equals runs on the two Constraint objects, and the resulting bool is
                        // returned to Lua as a single boolean.
                        var result = self.Equals(other);
                        lua.PushBoolean(result);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_DynamicIndex", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.Constraint>(lua, 1);
                        // DynamicIndex is widened to long and pushed. It has no setter in this
                        // meta, so scripts can read it but not change it.
                        lua.PushInteger((long)self.DynamicIndex);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new global::KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new global::KeraLua.LuaRegister{name = "free", function = closeFunc},
                new global::KeraLua.LuaRegister(),
			};
            metaObj = api.AddGenType(typeof(global::Monster.Physics.Constraints.Constraint), metaName, binds, 0);
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
        /// <summary>
        /// Builds the Lua meta for DistanceJoint. It has three constructor entries named create,
        /// create_0 and create_1 that differ by argument count. It also has the static helpers
        /// ComputeDistanceConstraint and ComputeEdgeConstraint, the instance methods
        /// ComputeDistances, Update and DrawDebug, and accessors for Distance, Normal, Scale, a, b
        /// and hardness. Normal and Scale have getters only. Float values are narrowed from Lua
        /// doubles on the way in.
        /// </summary>
        private unsafe global::Monster.Engine.LuaApi.LuaMeta Generate_Monster_Physics_Constraints_DistanceJoint(string metaName, string shortName, global::Monster.Engine.LuaApi.LuaMeta genMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementMeta = null, global::Monster.Engine.LuaApi.LuaMeta elementArrMeta = null)
        {
            global::Monster.Engine.LuaApi.LuaMeta metaObj = null;
            Func<global::Monster.Engine.LuaApi.LuaMeta> getMeta = () => { return metaObj; };
            global::KeraLua.LuaRegister[] binds = new global::KeraLua.LuaRegister[] {
                new global::KeraLua.LuaRegister{name = "reserve", function = CreateReserve(getMeta)},
                new global::KeraLua.LuaRegister{name = "isType", function = CreateIsType<global::Monster.Physics.Constraints.DistanceJoint>()},
                new global::KeraLua.LuaRegister {name = "ComputeDistances", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        // ComputeDistances takes no arguments beyond the receiver, and nothing is
                        // returned to Lua.
                        self.ComputeDistances();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "Update", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        self.Update();
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "ComputeDistanceConstraint", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        // This helper is static, so there is no receiver: slot 1 already holds x.
                        // Because x is a local copy passed without ref, the Lua-side Vector2 is
                        // not altered by the call. Any value the helper returns is not passed
                        // back, and the callback returns 0.
                        var x = *(Vector2*)api.CheckVal(lua, 1);
                        var a = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 2);
                        var b = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 3);
                        // hardness and distance are read from slots 4 and 5 as doubles and
                        // narrowed to float.
                        var hardness = (float)lua.CheckNumber(4);
                        var distance = (float)lua.CheckNumber(5);
                        global::Monster.Physics.Constraints.DistanceJoint.ComputeDistanceConstraint(x, a, b, hardness, distance);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "ComputeEdgeConstraint", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        // Arguments shift one slot relative to ComputeDistanceConstraint: x at 1,
                        // normal at 2, points a and b at 3 and 4, then hardness and distance at 5
                        // and 6. Both Vector2 values are copies read through CheckVal pointers.
                        var x = *(Vector2*)api.CheckVal(lua, 1);
                        var normal = *(Vector2*)api.CheckVal(lua, 2);
                        var a = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 3);
                        var b = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 4);
                        var hardness = (float)lua.CheckNumber(5);
                        var distance = (float)lua.CheckNumber(6);
                        global::Monster.Physics.Constraints.DistanceJoint.ComputeEdgeConstraint(x, normal, a, b, hardness, distance);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "DrawDebug", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        // Same argument order as Constraint's DrawDebug: receiver, px narrowed to
                        // float, then the PixelBatch.
                        var px = (float)lua.CheckNumber(2);
                        var pixels = api.CheckObj<global::Monster.Graphics.PixelBatch>(lua, 3);
                        self.DrawDebug(px, pixels);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "create", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        // The plain create reads only the PhysicsSystem from slot 2. Like every
                        // create here, it stores the new joint into the handle identified by
                        // CheckMeta at slot 1.
                        var __lastType = api.CheckMeta(lua, 1, out int __id);
                        var system = api.CheckObj<global::Monster.Physics.PhysicsSystem>(lua, 2);
                        __lastType.SetObj(__id, new global::Monster.Physics.Constraints.DistanceJoint(system));
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "create_0", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var __lastType = api.CheckMeta(lua, 1, out int __id);
                        var system = api.CheckObj<global::Monster.Physics.PhysicsSystem>(lua, 2);
                        // create_0 adds the two PhysicalPoints at slots 3 and 4 and passes no
                        // distance to the constructor.
                        var a = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 3);
                        var b = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 4);
                        __lastType.SetObj(__id, new global::Monster.Physics.Constraints.DistanceJoint(system, a, b));
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "create_1", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var __lastType = api.CheckMeta(lua, 1, out int __id);
                        var system = api.CheckObj<global::Monster.Physics.PhysicsSystem>(lua, 2);
                        var a = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 3);
                        var b = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 4);
                        // create_1 adds an explicit distance at slot 5, narrowed from double to
                        // float.
                        var distance = (float)lua.CheckNumber(5);
                        __lastType.SetObj(__id, new global::Monster.Physics.Constraints.DistanceJoint(system, a, b, distance));
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_Distance", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        var val2 = (float)lua.CheckNumber(2);
                        // Distance is assigned through its property after the Lua double is
                        // narrowed to float.
                        self.Distance = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_Distance", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        lua.PushNumber((double)self.Distance);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_Normal", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        var pTmp2 = api.CheckVal(lua, 2);
                        *(Vector2*)pTmp2 = self.Normal;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_Scale", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        // Scale has only a getter. Its float value is widened to double for Lua,
                        // which is exact.
                        lua.PushNumber((double)self.Scale);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_a", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        var val2 = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 2);
                        // Field a is overwritten with whatever CheckObj returns for slot 2 as a
                        // PhysicalPoint.
                        self.a = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_a", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        // a is handed to api.SetObj for slot 2 rather than pushed, so the getter
                        // returns 0.
                        api.SetObj(lua, 2, self.a);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_b", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        var val2 = api.CheckObj<global::Monster.Physics.PhysicalPoint>(lua, 2);
                        // set_b mirrors set_a for the second point, reading it from slot 2.
                        self.b = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_b", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        api.SetObj(lua, 2, self.b);
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "set_hardness", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        var val2 = (float)lua.CheckNumber(2);
                        // hardness is a plain field and is written directly, narrowed from the Lua
                        // double to float.
                        self.hardness = val2;
                    } catch (Exception e) { HandleError(e); }
                    return 0;
                })
                },
                new global::KeraLua.LuaRegister {name = "get_hardness", function = new KeraLua.LuaFunction((LuaState state) => {
                    try {
                        var self = api.CheckObj<global::Monster.Physics.Constraints.DistanceJoint>(lua, 1);
                        // hardness is widened back to double and pushed, returning one value.
                        lua.PushNumber((double)self.hardness);
                    } catch (Exception e) { HandleError(e); }
                    return 1;
                })
                },
                new global::KeraLua.LuaRegister{name = "__close", function = closeFunc},
                new global::KeraLua.LuaRegister{name = "__gc", function = gcFunc},
                new global::KeraLua.LuaRegister{name = "free", function = closeFunc},
                new global::KeraLua.LuaRegister(),
			};
            // Registration happens only once the binding array is complete, so the reserve entry's
            // getMeta closure resolves to this meta.
            metaObj = api.AddGenType(typeof(global::Monster.Physics.Constraints.DistanceJoint), metaName, binds, 0);
            // Publishes the DistanceJoint meta as the global named shortName.
            metaObj.SetGlobal(shortName);
            return metaObj;
        }
    }
}
