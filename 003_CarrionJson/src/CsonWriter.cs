/*
 * Encodes values into a growable byte buffer in the one-byte-token binary format that CsonReader
 * decodes. Each value is a token, optionally followed by a fixed-size or length-prefixed payload,
 * and lengths and member keys are written in the narrowest width that holds them. Strings of up to
 * 64 characters are replaced by 4-byte indexes into the StringCache. The order of calls matters:
 * ReserveSpaceForMemberCache must write the 4-byte header at offset 0 first, and WriteMemberCache,
 * called last, appends the string table and patches the header with the table's offset. GetData
 * copies out the bytes written since Reset.
 */
using System;
using CarrionJson.Reflection;
using System.Text;
using System.Runtime.CompilerServices;
using static CarrionJson.JsonBinaryTokens;

namespace CarrionJson
{
    public partial class CsonWriter : SerializerWriter
    {
        /// <summary>
        /// Strings whose UTF-16 length is at most this many characters are interned in the cache
        /// instead of being written inline.
        /// </summary>
        private const int cachedStringLength = 64;
        /// <summary>
        /// Initial capacity only; RequireSpace grows dataBuffer as needed.
        /// </summary>
        private const int bufferSize = 4096;
        /// <summary>
        /// Also the bound for 8-bit array lengths in BeginArray: lengths below 256 fit in one byte.
        /// </summary>
        private const int tmpBufferSize = 256;
        /// <summary>
        /// Offset of the 4-byte string-table pointer that the reader checks first.
        /// </summary>
        private const int cachePointerPosition = 0;

        private StringCache cache;
        private byte[] dataBuffer = new byte[bufferSize];
        private readonly byte[] tmpBuffer = new byte[tmpBufferSize];
        /// <summary>
        /// Next free byte in dataBuffer, which also equals the number of bytes written.
        /// </summary>
        private int bufferPosition;

        /// <summary>
        /// Copies the output into the caller's array, growing it only when it is too short, and
        /// returns the byte count. A reused array may be longer than the output, so only that many
        /// bytes are valid.
        /// </summary>
        public int GetData(ref byte[] data)
        {
            if (data.Length < bufferPosition)
            {
                Array.Resize(ref data, bufferPosition);
            }
            Buffer.BlockCopy(dataBuffer, 0, data, 0, bufferPosition);
            return bufferPosition;
        }

        public byte[] GetData()
        {
            var buffer = new byte[bufferPosition];
            Buffer.BlockCopy(dataBuffer, 0, buffer, 0, bufferPosition);
            return buffer;
        }

        /// <summary>
        /// Rewinds without clearing dataBuffer or the string cache, so the next document overwrites
        /// the old bytes.
        /// </summary>
        public void Reset()
        {
            bufferPosition = 0;
        }

        public override void SetStringCache(StringCache cache)
        {
            this.cache = cache;
        }

        /// <summary>
        /// Appends the cache table at the current end: the count, then each string inline in index
        /// order. It then jumps back to offset 0, overwrites the reserved header with the table's
        /// offset (or -1 when nothing was cached) and restores the cursor. Example: a body ending
        /// at byte 120 with two cached strings puts 120 in the header and the table from byte 120
        /// onward.
        /// </summary>
        public override void WriteMemberCache()
        {
            var cachePointer = bufferPosition;
            var count = cache.Count;
            if (count > 0)
            {
                Write(count);
                for (int i = 0; i < count; i++)
                {
                    var text = cache.GetString(i);
                    // Table entries are written inline, never cached, so the reader can load them
                    // while its cache is still empty.
                    WriteUTF8String(text);
                }
            }
            else
            {
                cachePointer = -1;
            }
            var backupPos = bufferPosition;
            bufferPosition = cachePointerPosition;
            Write(cachePointer);
            bufferPosition = backupPos;
        }

        /// <summary>
        /// Placeholder for the table offset. It must be the first write so it lands at
        /// cachePointerPosition.
        /// </summary>
        public override void ReserveSpaceForMemberCache()
        {
            Write(0);
        }

        /// <summary>
        /// Picks the smallest signed form that holds the index: up to 127 takes two bytes, up to
        /// 32767 three, beyond that five. Example: index 200 becomes i16Token plus two bytes.
        /// </summary>
        public override void WriteMemberKey(int index)
        {
            if (index <= sbyte.MaxValue)
            {
                Write(i8Token, (sbyte)index);
            }
            else if (index <= short.MaxValue)
            {
                Write(i16Token, (short)index);
            }
            else
            {
                Write(i32Token, index);
            }
        }

        /// <summary>
        /// Writes only the token and the element count, in one, two or four bytes; no token marks
        /// the array's end. Example: 300 elements exceed 255 and become binaryArrayBegin16 with a
        /// 2-byte count.
        /// </summary>
        public override void BeginArray(int length, bool isSpace, bool isNewline)
        {
            if (length < tmpBufferSize)
            {
                Write(binaryArrayBegin8, (byte)length);
            }
            else if (length < 65536)
            {
                Write(binaryArrayBegin16, (ushort)length);
            }
            else
            {
                Write(binaryArrayBegin32, length);
            }
        }

