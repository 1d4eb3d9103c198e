/*
 * Exposes the fields of XNA's Matrix and the operations of Vector2 to Lua as functions that follow
 * the Lua C-function convention, where the returned int is the number of values pushed onto the
 * Lua stack. Struct arguments are resolved through api.CheckVal, which yields a raw pointer to the
 * value held for that Lua argument, and plain numbers are read with lua.CheckNumber. Matrix
 * setters and the instance-style Vector2 functions write through that pointer, so the Lua-side
 * value changes in place. Vector2 functions that produce a vector allocate nothing: the caller
 * passes a destination vector as the last argument and the result is copied into it. Any .NET
 * exception is caught and passed to HandleError.
 */
using System;
using KeraLua;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;

namespace MonsterGenerated.Lua {
    partial class Bindings {
        /// <summary>
        /// Stores the second argument in M42 of the matrix given first and returns 0 because
        /// nothing is pushed. In XNA's M&lt;row&gt;&lt;column&gt; naming this is row 4, column 2,
        /// the Y translation that Transform below adds to its result.
        /// </summary>
        public unsafe int Matrix_SetM42 (nint state) {
            try {
                // Keeping the pointer instead of dereferencing into a local is what makes the
                // assignment reach the stored Lua value; a copied struct would be changed and
                // discarded.
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                // The Lua number is a double, so the cast narrows it: precision is lost, and
                // magnitudes beyond float range become infinity.
                self->M42 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        /// <summary>
        /// Pushes M42 and reports one result. Float widens to double exactly, so a read after a set
        /// returns the stored float, not the double passed in: setting 0.1 reads back as
        /// 0.10000000149011612.
        /// </summary>
        public unsafe int Matrix_GetM42 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M42);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// M21 is row 2, column 1; Transform and TransformNormal multiply it by the input Y when
        /// computing the output X.
        /// </summary>
        public unsafe int Matrix_SetM21 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M21 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        /// <summary>
        /// Same getter pattern as Matrix_GetM42, for M21.
        /// </summary>
        public unsafe int Matrix_GetM21 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M21);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// M22 is the factor applied to input Y when computing output Y in both 2D transforms
        /// below.
        /// </summary>
        public unsafe int Matrix_SetM22 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M22 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        /// <summary>
        /// Pushes M22 as a single Lua number.
        /// </summary>
        public unsafe int Matrix_GetM22 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M22);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// Neither Transform nor TransformNormal below reads M23 or M24, so changing them does not
        /// affect those two functions.
        /// </summary>
        public unsafe int Matrix_SetM23 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M23 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        /// <summary>
        /// Pushes M23 as a single Lua number.
        /// </summary>
        public unsafe int Matrix_GetM23 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M23);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// Setter for M24, row 2, column 4.
        /// </summary>
        public unsafe int Matrix_SetM24 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M24 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        /// <summary>
        /// Pushes M24 as a single Lua number.
        /// </summary>
        public unsafe int Matrix_GetM24 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M24);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// The third row, M31 to M34, multiplies a Z component that Vector2 does not have, so these
        /// fields do not change the 2D transforms here.
        /// </summary>
        public unsafe int Matrix_SetM31 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M31 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        public unsafe int Matrix_GetM31 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M31);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// Setter for M32, row 3, column 2.
        /// </summary>
        public unsafe int Matrix_SetM32 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M32 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        public unsafe int Matrix_GetM32 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M32);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// Setter for M33, row 3, column 3.
        /// </summary>
        public unsafe int Matrix_SetM33 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M33 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        public unsafe int Matrix_GetM33 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M33);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// Setter for M34, row 3, column 4.
        /// </summary>
        public unsafe int Matrix_SetM34 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M34 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        public unsafe int Matrix_GetM34 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M34);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// M41 is the X translation: Transform adds it to the output X, while TransformNormal
        /// ignores it.
        /// </summary>
        public unsafe int Matrix_SetM41 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M41 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        /// <summary>
        /// Pushes M41 as a single Lua number.
        /// </summary>
        public unsafe int Matrix_GetM41 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M41);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// Setter for M14, row 1, column 4, which the 2D transforms below do not read.
        /// </summary>
        public unsafe int Matrix_SetM14 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M14 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        public unsafe int Matrix_GetM14 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M14);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// M43 and M44 complete the fourth row; like the third row they do not reach the Vector2
        /// transforms.
        /// </summary>
        public unsafe int Matrix_SetM43 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M43 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        public unsafe int Matrix_GetM43 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M43);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// Setter for M44, row 4, column 4.
        /// </summary>
        public unsafe int Matrix_SetM44 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                self->M44 = (float) lua.CheckNumber (2);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 0;
        }

        /// <summary>
        /// Pushes M44 as a single Lua number.
        /// </summary>
        public unsafe int Matrix_GetM44 (nint state) {
            try {
                var self = (Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 1);
                lua.PushNumber (self->M44);
            } catch (System.Exception exception) {
                HandleError (exception);
            }

            return 1;
        }

        /// <summary>
        /// Transforms a direction by the matrix from argument 2 and writes it into argument 3,
        /// using only the 2x2 part and skipping translation. With M41 = 5, M42 = 7 and an otherwise
        /// identity matrix, (1, 2) stays (1, 2), whereas Transform would give (6, 9).
        /// </summary>
        public unsafe int TransformNormal (nint state) {
            try {
                // Dereferencing copies the struct before the result is written, so the destination
                // may be the same Lua value as an input without corrupting the computation.
                var normal = *(Vector2*) api.CheckVal (lua, 1);
                var transformation = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 2);
                var t = Vector2.TransformNormal (normal, transformation);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            // Returns 0 because the result travels through the destination argument, not the
            // stack.
            return 0;
        }

        /// <summary>
        /// Componentwise sum written into argument 3. Because both inputs are copied first, passing
        /// the first vector again as the destination, as in Add(a, b, a), accumulates in place.
        /// </summary>
        public unsafe int Add (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.Add (value1, value2);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Computes value1 + (value2 - value1) * amount1 + (value3 - value1) * amount2 per
        /// component. With amounts 0 and 0 the result is value1; with 1 and 0 it is value2.
        /// </summary>
        public unsafe int Barycentric (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var value3 = *(Vector2*) api.CheckVal (lua, 3);
                var amount1 = (float) lua.CheckNumber (4);
                var amount2 = (float) lua.CheckNumber (5);
                var t = Vector2.Barycentric (value1, value2, value3, (float) amount1, (float) amount2);
                *(Vector2*) api.CheckVal (lua, 6) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Catmull-Rom spline through four points: at amount 0 the result equals value2 and at 1 it
        /// equals value3, while value1 and value4 only shape the curve between them.
        /// </summary>
        public unsafe int CatmullRom (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var value3 = *(Vector2*) api.CheckVal (lua, 3);
                var value4 = *(Vector2*) api.CheckVal (lua, 4);
                var amount = (float) lua.CheckNumber (5);
                var t = Vector2.CatmullRom (value1, value2, value3, value4, (float) amount);
                *(Vector2*) api.CheckVal (lua, 6) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Rounds the stored vector up in place, so (1.2, -1.7) becomes (2, -1); nothing is
        /// returned to Lua.
        /// </summary>
        public unsafe int Ceiling (nint state) {
            try {
                var self = (Vector2*) api.CheckVal (lua, 1);
                self->Ceiling ();
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;

        }

        /// <summary>
        /// Unlike Ceiling, the first argument is only read and stays unchanged; the rounded copy
        /// goes into argument 2.
        /// </summary>
        public unsafe int StaticCeiling (nint state) {
            try {
                var t = Vector2.Ceiling (*(Vector2*) api.CheckVal (lua, 1));
                *(Vector2*) api.CheckVal (lua, 2) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Limits each component separately: (5, -3) with min (0, 0) and max (4, 4) gives (4, 0).
        /// </summary>
        public unsafe int Clamp (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var min = *(Vector2*) api.CheckVal (lua, 2);
                var max = *(Vector2*) api.CheckVal (lua, 3);
                var t = Vector2.Clamp (value1, min, max);
                *(Vector2*) api.CheckVal (lua, 4) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Pushes the Euclidean distance as one number: (0, 0) to (3, 4) gives 5.
        /// </summary>
        public unsafe int Distance (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.Distance (value1, value2);
                lua.PushNumber (t);
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 1;
        }

        /// <summary>
        /// Same as Distance without the square root, so (0, 0) to (3, 4) gives 25; comparisons must
        /// then use a squared threshold.
        /// </summary>
        public unsafe int DistanceSquared (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.DistanceSquared (value1, value2);
                lua.PushNumber (t);
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 1;
        }

        /// <summary>
        /// Divides component by component. Float division by zero does not throw, so (1, 0) / (0,
        /// 0) yields (+infinity, NaN) and reaches Lua without calling HandleError.
        /// </summary>
        public unsafe int Divide (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.Divide (value1, value2);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Divides both components by one number: (6, 8) and 2 give (3, 4).
        /// </summary>
        public unsafe int DivideByScalar (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = (float) lua.CheckNumber (2);
                var t = Vector2.Divide (value1, (float) value2);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Pushes x1 * x2 + y1 * y2 as one number: (1, 2) and (3, 4) give 11.
        /// </summary>
        public unsafe int Dot (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.Dot (value1, value2);
                lua.PushNumber (t);
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 1;
        }

        /// <summary>
        /// Compares both components with exact float equality and pushes a Lua boolean, so vectors
        /// that differ only by rounding error compare as false.
        /// </summary>
        public unsafe int Equals (nint state) {
            try {
                var self = (Vector2*) api.CheckVal (lua, 1);
                var other = *(Vector2*) api.CheckVal (lua, 2);
                var t = self->Equals (other);
                lua.PushBoolean (t);
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 1;
        }

        /// <summary>
        /// Rounds the stored vector down in place: (1.7, -1.2) becomes (1, -2).
        /// </summary>
        public unsafe int Floor (nint state) {
            try {
                var self = (Vector2*) api.CheckVal (lua, 1);
                self->Floor ();
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;

        }

        /// <summary>
        /// Floors a copy of argument 1 into argument 2, leaving argument 1 unchanged.
        /// </summary>
        public unsafe int StaticFloor (nint state) {
            try {
                var t = Vector2.Floor (*(Vector2*) api.CheckVal (lua, 1));
                *(Vector2*) api.CheckVal (lua, 2) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Hermite curve from value1 to value2 with the given tangents: amount 0 yields value1 and
        /// amount 1 yields value2.
        /// </summary>
        public unsafe int Hermite (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var tangent1 = *(Vector2*) api.CheckVal (lua, 2);
                var value2 = *(Vector2*) api.CheckVal (lua, 3);
                var tangent2 = *(Vector2*) api.CheckVal (lua, 4);
                var amount = (float) lua.CheckNumber (5);
                var t = Vector2.Hermite (value1, tangent1, value2, tangent2, (float) amount);
                *(Vector2*) api.CheckVal (lua, 6) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Pushes the magnitude of the vector: (3, 4) gives 5.
        /// </summary>
        public unsafe int Length (nint state) {
            try {
                var self = (Vector2*) api.CheckVal (lua, 1);
                var t = self->Length ();
                lua.PushNumber (t);
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 1;
        }

        /// <summary>
        /// Magnitude without the square root: (3, 4) gives 25.
        /// </summary>
        public unsafe int LengthSquared (nint state) {
            try {
                var self = (Vector2*) api.CheckVal (lua, 1);
                var t = self->LengthSquared ();
                lua.PushNumber (t);
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 1;
        }

        /// <summary>
        /// Linear interpolation value1 + (value2 - value1) * amount: (0, 0) to (10, 20) at 0.25
        /// gives (2.5, 5). Amount is not clamped, so 2 extrapolates to (20, 40).
        /// </summary>
        public unsafe int Lerp (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var amount = (float) lua.CheckNumber (3);
                var t = Vector2.Lerp (value1, value2, (float) amount);
                *(Vector2*) api.CheckVal (lua, 4) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Same result as Lerp in exact arithmetic but computed as value1 * (1 - amount) + value2 *
        /// amount, which lands exactly on value2 when amount is 1.
        /// </summary>
        public unsafe int LerpPrecise (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var amount = (float) lua.CheckNumber (3);
                var t = Vector2.LerpPrecise (value1, value2, (float) amount);
                *(Vector2*) api.CheckVal (lua, 4) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Takes the larger value per component: (1, 5) and (3, 2) give (3, 5).
        /// </summary>
        public unsafe int Max (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.Max (value1, value2);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Takes the smaller value per component: (1, 5) and (3, 2) give (1, 2).
        /// </summary>
        public unsafe int Min (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.Min (value1, value2);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Multiplies component by component, not a dot product: (2, 3) and (4, 5) give (8, 15).
        /// </summary>
        public unsafe int Multiply (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.Multiply (value1, value2);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }
        /// <summary>
        /// Scales both components by one number: (2, 3) and 4 give (8, 12).
        /// </summary>
        public unsafe int MultiplyByScalar (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = (float) lua.CheckNumber (2);
                var t = Vector2.Multiply (value1, (float) value2);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Writes the sign-flipped copy of argument 1 into argument 2: (1, -2) becomes (-1, 2).
        /// </summary>
        public unsafe int Negate (nint state) {
            try {
                var t = Vector2.Negate (*(Vector2*) api.CheckVal (lua, 1));
                *(Vector2*) api.CheckVal (lua, 2) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Rescales the stored vector to length 1 in place: (3, 4) becomes (0.6, 0.8).
        /// </summary>
        public unsafe int Normalize (nint state) {
            try {
                var self = (Vector2*) api.CheckVal (lua, 1);
                self->Normalize ();
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;

        }

        /// <summary>
        /// Normalizes a copy of argument 1 into argument 2, leaving argument 1 unchanged.
        /// </summary>
        public unsafe int StaticNormalize (nint state) {
            try {
                var t = Vector2.Normalize (*(Vector2*) api.CheckVal (lua, 1));
                *(Vector2*) api.CheckVal (lua, 2) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Mirrors vector across the line with the given normal, as vector - 2 * Dot(vector,
        /// normal) * normal: (1, -1) with normal (0, 1) gives (1, 1). The formula assumes normal
        /// has length 1.
        /// </summary>
        public unsafe int Reflect (nint state) {
            try {
                var vector = *(Vector2*) api.CheckVal (lua, 1);
                var normal = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.Reflect (vector, normal);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Rounds each stored component to a whole number in place: (1.2, 3.7) becomes (1, 4).
        /// </summary>
        public unsafe int Round (nint state) {
            try {
                var self = (Vector2*) api.CheckVal (lua, 1);
                self->Round ();
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;

        }

        /// <summary>
        /// Rounds a copy of argument 1 into argument 2, leaving argument 1 unchanged.
        /// </summary>
        public unsafe int StaticRound (nint state) {
            try {
                var t = Vector2.Round (*(Vector2*) api.CheckVal (lua, 1));
                *(Vector2*) api.CheckVal (lua, 2) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Interpolates like Lerp but with an eased amount; at 0 it yields value1, at 1 value2, and
        /// at 0.5 the midpoint.
        /// </summary>
        public unsafe int SmoothStep (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var amount = (float) lua.CheckNumber (3);
                var t = Vector2.SmoothStep (value1, value2, (float) amount);
                *(Vector2*) api.CheckVal (lua, 4) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Componentwise difference value1 - value2: (5, 7) minus (2, 3) gives (3, 4).
        /// </summary>
        public unsafe int Subtract (nint state) {
            try {
                var value1 = *(Vector2*) api.CheckVal (lua, 1);
                var value2 = *(Vector2*) api.CheckVal (lua, 2);
                var t = Vector2.Subtract (value1, value2);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }

        /// <summary>
        /// Applies the full 2D affine part of the matrix: x' = x * M11 + y * M21 + M41 and y' = x *
        /// M12 + y * M22 + M42. With an identity matrix whose M41 and M42 were set to 5 and 7, (1,
        /// 2) becomes (6, 9).
        /// </summary>
        public unsafe int Transform (nint state) {
            try {
                var position = *(Vector2*) api.CheckVal (lua, 1);
                var matrix = *(Microsoft.Xna.Framework.Matrix*) api.CheckVal (lua, 2);
                var t = Vector2.Transform (position, matrix);
                *(Vector2*) api.CheckVal (lua, 3) = t;
            } catch (System.Exception exception) {
                HandleError (exception);
            }
            return 0;
        }
    }
}
