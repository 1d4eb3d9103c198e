/*
 * Serializes a value tree into JSON text on a TextWriter, driven call by call by the object
 * crawler through the SerializerWriter contract. The structure calls emit punctuation and share
 * one indent counter. Each increment in a Begin call must be matched by a decrement in the End
 * call given the same newline flag. Because it reports no custom-formatter support and no
 * member-name caching, the crawler writes plain string keys through WriteKey and the cache-related
 * overrides stay empty.
 */
using System;
using System.Globalization;
using System.IO;
using CarrionJson.Reflection;

namespace CarrionJson
{
    public sealed class JsonWriter : SerializerWriter, IDisposable
    {
        private readonly TextWriter writer;
        /// <summary>
        /// Nesting depth for pretty output; WriteIndent emits two spaces per level, so depth 3
        /// gives six spaces.
        /// </summary>
        private int currentIndent;

        public JsonWriter(TextWriter writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// False makes the crawler skip its custom-formatter branches and write such types through
        /// the normal object and array paths.
        /// </summary>
        public override bool SupportsCustomFormatters => false;
        /// <summary>
        /// False means keys arrive as strings through WriteKey, which is why SetStringCache,
        /// WriteMemberCache, WriteMemberKey and ReserveSpaceForMemberCache do nothing here.
        /// </summary>
        public override bool CachesMemberNames => false;

        public override void Dispose()
        {
            writer.Dispose();
        }

        public override void Flush()
        {
            writer.Flush();
        }

        public override void SetStringCache(StringCache cache)
        {
        }

        public override void WriteMemberCache() { }

        public override void WriteMemberKey(int index) { }

        public override void ReserveSpaceForMemberCache() { }

        /// <summary>
        /// Indents first, so in pretty output each key starts at the current depth; the name is
        /// escaped before quoting, and isSpace adds a space after the colon.
        /// </summary>
        public override void WriteKey(string name, bool isSpace)
        {
            WriteIndent();
            WriteString(JsonUtils.EscapeString(name));
            writer.Write(':');

            if (isSpace) writer.Write(' ');
        }

        /// <summary>
        /// Returning false sends every array through the crawler's element-by-element path, so
        /// WritePrimitiveArray is not reached from the crawler.
        /// </summary>
        public override bool IsPrimitiveArray(TypeCode elementTypeCode)
        {
            return false;
        }

        public override void WritePrimitiveArray(TypeCode elementTypeCode, object value)
        {
        }

        /// <summary>
        /// Writes the first count bytes as a JSON array of decimal numbers, e.g. bytes 1, 2, 3 with
        /// count 3 give [1,2,3]; count 0 gives [].
        /// </summary>
        public override void WriteCustomData(byte[] bytes, int count, bool writeComma)
        {
            writer.Write('[');
            for (int i = 0; i < count; i++)
            {
                writer.Write((int) bytes[i]);
                if (i < count - 1) writer.Write(',');
            }

            writer.Write(']');
            if (writeComma) writer.Write(',');
        }

        /// <summary>
        /// Emits the object's type name, or its lookup number, as a key/value entry ahead of the
        /// members; the space after the colon appears only in pretty output.
        /// </summary>
        public override void WriteType(object value, ReflectionCache.CachedType type, bool writeComma,
            bool isMinified)
        {
            WriteKey("", !isMinified);
            WriteValue(value, type, writeComma, isMinified);
        }

        public override void WriteValue(object value, ReflectionCache.CachedType type, bool writeComma,
            bool isMinified)
        {
            if (value == null) { writer.Write("null"); }
            else
            {
                switch (type.typeCode)
                {
                    case TypeCode.String: WriteString(JsonUtils.EscapeString((string) value)); break;
                    // Infinity and NaN have no JSON number form, so they are written as quoted
                    // strings, shortened to one letter when minified; finite values use the
                    // round-trip format with invariant culture so the decimal separator is always
                    // a point.
                    case TypeCode.Double:
                        double d = (double) value;
                        if (double.IsPositiveInfinity(d))
                            WriteString(isMinified ? "I" : "Infinity");
                        else if (double.IsNegativeInfinity(d))
                            WriteString(isMinified ? "i" : "-Infinity");
                        else if (double.IsNaN(d))
                            WriteString(isMinified ? "N" : "NaN");
                        else
                            writer.Write(d.ToString("R", CultureInfo.InvariantCulture));
                        break;
                    case TypeCode.Boolean:
                        // Minified output writes booleans as a bare 1 or 0 instead of true or
                        // false.
                        if (isMinified) writer.Write((bool) value ? '1' : '0');
                        else writer.Write((bool) value ? "true" : "false");
                        break;
                    case TypeCode.Single:
                        float f = (float) value;
                        if (float.IsPositiveInfinity(f))
                            WriteString(isMinified ? "I" : "Infinity");
                        else if (float.IsNegativeInfinity(f))
                            WriteString(isMinified ? "i" : "-Infinity");
                        else if (float.IsNaN(f))
                            WriteString(isMinified ? "N" : "NaN");
                        else
                            writer.Write(f.ToString("R", CultureInfo.InvariantCulture));
                        break;
                    case TypeCode.Decimal: writer.Write(((decimal) value).ToString(CultureInfo.InvariantCulture)); break;
                    case TypeCode.Byte: writer.Write((byte) value); break;
                    case TypeCode.SByte: writer.Write((sbyte) value); break;
                    case TypeCode.UInt16: writer.Write((ushort) value); break;
                    case TypeCode.UInt32: writer.Write((uint) value); break;
                    case TypeCode.UInt64: writer.Write((ulong) value); break;
                    case TypeCode.Int16: writer.Write((short) value); break;
                    case TypeCode.Int32: writer.Write((int) value); break;
                    case TypeCode.Int64: writer.Write((long) value); break;
                    // Any other type code is converted to text with the writer's format provider
                    // and written as an escaped, quoted string.
                    default:
                        WriteString(JsonUtils.EscapeString(Convert.ToString(value, writer.FormatProvider)));
                        break;
                }
            }

            // The comma follows the value in every case, including null.
            if (writeComma)
                writer.Write(',');
        }

        public override void WriteLine()
        {
            writer.WriteLine();
        }

        public override void WriteSpace()
        {
            writer.Write(' ');
        }

        /// <summary>
        /// With startWithNewline the brace moves to its own indented line; endWithNewline breaks
        /// the line after the brace and opens one indent level that EndObject closes when given
        /// wasNewlined.
        /// </summary>
        public override void BeginObject(bool startWithNewline, bool endWithNewline)
        {
            if (startWithNewline)
            {
                writer.WriteLine();
                WriteIndent();
            }

            if (endWithNewline)
            {
                writer.WriteLine('{');
                currentIndent++;
            }
            else
                writer.Write('{');
        }

        /// <summary>
        /// Writes no line break itself; in pretty output the last pair has already ended its line,
        /// so only the outer indent is needed before the brace.
        /// </summary>
        public override void EndObject(bool writeComma, bool wasNewlined)
        {
            if (wasNewlined)
            {
                currentIndent--;
                WriteIndent();
            }

            writer.Write('}');
            if (writeComma) writer.Write(',');
        }

        /// <summary>
        /// isNewline only raises the indent; the line breaks come from the elements, and EndArray
        /// lowers the indent again and starts a new line before the bracket.
        /// </summary>
        public override void BeginArray(int length, bool isSpace, bool isNewline)
        {
            writer.Write('[');
            if (isSpace) writer.Write(' ');
            if (isNewline) currentIndent++;
        }

        public override void EndArray(bool isSpace, bool isNewline, bool writeComma)
        {
            if (isSpace) writer.Write(' ');

            if (isNewline)
            {
                currentIndent--;
                writer.WriteLine();
                WriteIndent();
            }

            writer.Write(']');
            if (writeComma) writer.Write(',');
        }

        /// <summary>
        /// Writes the text between quotes exactly as given, so callers escape it first.
        /// </summary>
        private void WriteString(string str)
        {
            writer.Write('"');
            writer.Write(str);
            writer.Write('"');
        }

        private void WriteIndent()
        {
            for (int i = 0; i < currentIndent; i++)
                writer.Write("  ");
        }
    }
}
