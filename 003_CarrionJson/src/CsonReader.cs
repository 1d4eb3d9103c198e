/*
 * Decodes the binary token stream that CsonWriter produces, reading from an in-memory byte array
 * with one cursor (bufferPosition) that moves forward as each token and its payload are consumed.
 * Each value starts with a one-byte token from JsonBinaryTokens, and that token sets how many
 * payload bytes follow, so ReadValue, SkipEntity and SkipField know where the next value begins.
 * Strings are written either inline with an 8-, 16- or 32-bit UTF-8 length prefix, or as a 4-byte
 * index into the StringCache. ReadMemberCache fills that cache from a table at the end of the
 * buffer and must run before anything else is read. Objects are bracketed by begin and end tokens,
 * while arrays carry their element count up front and have no end token.
 */
using System;
using CarrionJson.Reflection;
using System.Globalization;
using System.Text;
using System.Runtime.CompilerServices;
using static CarrionJson.JsonBinaryTokens;

namespace CarrionJson
{
    /// <summary>
    /// Implements SerializerReader over a byte array. The text-layout callbacks Start, End and
    /// EndArray do nothing here, because the binary layout needs no delimiter for them.
    /// </summary>
    public class CsonReader : SerializerReader
    {
        /// <summary>
        /// Supplies the strings behind cachedString tokens. It must be set through SetStringCache
        /// before ReadMemberCache runs or any cached string is read.
        /// </summary>
        private StringCache cache;
        /// <summary>
        /// The whole encoded document; the reader holds the caller's array reference and reads from
        /// it in place.
        /// </summary>
        private byte[] buffer;
        /// <summary>
        /// Offset of the next unread byte. Each helper advances it by exactly the bytes it
        /// consumed, so on a syntax error it still points at the offending token, and
        /// GetAdjacentCodeForError reports that offset.
        /// </summary>
        private int bufferPosition;

        public int Position => bufferPosition;

        public CsonReader(byte[] buffer)
        {
            this.buffer = buffer;
        }

        /// <summary>
        /// Reuses the reader for another buffer and rewinds to offset 0 so ReadMemberCache can run
        /// again. The string cache reference is kept unchanged.
        /// </summary>
        public void Reset(byte[] buffer)
        {
            this.buffer = buffer;
            this.bufferPosition = 0;
        }

        public override void Dispose()
        {
        }

        public override void End()
        {
        }

        public override void EndArray()
        {
        }

        public override void SetStringCache(StringCache cache)
        {
            this.cache = cache;
        }

        /// <summary>
        /// The first four bytes of a document hold the offset of the string table that the writer
        /// appends at the end, or -1 when nothing was cached. The table is a 4-byte count followed
        /// by that many inline strings, loaded in order so each string's position matches its
        /// cached index. Example: a header value of 120 with a count of 2 loads the two strings
        /// that start at byte 124, then the cursor returns to 4, the first byte of the document
        /// body.
        /// </summary>
        public override void ReadMemberCache()
        {
            // The header is read from byte 0, so running this after any other read would
            // misinterpret body data as the table offset.
            if (bufferPosition != 0)
            {
                throw new Exception("Call ReadMemberCache before reading the rest of the file.");
            }
            var memberCacheOffset = ReadInt();
            if (memberCacheOffset == -1)
            {
                return;
            }
            bufferPosition = memberCacheOffset;
            var count = ReadInt();
            for (var i = 0; i < count; i++)
            {
                var str = ReadStringEntity();
                cache.LoadString(str);
            }
            bufferPosition = 4;
        }

        /// <summary>
        /// Member keys are integer indexes written in the narrowest signed width. Each branch
        /// consumes the token and then reads 1, 2 or 4 payload bytes.
        /// </summary>
        public override int ReadMemberKey()
        {
            switch (buffer[bufferPosition])
            {
                case i8Token:
                    bufferPosition++;
                    return ReadSByte();
                case i16Token:
                    bufferPosition++;
                    return ReadShort();
                case i32Token:
                    bufferPosition++;
                    return ReadInt();
                default:
                    throw JsonSyntaxError.CreateUnexpectedToken(this, buffer[bufferPosition].ToString());
            }
        }

