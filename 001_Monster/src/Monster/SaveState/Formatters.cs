/*
 * Converts save-state types to and from fixed-size raw byte blocks as CustomJsonFormatter
 * subclasses. Each formatter reports its byte count through Size, then writes or reads fields
 * through typed pointers in one fixed order, with no padding between fields. The physical point
 * formatters also expose static LoadFromData and SaveToData helpers that move a shared float
 * cursor by ref, so the single point body formatters can embed a point and carry on right after
 * it. Read and save orders must stay mirrored and agree with Size, or bytes already saved come
 * back into the wrong fields.
 */
using System.Runtime.CompilerServices;
using CarrionJson;
using Microsoft.Xna.Framework;
using Monster.Gameplay.Overworld;
using Monster.Physics.Bodies;

namespace Monster.SaveState;

public static class Formatters
{
    /// <summary>
    /// Stores a Ref as the single int held in its field i and rebuilds it through the int
    /// constructor, so the block is 4 bytes.
    /// </summary>
    public class DataRefFormatter : CustomJsonFormatter<Ref>
    {
        public override int Size => 4;

        public unsafe override Ref ReadObject(byte* data) => new Ref(*(int*)data);

        public unsafe override void SaveObject(Ref dataRef, byte* data)
        {
            *(int*)data = dataRef.i;
        }
    }

    /// <summary>
    /// Stores a Color as its 32-bit packed value. Saving casts PackedValue to int and reading takes
    /// the same bits back as a uint, so the cast changes no bits and a round trip returns the same
    /// colour.
    /// </summary>
    public class ColorFormatter : CustomJsonFormatter<Color>
    {
        public override int Size => 4;

        public unsafe override Color ReadObject(byte* data) => new Color(*(uint*)data);

        public unsafe override void SaveObject(Color color, byte* data) => *(int*)data = (int)color.PackedValue;
    }

    /// <summary>
    /// Copies the Vector2 struct bytes directly in both directions. The size of 8 is its two 4-byte
    /// floats, X then Y.
    /// </summary>
    public class Vector2Formatter : CustomJsonFormatter<Vector2>
    {
        public const int size = 8;

        public override int Size => size;

        public unsafe override Vector2 ReadObject(byte* data) => *(Vector2*)data;

        public unsafe override void SaveObject(Vector2 vector, byte* data)
        {
            *(Vector2*)data = vector;
        }
    }

    /// <summary>
    /// Copies the Vector3 struct bytes directly. The size of 12 is three 4-byte floats.
    /// </summary>
    public class Vector3Formatter : CustomJsonFormatter<Vector3>
    {
        public const int size = 12;
        public override int Size => size;

        public unsafe override Vector3 ReadObject(byte* data) => *(Vector3*)data;

        public unsafe override void SaveObject(Vector3 vector, byte* data)
        {
            *(Vector3*)data = vector;
        }
    }

    /// <summary>
    /// Lays out six ints in the order goals, jars and optionals, each as a count followed by its
    /// opened or solved number, so 6 × 4 = 24 bytes.
    /// </summary>
    public class OverworldLevelInfoFormatter : CustomJsonFormatter<OverworldLevelInfo>
    {
        public const int size = 24;
        public override int Size => size;

        public unsafe override OverworldLevelInfo ReadObject(byte* data)
        {
            var result = new OverworldLevelInfo();
            // The cursor moves one int after each read. The last field is read without moving it,
            // so nothing is touched past byte 24.
            int* ptr = (int*)data;

            result.goalsCount = *ptr++;
            result.goalsOpened = *ptr++;

            result.jarsCount = *ptr++;
            result.jarsSolved = *ptr++;

            result.optionalsCount = *ptr++;
            result.optionalsSolved = *ptr;

            return result;
        }

        /// <summary>
        /// Writes the same six ints in the same order that ReadObject reads them.
        /// </summary>
        public unsafe override void SaveObject(OverworldLevelInfo p, byte* data)
        {
            int* ptr = (int*)data;

            *ptr++ = p.goalsCount;
            *ptr++ = p.goalsOpened;

            *ptr++ = p.jarsCount;
            *ptr++ = p.jarsSolved;

            *ptr++ = p.optionalsCount;
            *ptr = p.optionalsSolved;
        }
    }

    /// <summary>
    /// Four floats, p.X, p.Y, v.X and v.Y, so 4 × 4 = 16 bytes.
    /// </summary>
    public class PhysicalPointSmallFormatter : CustomJsonFormatter<CopiedData.PhysicalPointSmall>
    {
        public const int size = 16;

        public override int Size => size;

