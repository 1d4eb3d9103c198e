/*
 * Builds the Lua binding for MonsterUtilityBowel: one method fills a table of named native
 * callbacks, registers it as a generated type, and publishes it as a global. Each callback follows
 * the same pattern: it pulls the target object from Lua argument 1, reads the remaining arguments
 * by position, calls the matching C# member, and passes any error to HandleError. Scalars cross
 * the boundary as Lua numbers, integers or booleans. Vector2 and Color values instead travel
 * through pointers to Lua-held storage, so getters for them fill a slot the caller passes in. The
 * "create" entry builds new instances and stores them in a slot chosen by the caller.
 */
namespace MonsterGenerated.Lua {
    using System;
    using KeraLua;

    internal partial class Bindings
    {

        /// <summary>
        /// Returns the registered metatable object. Of the optional metas in the signature, only
        /// the names metaName and shortName are used below: one goes to registration and one
        /// becomes the Lua global.
        /// </summary>
        Monster.Engine.LuaApi.LuaMeta Generate_Monster_Gameplay_Objects_MonsterUtilityBowel(string metaName, string shortName, Monster.Engine.LuaApi.LuaMeta genMeta = null, Monster.Engine.LuaApi.LuaMeta elementMeta = null, Monster.Engine.LuaApi.LuaMeta elementArrMeta = null) {
            // Stays null until AddGenType returns at the end of this method. Callbacks that need
            // the finished metatable must read it through getMetaObj, not capture its value now.
            Monster.Engine.LuaApi.LuaMeta metaObj = null;
            // The closure reads metaObj when it is called, not when it is created. This lets
            // "reserve" be built before the metatable exists and still see the registered value at
            // run time.
            Func<Monster.Engine.LuaApi.LuaMeta> getMetaObj = ( ) => { return metaObj; };
            // Entries are looked up by name from Lua. Names with a get_ or set_ prefix map to a
            // property or field. Every other name maps to a method, except the lifecycle entries
            // near the end.
            KeraLua.LuaRegister[] regs = new KeraLua.LuaRegister[] {
                new KeraLua.LuaRegister { name = "reserve", function = CreateReserve(getMetaObj) },
                new KeraLua.LuaRegister {
                    name = "isType",
                    function = CreateIsType<Monster.Gameplay.Objects.MonsterUtilityBowel>(),
                },
                new KeraLua.LuaRegister {
                    name = "ClearPoints",
                    function = new KeraLua.LuaFunction(state => {
                        // Every callback wraps its work in try/catch so a C# exception never
                        // unwinds through the native Lua call frame. HandleError decides how the
                        // failure is reported.
                        try {
                            // Argument 1 is always the receiver. CheckObj resolves it to a
                            // MonsterUtilityBowel before any other argument is read.
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // The unsafe block is not needed for this call, which takes no pointer
                            // arguments. It does no harm.
                            unsafe {
                                obj.ClearPoints();
                            }
                        }
                        catch( Exception e ) {
                            // After HandleError returns, control falls through to the normal
                            // return. The callback therefore reports the same result count whether
                            // or not the call succeeded.
                            HandleError(e);
                        };
                        // ClearPoints returns nothing, so no values are pushed and the Lua caller
                        // gets no results.
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "Update",
                    function = new KeraLua.LuaFunction(state => {
                        // Expected call shape: obj, targetPos, origin, retractable. The two
                        // Vector2 arguments must be values CheckVal can resolve to raw storage.
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            unsafe {
                                // Dereferencing the pointer copies the Vector2 struct. Later
                                // changes to the Lua-side value do not affect targetPos.
                                Microsoft.Xna.Framework.Vector2 targetPos = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
                                // Origin is read from argument 3 the same way. It is passed to
                                // Update as a parameter and is separate from the bowel's origin
                                // field, which set_origin/get_origin expose.
                                Microsoft.Xna.Framework.Vector2 origin = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                                // ToBoolean does no type check. A missing argument or nil reads as
                                // false, and any value other than nil or false reads as true.
                                bool retractable = lua.ToBoolean(4);
                                // The arguments are read in a fixed order, 2 through 4. A caller
                                // that skips origin shifts retractable into the wrong slot, and
                                // CheckVal on argument 3 then fails.
                                obj.Update(targetPos, origin, retractable);
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        // Update produces no Lua results. Its effect shows only through the
                        // object's state, such as CurrentPoint or TotalLength.
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "Retract",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // CheckNumber returns a double, which is narrowed to float. For
                            // example, 0.1 becomes the nearest float, about 0.100000001.
                            float retractPercent = (float)lua.CheckNumber(2);
                            // The binding does not check the range of retractPercent. Any number
                            // Lua passes, including negatives or values above 1, reaches Retract
                            // unchanged.
                            obj.Retract(retractPercent);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        // Retract has no return value, so the callback returns 0.
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "TransformIntoVictim",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Takes no arguments beyond the receiver. Any effect happens inside
                            // the object and none of it is returned to Lua.
                            obj.TransformIntoVictim();
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "Draw",
                    function = new KeraLua.LuaFunction(state => {
                        // Expected call shape: obj, currentPos, drawShadow, batch, averageHunger,
                        // out. Argument 6 is an output slot, not an input.
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            unsafe {
                                Microsoft.Xna.Framework.Vector2 currentPos = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
                                Microsoft.Xna.Framework.Vector2 drawShadow = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3));
                                // The batch must be a BatchManager object registered with the API.
                                // A plain table or other userdata fails in CheckObj and goes to
                                // HandleError.
                                Monster.Graphics.BatchManager batch = api.CheckObj<Monster.Graphics.BatchManager>(lua, 4);
                                // averageHunger is narrowed from double to float, as in Retract.
                                float averageHunger = (float)lua.CheckNumber(5);
                                // Draw returns a Vector2. Lua has no native vector type, so the
                                // result is written into storage rather than pushed onto the
                                // stack.
                                var genReturn1 = obj.Draw(currentPos, drawShadow, batch, averageHunger);
                                *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6)) = genReturn1;
                            }
                        }
                        catch( Exception e ) {
                            // If an exception occurs before the result is written, the slot at
                            // argument 6 keeps whatever it held before.
                            HandleError(e);
                        };
                        // Returns 0 even though Draw produced a value. The result reaches Lua only
                        // through the argument-6 slot, which the caller must supply already
                        // allocated.
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "create",
                    function = new KeraLua.LuaFunction(state => {
                        // Construction is separate from allocation. The caller passes a meta in
                        // argument 1, and CheckMeta reports which slot the new object belongs in.
                        try {
                            int objIndex;
                            // objIndex is an out value from CheckMeta and is used only to tell
                            // SetObj where to store the instance. It is unrelated to the Lua
                            // argument positions.
                            Monster.Engine.LuaApi.LuaMeta genMeta = api.CheckMeta(lua, 1, out objIndex);
                            // The constructor needs a GameSystem and a SpriteCollection, both
                            // resolved from registered objects in arguments 2 and 3.
                            Monster.Engine.GameSystem gameSystemRef = api.CheckObj<Monster.Engine.GameSystem>(lua, 2);
                            Monster.Graphics.SpriteCollection collection = api.CheckObj<Monster.Graphics.SpriteCollection>(lua, 3);
                            // The new instance is stored, not returned. Lua code keeps using the
                            // object it already holds at argument 1, or whatever SetObj ties to
                            // objIndex.
                            genMeta.SetObj(objIndex, new Monster.Gameplay.Objects.MonsterUtilityBowel(gameSystemRef, collection));
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        // Returns 0 results. A failed check in any of the three arguments means no
                        // object is stored in the slot.
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_SegmentLength",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Setters take (obj, value) and write the value straight through with
                            // no clamping. A zero or negative segment length is accepted as given.
                            obj.SegmentLength = (float)lua.CheckNumber(2);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_SegmentLength",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Scalar getters push their value and return 1. A float field comes
                            // back to Lua as a double with the same value.
                            lua.PushNumber(obj.SegmentLength);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        // The count of 1 is returned even when the try block failed before
                        // PushNumber ran.
                        return 1;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_SupersampledSegmentLength",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Follows the same double-to-float narrowing and unchecked write as
                            // set_SegmentLength.
                            obj.SupersampledSegmentLength = (float)lua.CheckNumber(2);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_SupersampledSegmentLength",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Returns the supersampled length as a single Lua number.
                            lua.PushNumber(obj.SupersampledSegmentLength);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 1;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_PreviousPoint",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Vector2 getters use an output slot: the caller passes storage in
                            // argument 2, and the current point is copied into it.
                            unsafe {
                                *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = obj.PreviousPoint;
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        // Returns no stack results because the value was written into the
                        // argument-2 slot, not pushed.
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_CurrentPoint",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Uses the same output-slot convention as get_PreviousPoint. The
                            // caller must pass writable Vector2 storage in argument 2.
                            unsafe {
                                *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = obj.CurrentPoint;
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_FollowPoint",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // FollowPoint is copied by value into the caller's slot, so later
                            // changes on the C# side are not seen without another call.
                            unsafe {
                                *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = obj.FollowPoint;
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_TotalLength",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // TotalLength is read-only from Lua: no set_TotalLength entry is
                            // registered.
                            lua.PushNumber(obj.TotalLength);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 1;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_IsAnimating",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Pushes a Lua boolean, so scripts can test the result directly
                            // without comparing it to a number.
                            lua.PushBoolean(obj.IsAnimating);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 1;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_AnimationProgress",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // AnimationProgress is another read-only getter. It is pushed as a
                            // number, and its range is whatever the property returns.
                            lua.PushNumber(obj.AnimationProgress);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 1;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_spriteOffset",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // CheckInteger returns a 64-bit integer. The int cast keeps only the
                            // low 32 bits, so a value such as 4294967297 stores as 1.
                            obj.spriteOffset = (int)lua.CheckInteger(2);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_spriteOffset",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // The int is widened back to a Lua integer, so values round-trip
                            // exactly within the int range.
                            lua.PushInteger(obj.spriteOffset);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 1;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_addThickness",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // addThickness is stored as given. Any limiting against minThickness
                            // or maxAnimThickness, if there is any, happens inside the object.
                            obj.addThickness = (float)lua.CheckNumber(2);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_addThickness",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Returns the float field as a Lua number.
                            lua.PushNumber(obj.addThickness);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 1;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_minThickness",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Like the other thickness fields, minThickness has no range check at
                            // the binding layer.
                            obj.minThickness = (float)lua.CheckNumber(2);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_minThickness",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Pushes minThickness as a single Lua number.
                            lua.PushNumber(obj.minThickness);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 1;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_maxAnimThickness",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Narrowed to float from the Lua double before assignment.
                            obj.maxAnimThickness = (float)lua.CheckNumber(2);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_maxAnimThickness",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Pushes maxAnimThickness and returns one result.
                            lua.PushNumber(obj.maxAnimThickness);
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 1;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_bowelColor",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            unsafe {
                                // Color is copied out of Lua-held storage as a struct. Changing
                                // the Lua value afterward does not change bowelColor.
                                obj.bowelColor = *((Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2));
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_bowelColor",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Color getters follow the Vector2 convention: the caller passes a
                            // Color slot in argument 2 and receives a copy of the field.
                            unsafe {
                                *((Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2)) = obj.bowelColor;
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_bulgeColor",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            unsafe {
                                // Sets bulgeColor separately from bowelColor. The two colour
                                // fields have independent getters and setters.
                                obj.bulgeColor = *((Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2));
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_bulgeColor",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Copies bulgeColor into the caller-supplied slot at argument 2 and
                            // returns no stack values.
                            unsafe {
                                *((Microsoft.Xna.Framework.Color*)api.CheckVal(lua, 2)) = obj.bulgeColor;
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_origin",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            unsafe {
                                // Writes the origin field. This is the stored field, not the
                                // origin parameter passed to Update.
                                obj.origin = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_origin",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Copies the stored origin into the caller's Vector2 slot.
                            unsafe {
                                *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = obj.origin;
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "set_retractingTarget",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            unsafe {
                                // retractingTarget is copied in as a value, the same way as the
                                // other Vector2 setters.
                                obj.retractingTarget = *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2));
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister {
                    name = "get_retractingTarget",
                    function = new KeraLua.LuaFunction(state => {
                        try {
                            Monster.Gameplay.Objects.MonsterUtilityBowel obj = api.CheckObj<Monster.Gameplay.Objects.MonsterUtilityBowel>(lua, 1);
                            // Reads retractingTarget out through the argument-2 slot. The callback
                            // returns 0 because nothing is pushed.
                            unsafe {
                                *((Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2)) = obj.retractingTarget;
                            }
                        }
                        catch( Exception e ) {
                            HandleError(e);
                        };
                        return 0;
                    })
                },
                new KeraLua.LuaRegister { name = "__close", function = closeFunc },
                new KeraLua.LuaRegister { name = "__gc", function = gcFunc },
                new KeraLua.LuaRegister { name = "free", function = closeFunc },
                new KeraLua.LuaRegister { name = null, function = null },
            };
            // Registration happens only after the full table is built, including the final entry
            // whose name and function are null, which ends the list in the luaL_Reg convention.
            // "free" uses the same closeFunc as "__close", so an explicit free and the close
            // metamethod run the same code.
            metaObj = api.AddGenType(typeof(Monster.Gameplay.Objects.MonsterUtilityBowel), metaName, regs, 0);
            // Exposes the metatable to scripts under shortName. A later binding that uses the same
            // short name replaces this global.
            metaObj.SetGlobal(shortName);
            // Returns the same object that getMetaObj now reads, so the "reserve" callback and the
            // caller share one metatable instance.
            return metaObj;
        }
    }
}
