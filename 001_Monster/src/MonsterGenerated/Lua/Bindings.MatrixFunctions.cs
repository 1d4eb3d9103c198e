/*
 * Exposes XNA-style Matrix operations to Lua scripts through KeraLua: the methods read their
 * arguments from the Lua stack by position, call the matching Microsoft.Xna.Framework.Matrix
 * member, and deliver the result. Matrix and vector arguments arrive as pointers from
 * api.CheckVal; they are either dereferenced into local copies or, for instance-style members,
 * used in place through a self pointer. Struct results are not pushed. They are written through
 * the pointer for the stack slot right after the inputs, so the Lua caller must supply that output
 * value, and such methods return 0. Scalar and boolean results are pushed and the method returns
 * 1. Exceptions thrown inside each body go to HandleError.
 */
using System;
using KeraLua;
using Monster;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        /// <summary>
        /// Scales every element of the matrix in slot 1 by the number in slot 2 and stores the
        /// product in the matrix in slot 3; for example, the identity times 2 gives 2 on the
        /// diagonal and 0 elsewhere.
        /// </summary>
        unsafe int f_1(IntPtr state)
        {
            try
            {
                // Dereferencing copies the struct, so slot 3 may name the same matrix as slot 1
                // and the write will not disturb the input while it is still being read.
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                // CheckNumber yields a double and the cast to float rounds it, so 0.1 is stored as
                // about 0.10000000149, and magnitudes beyond the float range become infinity.
                var arg2 = (float) lua.CheckNumber(2);
                var returnVal = Microsoft.Xna.Framework.Matrix.Multiply(arg1, arg2);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 3) = returnVal;
            }
            catch (Exception e)
            {
                // Any exception thrown in the try is passed here; if the failure comes before the
                // final write, the output slot keeps its old value.
                HandleError(e);
            }
            // Zero tells Lua that nothing was pushed, since the result went into the caller's
            // output value.
            return 0;
        }
        /// <summary>
        /// Converts the matrix in slot 1 to a 16-element float array in row order (M11, M12, M13,
        /// M14, M21 and so on) and hands it to api.SetObj with slot 2.
        /// </summary>
        unsafe int f_2(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var returnVal = Microsoft.Xna.Framework.Matrix.ToFloatArray(arg1);
                api.SetObj(lua, 2, returnVal);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Negates every element of the matrix in slot 1 into slot 2, so an element of 3 becomes
        /// -3.
        /// </summary>
        unsafe int f_3(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var returnVal = Microsoft.Xna.Framework.Matrix.Negate(arg1);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Element-wise difference, slot 1 minus slot 2, written into slot 3; swapping the inputs
        /// flips the sign of every element.
        /// </summary>
        unsafe int f_4(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var arg2 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2);
                var returnVal = Microsoft.Xna.Framework.Matrix.Subtract(arg1, arg2);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 3) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Writes the transpose of slot 1 into slot 2, so the input's M12 becomes the output's M21;
        /// because arg1 is a copy, transposing a matrix onto itself works.
        /// </summary>
        unsafe int f_5(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var returnVal = Microsoft.Xna.Framework.Matrix.Transpose(arg1);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Element-wise sum of slots 1 and 2, written into slot 3.
        /// </summary>
        unsafe int f_6(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var arg2 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2);
                var returnVal = Microsoft.Xna.Framework.Matrix.Add(arg1, arg2);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 3) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Builds a rotation about the Vector3 axis in slot 1 by the angle in slot 2, in radians,
        /// and writes it to slot 3; the library formula assumes a unit-length axis and uses the
        /// vector as given.
        /// </summary>
        unsafe int f_7(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
                var arg2 = (float) lua.CheckNumber(2);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateFromAxisAngle(arg1, arg2);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 3) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Yaw, pitch and roll are read from slots 1, 2 and 3 in that order, all in radians, and
        /// the rotation matrix goes to slot 4.
        /// </summary>
        unsafe int f_8(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var arg2 = (float) lua.CheckNumber(2);
                var arg3 = (float) lua.CheckNumber(3);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateFromYawPitchRoll(arg1, arg2, arg3);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 4) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Slots 1, 2 and 3 hold the camera position, the point it looks at and its up vector, and
        /// the view matrix goes to slot 4; a position equal to the target leaves no direction to
        /// normalise.
        /// </summary>
        unsafe int f_9(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
                var arg2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);
                var arg3 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 3);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateLookAt(arg1, arg2, arg3);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 4) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Width, height, and near and far plane distances come from slots 1 to 4, and the
        /// orthographic projection goes to slot 5.
        /// </summary>
        unsafe int f_10(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var arg2 = (float) lua.CheckNumber(2);
                var arg3 = (float) lua.CheckNumber(3);
                var arg4 = (float) lua.CheckNumber(4);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateOrthographic(arg1, arg2, arg3, arg4);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 5) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Left, right, bottom, top, near and far come from slots 1 to 6, and the projection goes
        /// to slot 7; equal left and right values make the library formula divide by zero.
        /// </summary>
        unsafe int f_11(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var arg2 = (float) lua.CheckNumber(2);
                var arg3 = (float) lua.CheckNumber(3);
                var arg4 = (float) lua.CheckNumber(4);
                var arg5 = (float) lua.CheckNumber(5);
                var arg6 = (float) lua.CheckNumber(6);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateOrthographicOffCenter(arg1, arg2, arg3, arg4, arg5,
                    arg6);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 7) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Builds a perspective projection from the view-volume width and height at the near plane
        /// plus the near and far distances. Non-positive distances, or near not less than far, make
        /// the library throw; that exception lands in the catch and slot 5 stays unchanged.
        /// </summary>
        unsafe int f_12(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var arg2 = (float) lua.CheckNumber(2);
                var arg3 = (float) lua.CheckNumber(3);
                var arg4 = (float) lua.CheckNumber(4);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreatePerspective(arg1, arg2, arg3, arg4);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 5) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Slot 1 is the vertical field of view in radians, slot 2 the aspect ratio, and slots 3
        /// and 4 the near and far distances. A field of view of 0, or of π or more, makes the
        /// library throw; π/4 with aspect 16/9 gives a 45-degree projection.
        /// </summary>
        unsafe int f_13(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var arg2 = (float) lua.CheckNumber(2);
                var arg3 = (float) lua.CheckNumber(3);
                var arg4 = (float) lua.CheckNumber(4);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreatePerspectiveFieldOfView(arg1, arg2, arg3, arg4);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 5) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Off-center perspective taking left, right, bottom, top, near and far from slots 1 to 6,
        /// with the result in slot 7; the library applies the same distance checks as the centered
        /// form.
        /// </summary>
        unsafe int f_14(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var arg2 = (float) lua.CheckNumber(2);
                var arg3 = (float) lua.CheckNumber(3);
                var arg4 = (float) lua.CheckNumber(4);
                var arg5 = (float) lua.CheckNumber(5);
                var arg6 = (float) lua.CheckNumber(6);
                var returnVal =
                    Microsoft.Xna.Framework.Matrix.CreatePerspectiveOffCenter(arg1, arg2, arg3, arg4, arg5, arg6);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 7) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Rotation about the X axis by the angle in slot 1, in radians, written to slot 2.
        /// </summary>
        unsafe int f_15(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateRotationX(arg1);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Same as the X rotation, but about the Y axis.
        /// </summary>
        unsafe int f_16(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateRotationY(arg1);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Rotation about Z. With row vectors, an angle of π/2 maps (1, 0, 0) to (0, 1, 0), since
        /// M11 holds the cosine and M12 the sine.
        /// </summary>
        unsafe int f_17(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateRotationZ(arg1);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Uniform scale: the number in slot 1 fills M11, M22 and M33, and M44 stays 1.
        /// </summary>
        unsafe int f_18(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateScale(arg1);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Per-axis scale from slots 1 to 3, so (2, 3, 4) puts 2, 3 and 4 on the first three
        /// diagonal elements; the result goes to slot 4.
        /// </summary>
        unsafe int f_19(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var arg2 = (float) lua.CheckNumber(2);
                var arg3 = (float) lua.CheckNumber(3);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateScale(arg1, arg2, arg3);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 4) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Same per-axis scale, but the three factors come from one Vector3 in slot 1.
        /// </summary>
        unsafe int f_20(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateScale(arg1);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Translation by the x, y and z values in slots 1 to 3; they land in M41, M42 and M43 of
        /// an otherwise identity matrix written to slot 4.
        /// </summary>
        unsafe int f_21(IntPtr state)
        {
            try
            {
                var arg1 = (float) lua.CheckNumber(1);
                var arg2 = (float) lua.CheckNumber(2);
                var arg3 = (float) lua.CheckNumber(3);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateTranslation(arg1, arg2, arg3);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 4) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Vector3 form of the translation, reading slot 1 and writing slot 2.
        /// </summary>
        unsafe int f_22(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateTranslation(arg1);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// World matrix from the position, forward direction and up vector in slots 1 to 3; the
        /// position becomes the translation row, and the result goes to slot 4.
        /// </summary>
        unsafe int f_23(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 1);
                var arg2 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2);
                var arg3 = *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 3);
                var returnVal = Microsoft.Xna.Framework.Matrix.CreateWorld(arg1, arg2, arg3);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 4) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Returns the determinant as a pushed number instead of through an output slot, hence the
        /// count of 1; the identity gives 1, and a matrix with a zero row gives 0.
        /// </summary>
        unsafe int f_24(IntPtr state)
        {
            try
            {
                // Kept as a pointer rather than a copy, so Determinant runs on the stored matrix
                // itself.
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var returnVal = self->Determinant();
                lua.PushNumber(returnVal);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 1;
        }
        /// <summary>
        /// Divides slot 1 by slot 2 element by element into slot 3, which is not multiplication by
        /// an inverse; a zero element in the divisor yields an infinite or NaN element, as float
        /// division does, not an exception.
        /// </summary>
        unsafe int f_25(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var arg2 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2);
                var returnVal = Microsoft.Xna.Framework.Matrix.Divide(arg1, arg2);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 3) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Divides every element of slot 1 by the number in slot 2 into slot 3; a divisor of 0
        /// produces infinite or NaN elements rather than an exception.
        /// </summary>
        unsafe int f_26(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var arg2 = (float) lua.CheckNumber(2);
                var returnVal = Microsoft.Xna.Framework.Matrix.Divide(arg1, arg2);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 3) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Pushes whether the two matrices have exactly equal elements. There is no tolerance, so a
        /// value that differs only by rounding compares false, and so does any NaN element.
        /// </summary>
        unsafe int f_27(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2);
                var returnVal = self->Equals(arg1);
                lua.PushBoolean(returnVal);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 1;
        }
        /// <summary>
        /// Writes the inverse of slot 1 into slot 2, so a scale by 2 inverts to a scale by 0.5; a
        /// matrix with determinant 0 has no inverse and gives non-finite elements.
        /// </summary>
        unsafe int f_28(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var returnVal = Microsoft.Xna.Framework.Matrix.Invert(arg1);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Interpolates every element as a + (b - a) * amount, with a and b from slots 1 and 2 and
        /// amount from slot 3. An amount of 0.5 gives the midpoint; amounts outside 0 to 1
        /// extrapolate because nothing clamps them.
        /// </summary>
        unsafe int f_29(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var arg2 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2);
                var arg3 = (float) lua.CheckNumber(3);
                var returnVal = Microsoft.Xna.Framework.Matrix.Lerp(arg1, arg2, arg3);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 4) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Matrix product, slot 1 times slot 2, into slot 3. With row vectors, transforming by the
        /// result applies slot 1's transform first and slot 2's second, so argument order changes
        /// the outcome.
        /// </summary>
        unsafe int f_30(IntPtr state)
        {
            try
            {
                var arg1 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var arg2 = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 2);
                var returnVal = Microsoft.Xna.Framework.Matrix.Multiply(arg1, arg2);
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 3) = returnVal;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Fills the matrix behind the value in slot 1 from sixteen numbers in slots 2 to 17, taken
        /// in row order M11, M12, M13, M14, M21 and so on. api.CheckMeta reports the value's type
        /// in selfType, and GetVal with that type gives the storage to overwrite.
        /// </summary>
        unsafe int f_32(IntPtr state)
        {
            try
            {
                var _luaSelf = api.CheckMeta(lua, 1, out var selfType);
                // Argument numbering starts at 2 because slot 1 is the value being initialised.
                var arg2 = (float) lua.CheckNumber(2);
                var arg3 = (float) lua.CheckNumber(3);
                var arg4 = (float) lua.CheckNumber(4);
                var arg5 = (float) lua.CheckNumber(5);
                var arg6 = (float) lua.CheckNumber(6);
                var arg7 = (float) lua.CheckNumber(7);
                var arg8 = (float) lua.CheckNumber(8);
                var arg9 = (float) lua.CheckNumber(9);
                var arg10 = (float) lua.CheckNumber(10);
                var arg11 = (float) lua.CheckNumber(11);
                var arg12 = (float) lua.CheckNumber(12);
                var arg13 = (float) lua.CheckNumber(13);
                var arg14 = (float) lua.CheckNumber(14);
                var arg15 = (float) lua.CheckNumber(15);
                var arg16 = (float) lua.CheckNumber(16);
                var arg17 = (float) lua.CheckNumber(17);
                *(Microsoft.Xna.Framework.Matrix*) _luaSelf.GetVal(selfType) =
                    new Microsoft.Xna.Framework.Matrix(arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10,
                        arg11, arg12, arg13, arg14, arg15, arg16, arg17);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Same initialisation, but from four Vector4 values in slots 2 to 5, each becoming one
        /// row; the slot 2 vector fills M11 to M14.
        /// </summary>
        unsafe int f_34(IntPtr state)
        {
            try
            {
                var _luaSelf = api.CheckMeta(lua, 1, out var selfType);
                var arg2 = *(Microsoft.Xna.Framework.Vector4*) api.CheckVal(lua, 2);
                var arg3 = *(Microsoft.Xna.Framework.Vector4*) api.CheckVal(lua, 3);
                var arg4 = *(Microsoft.Xna.Framework.Vector4*) api.CheckVal(lua, 4);
                var arg5 = *(Microsoft.Xna.Framework.Vector4*) api.CheckVal(lua, 5);
                *(Microsoft.Xna.Framework.Matrix*) _luaSelf.GetVal(selfType) =
                    new Microsoft.Xna.Framework.Matrix(arg2, arg3, arg4, arg5);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Sets one element by flat index. Slot 2 goes unchanged to the Matrix indexer, which
        /// counts from 0 in row order, so 0 is M11 and 5 is M22; indexes outside 0 to 15 make the
        /// indexer throw.
        /// </summary>
        unsafe int f_36(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                // CheckInteger gives a 64-bit value and the cast keeps only its low 32 bits, so
                // the indexer's range check sees the truncated number.
                var key = (int) lua.CheckInteger(2);
                (*self)[key] = (float) lua.CheckNumber(3);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Pushes the element at the flat index in slot 2, using the same 0-based row-order
        /// numbering as the setter, so a Lua index of 1 reads M12, not M11.
        /// </summary>
        unsafe int f_37(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var key = (int) lua.CheckInteger(2);
                lua.PushNumber((*self)[key]);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 1;
        }
        /// <summary>
        /// Same steps as the setter above: writes slot 3 into the element at the 0-based index in
        /// slot 2.
        /// </summary>
        unsafe int f_38(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var key = (int) lua.CheckInteger(2);
                (*self)[key] = (float) lua.CheckNumber(3);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Same steps as the getter above: pushes the element at the 0-based index in slot 2.
        /// </summary>
        unsafe int f_39(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var key = (int) lua.CheckInteger(2);
                lua.PushNumber((*self)[key]);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 1;
        }
        /// <summary>
        /// Sets the Backward row: the Vector3 in slot 2 goes into M31, M32 and M33, and M34 and the
        /// other rows keep their values.
        /// </summary>
        unsafe int f_40(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var val = api.CheckVal(lua, 2);
                self->Backward = *(Microsoft.Xna.Framework.Vector3*) val;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Copies Backward, (M31, M32, M33), into the Vector3 in slot 2 and pushes nothing.
        /// </summary>
        unsafe int f_41(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2) = self->Backward;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Down is the negated Up row, so setting it to (0, -1, 0) stores M21 = 0, M22 = 1 and M23
        /// = 0.
        /// </summary>
        unsafe int f_42(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var val = api.CheckVal(lua, 2);
                self->Down = *(Microsoft.Xna.Framework.Vector3*) val;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Reads Down, the negation of M21 to M23, into slot 2.
        /// </summary>
        unsafe int f_43(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2) = self->Down;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Forward is the negated third row, so setting (0, 0, -1) stores M33 = 1, the same effect
        /// as setting Backward to (0, 0, 1).
        /// </summary>
        unsafe int f_44(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var val = api.CheckVal(lua, 2);
                self->Forward = *(Microsoft.Xna.Framework.Vector3*) val;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Reads Forward, (-M31, -M32, -M33), into slot 2; for the identity this is (0, 0, -1).
        /// </summary>
        unsafe int f_45(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2) = self->Forward;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Overwrites the matrix in slot 1 with the identity; it reads no other arguments and
        /// pushes nothing.
        /// </summary>
        unsafe int f_46(IntPtr state)
        {
            try
            {
                *(Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1) =
                    Microsoft.Xna.Framework.Matrix.Identity;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Left is the negated first row, so the Vector3 in slot 2 is stored in M11 to M13 with its
        /// signs flipped.
        /// </summary>
        unsafe int f_47(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var val = api.CheckVal(lua, 2);
                self->Left = *(Microsoft.Xna.Framework.Vector3*) val;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Reads Left, (-M11, -M12, -M13), into slot 2.
        /// </summary>
        unsafe int f_48(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2) = self->Left;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Sets M11, M12 and M13 directly from the Vector3 in slot 2.
        /// </summary>
        unsafe int f_49(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var val = api.CheckVal(lua, 2);
                self->Right = *(Microsoft.Xna.Framework.Vector3*) val;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Reads Right, (M11, M12, M13), into slot 2; the identity gives (1, 0, 0).
        /// </summary>
        unsafe int f_50(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2) = self->Right;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Sets the translation row (M41, M42, M43) from slot 2, leaving the rotation and scale in
        /// the upper rows intact.
        /// </summary>
        unsafe int f_51(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var val = api.CheckVal(lua, 2);
                self->Translation = *(Microsoft.Xna.Framework.Vector3*) val;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Reads the translation row into slot 2, so a matrix built by translating (5, 0, -2) gives
        /// back (5, 0, -2).
        /// </summary>
        unsafe int f_52(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2) = self->Translation;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Sets the second row, M21 to M23, from the Vector3 in slot 2.
        /// </summary>
        unsafe int f_53(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                var val = api.CheckVal(lua, 2);
                self->Up = *(Microsoft.Xna.Framework.Vector3*) val;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Reads Up, (M21, M22, M23), into slot 2.
        /// </summary>
        unsafe int f_54(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                *(Microsoft.Xna.Framework.Vector3*) api.CheckVal(lua, 2) = self->Up;
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Writes the number in slot 2, rounded to float, into M11.
        /// </summary>
        unsafe int f_55(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                self->M11 = (float) lua.CheckNumber(2);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Pushes M11 as a Lua number; the float widens to double exactly, so a stored 0.1f reads
        /// back as about 0.10000000149.
        /// </summary>
        unsafe int f_56(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                lua.PushNumber(self->M11);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 1;
        }
        /// <summary>
        /// Writes slot 2, rounded to float, into M12, the same way as for M11.
        /// </summary>
        unsafe int f_57(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                self->M12 = (float) lua.CheckNumber(2);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Pushes M12 as a Lua number.
        /// </summary>
        unsafe int f_58(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                lua.PushNumber(self->M12);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 1;
        }
        /// <summary>
        /// Writes slot 2, rounded to float, into M13.
        /// </summary>
        unsafe int f_59(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                self->M13 = (float) lua.CheckNumber(2);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 0;
        }
        /// <summary>
        /// Pushes M13 and returns 1 for that single value.
        /// </summary>
        unsafe int f_60(IntPtr state)
        {
            try
            {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal(lua, 1);
                lua.PushNumber(self->M13);
            }
            catch (Exception e)
            {
                HandleError(e);
            }
            return 1;
        }
    }
}