        /// <summary>
        /// Requires and consumes the end token; NextObjectValue and TryEndObject only peek at it.
        /// </summary>
        public override void EndObject()
        {
            ReadExpectToken(binaryObjectEnd);
        }

        /// <summary>
        /// Binary input has no readable text around an error, so the message gives the cursor
        /// offset instead.
        /// </summary>
        public override string GetAdjacentCodeForError()
        {
            return $"(binary at position {bufferPosition})";
        }

        /// <summary>
        /// Arrays are length-prefixed and have no end token, so the caller drives iteration from
        /// the length returned by NullCheckBeginArray, and this never signals an end.
        /// </summary>
        public override bool NextArrayValue()
        {
            return true;
        }

        /// <summary>
        /// Objects carry no member count, so members continue until the end token is the next byte.
        /// The token is left in place for EndObject to consume.
        /// </summary>
        public override bool NextObjectValue()
        {
            return !(buffer[bufferPosition] == binaryObjectEnd);
        }

        /// <summary>
        /// Reads the array header and returns the element count stored after the token in 1, 2 or 4
        /// bytes. A null token returns true with length -1, so the caller can assign null instead
        /// of building an array. Example: binaryArrayBegin16 followed by the value 300 gives length
        /// 300 and leaves the cursor on the first element.
        /// </summary>
        public override bool NullCheckBeginArray(out int length)
        {
            switch (buffer[bufferPosition])
            {
                case binaryArrayBegin8:
                    bufferPosition++;
                    length = ReadByte();
                    return false;
                case binaryArrayBegin16:
                    bufferPosition++;
                    length = ReadUShort();
                    return false;
                case binaryArrayBegin32:
                    bufferPosition++;
                    length = ReadInt();
                    return false;
                case nullToken:
                    bufferPosition++;
                    length = -1;
                    return true;
                default:
                    throw JsonSyntaxError.CreateUnexpectedToken(this, buffer[bufferPosition].ToString());
            }
        }

