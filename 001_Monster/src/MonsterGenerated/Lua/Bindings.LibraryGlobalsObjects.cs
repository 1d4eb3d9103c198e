/*
 * Registers engine math functions, numeric constants, enum values, localized strings and object
 * members with a Lua state, so that scripts can call into the engine. The constructor copies lua,
 * api and error from a LuaLib and then runs Library, Globals and Objects in that order. Each of
 * those builds LuaApi.LuaMeta tables through api.AddType and attaches callbacks with AddFunc or
 * AddMember. Every callback reads its arguments by stack position through the shared lua field and
 * calls the engine inside a try block that hands exceptions to HandleError. It then returns the
 * number of values it pushed. Objects also builds several LuaIndex tables with api.PerformIndex
 * and links pairs of engine types to each one through api.SetAsIndex.
 */
using System;
using System.Collections.Generic;
using KeraLua;

namespace MonsterGenerated.Lua
{
    internal unsafe partial class Bindings
    {
        /// <summary>
        /// The three fields must be set before Library, Globals and Objects run, because those
        /// methods call api immediately. The callbacks they register read lua and api through this
        /// each time Lua invokes them, not when they are registered. Replacing either field later
        /// would therefore redirect every registered callback. Keep the order: assign all three
        /// fields first, then register.
        /// </summary>
        public Bindings(Monster.Engine.LuaLib setUpRef)
        {
            // Every callback below ignores its own state parameter and addresses the Lua stack
            // through this field. Slot numbers such as 1 or 2 therefore refer to the stack of
            // whatever state this field holds when the callback runs.
            lua = setUpRef.lua;
            api = setUpRef.api;
            error = setUpRef.error;
            // Registration order is Library, then Globals, then Objects. All three add to the same
            // api object, so any later step can see the types an earlier one added.
            Library();
            Globals();
            Objects();
        }

