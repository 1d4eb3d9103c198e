using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using CarrionJson.Reflection;

namespace CarrionJson
{
    public sealed class JsonReader : SerializerReader
#if !NO_IDISPOSABLE
        , IDisposable
#endif
    {
        private const int bufferSize = 256;
        private readonly char[] buffer = new char[bufferSize];
        private int bufferRead = -1, bufferPosition;
        private readonly StringBuilder valueBuilder = new StringBuilder(256);
        private readonly TextReader reader;
        private char currentCharacter;

        public override bool SupportsCustomFormatters
        {
            get { return false; }
        }

        public override bool CachesStrings
        {
            get { return false; }
        }

        public override void SetStringCache(StringCache cache)
        {
            // Empty
        }

        public JsonReader(TextReader reader)
        {
            this.reader = reader;
        }

        public sealed override void Dispose()
        {
            reader.Dispose();
        }

        public override void Start()
        {
            Proceed();
        }

        public override void End()
        {
            IgnoreWhiteSpace();

            if (bufferRead > 0)
                throw JsonSyntaxError.CreateUnexpectedFileData(this);
        }

        public override void SkipEntity()
        {
            IgnoreWhiteSpace();

            switch (currentCharacter)
            {
                case '[':
                    Proceed();
                    SkipEntityDelimitedBy('[', ']');
                    break;
                case '{':
                    Proceed();
                    SkipEntityDelimitedBy('{', '}');
                    break;
                case '\"':
                    Proceed();
                    ReadString();
                    break;
                default:
                    ReadRawValue();
                    break;
            }
        }

        public override void ReadMemberCache()
        {
            // Empty
        }

        public override int ReadMemberKey()
        {
            return -1;
        }

        public override bool NullCheckBeginObject()
        {
            return NullCheck('{');
        }

        public override bool NullCheckBeginArray(out int length)
        {
            length = -1;
            return NullCheck('[');
        }

        public override bool TryEndObject()
        {
            return IsNowToken('}');
        }

        public override bool TryEndArray()
        {
            return IsNowToken(']');
        }

        public override void EndObject()
        {
            ReadExpectToken('}');
        }

        public override void EndArray()
        {
            ReadExpectToken(']');
        }

        public override byte[] ReadCustomData(int size)
        {
            // Check for null just to be sure
            if (NullCheck('['))
                return null;

            // Build a byte array
            var result = new byte[size];
            for (int i = 0; i < size; i++)
            {
                IgnoreWhiteSpace();
                result[i] = byte.Parse(ReadRawValue());

                if (i < size - 1)
                    ReadExpectToken(',');
            }

            ReadExpectToken(']');
            return result;
        }

        public override bool NextArrayValue()
        {
            if (IsNowToken(','))
            {
                Proceed();
                return true;
            }

            return false;
        }

        public override bool NextObjectValue()
        {
            if (IsNowToken(','))
            {
                Proceed();
                return true;
            }

            return false;
        }

        public override string GetAdjacentCodeForError()
        {
            var rest = new char[24];
            int restRead = reader.ReadBlock(rest, 0, rest.Length);

            int subStart = Math.Max(0, bufferPosition - 15);

            var adjacent = "(...)" + new string(buffer, subStart, Math.Min(15, bufferPosition - subStart)) + "<--";

            if (restRead < rest.Length)
                return JsonUtils.EscapeString(adjacent + new string(rest, 0, restRead)) + "EOF";
            return JsonUtils.EscapeString(adjacent + new string(rest)) + "(...)";
        }

        public override bool IsPrimitiveArray()
        {
            return false;
        }

        public override Array ReadPrimitiveArray()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool NullCheck(char expectedToken)
        {
            if (!IsNowToken(expectedToken))
            {
                if (currentCharacter == 'n')
                {
                    if (ReadRawValue().Equals("null"))
                        return true;
                    throw JsonSyntaxError.CreateUnexpectedToken(this, currentCharacter);
                }
                throw JsonSyntaxError.CreateUnexpectedToken(this, currentCharacter);
            }

            Proceed();
            return false;
        }

        public override string ReadStringEntity(bool unescape = true)
        {
            ReadExpectToken('\"');
            return ReadString(unescape);
        }

        public override string ReadMemberName()
        {
            string memberName = ReadStringEntity();
            ReadExpectToken(':');
            return memberName;
        }

        public override object ReadDictionaryKey(ReflectionCache.CachedType cachedType, ReflectionCache cache)
        {
            string currentValue = ReadStringEntity();
            object key = ReadPrimitiveValue(cachedType, currentValue, false);

            ReadExpectToken(':');
            return key;
        }

        // Read a primitive object only.
        public override object ReadValue(ReflectionCache.CachedType cachedType, ReflectionCache cache)
        {
            bool requireNumericParse = false;
            string currentValue;

            if (IsNowToken('\"'))
            {
                Proceed();
                currentValue = ReadString();
            }
            else
            {
                currentValue = ReadRawValue();
                if (currentValue.Equals("null"))
                    return null;
                requireNumericParse = true; // Unquoted variable, we need to throw an exception just in case
            }

            return ReadPrimitiveValue(cachedType, currentValue, requireNumericParse);
        }

        /// <summary>
        /// Function that reads an object's type entry, given either as a quoted type name or as a type number.
        /// </summary>
        /// <param name="memberName"></param>
        /// <param name="typeName"></param>
        /// <param name="typeNumber"></param>
        public override bool ReadObjectsType(out string memberName, out string typeName, out int typeNumber)
        {
            memberName = ReadMemberName();
            typeName = null;

            // Empty member name means we're about to read a value
            if (memberName.Length == 0)
            {
                IgnoreWhiteSpace();
                if (currentCharacter == '\"')
                {
                    Proceed();
                    typeName = ReadString(false);
                    typeNumber = 0;
                }
                else typeNumber = int.Parse(ReadRawValue());

                return true;
            }

            typeName = "";
            typeNumber = 0;
            return false;
        }

        private object ReadPrimitiveValue(ReflectionCache.CachedType cachedType, string currentValue, bool requireNumericParse)
        {
            if (cachedType.isEnum)
            {
                ValidateNumeric(currentValue, requireNumericParse);
                return cachedType.enumCache.Parse(currentValue);
            }

            switch (cachedType.typeCode)
            {
                case TypeCode.String:
                    ValidateNumeric(currentValue, requireNumericParse);
                    return currentValue;
                case TypeCode.Char:
                    ValidateNumeric(currentValue, requireNumericParse);
                    return currentValue[0];
                case TypeCode.Boolean:
                    switch (JsonUtils.BoolToInt(currentValue))
                    {
                        case 0:
                            return false;
                        case 1:
                            return true;
                        default:
                            PreParseMinified(ref currentValue);
                            if (double.TryParse(currentValue, out double floatVal))
                                return floatVal != 0;
                            throw new JsonException(this, "Wrong bool value (expected 'true', 'false' or numeric value)");
                    }
                case TypeCode.Byte:
                    if (byte.TryParse(currentValue, out byte byteResult))
                        return byteResult;
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return Convert.ToByte(double.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.SByte:
                    if (sbyte.TryParse(currentValue, out sbyte sbyteResult))
                        return sbyteResult;
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return Convert.ToSByte(double.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.UInt16:
                    if (ushort.TryParse(currentValue, out ushort shortResult))
                        return shortResult;
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return Convert.ToUInt16(double.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.Int16:
                    if (short.TryParse(currentValue, out short sshortResult))
                        return sshortResult;
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return Convert.ToInt16(double.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.UInt32:
                    if (uint.TryParse(currentValue, out uint intResult))
                        return intResult;
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return Convert.ToUInt32(double.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.Int32:
                    if (int.TryParse(currentValue, out int sintResult))
                        return sintResult;
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return Convert.ToInt32(double.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.UInt64:
                    if (ulong.TryParse(currentValue, out ulong longResult))
                        return longResult;
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return Convert.ToUInt64(double.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.Int64:
                    if (long.TryParse(currentValue, out long slongResult))
                        return slongResult;
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return Convert.ToInt64(double.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.Single:
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return float.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.Double:
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return double.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
                case TypeCode.Decimal:
                    try
                    {
                        PreParseMinified(ref currentValue);
                        return decimal.Parse(currentValue, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
                    }
            }

            return null;
        }

        private string ReadString(bool unescape = true)
        {
            valueBuilder.Clear();

            while (true)
            {
                if (bufferRead == 0) throw JsonSyntaxError.CreateUnexpectedEndOfStream(this);

                switch (currentCharacter)
                {
                    case '"':
                        goto FinishString;
                    case '\n':
                    case '\r':
                        throw JsonSyntaxError.CreateUnexpectedToken(this, currentCharacter);
                    case '\\':
                        valueBuilder.Append(currentCharacter);
                        Proceed();
                        break;
                }

                valueBuilder.Append(currentCharacter);
                Proceed();
            }

            FinishString:
            Proceed(); // Skip ending \"
            return unescape ? JsonUtils.UnescapeString(valueBuilder.ToString()) : valueBuilder.ToString();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool IsNowToken(char token)
        {
            IgnoreWhiteSpace();
            return currentCharacter == token;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ReadExpectToken(char token)
        {
            IgnoreWhiteSpace();
            if (currentCharacter != token)
                throw JsonSyntaxError.CreateUnexpectedToken(this, currentCharacter);

            Proceed();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ValidateNumeric(string currentValue, bool requireNumericParse)
        {
            if (requireNumericParse && !JsonNumberParser.Parse(currentValue) &&
                JsonUtils.BoolToInt(currentValue) == -1)
                throw JsonSyntaxError.CreateInvalidNumber(this, currentValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void PreParseMinified(ref string val)
        {
            if (val.Length == 1)
                switch (val[0])
                {
                    case 'I':
                        val = "Infinity";
                        break;
                    case 'i':
                        val = "-Infinity";
                        break;
                    case 'N':
                        val = "NaN";
                        break;
                }
        }

        private string ReadRawValue()
        {
            bool canQuit = false;
            valueBuilder.Clear();

            while (!canQuit)
            {
                if (char.IsWhiteSpace(currentCharacter))
                {
                    IgnoreWhiteSpace();
                    break;
                }

                if (IsFinished)
                    throw JsonSyntaxError.CreateUnexpectedEndOfStream(this);

                switch (currentCharacter)
                {
                    case ',':
                    case ']':
                        goto case '}';
                    case '}':
                        canQuit = true;
                        break;
                    default:
                        valueBuilder.Append(currentCharacter);
                        Proceed();
                        break;
                }
            }

            return valueBuilder.ToString();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Proceed()
        {
            if (bufferPosition >= bufferRead)
            {
                bufferRead = reader.Read(buffer, 0, bufferSize);
                bufferPosition = 0;

                if (bufferRead == 0)
                {
                    currentCharacter = '\0';
                    return;
                }
            }

            currentCharacter = buffer[bufferPosition++];
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SkipEntityDelimitedBy(char opening, char closing)
        {
            if (currentCharacter == closing)
            {
                Proceed();
                return;
            }

            int openings = 1;
            while (openings > 0)
            {
                if (IsFinished)
                    throw JsonSyntaxError.CreateUnexpectedEndOfStream(this);

                if (currentCharacter == '"')
                {
                    ReadStringEntity();
                    continue;
                }

                if (currentCharacter == opening)
                    openings++;
                else if (currentCharacter == closing)
                    openings--;

                Proceed();
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void IgnoreWhiteSpace()
        {
            while (bufferRead > 0)
            {
                if (!char.IsWhiteSpace(currentCharacter)) break;
                Proceed();
            }
        }

        private bool IsFinished => bufferRead == 0;
    }
}