        public unsafe override CopiedData.PhysicalPointSmall ReadObject(byte* data)
        {
            var result = new CopiedData.PhysicalPointSmall();

            float* fptr = (float*)data;
            // LoadFromData fills result and moves fptr forward by four floats.
            LoadFromData(result, ref fptr);

            return result;
        }

        /// <summary>
        /// Shared with SinglePointBodySmallFormatter. Because fptr is passed by ref, it comes back
        /// pointing just past the fourth float, so a caller can go on reading the fields that
        /// follow.
        /// </summary>
        public unsafe static void LoadFromData(CopiedData.PhysicalPointSmall p, ref float* fptr)
        {
            p.p.X = *fptr++;
            p.p.Y = *fptr++;
            p.v.X = *fptr++;
            p.v.Y = *fptr++;
        }

        public unsafe override void SaveObject(CopiedData.PhysicalPointSmall p, byte* data)
        {
            float* fptr = (float*)data;
            SaveToData(p, ref fptr);
        }

        /// <summary>
        /// Writes in the same order LoadFromData reads and leaves fptr 16 bytes further on, ready
        /// for the caller's next field.
        /// </summary>
        public unsafe static void SaveToData(CopiedData.PhysicalPointSmall p, ref float* fptr)
        {
            *fptr++ = p.p.X;
            *fptr++ = p.p.Y;
            *fptr++ = p.v.X;
            *fptr++ = p.v.Y;
        }
    }

    /// <summary>
    /// Five floats: the four of the small point plus m, so 20 bytes.
    /// </summary>
    public class PhysicalPointMediumFormatter : CustomJsonFormatter<CopiedData.PhysicalPointMedium>
    {
        public const int size = 20;

        public override int Size => size;

        public unsafe override CopiedData.PhysicalPointMedium ReadObject(byte* data)
        {
            var result = new CopiedData.PhysicalPointMedium();

            float* fptr = (float*)data;
            LoadFromData(result, ref fptr);

            return result;
        }

        /// <summary>
        /// Reads p.X, p.Y, v.X, v.Y and then m. It leaves fptr past byte 20 for
        /// SinglePointBodyMediumFormatter to continue from.
        /// </summary>
        public unsafe static void LoadFromData(CopiedData.PhysicalPointMedium p, ref float* fptr)
        {
            p.p.X = *fptr++;
            p.p.Y = *fptr++;
            p.v.X = *fptr++;
            p.v.Y = *fptr++;
            p.m = *fptr++;
        }

        public unsafe override void SaveObject(CopiedData.PhysicalPointMedium p, byte* data)
        {
            float* fptr = (float*)data;
            SaveToData(p, ref fptr);
        }

        /// <summary>
        /// Mirrors LoadFromData field for field. Any change here must be made there too, and in
        /// Size.
        /// </summary>
        public unsafe static void SaveToData(CopiedData.PhysicalPointMedium p, ref float* fptr)
        {
            *fptr++ = p.p.X;
            *fptr++ = p.p.Y;
            *fptr++ = p.v.X;
            *fptr++ = p.v.Y;
            *fptr++ = p.m;
        }
    }

    /// <summary>
    /// Nine floats in the order p, v, f, d, gM and m, with the vectors counted as two floats each,
    /// so 9 × 4 = 36 bytes.
    /// </summary>
    public class PhysicalPointFullFormatter : CustomJsonFormatter<CopiedData.PhysicalPointFull>
    {
        public const int size = 36;

        public override int Size => size;

        public unsafe override CopiedData.PhysicalPointFull ReadObject(byte* data)
        {
            var result = new CopiedData.PhysicalPointFull();

            float* fptr = (float*)data;
            LoadFromData(result, ref fptr);

            return result;
        }

        /// <summary>
        /// Advances fptr by nine floats, so SinglePointBodyFullFormatter continues at byte 36.
        /// </summary>
        public unsafe static void LoadFromData(CopiedData.PhysicalPointFull p, ref float* fptr)
        {
            p.p.X = *fptr++;
            p.p.Y = *fptr++;
            p.v.X = *fptr++;
            p.v.Y = *fptr++;
            p.f.X = *fptr++;
            p.f.Y = *fptr++;
            p.d = *fptr++;
            p.gM = *fptr++;
            p.m = *fptr++;
        }

        public unsafe override void SaveObject(CopiedData.PhysicalPointFull p, byte* data)
        {
            float* fptr = (float*)data;
            SaveToData(p, ref fptr);
        }

        /// <summary>
        /// Same nine-float order as LoadFromData.
        /// </summary>
        public unsafe static void SaveToData(CopiedData.PhysicalPointFull p, ref float* fptr)
        {
            *fptr++ = p.p.X;
            *fptr++ = p.p.Y;
            *fptr++ = p.v.X;
            *fptr++ = p.v.Y;
            *fptr++ = p.f.X;
            *fptr++ = p.f.Y;
            *fptr++ = p.d;
            *fptr++ = p.gM;
            *fptr++ = p.m;
        }
    }

