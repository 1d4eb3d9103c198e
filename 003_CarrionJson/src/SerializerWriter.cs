/*
 * Defines the calls the crawler makes to emit a tree: structure calls open and close objects and
 * arrays, key and value calls fill them, and the member-cache calls are used only when
 * CachesMemberNames is true.
 */
using System;
using CarrionJson.Reflection;

namespace CarrionJson
{
    public abstract class SerializerWriter
    {
        public abstract void SetStringCache(StringCache cache);
        public abstract void WriteMemberCache();
        public abstract void WriteMemberKey(int index);
        public abstract void ReserveSpaceForMemberCache();

        public abstract void BeginArray(int length, bool isSpace, bool isNewline);
        public abstract void BeginObject(bool startWithNewline, bool endWithNewline);

        public abstract void Dispose();

        public abstract void EndArray(bool isSpace, bool isNewline, bool writeComma);
        public abstract void EndObject(bool writeComma, bool wasNewlined);

        /// <summary>
        ///  Only used for string writers.
        /// </summary>
        public abstract void Flush();

        public abstract void WriteCustomData(byte[] data, int count, bool writeComma);
        public abstract bool IsPrimitiveArray(TypeCode elementTypeCode);

        public abstract void WritePrimitiveArray(TypeCode elementTypeCode, object value);
        public abstract void WriteType(object value, ReflectionCache.CachedType type, bool writeComma, bool isMinified);

        public abstract void WriteKey(string str, bool isSpace);

        public abstract void WriteLine();

        public abstract void WriteSpace();

        public abstract void WriteValue(object value, ReflectionCache.CachedType type, bool writeComma,
            bool isMinified);

        /// <summary>
        /// Both default to true; a writer returning false makes the crawler skip the matching
        /// custom-formatter or member-cache path.
        /// </summary>
        public virtual bool SupportsCustomFormatters => true;
        public virtual bool CachesMemberNames => true;
    }
}
