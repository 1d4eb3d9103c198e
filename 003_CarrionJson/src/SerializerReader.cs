using CarrionJson.Reflection;
using System;

namespace CarrionJson
{
    /// <summary>
    /// Source that ObjectGenerator pulls values from. Each Begin/NullCheck is followed by the
    /// matching End call once the container is read.
    /// </summary>
    public abstract class SerializerReader
    {
        public abstract void SetStringCache(StringCache cache);
        public abstract void ReadMemberCache();

        /// <summary>
        /// Returns an index that ObjectGenerator resolves through the StringCache.
        /// </summary>
        public abstract int ReadMemberKey();
        
        public abstract void Dispose();

        public abstract void End();

        public abstract void EndArray();

        public abstract void EndObject();

        /// <summary>
        /// Used for debugging purposes on errors etc.
        /// </summary>
        public abstract string GetAdjacentCodeForError();


        /// <summary>
        /// Used to see if the iteration has reached no iterables left.
        /// If true there are values left to read.
        /// </summary>
        public abstract bool NextArrayValue();

        /// <summary>
        /// Used to see if objects iteration has no iterables left.
        /// </summary>
        public abstract bool NextObjectValue();

        /// <summary>
        /// Checks if ones depth is null.
        /// </summary>
        public abstract bool NullCheckBeginArray(out int arrayLength);

        /// <summary>
        /// Checks if ones depth is null.
        /// </summary>
        public abstract bool NullCheckBeginObject();

        /// <summary>
        /// Moves past the end of an empty array or object after TryEndArray or TryEndObject has
        /// returned true.
        /// </summary>
        public abstract void Proceed();

        public abstract object ReadDictionaryKey(ReflectionCache.CachedType cachedType, ReflectionCache cache);

        public abstract string ReadMemberName();

        public abstract string ReadStringEntity(bool unescape = true);

        public abstract bool IsPrimitiveArray();

        public abstract Array ReadPrimitiveArray();

        /// <summary>
        /// Returns null for a null value; ObjectGenerator then produces null.
        /// </summary>
        public abstract byte[] ReadCustomData(int size);

        /// <summary>
        /// Used to find the type of the next object/array. <br/>
        /// In JSON this would be "$type": str or "type":int for example. <br/>
        /// If none are present then it should return false <br/>
        /// and catch "$type" or "type" on the first member.<br/>
        ///  - Memer name is used for out if it couldnt read a type.<br/>
        ///  - Type name is the full namespace for the type. <br/>
        ///  - Type number is only used if TYPE_NAME_LOOKUP is on. 
        /// </summary>
        public abstract bool ReadObjectsType(out string memberName, out string typeName, out int typeNumber);

        /// <summary>
        /// For nullable types ObjectGenerator expects the underlying value or null, and wraps it
        /// itself.
        /// </summary>
        public abstract object ReadValue(ReflectionCache.CachedType cachedType, ReflectionCache cache);

        /// <summary>
        /// When object fails to find certain value. <br/>
        /// Use this for skipping properties of invalid types or invalid names.
        /// </summary>
        public abstract void SkipEntity();

        /// <summary>
        /// Used to prepare the reader. <br/>
        /// Throws exceptions etc if reader fails to begin.
        /// </summary>
        /// <exception cref="JsonException"></exception>
        public abstract void Start();

        /// <summary>
        /// Used to see if the iteration has reached no iterables left.
        /// If false it has more values left to read.
        /// </summary>
        public abstract bool TryEndArray();

        /// <summary>
        /// Used to see if the object iteration has reached no iterables left.
        /// </summary>
        public abstract bool TryEndObject();
        /// <summary>
        /// When false, ObjectGenerator never calls ReadCustomData and reads those types member by
        /// member.
        /// </summary>
        public virtual bool SupportsCustomFormatters => true;
        /// <summary>
        /// When true, ReadMemberCache is called at the start and object keys arrive as indices
        /// through ReadMemberKey.
        /// </summary>
        public virtual bool CachesStrings => true;
    }
}
