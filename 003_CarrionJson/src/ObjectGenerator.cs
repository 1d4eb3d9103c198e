/*
 * Rebuilds an object graph from a SerializerReader, mirroring the crawler. GenerateTree starts the
 * reader, loads its string cache when it keeps one, and calls ReadType. ReadType reads non-object
 * values directly and sends everything else through ReadEntity to the array, list, dictionary or
 * object readers, which recurse through ReadType for each element and member. An object may open
 * with a type entry that swaps the declared type for a compatible runtime type. The type-name list
 * and string cache persist until Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CarrionJson.Reflection;

namespace CarrionJson
{
    internal class ObjectGenerator
    {
        private readonly ReflectionCache cache;
        private readonly JsonOptions options;
        private readonly StringCache stringCache;
        /// <summary>
        /// Type names in order of first appearance; a numeric type reference is an index into this
        /// list, matching the crawler's numbering.
        /// </summary>
        private readonly List<string> typeNameLookup = new List<string>(16);

        public ObjectGenerator(StringCache stringCache, ReflectionCache cache, JsonOptions options)
        {
            this.options = options;
            this.cache = cache;
            this.stringCache = stringCache;
        }

        /// <summary>
        /// Start must come first and the member cache must be loaded before any object, so numeric
        /// member keys can be resolved; End runs only after the whole tree is read.
        /// </summary>
        public T GenerateTree<T>(SerializerReader reader)
        {
            reader.Start();
            if (reader.CachesStrings)
            {
                reader.SetStringCache(stringCache);
                reader.ReadMemberCache();
            }

            T o = (T) ReadType(cache.FindType(typeof(T)), reader);
            reader.End();
            return o;
        }

        /// <summary>
        /// Clears both caches so type numbers and cached strings from an earlier document cannot
        /// resolve in the next one.
        /// </summary>
        public void Reset()
        {
            typeNameLookup.Clear();
            stringCache.Clear();
        }

        public object ReadEntity(ReflectionCache.CachedType expectedType, SerializerReader reader)
        {
            object obj;
            // When the reader returns no bytes for custom data, the value becomes null.
            if (expectedType.customFormatter != null && reader.SupportsCustomFormatters)
            {
                byte[] tmpBytes = reader.ReadCustomData(expectedType.customFormatter.Size);
                obj = tmpBytes != null ? expectedType.customFormatter.ReadData(tmpBytes) : null;
            }
            else if (expectedType.isArray) obj = ReadArray(expectedType, reader);
            else if (expectedType.isList) obj = ReadList(expectedType, reader);
            else if (expectedType.isDictionary) obj = ReadDictionary(expectedType, reader);
            else obj = ReadObject(expectedType, reader);

            return obj;
        }

        public Array ReadArray(ReflectionCache.CachedType type, SerializerReader reader)
        {
            // Primitive arrays come back exactly as the reader builds them, without a null check
            // or element type from here.
            if (reader.IsPrimitiveArray()) return reader.ReadPrimitiveArray();

            // A negative length means the count is not known up front; elements are then read
            // until the reader reports none left.
            if (reader.NullCheckBeginArray(out int arrayLength)) return null;

            ReflectionCache.CachedType elementType = type.elementType1;
            if (arrayLength == 0)
            {
                return Array.CreateInstance(elementType.type, 0);
            }

            Array instance;
            // Reads Size times length bytes in one block and lets the formatter fill the array,
            // e.g. 4 elements of 8 bytes read 32 bytes.
            if (elementType.customFormatter != null && reader.SupportsCustomFormatters)
            {
                instance = Array.CreateInstance(elementType.type, arrayLength);
                byte[] tmpBytes = reader.ReadCustomData(elementType.customFormatter.Size * arrayLength);
                elementType.customFormatter.ReadData(instance, arrayLength, tmpBytes);
            }
            else if (arrayLength >= 0)
            {
                instance = Array.CreateInstance(elementType.type, arrayLength);
                for (int i = 0; i < arrayLength; i++)
                {
                    instance.SetValue(ReadType(elementType, reader), i);
                }
            }
            else
            {
                // An empty array of unknown length is detected before the loop; Proceed moves past
                // it and EndArray is not called on this path.
                if (reader.TryEndArray())
                {
                    reader.Proceed();
                    return Array.CreateInstance(elementType.type, 0);
                }

                // Grows a scratch array by doubling from 8: with 10 elements it becomes 16 when
                // the ninth arrives, and the first 10 are then copied into an array of exact size.
                int initial = 8;
                Array tmpArray = Array.CreateInstance(elementType.type, initial);
                int count = 0;
                do
                {
                    if (count >= tmpArray.Length)
                    {
                        initial = initial << 1;
                        Array newArray = Array.CreateInstance(elementType.type, initial);
                        Array.Copy(tmpArray, newArray, tmpArray.Length);
                        tmpArray = newArray;
                    }

                    tmpArray.SetValue(ReadType(elementType, reader), count);
                    ++count;
                } while (reader.NextArrayValue());

                instance = Array.CreateInstance(elementType.type, count);
                Array.Copy(tmpArray, 0, instance, 0, count);
            }

            reader.EndArray();

            return instance;
        }

        public IList ReadList(ReflectionCache.CachedType type, SerializerReader reader)
        {
            if (reader.NullCheckBeginArray(out int arrayLength)) return null;

            // The list type needs a public parameterless constructor; it is created before the
            // length check so empty input yields an empty list, not null.
            IList instance = (IList) Activator.CreateInstance(type.type);

            if (arrayLength == 0)
            {
                return instance;
            }

            ReflectionCache.CachedType elementType = type.elementType1;
            // The formatter receives the list and the byte block and is responsible for adding the
            // elements.
            if (elementType.customFormatter != null && reader.SupportsCustomFormatters)
            {
                byte[] tmpBytes = reader.ReadCustomData(elementType.customFormatter.Size * arrayLength);
                elementType.customFormatter.ReadData(instance, arrayLength, tmpBytes);
            }
            else if (arrayLength >= 0)
            {
                for (int i = 0; i < arrayLength; i++)
                {
                    instance.Add(ReadType(elementType, reader));
                }
            }
            else
            {
                if (reader.TryEndArray())
                {
                    reader.Proceed();
                    return instance;
                }

                do
                {
                    instance.Add(ReadType(elementType, reader));
                } while (reader.NextArrayValue());
            }

            reader.EndArray();

            return instance;
        }

        public IDictionary ReadDictionary(ReflectionCache.CachedType type, SerializerReader reader)
        {
            if (reader.NullCheckBeginObject()) return null;

            // Entries go in through IDictionary.Add, so with a Dictionary a repeated key throws;
            // keys are read as the first element type and values as the second.
            IDictionary instance = (IDictionary) Activator.CreateInstance(type.type);
            if (reader.TryEndObject())
            {
                reader.Proceed();
                return instance;
            }

            ReflectionCache.CachedType elementType2 = type.elementType2;
            ReflectionCache.CachedType elementType = type.elementType1;

            do
            {
                object key = reader.ReadDictionaryKey(elementType, cache);
                instance.Add(key, ReadType(elementType2, reader));
            } while (reader.NextObjectValue());

            reader.EndObject();

            return instance;
        }

        public object ReadObject(ReflectionCache.CachedType type, SerializerReader reader)
        {
            if (reader.NullCheckBeginObject())
            {
                return null;
            }

            // May replace type with the runtime type named in the input; if the first entry was an
            // ordinary member instead, its name comes back here and its value is still unread.
            string memberName = ReadObjectsType(ref type, reader);
            object instance;
            try
            {
                // Creation errors are rethrown as JsonException with the type name appended, so a
                // missing parameterless constructor names the failing type.
                instance = Activator.CreateInstance(type.type);
            }
            catch (Exception ex)
            {
                throw new JsonException(reader, ex.Message + " Type: " + type.type.Name);
            }

            if (memberName != null)
            {
                AddMemberToObject(reader, instance, type, memberName);
            }

            // After the first entry, each further member is reached through NextObjectValue; with
            // a string-caching reader keys arrive as numbers resolved through the string cache.
            if (!reader.TryEndObject())
            {
                if (reader.CachesStrings)
                {
                    while (reader.NextObjectValue())
                    {
                        memberName = stringCache.GetString(reader.ReadMemberKey());
                        AddMemberToObject(reader, instance, type, memberName);
                    }
                }
                else
                {
                    while (reader.NextObjectValue())
                    {
                        memberName = reader.ReadMemberName();
                        AddMemberToObject(reader, instance, type, memberName);
                    }
                }
            }

            reader.EndObject();

            return instance;
        }

        /// <summary>
        /// Checks for an empty object first, so an empty object never attempts a type read. A named
        /// type must resolve and be assignable to the declared type or JsonException is thrown; on
        /// success the entry read was the type itself, so no member name is returned.
        /// </summary>
        private string ReadObjectsType(ref ReflectionCache.CachedType type, SerializerReader reader)
        {
            string memberName = null;
            if (!reader.TryEndObject() &&
                reader.ReadObjectsType(out memberName, out string typeName, out int typeNumber))
            {
                ReflectionCache.CachedType namedType = cache.FindType(GetTypeQualifiedName(reader, typeName, typeNumber));
                if (namedType == null)
                {
                    throw new JsonException(reader, "Unknown type: " + JsonUtils.EscapeString(typeName));
                }

                if (!type.type.IsAssignableFrom(namedType.type))
                {
                    throw new JsonException(reader,
                        "Type " + namedType.type.Name + " is not assignable to " + type.type.Name);
                }

                type = namedType;

                memberName = null;
            }

            return memberName;
        }

        /// <summary>
        /// Members the type lacks are skipped so the reader stays aligned on the next entry; known
        /// members are read as their declared type and set by reflection.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void AddMemberToObject(SerializerReader reader, object instance,
            ReflectionCache.CachedType cachedType, string memberName)
        {
            GettableSettable cachedMember = cachedType.FindMember(memberName);
            if (cachedMember != null)
            {
                ReflectionCache.CachedType et = cachedMember.memberType;
                object value = ReadType(et, reader);
                cachedMember.SetValue(instance, value);
            }
            else
            {
                reader.SkipEntity();
            }
        }

        /// <summary>
        /// Non-object types come straight from ReadValue; for nullable types a non-null value is
        /// wrapped by constructing the nullable type around it, while null stays null.
        /// </summary>
        private object ReadType(ReflectionCache.CachedType type, SerializerReader reader)
        {
            if (!type.isObject)
            {
                object value = reader.ReadValue(type, cache);
                return !type.isNullable ? value : value == null ? null : Activator.CreateInstance(type.type, value);
            }

            return ReadEntity(type, reader);
        }

        /// <summary>
        /// With TYPE_NAME_LOOKUP on, each full name read is appended and returned, so the first
        /// gets index 0, the second 1; a number is looked up in that list and an out-of-range
        /// number becomes a JsonException. With the option off the name is returned as read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private string GetTypeQualifiedName(SerializerReader reader, string inputName, int inputNumber)
        {
            string val;
            if ((options & JsonOptions.TYPE_NAME_LOOKUP) != 0)
            {
                if (inputName != null)
                {
                    typeNameLookup.Add(inputName);
                    return inputName;
                }

                try
                {
                    val = typeNameLookup[inputNumber];
                }
                catch (Exception)
                {
                    throw new JsonException(reader, "Wrong type lookup format: " + inputNumber);
                }
            }
            else
            {
                return inputName;
            }

            return val;
        }
    }
}