        /// <summary>
        /// On a null token, consumes it and returns true. Otherwise the object begin token is
        /// required and consumed, leaving the cursor on the first member.
        /// </summary>
        public override bool NullCheckBeginObject()
        {
            var token = buffer[bufferPosition];
            if (token == nullToken)
            {
                bufferPosition++;
                return true;
            }
            if (token != binaryObjectBegin)
            {
                throw JsonSyntaxError.CreateUnexpectedToken(this, token.ToString());
            }
            bufferPosition++;
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Proceed()
        {
            bufferPosition++;
        }

        /// <summary>
        /// Checks only that the next token belongs to the string family. ReadValue then decodes it,
        /// so the key comes back converted to the dictionary's key type.
        /// </summary>
        public override object ReadDictionaryKey(ReflectionCache.CachedType cachedType, ReflectionCache cache)
        {
            ExpectTokenType(stringToken);
            return ReadValue(cachedType, cache);
        }

        public override string ReadMemberName()
        {
            return ReadStringEntity();
        }

        /// <summary>
        /// Handles all four string encodings: cachedString followed by a 4-byte cache index, or an
        /// inline string with a 1-, 2- or 4-byte UTF-8 byte length. A token that matches none of
        /// the first three must be stringToken32b, otherwise a syntax error is thrown. The unescape
        /// flag has no effect in this binary form.
        /// </summary>
        public override string ReadStringEntity(bool unescape = true)
        {
            var token = buffer[bufferPosition];
            if (token == cachedString)
            {
                bufferPosition++;
                var memberCacheIndex = ReadInt();
                return cache.GetString(memberCacheIndex);
            }
            if (token == stringToken8b)
            {
                bufferPosition++;
                return ReadUTF8String8();
            }
            if (token == stringToken16b)
            {
                bufferPosition++;
                return ReadUTF8String16();
            }
            ReadExpectToken(stringToken32b);
            return ReadUTF8String32();
        }

        /// <summary>
        /// A type annotation is present only when typeToken is the next byte, and memberName is
        /// always null in this format. Without the token nothing is consumed, typeName is empty and
        /// typeNumber is 0.
        /// </summary>
        public override bool ReadObjectsType(out string memberName, out string typeName, out int typeNumber)
        {
            memberName = null;
            if (buffer[bufferPosition] == typeToken)
            {
                bufferPosition++;
                ReadTypeName(out typeName, out typeNumber);
                return true;
            }
            typeName = "";
            typeNumber = 0;
            return false;
        }

        /// <summary>
        /// After typeToken, the type is either a name in one of the inline string encodings or an
        /// i32Token carrying a type number. Only one output is meaningful: typeNumber is 0 when a
        /// name was read, and typeName is null when a number was read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ReadTypeName(out string typeName, out int typeNumber)
        {
            var token = buffer[bufferPosition];
            // A string-family token that is neither the 8b nor the 16b form falls through to the
            // 32-bit length read.
            if ((token & tokenMask) == stringToken)
            {
                bufferPosition++;
                typeNumber = 0;
                if (token == stringToken8b)
                {
                    typeName = ReadUTF8String8();
                    return;
                }
                if (token == stringToken16b)
                {
                    typeName = ReadUTF8String16();
                    return;
                }
                typeName = ReadUTF8String32();
                return;
            }
            ReadExpectToken(i32Token);
            typeNumber = ReadInt();
            typeName = null;
        }

        /// <summary>
        /// Moves the cursor past one complete value without decoding it, using the length prefix or
        /// fixed payload size that each token implies.
        /// </summary>
        public override void SkipEntity()
        {
            int bytesToSkip;
            byte token = buffer[bufferPosition];
            switch (token)
            {
                // str, array
                case stringToken8b:
                case binaryArrayBegin8:
                    bufferPosition++;
                    bytesToSkip = ReadByte();
                    // The length read after the token is used as the number of bytes to skip.
                    bufferPosition += bytesToSkip;
                    break;
                //strBig, arrayBig
                case stringToken16b:
                case binaryArrayBegin16:
                    bufferPosition++;
                    bytesToSkip = ReadUShort();
                    bufferPosition += bytesToSkip;
                    break;
                //strHuge, arrayHuge
                case stringToken32b:
                case binaryArrayBegin32:
                    bufferPosition++;
                    bytesToSkip = ReadInt();
                    bufferPosition += bytesToSkip;
                    break;
                //strInterned
                case cachedString:
                    // Skips the token plus its 4-byte cache index.
                    bufferPosition += 5;
                    break;
                case 67:
                case binaryObjectEnd:
                    SkipField();
                    break;
                // primitive array
                case byteDataToken:
                case uintDataToken:
                    bufferPosition++;
                    // Primitive arrays store a 4-byte element count. For uint data the count is
                    // multiplied by 4 to get bytes, so 10 elements skip 40 bytes.
                    bytesToSkip = ReadInt();
                    if (token == uintDataToken)
                    {
                        bytesToSkip <<= 2;
                    }
                    bufferPosition += bytesToSkip;
                    break;
                // object
                case binaryObjectBegin:
                    bufferPosition++;
                    // A nested object is skipped by scanning for its matching end token, not by
                    // decoding its members.
                    SkipObj(binaryObjectBegin, binaryObjectEnd);
                    break;
                default:
                    // Remaining tokens are fixed-size primitives or payload-free tokens, which
                    // SkipField sizes by token.
                    SkipField();
                    break;
            }
        }

        /// <summary>
        /// Scans forward byte by byte from just after an opening token. Each further opening token
        /// adds one level of depth, each closing token removes one, and the scan stops on a closing
        /// token met at depth 0. Example: begin, one byte, end, end raises depth to 1, drops it
        /// back to 0, then exits on the last end.
        /// </summary>
        private void SkipObj(byte tokenA, byte tokenB)
        {
            var depth = 0;
            while (depth != 0 || buffer[bufferPosition] != tokenB)
            {
                var token = buffer[bufferPosition];
                if (token == tokenA)
                {
                    depth++;
                }
                if (token == tokenB)
                {
                    depth--;
                }
                bufferPosition++;
            }
            // Consumes the closing token that ended the loop.
            bufferPosition++;
        }

        /// <summary>
        /// Skips the current field. For primitive values it skips the value itself. For everything else, it only skips the token.
        /// Does not work for object references or primitive arrays.
        /// </summary>
        private void SkipField()
        {
            var token = buffer[bufferPosition];
            switch (token)
            {
                // Skip decimal
                case d128Token:
                    bufferPosition += 17;
                    break;
                // Skip double, float
                case i64Token:
                case f64Token:
                case ui64Token:
                    bufferPosition += 9;
                    break;
                // Skip int32
                case i32Token:
                case f32Token:
                case ui32Token:
                    bufferPosition += 5;
                    break;
                // Skip int16
                case i16Token:
                case ui16Token:
                    bufferPosition += 3;
                    break;
                // Skip boolean, byte, sbyte
                case i8Token:
                case ui8Token:
                    bufferPosition += 2;
                    break;
                // Tokens without a payload, such as null and the boolean tokens, are one byte
                // long.
                default:
                    bufferPosition++;
                    break;
            }
        }

        /// <summary>
        /// Compares the token family through tokenMask rather than an exact token, so both the byte
        /// and the uint data tokens qualify.
        /// </summary>
        public override bool IsPrimitiveArray()
        {
            return (buffer[bufferPosition] & tokenMask) == dataToken;
        }

        public override Array ReadPrimitiveArray()
        {
            // The data token itself is consumed here and then followed by a 4-byte element count.
            // Any data token other than byteDataToken is read as uint data.
            var isByteArray = ReadByte() == byteDataToken;
            var len = ReadInt();
            if (isByteArray)
            {
                var data = new byte[len];
                Buffer.BlockCopy(buffer, bufferPosition, data, 0, len);
                bufferPosition += len;
                return data;
            }
            var uintData = new uint[len];
            // Turns the element count into a byte count for the block copy, so 3 uint elements
            // copy 12 bytes in native byte order.
            len <<= 2;
            Buffer.BlockCopy(buffer, bufferPosition, uintData, 0, len);
            bufferPosition += len;
            return uintData;
        }

        /// <summary>
        /// Custom data has no length prefix in the stream, so the caller must pass the same size
        /// the payload was written with. A null token returns null instead.
        /// </summary>
        public override byte[] ReadCustomData(int size)
        {
            if (buffer[bufferPosition] == nullToken)
            {
                bufferPosition++;
                return null;
            }
            ReadExpectToken(customToken);
            var output = new byte[size];
            Buffer.BlockCopy(buffer, bufferPosition, output, 0, size);
            bufferPosition += size;
            return output;
        }

        public override void Start()
        {
        }

        /// <summary>
        /// Arrays end by count, not by token, so this never finds an end.
        /// </summary>
        public override bool TryEndArray()
        {
            return false;
        }

        /// <summary>
        /// Peeks without consuming; EndObject does the consume.
        /// </summary>
        public override bool TryEndObject()
        {
            return buffer[bufferPosition] == binaryObjectEnd;
        }

        /// <summary>
        /// Decodes one scalar by its token. When matchTypeCode equals the type the token implies,
        /// the value is returned at once; otherwise it is kept boxed in objValue and converted
        /// after the switch. Example: an i8Token holding 5 read for an Int32 target takes the
        /// conversion path, and Convert.ToInt32 returns 5.
        /// </summary>
        public override object ReadValue(ReflectionCache.CachedType cachedType, ReflectionCache cache)
        {
            object objValue = null;
            var typeCode = cachedType.matchTypeCode;
            var token = buffer[bufferPosition];
            switch (token)
            {
                case nullToken:
                {
                    // Null is a single byte and returns before any conversion, so enum and numeric
                    // targets also receive null.
                    bufferPosition++;
                    return null;
                }
                case cachedString:
                {
                    bufferPosition++;
                    // The index is resolved through the string cache that ReadMemberCache filled.
                    var memberCacheIndex = ReadInt();
                    var valStr = this.cache.GetString(memberCacheIndex);
                    if (typeCode == TypeCode.String)
                    {
                        return valStr;
                    }
                    objValue = valStr;
                    break;
                }
                case stringToken8b:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.String)
                    {
                        return ReadUTF8String8();
                    }
                    objValue = ReadUTF8String8();
                    break;
                }
                case stringToken16b:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.String)
                    {
                        return ReadUTF8String16();
                    }
                    objValue = ReadUTF8String16();
                    break;
                }
                case stringToken32b:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.String)
                    {
                        return ReadUTF8String32();
                    }
                    objValue = ReadUTF8String32();
                    break;
                }
                case f32Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.Single)
                    {
                        return ReadFloat();
                    }
                    objValue = ReadFloat();
                    break;
                }
                case f64Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.Double)
                    {
                        return ReadDouble();
                    }
                    objValue = ReadDouble();
                    break;
                }
                case ui8Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.Byte)
                    {
                        return ReadByte();
                    }
                    objValue = ReadByte();
                    break;
                }
                case i8Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.SByte)
                    {
                        return ReadSByte();
                    }
                    objValue = ReadSByte();
                    break;
                }
                case ui16Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.UInt16)
                    {
                        return ReadUShort();
                    }
                    objValue = ReadUShort();
                    break;
                }
                case i16Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.Int16)
                    {
                        return ReadShort();
                    }
                    objValue = ReadShort();
                    break;
                }
                case ui32Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.UInt32)
                    {
                        return ReadUInt();
                    }
                    objValue = ReadUInt();
                    break;
                }
                case i32Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.Int32)
                    {
                        return ReadInt();
                    }
                    objValue = ReadInt();
                    break;
                }
                case ui64Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.UInt64)
                    {
                        return ReadULong();
                    }
                    objValue = ReadULong();
                    break;
                }
                case i64Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.Int64)
                    {
                        return ReadLong();
                    }
                    objValue = ReadLong();
                    break;
                }
                case boolFalseToken:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.Boolean)
                    {
                        return false;
                    }
                    objValue = false;
                    break;
                }
                case boolTrueToken:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.Boolean)
                    {
                        return true;
                    }
                    objValue = true;
                    break;
                }
                case d128Token:
                {
                    bufferPosition++;
                    if (typeCode == TypeCode.Decimal)
                    {
                        return ReadDecimal();
                    }
                    objValue = ReadDecimal();
                    break;
                }
                default:
                    // Object, array and other structural tokens are not scalars and are reported
                    // as unexpected here.
                    throw JsonSyntaxError.CreateUnexpectedToken(this, token.ToString());
            }
            if (cachedType.isEnum)
            {
                // Enum targets receive whatever the token decoded to, string or number, and the
                // enum cache does the parsing.
                return cachedType.enumCache.Parse(objValue);
            }
            // Conversion switches on typeCode and uses the invariant culture, so the string "1.5"
            // becomes 1.5 for a Double target whatever the current locale. A type code with no
            // case yields null.
            switch (cachedType.typeCode)
            {
                case TypeCode.String:
                    return Convert.ToString(objValue, CultureInfo.InvariantCulture);
                case TypeCode.Char:
                    return Convert.ToChar(objValue, CultureInfo.InvariantCulture);
                case TypeCode.Boolean:
                    return Convert.ToBoolean(objValue, CultureInfo.InvariantCulture);
                case TypeCode.Byte:
                    return Convert.ToByte(objValue, CultureInfo.InvariantCulture);
                case TypeCode.SByte:
                    return Convert.ToSByte(objValue, CultureInfo.InvariantCulture);
                case TypeCode.UInt16:
                    return Convert.ToUInt16(objValue, CultureInfo.InvariantCulture);
                case TypeCode.Int16:
                    return Convert.ToInt16(objValue, CultureInfo.InvariantCulture);
                case TypeCode.UInt32:
                    return Convert.ToUInt32(objValue, CultureInfo.InvariantCulture);
                case TypeCode.Int32:
                    return Convert.ToInt32(objValue, CultureInfo.InvariantCulture);
                case TypeCode.UInt64:
                    return Convert.ToUInt64(objValue, CultureInfo.InvariantCulture);
                case TypeCode.Int64:
                    return Convert.ToInt64(objValue, CultureInfo.InvariantCulture);
                case TypeCode.Single:
                    return Convert.ToSingle(objValue, CultureInfo.InvariantCulture);
                case TypeCode.Double:
                    return Convert.ToDouble(objValue, CultureInfo.InvariantCulture);
                case TypeCode.Decimal:
                    return Convert.ToDecimal(objValue, CultureInfo.InvariantCulture);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each string reader takes the UTF-8 byte length in the width its token implies, decodes
        /// that many bytes from the cursor and moves past them.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private string ReadUTF8String8()
        {
            byte length = ReadByte();
            string str = Encoding.UTF8.GetString(buffer, bufferPosition, length);
            bufferPosition += length;
            return str;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private string ReadUTF8String16()
        {
            ushort length = ReadUShort();
            string str = Encoding.UTF8.GetString(buffer, bufferPosition, length);
            bufferPosition += length;
            return str;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private string ReadUTF8String32()
        {
            int length = ReadInt();
            string str = Encoding.UTF8.GetString(buffer, bufferPosition, length);
            bufferPosition += length;
            return str;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private byte ReadByte()
        {
            // The single-byte reads rely on array indexing for bounds; the wider reads call
            // RequireBytes first.
            return buffer[bufferPosition++];
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private sbyte ReadSByte()
        {
            return (sbyte)buffer[bufferPosition++];
        }

        /// <summary>
        /// Multi-byte values are read through a pointer cast at the cursor, in the machine's native
        /// byte order, which matches how CsonWriter stores them.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe ushort ReadUShort()
        {
            RequireBytes(2);
            fixed(byte* buf = &buffer[bufferPosition])
            {
                bufferPosition += 2;
                return *(ushort*)buf;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe short ReadShort()
        {
            RequireBytes(2);
            fixed(byte* buf = &buffer[bufferPosition])
            {
                bufferPosition += 2;
                return *(short*)buf;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe uint ReadUInt()
        {
            RequireBytes(4);
            fixed(byte* buf = &buffer[bufferPosition])
            {
                bufferPosition += 4;
                return *(uint*)buf;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe int ReadInt()
        {
            RequireBytes(4);
            fixed(byte* buf = &buffer[bufferPosition])
            {
                bufferPosition += 4;
                return *(int*)buf;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe ulong ReadULong()
        {
            RequireBytes(8);
            fixed(byte* buf = &buffer[bufferPosition])
            {
                bufferPosition += 8;
                return (ulong)*(long*)buf;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe long ReadLong()
        {
            RequireBytes(8);
            fixed(byte* buf = &buffer[bufferPosition])
            {
                bufferPosition += 8;
                return *(long*)buf;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe float ReadFloat()
        {
            RequireBytes(4);
            fixed(byte* buf = &buffer[bufferPosition])
            {
                bufferPosition += 4;
                return *(float*)buf;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe double ReadDouble()
        {
            RequireBytes(8);
            fixed(byte* buf = &buffer[bufferPosition])
            {
                bufferPosition += 8;
                return *(double*)buf;
            }
        }

        /// <summary>
        /// Reads the 16 bytes as the runtime's in-memory decimal layout, the same payload size that
        /// SkipField skips for d128Token.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe decimal ReadDecimal()
        {
            RequireBytes(16);
            fixed(byte* buf = &buffer[bufferPosition])
            {
                bufferPosition += 16;
                return *(decimal*)buf;
            }
        }

        /// <summary>
        /// Throws unless at least count bytes remain after the cursor. Comparing against Length -
        /// count avoids adding to bufferPosition. Example: with a 10-byte buffer and the cursor at
        /// 7, a 4-byte read fails because 7 &gt; 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RequireBytes(int count)
        {
            if (bufferPosition < 0 || bufferPosition > buffer.Length - count)
            {
                throw new IndexOutOfRangeException();
            }
        }

        /// <summary>
        /// Validates the exact token and consumes it; ExpectToken alone leaves the cursor on the
        /// token.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ReadExpectToken(byte token)
        {
            ExpectToken(token);
            bufferPosition++;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ExpectToken(byte token)
        {
            if (buffer[bufferPosition] != token)
            {
                throw JsonSyntaxError.CreateUnexpectedToken(this, buffer[bufferPosition].ToString());
            }
        }

        /// <summary>
        /// The parameter shadows the static tokenMask, hence the qualified name. The byte is masked
        /// down to its family and compared with the expected family value.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ExpectTokenType(byte tokenMask)
        {
            if ((buffer[bufferPosition] & JsonBinaryTokens.tokenMask) != tokenMask)
            {
                throw JsonSyntaxError.CreateUnexpectedToken(this, buffer[bufferPosition].ToString());
            }
        }
    }
}
