/*
 * Exposes the component fields of Vector3 and the Vector4 API of Microsoft.Xna.Framework to Lua as
 * methods of the partial Bindings class. Each method reads its arguments from the stack of the
 * `lua` member and resolves vector slots through `api.CheckVal`, or through `api.CheckMeta` for
 * constructors. A slot read as a pointer refers to the struct held by the Lua-side value, so
 * writes through it change that value, while dereferencing into a local takes a copy. Vector4
 * results are never pushed: they are written into a destination slot passed as the last argument,
 * and the method reports 0 results. Scalar and boolean results are pushed and 1 is reported.
 */
using System;
using static Monster.Engine.LuaApi;
using Monster;
using KeraLua;
using Microsoft.Xna.Framework;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {
        #region Vector3
        /// <summary>
        /// Pushes X of the Vector3 in slot 1 as a Lua number. A float widens to a double exactly,
        /// so 1.5f arrives in Lua as 1.5. The returned 1 tells Lua how many results are on the
        /// stack.
        /// </summary>
        int Vector3_GetX(IntPtr state)
        {
            // If resolving a slot or checking a number throws, the exception is caught below and
            // handed to HandleError. The method then still returns the same count as on success,
            // and every method in the class follows this pattern.
            try
            {
                // The unsafe block is needed because vector slots are handled as raw struct
                // pointers rather than managed objects.
                unsafe
                {
                    // Only a field is read here, so pointing at the stored vector needs no copy of
                    // the struct.
                    Vector3* self = (Vector3*)api.CheckVal(lua, 1);
                    var ret_X = self->X;
                    lua.PushNumber(ret_X);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Same as the X getter but for Y: slot 1 must resolve to a Vector3, and one number is
        /// pushed.
        /// </summary>
        int Vector3_GetY(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector3* self = (Vector3*)api.CheckVal(lua, 1);
                    var ret_Y = self->Y;
                    lua.PushNumber(ret_Y);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Stores argument 2 into Y of the Vector3 in slot 1, in place. Every Lua reference to that
        /// same value sees the change. Nothing is pushed, so it returns 0.
        /// </summary>
        int Vector3_SetY(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector3* self = (Vector3*)api.CheckVal(lua, 1);
                    // CheckNumber raises a Lua argument error for a non-number. The double it
                    // returns is narrowed to float, so 0.1 is stored as the nearest float and
                    // magnitudes beyond float range become infinity.
                    self->Y = (float)lua.CheckNumber(2);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Pushes Z of the Vector3 in slot 1, the same way as the X and Y getters.
        /// </summary>
        int Vector3_GetZ(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector3* self = (Vector3*)api.CheckVal(lua, 1);
                    var ret_Z = self->Z;
                    lua.PushNumber(ret_Z);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Writes argument 2 into Z in place, narrowed to float as in the Y setter.
        /// </summary>
        int Vector3_SetZ(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector3* self = (Vector3*)api.CheckVal(lua, 1);
                    self->Z = (float)lua.CheckNumber(2);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        #endregion // Vector3

        #region Vector4
        /// <summary>
        /// Adds component by component and stores the sum in slot 3, for example (1,2,3,4) +
        /// (10,20,30,40) = (11,22,33,44). Both inputs are copied before the store, so slot 3 may be
        /// the same value as slot 1 or 2 and the result is still correct.
        /// </summary>
        int Method_Vector4_Add(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 ret = Vector4.Add(value1, value2);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    // Zero results, because the caller reads the sum from its destination slot.
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Computes value1 + (value2 − value1)·amount1 + (value3 − value1)·amount2 per component
        /// and stores it in slot 6. Amounts (0,0) give value1, (1,0) give value2 and (0,1) give
        /// value3.
        /// </summary>
        int Method_Vector4_Barycentric(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 value3 = *(Vector4*)api.CheckVal(lua, 3);
                    float amount1 = (float)lua.CheckNumber(4);
                    float amount2 = (float)lua.CheckNumber(5);
                    Vector4 ret = Vector4.Barycentric(value1, value2, value3, amount1, amount2);
                    *(Vector4*)api.CheckVal(lua, 6) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// The computation is Vector4.CatmullRom through four points, with the result stored in
        /// slot 6. The curve runs from value2 at amount 0 to value3 at amount 1, and value1 and
        /// value4 only shape how it bends in between.
        /// </summary>
        int Method_Vector4_Barycentric2(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 value3 = *(Vector4*)api.CheckVal(lua, 3);
                    Vector4 value4 = *(Vector4*)api.CheckVal(lua, 4);
                    float amount = (float)lua.CheckNumber(5);
                    Vector4 ret = Vector4.CatmullRom(value1, value2, value3, value4, amount);
                    *(Vector4*)api.CheckVal(lua, 6) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Rounds each component of the stored vector up, in place, so (1.2, −1.2, 3, 0.5) becomes
        /// (2, −1, 3, 1). There is no destination slot and nothing is pushed.
        /// </summary>
        int Method_Vector4_Ceiling(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    self->Ceiling();
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Copy form of Ceiling: slot 1 is read and the rounded-up vector is written to slot 2.
        /// Slot 1 stays unchanged unless both slots are the same value.
        /// </summary>
        int Method_Vector4_Ceiling2(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 ret = Vector4.Ceiling(*(Vector4*)api.CheckVal(lua, 1));
                    *(Vector4*)api.CheckVal(lua, 2) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Limits each component to the range [min, max] and stores the result in slot 4. For
        /// example, (5, −5, 0, 20) with min (0,0,0,0) and max (10,10,10,10) gives (5, 0, 0, 10).
        /// </summary>
        int Method_Vector4_Clamp(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 min = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 max = *(Vector4*)api.CheckVal(lua, 3);
                    Vector4 ret = Vector4.Clamp(value1, min, max);
                    *(Vector4*)api.CheckVal(lua, 4) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Pushes the Euclidean distance as a number. From (0,0,0,0) to (1,2,2,4) that is
        /// √(1+4+4+16) = 5.
        /// </summary>
        int Method_Vector4_Distance(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    var ret = Vector4.Distance(value1, value2);
                    lua.PushNumber(ret);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the squared distance, 25 for the same pair, with no square root taken. It orders
        /// pairs the same way as Distance.
        /// </summary>
        int Method_Vector4_DistanceSquared(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    var ret = Vector4.DistanceSquared(value1, value2);
                    lua.PushNumber(ret);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Divides component by component and stores the result in slot 3: (2,4,6,8) / (1,2,3,4) =
        /// (2,2,2,2). This is float arithmetic, so a zero divisor gives infinity or NaN rather than
        /// an exception.
        /// </summary>
        int Method_Vector4_Divide(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 ret = Vector4.Divide(value1, value2);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Divides every component by one number and stores the result in slot 3: (2,4,6,8) / 2 =
        /// (1,2,3,4).
        /// </summary>
        int Method_Vector4_Divide2(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    float divider = (float)lua.CheckNumber(2);
                    Vector4 ret = Vector4.Divide(value1, divider);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Pushes the dot product: (1,2,3,4)·(5,6,7,8) = 5 + 12 + 21 + 32 = 70.
        /// </summary>
        int Method_Vector4_Dot(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    var ret = Vector4.Dot(value1, value2);
                    lua.PushNumber(ret);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Compares the stored vector with a copy of slot 2 and pushes a Lua boolean. Components
        /// must match exactly, so values that differ only by float rounding compare unequal.
        /// </summary>
        int Method_Vector4_Equals(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    Vector4 other = *(Vector4*)api.CheckVal(lua, 2);
                    var ret = self->Equals(other);
                    lua.PushBoolean(ret);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Rounds each component of the stored vector down, in place, so (1.7, −1.2, 2, −0.5)
        /// becomes (1, −2, 2, −1).
        /// </summary>
        int Method_Vector4_Floor(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    self->Floor();
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Copy form of Floor: slot 1 is read and the rounded-down vector is written to slot 2.
        /// </summary>
        int Method_Vector4_Floor2(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 ret = Vector4.Floor(*(Vector4*)api.CheckVal(lua, 1));
                    *(Vector4*)api.CheckVal(lua, 2) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Hermite interpolation from value1 with tangent1 to value2 with tangent2, stored in slot
        /// 6. Amount 0 yields value1 and amount 1 yields value2, and the tangents steer the curve
        /// between them.
        /// </summary>
        int Method_Vector4_Hermite(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 tangent1 = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 3);
                    Vector4 tangent2 = *(Vector4*)api.CheckVal(lua, 4);
                    float amount = (float)lua.CheckNumber(5);
                    Vector4 ret = Vector4.Hermite(value1, tangent1, value2, tangent2, amount);
                    *(Vector4*)api.CheckVal(lua, 6) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Pushes the length of the stored vector, for example 5 for (0,3,4,0).
        /// </summary>
        int Method_Vector4_Length(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    var ret = self->Length();
                    lua.PushNumber(ret);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the squared length, 25 for (0,3,4,0), with no square root taken.
        /// </summary>
        int Method_Vector4_LengthSquared(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    var ret = self->LengthSquared();
                    lua.PushNumber(ret);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Computes value1 + (value2 − value1)·amount and stores it in slot 4. From (0,0,0,0) to
        /// (10,20,30,40) at 0.25 this gives (2.5, 5, 7.5, 10).
        /// </summary>
        int Method_Vector4_Lerp(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    float amount = (float)lua.CheckNumber(3);
                    Vector4 ret = Vector4.Lerp(value1, value2, amount);
                    *(Vector4*)api.CheckVal(lua, 4) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Computes (1 − amount)·value1 + amount·value2 and stores it in slot 4. Amount 1 then
        /// gives value2 exactly, even for widely separated inputs where the plain Lerp formula can
        /// be off by rounding.
        /// </summary>
        int Method_Vector4_LerpPrecise(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    float amount = (float)lua.CheckNumber(3);
                    Vector4 ret = Vector4.LerpPrecise(value1, value2, amount);
                    *(Vector4*)api.CheckVal(lua, 4) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Takes the larger of each pair of components and stores it in slot 3: (1,5,3,7) and
        /// (4,2,6,0) give (4,5,6,7).
        /// </summary>
        int Method_Vector4_Max(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 ret = Vector4.Max(value1, value2);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Takes the smaller of each pair and stores it in slot 3, so the same inputs give
        /// (1,2,3,0).
        /// </summary>
        int Method_Vector4_Min(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 ret = Vector4.Min(value1, value2);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Multiplies component by component and stores the product in slot 3: (1,2,3,4) ×
        /// (2,2,2,2) = (2,4,6,8).
        /// </summary>
        int Method_Vector4_Multiply(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 ret = Vector4.Multiply(value1, value2);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Scales every component by one number and stores the result in slot 3: (2,4,6,8) × 0.5 =
        /// (1,2,3,4).
        /// </summary>
        int Method_Vector4_Multiply2(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    float scaleFactor = (float)lua.CheckNumber(2);
                    Vector4 ret = Vector4.Multiply(value1, scaleFactor);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Flips the sign of every component and writes the result to slot 2: (1, −2, 3, 4) becomes
        /// (−1, 2, −3, −4).
        /// </summary>
        int Method_Vector4_Negate(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 ret = Vector4.Negate(*(Vector4*)api.CheckVal(lua, 1));
                    *(Vector4*)api.CheckVal(lua, 2) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Scales the stored vector in place to length 1, so (0,3,4,0) becomes (0, 0.6, 0.8, 0).
        /// </summary>
        int Method_Vector4_Normalize(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    self->Normalize();
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Copy form of Normalize: the unit-length vector goes to slot 2, and slot 1 is unchanged
        /// unless both slots are the same value.
        /// </summary>
        int Method_Vector4_Normalize2(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 ret = Vector4.Normalize(*(Vector4*)api.CheckVal(lua, 1));
                    *(Vector4*)api.CheckVal(lua, 2) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Rounds each component of the stored vector to a whole number, in place.
        /// </summary>
        int Method_Vector4_Round(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    self->Round();
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Copy form of Round: slot 1 is read and the rounded vector is written to slot 2.
        /// </summary>
        int Method_Vector4_Round2(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 ret = Vector4.Round(*(Vector4*)api.CheckVal(lua, 1));
                    *(Vector4*)api.CheckVal(lua, 2) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Eased interpolation stored in slot 4. Amount 0 gives value1, amount 1 gives value2 and
        /// 0.5 gives the midpoint, but progress is slower near both ends than with Lerp.
        /// </summary>
        int Method_Vector4_SmoothStep(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    float amount = (float)lua.CheckNumber(3);
                    Vector4 ret = Vector4.SmoothStep(value1, value2, amount);
                    *(Vector4*)api.CheckVal(lua, 4) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Subtracts component by component and stores the difference in slot 3: (11,22,33,44) −
        /// (1,2,3,4) = (10,20,30,40).
        /// </summary>
        int Method_Vector4_Subtract(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 value1 = *(Vector4*)api.CheckVal(lua, 1);
                    Vector4 value2 = *(Vector4*)api.CheckVal(lua, 2);
                    Vector4 ret = Vector4.Subtract(value1, value2);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Transforms the Vector2 in slot 1 by the Matrix in slot 2, treating it as (x, y, 0, 1),
        /// so an identity matrix yields (x, y, 0, 1). Slot 3 receives a Vector4 even though the
        /// input is a Vector2, so it must be a Vector4 value.
        /// </summary>
        int Method_Vector4_Transform(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector2 position = *(Vector2*)api.CheckVal(lua, 1);
                    Matrix matrix = *(Matrix*)api.CheckVal(lua, 2);
                    Vector4 ret = Vector4.Transform(position, matrix);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Treats the Vector3 as (x, y, z, 1), so the matrix translation is applied: (1,2,3) under
        /// a translation by (10,0,0) gives (11, 2, 3, 1). The result is stored in slot 3.
        /// </summary>
        int Method_Vector4_Transform2(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector3 position = *(Vector3*)api.CheckVal(lua, 1);
                    Matrix matrix = *(Matrix*)api.CheckVal(lua, 2);
                    Vector4 ret = Vector4.Transform(position, matrix);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Uses all four components, including W. A vector with W = 0 is therefore unaffected by
        /// the translation part of the matrix. The result is stored in slot 3.
        /// </summary>
        int Method_Vector4_Transform3(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4 position = *(Vector4*)api.CheckVal(lua, 1);
                    Matrix matrix = *(Matrix*)api.CheckVal(lua, 2);
                    Vector4 ret = Vector4.Transform(position, matrix);
                    *(Vector4*)api.CheckVal(lua, 3) = ret;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Constructor: slot 1 is resolved by api.CheckMeta, which also outputs selfIndex. The four
        /// numbers in slots 2–5 are narrowed to float, and the new vector is written into the
        /// storage that self.GetVal(selfIndex) points to. It returns 0 because the value is filled
        /// in place, not pushed.
        /// </summary>
        int MetaFunc_Vector4_New(IntPtr state)
        {
            try
            {
                unsafe
                {
                    int selfIndex;
                    LuaMeta self = api.CheckMeta(lua, 1, out selfIndex);
                    float x = (float)lua.CheckNumber(2);
                    float y = (float)lua.CheckNumber(3);
                    float z = (float)lua.CheckNumber(4);
                    float w = (float)lua.CheckNumber(5);
                    *(Vector4*)self.GetVal(selfIndex) = new Vector4(x, y, z, w);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Builds the vector from a Vector2 and two numbers, so (1,2) with z = 3 and w = 4 gives
        /// (1,2,3,4). The Vector2 is copied out of slot 2 before the store.
        /// </summary>
        int MetaFunc_Vector4_New2(IntPtr state)
        {
            try
            {
                unsafe
                {
                    int selfIndex;
                    LuaMeta self = api.CheckMeta(lua, 1, out selfIndex);
                    Vector2 value = *(Vector2*)api.CheckVal(lua, 2);
                    float z = (float)lua.CheckNumber(3);
                    float w = (float)lua.CheckNumber(4);
                    *(Vector4*)self.GetVal(selfIndex) = new Vector4(value, z, w);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Builds the vector from a Vector3 plus W, so (1,2,3) with w = 4 gives (1,2,3,4).
        /// </summary>
        int MetaFunc_Vector4_New3(IntPtr state)
        {
            try
            {
                unsafe
                {
                    int selfIndex;
                    LuaMeta self = api.CheckMeta(lua, 1, out selfIndex);
                    Vector3 value = *(Vector3*)api.CheckVal(lua, 2);
                    float w = (float)lua.CheckNumber(3);
                    *(Vector4*)self.GetVal(selfIndex) = new Vector4(value, w);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Copies one number into all four components, so 3 gives (3,3,3,3).
        /// </summary>
        int MetaFunc_Vector4_New4(IntPtr state)
        {
            try
            {
                unsafe
                {
                    int selfIndex;
                    LuaMeta self = api.CheckMeta(lua, 1, out selfIndex);
                    float value = (float)lua.CheckNumber(2);
                    *(Vector4*)self.GetVal(selfIndex) = new Vector4(value);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Constant getter: overwrites the Vector4 in slot 1 with (0,0,0,0) rather than pushing a
        /// new value. The caller must supply that destination.
        /// </summary>
        int Get_Vector4_Zero(IntPtr state)
        {
            try
            {
                unsafe
                {
                    *(Vector4*)api.CheckVal(lua, 1) = Vector4.Zero;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Overwrites slot 1 with (1,1,1,1).
        /// </summary>
        int Get_Vector4_One(IntPtr state)
        {
            try
            {
                unsafe
                {
                    *(Vector4*)api.CheckVal(lua, 1) = Vector4.One;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Overwrites slot 1 with (1,0,0,0).
        /// </summary>
        int Get_Vector4_UnitX(IntPtr state)
        {
            try
            {
                unsafe
                {
                    *(Vector4*)api.CheckVal(lua, 1) = Vector4.UnitX;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Overwrites slot 1 with (0,1,0,0).
        /// </summary>
        int Get_Vector4_UnitY(IntPtr state)
        {
            try
            {
                unsafe
                {
                    *(Vector4*)api.CheckVal(lua, 1) = Vector4.UnitY;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Overwrites slot 1 with (0,0,1,0).
        /// </summary>
        int Get_Vector4_UnitZ(IntPtr state)
        {
            try
            {
                unsafe
                {
                    *(Vector4*)api.CheckVal(lua, 1) = Vector4.UnitZ;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Overwrites slot 1 with (0,0,0,1).
        /// </summary>
        int Get_Vector4_UnitW(IntPtr state)
        {
            try
            {
                unsafe
                {
                    *(Vector4*)api.CheckVal(lua, 1) = Vector4.UnitW;
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Stores argument 2 into X of the Vector4 in slot 1, in place, narrowed to float as in the
        /// Vector3 setters.
        /// </summary>
        int Vector4_SetX(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    self->X = (float)lua.CheckNumber(2);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Pushes X of the stored Vector4, widened exactly to a Lua number.
        /// </summary>
        int Vector4_GetX(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    var ret_X = self->X;
                    lua.PushNumber(ret_X);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Stores argument 2 into Y in place. Every Lua reference to the same value sees the
        /// change.
        /// </summary>
        int Vector4_SetY(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    self->Y = (float)lua.CheckNumber(2);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Pushes Y of the stored Vector4 and reports one result.
        /// </summary>
        int Vector4_GetY(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    var ret_Y = self->Y;
                    lua.PushNumber(ret_Y);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Stores argument 2 into Z in place, after CheckNumber rejects a non-number.
        /// </summary>
        int Vector4_SetZ(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    self->Z = (float)lua.CheckNumber(2);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Pushes Z of the stored Vector4 and reports one result.
        /// </summary>
        int Vector4_GetZ(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    var ret_Z = self->Z;
                    lua.PushNumber(ret_Z);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        /// <summary>
        /// Stores argument 2 into W in place. A W of 0 or 1 decides whether Transform3 applies a
        /// matrix translation to this vector.
        /// </summary>
        int Vector4_SetW(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    self->W = (float)lua.CheckNumber(2);
                    return 0; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Pushes W of the stored Vector4 and reports one result.
        /// </summary>
        int Vector4_GetW(IntPtr state)
        {
            try
            {
                unsafe
                {
                    Vector4* self = (Vector4*)api.CheckVal(lua, 1);
                    var ret_W = self->W;
                    lua.PushNumber(ret_W);
                    return 1; // 返回值的数量
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return 1;
        }
        #endregion // Vector4

    }
}