    /// <summary>
    /// A single float, distance, which is 4 bytes.
    /// </summary>
    public class DistanceJointSmallFormatter : CustomJsonFormatter<CopiedData.DistanceJointSmall>
    {
        public const int size = 4;

        public override int Size => size;

        public unsafe override CopiedData.DistanceJointSmall ReadObject(byte* data) => new CopiedData.DistanceJointSmall()
        {
            distance = *(float*)data
        };

        public unsafe override void SaveObject(CopiedData.DistanceJointSmall p, byte* data)
        {
            *(float*)data = p.distance;
        }
    }
    
    /// <summary>
    /// Two floats, distance then springCoef, which is 8 bytes.
    /// </summary>
    public class StretchableJointSmallFormatter : CustomJsonFormatter<CopiedData.StretchableJointSmall>
    {
        public const int size = 8;

        public override int Size => size;

        /// <summary>
        /// The cursor advances after distance but not after springCoef, so only 8 bytes are read.
        /// </summary>
        public unsafe override CopiedData.StretchableJointSmall ReadObject(byte* data)
        {
            float* fptr = (float*)data;

            return new CopiedData.StretchableJointSmall()
            {
                distance = *fptr++,
                springCoef = *fptr
            };
        }

        public unsafe override void SaveObject(CopiedData.StretchableJointSmall p, byte* data)
        {
            float* fptr = (float*)data;

            *fptr++ = p.distance;
            *fptr = p.springCoef;
        }
    }

    /// <summary>
    /// Layout: the 16-byte small point, then r at byte 16, then cW and cF as two 8-byte ulongs at
    /// bytes 20 and 28. That gives 16 + 4 + 8 + 8 = 36.
    /// </summary>
    public class SinglePointBodySmallFormatter : CustomJsonFormatter<CopiedData.SinglePointBodySmall>
    {
        public const int size = 36;

        public override int Size => size;

        public unsafe override CopiedData.SinglePointBodySmall ReadObject(byte* data)
        {
            var result = new CopiedData.SinglePointBodySmall();

            float* fptr = (float*)data;
            // Reuses the point helper, which hands fptr back at byte 16, where r is read.
            PhysicalPointSmallFormatter.LoadFromData(result.point, ref fptr);
            result.r = *fptr++;

            // The float cursor is reinterpreted as a ulong pointer at byte 20, right after r, with
            // no padding added.
            ulong* lptr = (ulong*)fptr;
            // Each CollisionMask is stored as a full 64-bit value.
            result.cW = (CollisionMask)(*lptr++);
            result.cF = (CollisionMask)(*lptr);

            return result;
        }

        /// <summary>
        /// Mirrors ReadObject: point, r, then the two masks as ulongs.
        /// </summary>
        public unsafe override void SaveObject(CopiedData.SinglePointBodySmall p, byte* data)
        {
            float* fptr = (float*)data;
            PhysicalPointSmallFormatter.SaveToData(p.point, ref fptr);
            *fptr++ = p.r;

            ulong* lptr = (ulong*)fptr;
            *lptr++ = (ulong)p.cW;
            *lptr = (ulong)p.cF;
        }
    }

    /// <summary>
    /// The 20-byte medium point, then r, then two ulong masks: 20 + 4 + 8 + 8 = 40 bytes.
    /// </summary>
    public class SinglePointBodyMediumFormatter : CustomJsonFormatter<CopiedData.SinglePointBodyMedium>
    {
        public const int size = 40;

        public override int Size => size;

        public unsafe override CopiedData.SinglePointBodyMedium ReadObject(byte* data)
        {
            var result = new CopiedData.SinglePointBodyMedium();

            float* fptr = (float*)data;
            // fptr comes back at byte 20, so r sits at 20 and the masks start at 24.
            PhysicalPointMediumFormatter.LoadFromData(result.point, ref fptr);
            result.r = *fptr++;

            ulong* lptr = (ulong*)fptr;
            result.cW = (CollisionMask)(*lptr++);
            result.cF = (CollisionMask)(*lptr);

            return result;
        }

        /// <summary>
        /// Same order as ReadObject: point, r, cW, cF.
        /// </summary>
        public unsafe override void SaveObject(CopiedData.SinglePointBodyMedium p, byte* data)
        {
            float* fptr = (float*)data;
            PhysicalPointMediumFormatter.SaveToData(p.point, ref fptr);
            *fptr++ = p.r;

            ulong* lptr = (ulong*)fptr;
            *lptr++ = (ulong)p.cW;
            *lptr = (ulong)p.cF;
        }
    }