        /// <summary>
        /// Exposes static EngineMath methods and a set of numeric constants. Vector2 arguments come
        /// from api.CheckVal as a pointer, which is dereferenced into a local copy. Methods that
        /// produce a Vector2 do not push it. Instead they write it through the pointer of an extra
        /// trailing argument that the script supplies, and report 0 results. Methods with scalar
        /// results push one value and report 1.
        /// </summary>
        void Library()
        {
            // meta always names the table that is currently receiving functions. It is reassigned
            // when the second AddType call starts the constant entries.
            Monster.Engine.LuaApi.LuaMeta meta = null;
            // None of the callbacks added to this meta use the EngineMath instance passed to
            // AddType. Every one of them calls EngineMath statically.
            meta = api.AddType(new Monster.Engine.EngineMath());
            // Reads three Vector2 values from slots 1, 2 and 3, in the same order as the
            // parameters a, b and c, and pushes one boolean.
            meta.AddFunc("IsVectorBetweenVectors", (state) =>
            {
                try
                {
                    // The cast assumes the slot holds a Vector2 behind CheckVal's pointer.
                    // Dereferencing copies its two floats into a, so later changes to a never
                    // touch the memory behind the pointer.
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    var c = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);

                    var result = Monster.Engine.EngineMath.IsVectorBetweenVectors(a,b,c);
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    // An exception from any CheckVal call or from the engine method lands here,
                    // before PushBoolean runs, so no boolean is pushed on this path.
                    HandleError(e);
                }

                return 1;
            });
            // Uses the same layout as IsVectorBetweenVectors, with three Vector2 values in and one
            // boolean out, but calls the NonReflex variant of the test.
            meta.AddFunc("IsVectorBetweenVectorsNonReflex", (state) =>
            {
                try
                {
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    var c = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);

                    var result = Monster.Engine.EngineMath.IsVectorBetweenVectorsNonReflex(a,b,c);
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // Lua cannot choose a C# overload by argument type, so the _list and _array suffixes
            // split the overloads of IsPointInPoly. The static type of b, here a List of Vector2,
            // selects which overload the compiler binds.
            meta.AddFunc("IsPointInPoly_list", (state) =>
            {
                try
                {
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    // Slot 2 must hold a List of Vector2 for CheckObj. A script that holds a
                    // Vector2 array must call IsPointInPoly_array instead.
                    var b = api.CheckObj<System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>>(lua, 2);

                    var result = Monster.Engine.EngineMath.IsPointInPoly(a,b);
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // Array counterpart of IsPointInPoly_list. Its point is read from slot 1 and a Vector2
            // array from slot 2, and it pushes one boolean.
            meta.AddFunc("IsPointInPoly_array", (state) =>
            {
                try
                {
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var b = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 2);

                    var result = Monster.Engine.EngineMath.IsPointInPoly(a,b);
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // The WithBounds names bind to the three-argument IsPointInPoly overloads. The two
            // Vector2 values in slots 1 and 2 come before the polygon, which sits in slot 3.
            meta.AddFunc("IsPointInPolyWithBounds_list", (state) =>
            {
                try
                {
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    var c = api.CheckObj<System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>>(lua, 3);

                    var result = Monster.Engine.EngineMath.IsPointInPoly(a,b,c);
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // Same as IsPointInPolyWithBounds_list, except that slot 3 must hold a Vector2 array,
            // which selects the array overload.
            meta.AddFunc("IsPointInPolyWithBounds_array", (state) =>
            {
                try
                {
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    var c = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);

                    var result = Monster.Engine.EngineMath.IsPointInPoly(a,b,c);
                    lua.PushBoolean(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // Takes six inputs: two Vector2 endpoints, a number a, two integers accuracy and
            // looseDn, and a number precision. The result is not pushed. api.SetObj stores it into
            // slot 7, so the script passes a seventh argument to receive it, and the callback
            // reports 0 results.
            meta.AddFunc("ApproximateCatenary", (state) =>
            {
                try
                {
                    var lhs = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var rhs = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    // CheckNumber yields a double, and the float cast rounds it. For example, a
                    // Lua value of 0.1 reaches the engine as the nearest float, about 0.100000001.
                    var a = (float)lua.CheckNumber(3);
                    // CheckInteger yields a 64-bit value, and under the default unchecked
                    // conversion the int cast keeps only its low 32 bits. For example, 4294967297
                    // arrives as 1.
                    var accuracy = (int)lua.CheckInteger(4);
                    var looseDn = (int)lua.CheckInteger(5);
                    var precision = (float)lua.CheckNumber(6);

                    var result = Monster.Engine.EngineMath.ApproximateCatenary(lhs,rhs,(float)a,accuracy,looseDn,(float)precision);
                    // SetObj writes into an existing stack slot instead of pushing a value, which
                    // is why both this path and the catch path report 0 results.
                    api.SetObj(lua, 7, result);
                    return 0;
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            });
            // Unlike ApproximateCatenary, this entry takes a Vector2 array from slot 3 as an input
            // and pushes one number instead of writing to an output slot. lhs and rhs still come
            // from slots 1 and 2, and the two scalars from slots 4 and 5.
            meta.AddFunc("ApproximateCatenaryCore", (state) =>
            {
                try
                {
                    var lhs = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var rhs = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    // The engine receives the same array object that CheckObj returned, because
                    // arrays are passed by reference.
                    var arr = api.CheckObj<Microsoft.Xna.Framework.Vector2[]>(lua, 3);
                    var a = (float)lua.CheckNumber(4);
                    // initialLen is the fifth argument. Like a, it is narrowed from double to
                    // float before the call.
                    var initialLen = (float)lua.CheckNumber(5);

                    var result = Monster.Engine.EngineMath.ApproximateCatenaryCore(lhs,rhs,arr,(float)a,(float)initialLen);
                    // PushNumber takes a double, so a float result widens exactly with no change
                    // in value.
                    lua.PushNumber(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // Reads two Vector2 inputs from slots 1 and 2 and writes the result into the Vector2
            // at slot 3, which the script must supply. Nothing is pushed.
            meta.AddFunc("GetRelativeNormal", (state) =>
            {
                try
                {
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);

                    // GetRelativeNormal runs before slot 3 is checked. A missing or wrong third
                    // argument therefore fails only after the engine call has finished, and that
                    // failure goes to HandleError with no result stored.
                    var result = Monster.Engine.EngineMath.GetRelativeNormal(a,b);
                    *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3) = result;
                    return 0;
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            });
            // Takes three numbers and returns one. value, bounds0 and bounds1 come from slots 1, 2
            // and 3 and are passed to ClampAvg in that order, each narrowed to float.
            meta.AddFunc("ClampAvg", (state) =>
            {
                try
                {
                    var value = (float)lua.CheckNumber(1);
                    var bounds0 = (float)lua.CheckNumber(2);
                    var bounds1 = (float)lua.CheckNumber(3);

                    var result = Monster.Engine.EngineMath.ClampAvg((float)value,(float)bounds0,(float)bounds1);
                    lua.PushNumber(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // Both operands are narrowed to int before LCM runs, and the integer result is pushed
            // as a Lua integer.
            meta.AddFunc("LCM", (state) =>
            {
                try
                {
                    // luaL_checkinteger, which CheckInteger wraps, accepts 3 or 3.0 but rejects
                    // 2.5. It does not round a fractional number to an integer.
                    var a = (int)lua.CheckInteger(1);
                    var b = (int)lua.CheckInteger(2);

                    var result = Monster.Engine.EngineMath.LCM(a,b);
                    lua.PushInteger(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // Uses the same two-integer layout as LCM, with the same low-32-bit narrowing of each
            // operand, and pushes GCD's integer result.
            meta.AddFunc("GCD", (state) =>
            {
                try
                {
                    var a = (int)lua.CheckInteger(1);
                    var b = (int)lua.CheckInteger(2);

                    var result = Monster.Engine.EngineMath.GCD(a,b);
                    lua.PushInteger(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // Reads one Vector2 from slot 1 and writes the result into the Vector2 at slot 2.
            // Nothing is pushed.
            meta.AddFunc("MakeSquare", (state) =>
            {
                try
                {
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);

                    // As with GetRelativeNormal, the output slot is checked only after MakeSquare
                    // has returned.
                    var result = Monster.Engine.EngineMath.MakeSquare(a);
                    *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2) = result;
                    return 0;
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            });
            // The control points a, b and c come from slots 1 to 3 and the curve parameter point
            // from slot 4. The evaluated position is written into the Vector2 at slot 5.
            meta.AddFunc("QuadraticBezierCurve", (state) =>
            {
                try
                {
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    var c = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                    var point = (float)lua.CheckNumber(4);

                    // The result is stored through the pointer that CheckVal returns for slot 5. A
                    // script that passes the same output vector on every call therefore sees it
                    // overwritten each time.
                    var result = Monster.Engine.EngineMath.QuadraticBezierCurve(a,b,c,(float)point);
                    *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 5) = result;
                    return 0;
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            });
            // The four control points a to d come from slots 1 to 4, the parameter point from slot
            // 5, and the output Vector2 from slot 6.
            meta.AddFunc("CubicBezierCurve", (state) =>
            {
                try
                {
                    var a = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 1);
                    var b = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 2);
                    var c = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 3);
                    var d = *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 4);
                    var point = (float)lua.CheckNumber(5);

                    // The output goes through the slot-6 pointer, in the same way that
                    // QuadraticBezierCurve uses slot 5, and the callback reports 0 results.
                    var result = Monster.Engine.EngineMath.CubicBezierCurve(a,b,c,d,(float)point);
                    *(Microsoft.Xna.Framework.Vector2*)api.CheckVal(lua, 6) = result;
                    return 0;
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                return 0;
            });
            // Takes one number, the seed, and pushes the integer that GetSimpleRandRaw returns.
            meta.AddFunc("GetSimpleRandRaw", (state) =>
            {
                try
                {
                    // Unlike most numeric arguments in this method, seed is not narrowed. The full
                    // double from CheckNumber reaches the engine.
                    var seed = lua.CheckNumber(1);

                    var result = Monster.Engine.EngineMath.GetSimpleRandRaw((double)seed);
                    lua.PushInteger(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // The seed is narrowed to uint under the default unchecked conversion before
            // ValidateSeed sees it. For example, -1 becomes 4294967295 and 4294967296 becomes 0.
            meta.AddFunc("ValidateSeed", (state) =>
            {
                try
                {
                    var seed = (uint)lua.CheckInteger(1);

                    var result = Monster.Engine.EngineMath.ValidateSeed((uint)seed);
                    // The validated value goes back to Lua as an integer.
                    lua.PushInteger(result);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            // A second AddType call for EngineMath receives the constants. Each constant is an
            // AddFunc callback that takes no arguments and pushes a fixed value.
            meta = api.AddType(new Monster.Engine.EngineMath());
            meta.AddFunc("SmallEpsilon", (state) =>
            {
                try
                {
                    // The literal is a float value widened to double, which is why it reads
                    // 9.999999682655225e-21 rather than exactly 1e-20.
                    lua.PushNumber(9.999999682655225e-21);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("Epsilon", (state) =>
            {
                try
                {
                    // The float nearest 0.01 is widened to double, so Lua sees
                    // 0.009999999776482582. Comparisons against a literal 0.01 in a script see
                    // this difference.
                    lua.PushNumber(0.009999999776482582);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("Millimeter", (state) =>
            {
                try
                {
                    lua.PushNumber(0.003921568859368563);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("Sqrt2", (state) =>
            {
                try
                {
                    // The float-precision square root of 2, widened to double. It differs from
                    // math.sqrt(2) in Lua by about 2.4e-8.
                    lua.PushNumber(1.4142135381698608);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("Pi", (state) =>
            {
                try
                {
                    // Pi at float precision, 3.1415927410125732. It exceeds Lua's math.pi by about
                    // 8.7e-8.
                    lua.PushNumber(3.1415927410125732);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("HalfPi", (state) =>
            {
                try
                {
                    // Exactly half of the float Pi above, since 1.5707963705062866 * 2 =
                    // 3.1415927410125732. Halving a float changes only its exponent.
                    lua.PushNumber(1.5707963705062866);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("QuarterPi", (state) =>
            {
                try
                {
                    // Exactly the float Pi divided by four, since 0.7853981852531433 * 4 =
                    // 3.1415927410125732.
                    lua.PushNumber(0.7853981852531433);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("TwoPi", (state) =>
            {
                try
                {
                    // Unlike the other angle constants, TwoPi is at full double precision. FPTwoPi
                    // below is its float-precision counterpart, and the two differ by about
                    // 1.7e-7.
                    lua.PushNumber(6.283185307179586);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("FPTwoPi", (state) =>
            {
                try
                {
                    // Exactly twice the float Pi: 2 * 3.1415927410125732 = 6.2831854820251465.
                    lua.PushNumber(6.2831854820251465);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("NegativeEulerConstant", (state) =>
            {
                try
                {
                    lua.PushNumber(40.74366543152521);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("DegreesToRadians", (state) =>
            {
                try
                {
                    // A float-precision degrees-to-radians factor. 180 times this value gives
                    // about 3.1415926293, slightly below the float Pi pushed above.
                    lua.PushNumber(0.01745329238474369);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("RadiansToDegrees", (state) =>
            {
                try
                {
                    // Its product with DegreesToRadians is about 1.000000004, not exactly 1, so
                    // converting an angle both ways can drift in the last digits.
                    lua.PushNumber(57.295780181884766);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("FPUInt32MinusOne", (state) =>
            {
                try
                {
                    // 4294967295 is 2^32 - 1, the largest uint. It fits in a 64-bit Lua integer
                    // and stays positive there.
                    lua.PushInteger(4294967295L);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
            meta.AddFunc("OneOverUInt32MinusOne", (state) =>
            {
                try
                {
                    // This literal equals 2^-32 exactly. Its product with FPUInt32MinusOne is
                    // therefore 1 - 2^-32, about 0.99999999977, slightly below 1.
                    lua.PushNumber(2.3283064365386963e-10);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                return 1;
            });
        }

        /// <summary>
        /// Registers FontLocalization through api.PerformGlobal under that name. The type and its
        /// four font entries are added inside the callback, so they exist only once api runs it.
        /// meta is captured by the callback and assigned there.
        /// </summary>
        void Globals()
        {
            Monster.Engine.LuaApi.LuaMeta meta = null;
            api.PerformGlobal("FontLocalization", (state) =>
            {
                meta = api.AddType(new Monster.Engine.FontLocalization());
                // Each font entry stores a static FontLocalization value into stack slot 1 with
                // SetObj and reports 0 results. The value lands in that slot and is not returned
                // as a pushed result.
                meta.AddFunc("FONT_DEFAULT", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.FontLocalization.FONT_DEFAULT);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // Same slot-1 store as FONT_DEFAULT, for FONT_MENU_LARGE.
                meta.AddFunc("FONT_MENU_LARGE", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.FontLocalization.FONT_MENU_LARGE);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // Same slot-1 store, for FONT_MENU_SMALL.
                meta.AddFunc("FONT_MENU_SMALL", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.FontLocalization.FONT_MENU_SMALL);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // Same slot-1 store, for FONT_SMALL, the last of the four font entries.
                meta.AddFunc("FONT_SMALL", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.FontLocalization.FONT_SMALL);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
            });
        }

        /// <summary>
        /// Builds four LuaIndex tables. Each api.PerformIndex call receives a callback that adds
        /// types and their members. The LuaIndex it returns is kept in index and passed to the
        /// SetAsIndex calls that follow, each pairing two engine types with that table. Several
        /// types, GameObject above all, are registered again in later groups with separately
        /// written callbacks, so a change to one member must be repeated in every copy to keep them
        /// alike.
        /// </summary>
        void Objects()
        {
            // meta is shared by every PerformIndex callback and by the SetAsIndex calls. Each
            // callback reassigns it with AddType before adding members, so no callback depends on
            // a value left by another.
            Monster.Engine.LuaApi.LuaMeta meta = null;
            // index is null until the first PerformIndex returns. It is then replaced before each
            // new group, so every SetAsIndex call uses the table from the nearest PerformIndex
            // above it.
            Monster.Engine.LuaApi.LuaIndex index = null;
            index = api.PerformIndex((state) =>
            {
                // The first group registers only GameObject.
                meta = api.AddType(new Monster.Engine.GameObject());
                // Dispose takes the GameObject in slot 1. Of the three GameObject registrations in
                // this method, only this one includes Dispose.
                meta.AddFunc("Dispose", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        _object.Dispose();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // The Lua name OnRecognizeInteraction calls the engine method
                // _ImpersonationInteractive_OnRecognizeInteraction. It needs nothing beyond the
                // object in slot 1.
                meta.AddFunc("OnRecognizeInteraction", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        _object._ImpersonationInteractive_OnRecognizeInteraction();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // Added with AddMember and a single callback, which pushes the object's
                // _Camouflage_IsInvisible flag as a boolean and reports 1 result.
                meta.AddMember("IsInvisible", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushBoolean(_object._Camouflage_IsInvisible);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // Affiliation is cast to long and pushed as a Lua integer.
                meta.AddMember("Affiliation", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object.Affiliation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // Material has two callbacks. The first pushes _Material_GetMaterial after casting
                // it to uint and then to long, so the Lua value always lies between 0 and
                // 4294967295. For example, an int -1 would appear as 4294967295.
                meta.AddMember("Material", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)(uint)_object._Material_GetMaterial);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }, (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        api.SetObj(lua, 2, _object._BombTarget_TargetObject);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // InteractionToken stores _ImpersonationInteractive_InteractionToken into slot 2
                // with SetObj and reports 0 results, so nothing is pushed.
                meta.AddMember("InteractionToken", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        api.SetObj(lua, 2, _object._ImpersonationInteractive_InteractionToken);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // The interaction animation value is cast to long and pushed as an integer.
                meta.AddMember("InteractionAnimation", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object._ImpersonationInteractive_Animation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // Reads the lowercase interfaces field of the object in slot 1 and pushes it as a
                // single Lua integer.
                meta.AddMember("Interfaces", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object.interfaces);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // Generation has two callbacks. The first stores the integer in slot 2, narrowed
                // to uint, and reports 0 results. The second pushes generation as a long. Because
                // the field holds a uint, writing -1 stores 4294967295, and reading it back
                // returns 4294967295, not -1.
                meta.AddMember("Generation", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        _object.generation = (uint)lua.CheckInteger(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }, (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object.generation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
            });
            // Binds the first index to GameObject paired with UIObject, then CarrionComponent,
            // EngineComponent and FMODComponent. Each call's returned meta replaces the previous
            // one.
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.UI.UIObject),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.CarrionComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.EngineComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.FMODComponent),index);
            // The second group re-registers EngineObject, Array, EngineDebug, UICursor,
            // RenderTarget2d and GameObject, each with its own copy of the callbacks.
            index = api.PerformIndex((state) =>
            {
                meta = api.AddType(new Monster.Engine.EngineObject());
                // CreatePlatformLeaderboard runs on the EngineObject in slot 1 with no further
                // arguments. The third group adds an identical entry.
                meta.AddFunc("CreatePlatformLeaderboard", (state) =>
                {
                    try
                    {
                        var engineObj = api.CheckObj<Monster.Engine.EngineObject>(lua, 1);
                        engineObj.CreatePlatformLeaderboard();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta = api.AddType(new Monster.Engine.Array());
                // Sort_Key moves the first element of arr to the position of the first element
                // whose key equals the first element's key, and moves its key with it. elements
                // and keys are treated as parallel lists indexed the same way, so every move is
                // applied to both. The list must have at least one entry, because elements[0] is
                // read without a check.
                meta.AddFunc("Sort_Key", (state) =>
                {
                    try
                    {
                        var arr = api.CheckObj<Monster.Engine.Array>(lua, 1);
                        // IndexOf searches from the front for elements[0], so the search starts at
                        // that element itself.
                        var oldPosition = arr.elements.IndexOf(arr.elements[0]);
                        // The lambda finds each candidate's key through IndexOf, so an element
                        // that occurs twice uses the key of its first occurrence. Whether ==
                        // compares values or references depends on the type that keys.Get returns.
                        var key = arr.elements.Find(x => arr.keys.Get(arr.elements.IndexOf(x))==arr.keys.Get(oldPosition));
                        // newPosition is an index into the list as it stands before the removal
                        // below.
                        var newPosition = arr.elements.IndexOf(key);
                        object tosort = arr.elements[0];
                        // Removal happens before insertion, so positions after oldPosition shift
                        // down by one. For example, with oldPosition 0 and newPosition 3,
                        // [A,B,C,D,E] becomes [B,C,D,A,E]: D moves from index 3 to 2 and A lands
                        // at 3.
                        arr.elements.RemoveAt(oldPosition);
                        arr.elements.Insert(newPosition, tosort);
                        // tosort is reused to carry the key read from oldPosition before
                        // keys.Remove runs, so the key reaches newPosition together with its
                        // element.
                        tosort = arr.keys.Get(oldPosition);
                        arr.keys.Remove(oldPosition);
                        arr.keys.Insert(newPosition, tosort);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // DebugWriteConsole is called on the EngineDebug in slot 1, which is held in the
                // local fi.
                meta = api.AddType(new Monster.Engine.EngineDebug());
                meta.AddFunc("DebugWriteConsole", (state) =>
                {
                    try
                    {
                        var fi = api.CheckObj<Monster.Engine.EngineDebug>(lua, 1);
                        fi.DebugWriteConsole();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // In Lua, Chase on a UICursor runs ChaseDebug in C#. The Lua name does not match
                // the method that is called.
                meta = api.AddType(new Monster.Engine.UI.UICursor());
                meta.AddFunc("Chase", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UICursor>(lua, 1);
                        _object.ChaseDebug();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // Priority pushes _Input_Priority cast to long. Only one callback is given for it
                // here.
                meta.AddMember("Priority", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UICursor>(lua, 1);
                        lua.PushInteger((long)_object._Input_Priority);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // RenderTarget2d's Dispose is added with AddMember, not AddFunc. Its callback
                // disposes the target in slot 1 and reports 0 results.
                meta = api.AddType(new Monster.Engine.RenderTarget2d());
                meta.AddMember("Dispose", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.RenderTarget2d>(lua, 1);
                        _object.Dispose();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // GameObject registered again for the second index. It has the same members as the
                // first group except Dispose.
                meta = api.AddType(new Monster.Engine.GameObject());
                meta.AddFunc("OnRecognizeInteraction", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        _object._ImpersonationInteractive_OnRecognizeInteraction();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddMember("IsInvisible", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushBoolean(_object._Camouflage_IsInvisible);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("Affiliation", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object.Affiliation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // Mirrors the first group's Material, including the uint step that keeps the
                // pushed value between 0 and 4294967295.
                meta.AddMember("Material", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)(uint)_object._Material_GetMaterial);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }, (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        api.SetObj(lua, 2, _object._BombTarget_TargetObject);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddMember("InteractionToken", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        api.SetObj(lua, 2, _object._ImpersonationInteractive_InteractionToken);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddMember("InteractionAnimation", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object._ImpersonationInteractive_Animation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("Interfaces", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object.interfaces);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // Generation again writes with uint narrowing and reads back as a non-negative
                // integer.
                meta.AddMember("Generation", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        _object.generation = (uint)lua.CheckInteger(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }, (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object.generation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
            });
            // These pairs bind the second index. Several of them, such as GameObject with
            // UIObject, were already bound to the first index above, and each call here passes the
            // newer table.
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.Array),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.EngineDebug),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.GameObject),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.UI.UIObject),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.CarrionComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.EngineComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.UI.UICursor),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.UI.UICursor),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.UI.UICursor),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.UI.UIObject), typeof(Monster.Engine.UI.UICursor),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.RenderTarget2d),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.FMODComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.NetworkUpdateLocationList),index);
            // The third and largest group covers coroutines, components, FileNode and UI controls,
            // plus further copies of EngineObject, UICursor, EngineComponent, RenderTarget2d and
            // GameObject.
            index = api.PerformIndex((state) =>
            {
                meta = api.AddType(new Monster.Engine.Components.CarrionCoroutine());
                // CoEnabled, CoCompleted and CoInterruptible push booleans, while CoUpdate and
                // CoControllerToken push integers. Each one reads only the CarrionCoroutine in
                // slot 1.
                meta.AddMember("CoEnabled", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.Components.CarrionCoroutine>(lua, 1);
                        lua.PushBoolean(_object.coEnabled);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("CoCompleted", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.Components.CarrionCoroutine>(lua, 1);
                        lua.PushBoolean(_object.coCompleted);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("CoUpdate", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.Components.CarrionCoroutine>(lua, 1);
                        // Unlike its neighbours, CoUpdate reads a capitalised member and casts it
                        // to long for PushInteger.
                        lua.PushInteger((long)_object.CoUpdate);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("CoInterruptible", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.Components.CarrionCoroutine>(lua, 1);
                        lua.PushBoolean(_object.coInterruptible);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("CoControllerToken", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.Components.CarrionCoroutine>(lua, 1);
                        lua.PushInteger((long)_object.coControllerToken);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // ApplyToken and ReplaceToken both take only the component in slot 1. Neither
                // receives a token argument from Lua.
                meta = api.AddType(new Monster.Engine.Components.CarrionComponent());
                meta.AddFunc("ApplyToken", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.Components.CarrionComponent>(lua, 1);
                        _object.ApplyToken();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("ReplaceToken", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.Components.CarrionComponent>(lua, 1);
                        _object.ReplaceToken();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // Dispose for EngineComponent is an AddFunc entry. This group registers
                // EngineComponent twice, each time with an identical Dispose callback.
                meta = api.AddType(new Monster.Engine.Components.EngineComponent());
                meta.AddFunc("Dispose", (state) =>
                {
                    try
                    {
                        var otherEngineComponent = api.CheckObj<Monster.Engine.Components.EngineComponent>(lua, 1);
                        otherEngineComponent.Dispose();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // Sound_Play and Sound_Play_InContext call the FMODComponent methods of the same
                // names, with no arguments beyond the component.
                meta = api.AddType(new Monster.Engine.Components.FMODComponent());
                meta.AddFunc("Sound_Play", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.Components.FMODComponent>(lua, 1);
                        _object.Sound_Play();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("Sound_Play_InContext", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.Components.FMODComponent>(lua, 1);
                        _object.Sound_Play_InContext();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // Size and Index are pushed as integers and IsDir as a boolean. In each callback
                // the node from slot 1 is held in the local mp3DecodedFile.
                meta = api.AddType(new Monster.Engine.FileNode());
                meta.AddMember("Size", (state) =>
                {
                    try
                    {
                        var mp3DecodedFile = api.CheckObj<Monster.Engine.FileNode>(lua, 1);
                        // The cast to long lets a 64-bit Lua integer carry any Size that fits in a
                        // long.
                        lua.PushInteger((long)mp3DecodedFile.Size);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("Index", (state) =>
                {
                    try
                    {
                        var mp3DecodedFile = api.CheckObj<Monster.Engine.FileNode>(lua, 1);
                        lua.PushInteger((long)mp3DecodedFile.Index);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("IsDir", (state) =>
                {
                    try
                    {
                        var mp3DecodedFile = api.CheckObj<Monster.Engine.FileNode>(lua, 1);
                        lua.PushBoolean(mp3DecodedFile.IsDir);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // EngineObject registered a second time with an identical
                // CreatePlatformLeaderboard entry.
                meta = api.AddType(new Monster.Engine.EngineObject());
                meta.AddFunc("CreatePlatformLeaderboard", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.EngineObject>(lua, 1);
                        _object.CreatePlatformLeaderboard();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // UIButton's Lua names differ from the C# calls in two places: OnButtonPressed
                // calls OnClick, and Chase sets a property instead of calling a method.
                meta = api.AddType(new Monster.Engine.UI.UIButton());
                meta.AddFunc("OnButtonPressed", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UIButton>(lua, 1);
                        _object.OnClick();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("PlayClickSound", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UIButton>(lua, 1);
                        _object.PlayClickSound();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("PlayRejectSound", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UIButton>(lua, 1);
                        _object.PlayRejectSound();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("StaticText", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UIButton>(lua, 1);
                        _object.StaticText();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("Chase", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UIButton>(lua, 1);
                        // Sets BeingHighlighted to 1 and then pushes the value read back from the
                        // property, so the script gets that value as it stands after the
                        // assignment.
                        _object.BeingHighlighted = 1.0000000f;
                        lua.PushNumber(_object.BeingHighlighted);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // UICursor is registered a second time, with the same Chase-to-ChaseDebug mapping
                // and the same Priority read.
                meta = api.AddType(new Monster.Engine.UI.UICursor());
                meta.AddFunc("Chase", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UICursor>(lua, 1);
                        _object.ChaseDebug();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddMember("Priority", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UICursor>(lua, 1);
                        lua.PushInteger((long)_object._Input_Priority);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta = api.AddType(new Monster.Engine.Components.EngineComponent());
                meta.AddFunc("Dispose", (state) =>
                {
                    try
                    {
                        var otherEngineComponent = api.CheckObj<Monster.Engine.Components.EngineComponent>(lua, 1);
                        otherEngineComponent.Dispose();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // Chase here calls the slider's own Chase method and then pushes
                // VerticalBiasAmount, so the number returned reflects the state after Chase has
                // run.
                meta = api.AddType(new Monster.Engine.UI.UISlider());
                meta.AddFunc("Chase", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UISlider>(lua, 1);
                        _object.Chase();
                        lua.PushNumber(_object.VerticalBiasAmount);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // Chase for UITextBox is added with AddMember. Its callback runs ChaseDebug and
                // then pushes BeingHighlighted as one result.
                meta = api.AddType(new Monster.Engine.UI.UITextBox());
                meta.AddMember("Chase", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UITextBox>(lua, 1);
                        _object.ChaseDebug();
                        lua.PushNumber(_object.BeingHighlighted);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // Use has two callbacks. The first pushes ShouldUse as a boolean, and the second
                // sets ShouldUse from slot 2 and reports 0 results.
                meta.AddMember("Use", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UITextBox>(lua, 1);
                        lua.PushBoolean(_object.ShouldUse);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }, (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UITextBox>(lua, 1);
                        // lua.ToBoolean applies Lua truth rules, where only nil and false count as
                        // false. A script passing 0 or an empty string therefore sets ShouldUse to
                        // true.
                        _object.ShouldUse = lua.ToBoolean(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // RenderTarget2d is registered a second time, with Dispose again added through
                // AddMember.
                meta = api.AddType(new Monster.Engine.RenderTarget2d());
                meta.AddMember("Dispose", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.RenderTarget2d>(lua, 1);
                        _object.Dispose();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // NotifyOuterRectChanged needs only the object in slot 1. Anchor reads and writes
                // _Anchor_Anchor as an integer.
                meta = api.AddType(new Monster.Engine.UI.UIObject());
                meta.AddFunc("NotifyOuterRectChanged", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UIObject>(lua, 1);
                        _object.NotifyOuterRectChanged();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddMember("Anchor", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UIObject>(lua, 1);
                        lua.PushInteger((long)_object._Anchor_Anchor);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }, (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.UI.UIObject>(lua, 1);
                        // ToInteger returns 0 when slot 2 holds nothing convertible to an integer,
                        // so a bad value sets the anchor to the enum value 0. The enum cast also
                        // accepts integers that match no named AnchorLocation, such as 99.
                        _object._Anchor_Anchor = (Monster.Engine.UI.AnchorLocation)lua.ToInteger(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                // GameObject is registered a third time, matching the second group's members.
                meta = api.AddType(new Monster.Engine.GameObject());
                meta.AddFunc("OnRecognizeInteraction", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        _object._ImpersonationInteractive_OnRecognizeInteraction();
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddMember("IsInvisible", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushBoolean(_object._Camouflage_IsInvisible);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("Affiliation", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object.Affiliation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("Material", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)(uint)_object._Material_GetMaterial);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                }, (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        api.SetObj(lua, 2, _object._BombTarget_TargetObject);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddMember("InteractionToken", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        api.SetObj(lua, 2, _object._ImpersonationInteractive_InteractionToken);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddMember("InteractionAnimation", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object._ImpersonationInteractive_Animation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("Interfaces", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object.interfaces);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddMember("Generation", (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        _object.generation = (uint)lua.CheckInteger(2);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                }, (state) =>
                {
                    try
                    {
                        var _object = api.CheckObj<Monster.Engine.GameObject>(lua, 1);
                        lua.PushInteger((long)_object.generation);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
            });
            // The third index is bound to the widest set of pairs, including RunTimeComponent,
            // RenderableComponent, UIButton, UIText, UISlider, UITextBox and FileNode. Some pairs,
            // such as EngineObject with RenderTarget2d, appear twice in this list, and each
            // appearance makes its own SetAsIndex call.
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.CarrionCoroutine), typeof(Monster.Engine.Components.RunTimeComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.CarrionCoroutine), typeof(Monster.Engine.Components.CarrionComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.CarrionCoroutine), typeof(Monster.Engine.Components.EngineComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.Components.FMODComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.RenderableComponent), typeof(Monster.Engine.Components.FMODComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.Array),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.EngineDebug),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.GameObject),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.UI.UIObject),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.CarrionComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.EngineComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.FMODComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.UI.UIObject), typeof(Monster.Engine.UI.UICursor),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.RenderTarget2d),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.Components.RenderableComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.UI.UIButton), typeof(Monster.Engine.UI.UIText),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.Components.RunTimeComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.RunTimeComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.Components.RunTimeComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.FileNode),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.RunTimeComponent), typeof(Monster.Engine.Components.CarrionComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.NetworkUpdateLocationList),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.RenderableComponent), typeof(Monster.Engine.UI.UIButton),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.UI.UIButton),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.UI.UIButton),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.UI.UIButton),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.RenderableComponent), typeof(Monster.Engine.UI.UICursor),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.UI.UICursor),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.UI.UICursor),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.UI.UICursor),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.RenderableComponent), typeof(Monster.Engine.UI.UIObject),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.UI.UIObject),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.UI.UIObject),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.UI.UISlider),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.RenderableComponent), typeof(Monster.Engine.UI.UITextBox),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.UI.UITextBox),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.UI.UITextBox),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.UI.UITextBox),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.RenderTarget2d),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.Components.CarrionComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.GameObject), typeof(Monster.Engine.Components.CarrionComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.EngineObject), typeof(Monster.Engine.Components.FMODComponent),index);
            meta = api.SetAsIndex(typeof(Monster.Engine.Components.EngineComponent), typeof(Monster.Engine.Components.FMODComponent),index);
            // The fourth group exposes enum values and constant tables: WindowModeType,
            // AnchorLocation, ButtonData and UILocalization.
            index = api.PerformIndex((state) =>
            {
                meta = api.AddType(new Monster.Engine.WindowModeType());
                // Each WindowModeType entry pushes that member's value cast to long, so scripts
                // compare window modes as plain integers.
                meta.AddFunc("WINDOWED", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.WindowModeType.WINDOWED);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BORDERLESS", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.WindowModeType.BORDERLESS);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("FULLSCREEN", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.WindowModeType.FULLSCREEN);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BORDERLESS_MONOGAME", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.WindowModeType.BORDERLESS_MONOGAME);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("FULLSCREEN_MONOGAME", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.WindowModeType.FULLSCREEN_MONOGAME);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta = api.AddType(new Monster.Engine.UI.AnchorLocation());
                // These AnchorLocation integers match the values that UIObject's Anchor callbacks
                // push and accept.
                meta.AddFunc("TOP_LEFT", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.UI.AnchorLocation.TOP_LEFT);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("TOP", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.UI.AnchorLocation.TOP);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("TOP_RIGHT", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.UI.AnchorLocation.TOP_RIGHT);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("LEFT", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.UI.AnchorLocation.LEFT);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("CENTER", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.UI.AnchorLocation.CENTER);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("RIGHT", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.UI.AnchorLocation.RIGHT);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BOTTOM_LEFT", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.UI.AnchorLocation.BOTTOM_LEFT);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BOTTOM", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.UI.AnchorLocation.BOTTOM);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BOTTOM_RIGHT", (state) =>
                {
                    try
                    {
                        lua.PushInteger((long)Monster.Engine.UI.AnchorLocation.BOTTOM_RIGHT);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // The ButtonData flags are powers of two from 1 up to 524288, one bit each, so a
                // script can combine them with |. For example, BUTTON_A | BUTTON_X gives 5.
                meta = api.AddType(new Monster.Engine.ButtonData());
                meta.AddFunc("BUTTON_A", (state) =>
                {
                    try
                    {
                        lua.PushInteger(1L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUTTON_B", (state) =>
                {
                    try
                    {
                        lua.PushInteger(2L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUTTON_X", (state) =>
                {
                    try
                    {
                        lua.PushInteger(4L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUTTON_Y", (state) =>
                {
                    try
                    {
                        lua.PushInteger(8L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUMPER_LEFT", (state) =>
                {
                    try
                    {
                        lua.PushInteger(16L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUMPER_RIGHT", (state) =>
                {
                    try
                    {
                        lua.PushInteger(32L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("TRIGGER_LEFT", (state) =>
                {
                    try
                    {
                        lua.PushInteger(64L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("TRIGGER_RIGHT", (state) =>
                {
                    try
                    {
                        lua.PushInteger(128L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUTTON_BACK", (state) =>
                {
                    try
                    {
                        lua.PushInteger(256L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUTTON_FORWARD", (state) =>
                {
                    try
                    {
                        lua.PushInteger(512L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUTTON_START", (state) =>
                {
                    try
                    {
                        lua.PushInteger(1024L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("DPAD_UP", (state) =>
                {
                    try
                    {
                        lua.PushInteger(2048L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("DPAD_DOWN", (state) =>
                {
                    try
                    {
                        lua.PushInteger(4096L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("DPAD_LEFT", (state) =>
                {
                    try
                    {
                        lua.PushInteger(8192L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("DPAD_RIGHT", (state) =>
                {
                    try
                    {
                        lua.PushInteger(16384L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("STICK_LEFT_PRESS", (state) =>
                {
                    try
                    {
                        lua.PushInteger(32768L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("STICK_RIGHT_PRESS", (state) =>
                {
                    try
                    {
                        lua.PushInteger(65536L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("STICK_LEFT_MOVE", (state) =>
                {
                    try
                    {
                        lua.PushInteger(131072L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("STICK_RIGHT_MOVE", (state) =>
                {
                    try
                    {
                        lua.PushInteger(262144L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUTTON_MENU", (state) =>
                {
                    try
                    {
                        lua.PushInteger(524288L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("BUTTON_ANY", (state) =>
                {
                    try
                    {
                        // BUTTON_ANY is -1, which has all bits set in two's complement, so mask &
                        // BUTTON_ANY equals mask for any combination of flags.
                        lua.PushInteger(-1L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("REPEAT_DELAY", (state) =>
                {
                    try
                    {
                        // REPEAT_DELAY and REPEAT_INTERVAL are not single-bit values like the
                        // button flags above. They are pushed unchanged as integers.
                        lua.PushInteger(3333333L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                meta.AddFunc("REPEAT_INTERVAL", (state) =>
                {
                    try
                    {
                        lua.PushInteger(833333L);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 1;
                });
                // Like the font entries in Globals, each UILocalization entry stores a static
                // value into slot 1 with SetObj and reports 0 results.
                meta = api.AddType(new Monster.Engine.UI.UILocalization());
                meta.AddFunc("SPLASH_LOADING", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_LOADING);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_LOADING_AUDIO", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_LOADING_AUDIO);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_LOADING_AUDIO_PROGRESS", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_LOADING_AUDIO_PROGRESS);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_INITIALIZING_SYSTEMS", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_INITIALIZING_SYSTEMS);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_LOADING_SPRITE_TEX", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_LOADING_SPRITE_TEX);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_LOADING_CHARACTER_ANIMS", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_LOADING_CHARACTER_ANIMS);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_LOADING_LEVEL_TEX", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_LOADING_LEVEL_TEX);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_LOADING_LEVEL", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_LOADING_LEVEL);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_FINALIZING", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_FINALIZING);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_PLATFORM_AUTH", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_PLATFORM_AUTH);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_PLATFORM_AUTH_FAILED", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_PLATFORM_AUTH_FAILED);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("SPLASH_FINISHED_LOADING", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.SPLASH_FINISHED_LOADING);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_NEW_GAME", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_NEW_GAME);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_CONTINUE", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_CONTINUE);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_CREDITS", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_CREDITS);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_DEMO", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_DEMO);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_OPTIONS", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_OPTIONS);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_LOAD_GAME", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_LOAD_GAME);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_EXIT", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_EXIT);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_OPTIONS_LABEL", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_OPTIONS_LABEL);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_OPTIONS_CONTROLS", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_OPTIONS_CONTROLS);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_OPTIONS_VIDEO", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_OPTIONS_VIDEO);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_OPTIONS_AUDIO", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_OPTIONS_AUDIO);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
                meta.AddFunc("MENU_OPTIONS_GAMEPLAY", (state) =>
                {
                    try
                    {
                        api.SetObj(lua, 1, Monster.Engine.UI.UILocalization.MENU_OPTIONS_GAMEPLAY);
                    }
                    catch (Exception e)
                    {
                        HandleError(e);
                    }
                    return 0;
                });
            });
        }

        /// <summary>
        /// Holds the error callback taken from the LuaLib passed to the constructor. It is assigned
        /// there together with lua and api.
        /// </summary>
        Monster.Engine.LuaLib.ErrCb error;
    }
}