        public override void BeginObject(bool startWithNewline, bool endWithNewline)
        {
            Write(binaryObjectBegin);
        }

        /// <summary>
        /// Arrays are count-prefixed, so nothing needs to mark their end.
        /// </summary>
        public override void EndArray(bool isSpace, bool isNewline, bool writeComma)
        {
        }

        public override void EndObject(bool writeComma, bool wasNewlined)
        {
            Write(binaryObjectEnd);
        }

        public override void Flush()
        {
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Member names are written inline and never go through the string cache.
        /// </summary>
        public override void WriteKey(string name, bool isSpace)
        {
            WriteUTF8String(name);
        }

        /// <summary>
        /// Writes typeToken followed by either an i32 type number or an inline name, the two forms
        /// ReadTypeName accepts.
        /// </summary>
        public override void WriteType(object value, ReflectionCache.CachedType type, bool writeComma, bool isMinified)
        {
            Write(typeToken);
            switch (type.typeCode)
            {
                case TypeCode.Int32:
                    Write(i32Token, (int)value);
                    break;
                case TypeCode.String:
                    WriteUTF8String((string)value);
                    break;
            }
        }

        public override void WriteLine()
        {
        }

        public override void WriteSpace()
        {
        }

        /// <summary>
        /// Only byte and uint arrays are written as raw blocks, and WritePrimitiveArray handles
        /// exactly these two.
        /// </summary>
        public override bool IsPrimitiveArray(TypeCode elementTypeCode)
        {
            return elementTypeCode == TypeCode.Byte || elementTypeCode == TypeCode.UInt32;
        }

        /// <summary>
        /// Writes the data token, a 4-byte element count and the raw element bytes. For uint arrays
        /// the byte count is the length times 4, so 3 elements copy 12 bytes.
        /// </summary>
        public override void WritePrimitiveArray(TypeCode elementTypeCode, object value)
        {
            if (elementTypeCode == TypeCode.Byte)
            {
                var arrData = (byte[])value;
                Write(byteDataToken, arrData.Length);
                WriteBuffer(arrData, arrData.Length);
            }
            else if (elementTypeCode == TypeCode.UInt32)
            {
                var arrData = (uint[])value;
                Write(uintDataToken, arrData.Length);
                WriteBuffer(arrData, arrData.Length << 2);
            }
        }

        /// <summary>
        /// No length is written, so the reader must be given the same count to read the data back.
        /// </summary>
        public override void WriteCustomData(byte[] bytes, int count, bool writeComma)
        {
            Write(customToken);
            WriteBuffer(bytes, count);
        }

        /// <summary>
        /// Null is a lone nullToken, and booleans are carried by the token itself with no payload.
        /// Numbers are a token followed by their bytes in native order.
        /// </summary>
        public override void WriteValue(object value, ReflectionCache.CachedType type, bool writeComma, bool isMinified)
        {
            if (value == null)
            {
                Write(nullToken);
                return;
            }
            switch (type.typeCode)
            {
                case TypeCode.Byte:
                    Write(ui8Token, (byte)value);
                    break;
                case TypeCode.SByte:
                    Write(i8Token, (sbyte)value);
                    break;
                case TypeCode.UInt16:
                    Write(ui16Token, (ushort)value);
                    break;
                case TypeCode.UInt32:
                    Write(ui32Token, (uint)value);
                    break;
                case TypeCode.UInt64:
                    Write(ui64Token, (ulong)value);
                    break;
                case TypeCode.Int16:
                    Write(i16Token, (short)value);
                    break;
                case TypeCode.Int32:
                    Write(i32Token, (int)value);
                    break;
                case TypeCode.Int64:
                    Write(i64Token, (long)value);
                    break;
                case TypeCode.Single:
                    Write(f32Token, (float)value);
                    break;
                case TypeCode.Double:
                    Write(f64Token, (double)value);
                    break;
                case TypeCode.Boolean:
                    Write((bool)value ? boolTrueToken : boolFalseToken);
                    break;
                case TypeCode.String:
                    CacheOrWriteString(value);
                    break;
                default:
                    CacheOrWriteString(value);
                    break;
            }
        }

        /// <summary>
        /// Short strings become cachedString plus the 4-byte index from the cache, so each repeat
        /// costs five bytes; longer strings go inline with a length prefix.
        /// </summary>
        private void CacheOrWriteString(object value)
        {
            var str = (string)value;
            if (str.Length <= cachedStringLength)
            {
                Write(cachedString, cache.CacheString(str));
            }
            else
            {
                WriteUTF8String(str);
            }
        }

        /// <summary>
        /// Measures the UTF-8 size first so the length prefix can precede the bytes, then encodes
        /// straight into dataBuffer. Example: a 5-character string containing one two-byte
        /// character is 6 bytes, giving stringToken8b, 6, then the bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void WriteUTF8String(string value)
        {
            var valueLength = Encoding.UTF8.GetByteCount(value);
            BeginUTF8String(valueLength);
            Encoding.UTF8.GetBytes(value, 0, value.Length, dataBuffer, bufferPosition);
            bufferPosition += valueLength;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void WriteUTF8String(byte[] valueBytes)
        {
            var valueLength = valueBytes.Length;
            BeginUTF8String(valueLength);
            Buffer.BlockCopy(valueBytes, 0, dataBuffer, bufferPosition, valueLength);
            bufferPosition += valueLength;
        }

        /// <summary>
        /// Writes the string token with the narrowest length field and makes room for the bytes.
        /// </summary>
        private void BeginUTF8String(int valueLength)
        {
            // A length of 255 still fits the 8-bit form, 256 needs 16 bits, and 65536 or more
            // needs 32 bits.
            if (valueLength <= byte.MaxValue)
                Write(stringToken8b, (byte)valueLength);
            else if (valueLength <= ushort.MaxValue)
                Write(stringToken16b, (ushort)valueLength);
            else
                Write(stringToken32b, valueLength);
            // Reserves room for the payload after the header, so the encode or copy that follows
            // stays inside dataBuffer.
            RequireSpace(valueLength);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void Write(byte b)
        {
            RequireSpace(1);
            dataBuffer[bufferPosition++] = b;
        }

        /// <summary>
        /// Untokened 4-byte write, used for the cache header and the table count.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Write(int i)
        {
            RequireSpace(4);
            fixed(byte* buf = &dataBuffer[bufferPosition])
            {
                *(int*)buf = i;
            }
            bufferPosition += 4;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void Write(byte b1, byte b2)
        {
            RequireSpace(2);
            dataBuffer[bufferPosition++] = b1;
            dataBuffer[bufferPosition++] = b2;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void Write(byte b1, sbyte b2)
        {
            RequireSpace(2);
            dataBuffer[bufferPosition++] = b1;
            dataBuffer[bufferPosition++] = (byte)b2;
        }

        /// <summary>
        /// Each typed write puts the token first and then stores the payload through a pointer cast
        /// in native byte order, which CsonReader's pointer reads reverse.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Write(byte b1, ushort b2)
        {
            RequireSpace(3);
            dataBuffer[bufferPosition++] = b1;
            fixed(byte* buf = &dataBuffer[bufferPosition])
            {
                *(ushort*)buf = b2;
            }
            bufferPosition += 2;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Write(byte b1, short b2)
        {
            RequireSpace(3);
            dataBuffer[bufferPosition++] = b1;
            fixed(byte* buf = &dataBuffer[bufferPosition])
            {
                *(short*)buf = b2;
            }
            bufferPosition += 2;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Write(byte b1, uint b2)
        {
            RequireSpace(5);
            dataBuffer[bufferPosition++] = b1;
            fixed(byte* buf = &dataBuffer[bufferPosition])
            {
                *(int*)buf = (int)b2;
            }
            bufferPosition += 4;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Write(byte b1, int b2)
        {
            RequireSpace(5);
            dataBuffer[bufferPosition++] = b1;
            fixed(byte* buf = &dataBuffer[bufferPosition])
            {
                *(int*)buf = b2;
            }
            bufferPosition += 4;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Write(byte b1, ulong b2)
        {
            RequireSpace(9);
            dataBuffer[bufferPosition++] = b1;
            fixed(byte* buf = &dataBuffer[bufferPosition])
            {
                *(long*)buf = (long)b2;
            }
            bufferPosition += 8;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Write(byte b1, long b2)
        {
            RequireSpace(9);
            dataBuffer[bufferPosition++] = b1;
            fixed(byte* buf = &dataBuffer[bufferPosition])
            {
                *(long*)buf = b2;
            }
            bufferPosition += 8;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Write(byte b1, float b2)
        {
            RequireSpace(9);
            dataBuffer[bufferPosition++] = b1;
            fixed(byte* buf = &dataBuffer[bufferPosition])
            {
                *(float*)buf = b2;
            }
            bufferPosition += 4;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Write(byte b1, double b2)
        {
            RequireSpace(9);
            dataBuffer[bufferPosition++] = b1;
            fixed(byte* buf = &dataBuffer[bufferPosition])
            {
                *(double*)buf = b2;
            }
            bufferPosition += 8;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void WriteBuffer(Array buf, int count)
        {
            RequireSpace(count);
            Buffer.BlockCopy(buf, 0, dataBuffer, bufferPosition, count);
            bufferPosition += count;
        }

        /// <summary>
        /// Asks JsonUtils.EnsureSize for room up to bufferPosition + neededSpace. dataBuffer is
        /// passed by reference so the field can be swapped for a larger array, and each write
        /// method pins dataBuffer only after this call.
        /// </summary>
        private void RequireSpace(int neededSpace)
        {
            JsonUtils.EnsureSize(ref dataBuffer, bufferPosition + neededSpace);
        }
    }
}