    /// <summary>
    /// The 36-byte full point, then r and bC as floats, then two ulong masks at bytes 44 and 52: 36
    /// + 4 + 4 + 16 = 60 bytes.
    /// </summary>
    public class SinglePointBodyFullFormatter : CustomJsonFormatter<CopiedData.SinglePointBodyFull>
    {
        public const int size = 60;

        public override int Size => size;

        public unsafe override CopiedData.SinglePointBodyFull ReadObject(byte* data)
        {
            var result = new CopiedData.SinglePointBodyFull();

            float* fptr = (float*)data;
            // fptr returns at byte 36, where r is read, and bC is read at 40.
            PhysicalPointFullFormatter.LoadFromData(result.point, ref fptr);
            result.r = *fptr++;
            result.bC = *fptr++;

            ulong* lptr = (ulong*)fptr;
            result.cW = (CollisionMask)(*lptr++);
            result.cF = (CollisionMask)(*lptr);

            return result;
        }

        /// <summary>
        /// Writes the point, r, bC, cW and cF in the read order.
        /// </summary>
        public unsafe override void SaveObject(CopiedData.SinglePointBodyFull p, byte* data)
        {
            float* fptr = (float*)data;
            PhysicalPointFullFormatter.SaveToData(p.point, ref fptr);
            *fptr++ = p.r;
            *fptr++ = p.bC;

            ulong* lptr = (ulong*)fptr;
            *lptr++ = (ulong)p.cW;
            *lptr = (ulong)p.cF;
        }
    }
    
    /// <summary>
    /// One float p at byte 0 followed directly by the double dt at byte 4, so 4 + 8 = 12 bytes.
    /// </summary>
    public class TimeTrackerFormatter : CustomJsonFormatter<CopiedData.TimeTracker>
    {
        public const int size = 12;

        public override int Size => size;

        public unsafe override CopiedData.TimeTracker ReadObject(byte* data)
        {
            var result = new CopiedData.TimeTracker();
            float* fptr = (float*)data;

            result.p = *fptr++;
            // After p the cursor is at byte 4, and it is reinterpreted as a double pointer to read
            // all 8 bytes of dt.
            result.dt = *(double*)fptr;

            return result;
        }

        /// <summary>
        /// Writes p, steps one float, then writes dt as a double in the remaining 8 bytes.
        /// </summary>
        public unsafe override void SaveObject(CopiedData.TimeTracker tt, byte* data)
        {
            float* fptr = (float*)data;
            
            *fptr++ = tt.p;
            *(double*)fptr = tt.dt;
        }
    }

    /// <summary>
    /// Five floats: current.X, current.Y, target.X, target.Y and sweepSpeed, so 20 bytes.
    /// </summary>
    public class SweepVector2Formatter : CustomJsonFormatter<CopiedData.SweepVector2>
    {
        public const int size = 20;

        public override int Size => size;

        public unsafe override CopiedData.SweepVector2 ReadObject(byte* data)
        {
            var result = new CopiedData.SweepVector2();
            float* fptr = (float*)data;

            result.current.X = *fptr++;
            result.current.Y = *fptr++;
            result.target.X = *fptr++;
            result.target.Y = *fptr++;
            result.sweepSpeed = *fptr;

            return result;
        }

        /// <summary>
        /// Same five-float order as ReadObject; the last write does not advance the cursor.
        /// </summary>
        public unsafe override void SaveObject(CopiedData.SweepVector2 s, byte* data)
        {
            float* fptr = (float*)data;

            *fptr++ = s.current.X;
            *fptr++ = s.current.Y;
            *fptr++ = s.target.X;
            *fptr++ = s.target.Y;
            *fptr = s.sweepSpeed;
        }
    }

    /// <summary>
    /// Three floats, current, target and sweepSpeed, so 12 bytes.
    /// </summary>
    public class SweepFloatFormatter : CustomJsonFormatter<CopiedData.SweepFloat>
    {
        public const int size = 12;

        public override int Size => size;

        public unsafe override CopiedData.SweepFloat ReadObject(byte* data)
        {
            var result = new CopiedData.SweepFloat();
            float* fptr = (float*)data;

            result.current = *fptr++;
            result.target = *fptr++;
            result.sweepSpeed = *fptr;

            return result;
        }

        /// <summary>
        /// Writes current, target and sweepSpeed in the order ReadObject reads them.
        /// </summary>
        public unsafe override void SaveObject(CopiedData.SweepFloat s, byte* data)
        {
            float* fptr = (float*)data;

            *fptr++ = s.current;
            *fptr++ = s.target;
            *fptr = s.sweepSpeed;
        }
    }
}
