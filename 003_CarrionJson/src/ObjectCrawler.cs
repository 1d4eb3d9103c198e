/*
 * Walks an object graph by reflection and drives a SerializerWriter to emit it. WriteTree is the
 * entry point: it prepares the writer's member cache when the writer uses one, then WriteValue
 * hands primitives and nulls straight to the writer or calls Crawl. Crawl picks custom-formatter,
 * array, list, dictionary or plain-object output and recurses through WriteValue for every element
 * and member. Keys are sorted unless DONT_SORT_KEYS is set, and a type entry is written when the
 * runtime type differs from the declared one. Type numbering and the string cache persist until
 * Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CarrionJson.Reflection;

namespace CarrionJson
{
    internal class ObjectCrawler
    {
        /// <summary>
        /// Key, declared type and value captured for one member or dictionary entry, so the whole
        /// set can be sorted by key before anything is written.
        /// </summary>
        private struct TypePair
        {
            public readonly ReflectionCache.CachedType expectedType;
            public readonly string key;
            public readonly object value;

            public TypePair(ReflectionCache.CachedType expectedType, string key, object value)
            {
                this.expectedType = expectedType;
                this.key = key;
                this.value = value;
            }
        }

        /// <summary>
        /// Kept in a static field so every sort reuses one delegate; string.CompareTo compares
        /// under the current culture, so key order can depend on it.
        /// </summary>
        private static readonly Comparison<TypePair> alphabeticalSort = ComparePairsAlphabetically;

        private static int ComparePairsAlphabetically(TypePair a, TypePair b)
        {
            return a.key.CompareTo(b.key);
        }

        /// <summary>
        /// Maps each type already written by full name to its number under TYPE_NAME_LOOKUP;
        /// numbers follow order of first appearance, which the reading side rebuilds by appending
        /// names as it meets them.
        /// </summary>
        private readonly Dictionary<Type, int> typeNameLookup = new Dictionary<Type, int>();

        private int typeNameCounter;

        private readonly JsonOptions options;
        private readonly ReflectionCache cache;
        private readonly StringCache stringCache;

        private readonly bool isMinified;

        /// <summary>
        /// Scratch buffer shared by every custom-formatter write and resized through
        /// JsonUtils.EnsureSize before each use.
        /// </summary>
        private byte[] tmpBytes = new byte[1024];

        public ObjectCrawler(StringCache stringCache, ReflectionCache cache, JsonOptions options)
        {
            this.options = options;
            this.cache = cache;
            this.stringCache = stringCache;
            // WriteTree's own isMinified argument reaches only the root WriteValue call;
            // everything nested, including layout inside Crawl, uses this field.
            isMinified = (options & JsonOptions.MINIFIED) != 0;
        }

        /// <summary>
        /// Clears type numbering and the string cache so the next tree starts fresh; otherwise a
        /// later output could contain numbers that refer to names written only in an earlier one.
        /// </summary>
        public void Reset()
        {
            typeNameCounter = 0;
            typeNameLookup.Clear();
            stringCache.Clear();
        }

        public void WriteTree(object value, SerializerWriter writer, ReflectionCache.CachedType expectedType,
            bool isMinified)
        {
            // The finally clears the cached member indexes even when writing throws, so a failed
            // run does not carry them into the next one.
            try
            {
                if (writer.CachesMemberNames)
                {
                    writer.SetStringCache(stringCache);
                    // Space is reserved before the tree and the cache written after it, because
                    // the set of member names is known only once every object has been written.
                    writer.ReserveSpaceForMemberCache();
                }
                WriteValue(value, writer, expectedType, false, false, isMinified);
                if (writer.CachesMemberNames)
                {
                    writer.WriteMemberCache();
                }
            }
            finally
            {
                stringCache.ResetCachedMembers();
            }
        }

        private void Crawl(object tree, SerializerWriter writer, ReflectionCache.CachedType expectedType = null,
            bool writeComma = false, bool startObjectWithNewline = false)
        {
            // Reuses the declared type entry when the runtime type matches it and otherwise looks
            // up the runtime type, so a subclass held in a base-typed member is written with its
            // own members.
            Type type = tree.GetType();
            ReflectionCache.CachedType cachedType = expectedType == null || expectedType.type != type
                ? cache.FindType(type)
                : expectedType;
            // A custom formatter takes precedence over every other shape, but only for writers
            // that support one.
            if (cachedType.customFormatter != null && writer.SupportsCustomFormatters)
            {
                WriteCustom(tree, writer, writeComma, cachedType);
            }
            else if (cachedType.isArray)
            {
                ReflectionCache.CachedType elementType = cachedType.elementType1;
                TypeCode typeCode = elementType.typeCode;
                // Arrays of enums never take the writer's primitive-array route.
                if (!elementType.isEnum && writer.IsPrimitiveArray(typeCode))
                {
                    writer.WritePrimitiveArray(typeCode, tree);
                }
                else
                {
                    WriteArray((Array) tree, writer, elementType, writeComma);
                }
            }
            else if (cachedType.isList)
            {
                ReflectionCache.CachedType elementType = cachedType.elementType1;
                WriteList((IList) tree, writer, elementType, writeComma);
            }
            else if (cachedType.isDictionary)
            {
                IDictionary dictionary = (IDictionary) tree;
                writer.BeginObject(startObjectWithNewline, !isMinified);
                ReflectionCache.CachedType elementType = cachedType.elementType2;
                // Unsorted keys keep enumeration order; the counter puts a comma after all entries
                // but the last, e.g. with 3 entries it tests 0<2, 1<2, 2<2 and omits the third
                // comma. Keys are written via ToString.
                if ((options & JsonOptions.DONT_SORT_KEYS) != 0)
                {
                    int c = dictionary.Count;
                    int c1 = 0;
                    foreach (DictionaryEntry KVP in dictionary)
                    {
                        WritePair(elementType, writer, KVP.Key.ToString(), KVP.Value, c1++ < c - 1);
                    }
                }
                else
                {
                    List<TypePair> tmpPairs = new List<TypePair>(dictionary.Count);
                    foreach (DictionaryEntry KVP in dictionary)
                    {
                        tmpPairs.Add(new TypePair(elementType, KVP.Key.ToString(), KVP.Value));
                    }

                    WritePairsInOrder(tmpPairs, writer);
                }

                writer.EndObject(writeComma, !isMinified);
            }
            else
            {
                writer.BeginObject(startObjectWithNewline, !isMinified);
                GettableSettable[] members = cachedType.members;
                // A type entry is written only when a declared type was given and the resolved
                // entry differs from it; its comma is needed only if members follow.
                if (expectedType != null && cachedType != expectedType)
                {
                    object typeName = GetTypeQualifiedName(cachedType.type, out ReflectionCache.CachedType typeType);
                    writer.WriteType(typeName, typeType, members.Length > 0, isMinified);
                    if (!isMinified)
                    {
                        writer.WriteLine();
                    }
                } 

                // Writers that cache member names get numeric keys from the string cache, in
                // declared member order with no sorting.
                if (writer.CachesMemberNames)
                {
                    for (int i = 0; i < members.Length; i++)
                    {
                        GettableSettable member = members[i];
                        object obj = member.GetValue(tree);
                        WriteMemberPair(member.memberType, writer, stringCache.CacheMember(member), obj, i < members.Length - 1);
                    }
                } else if ((options & JsonOptions.DONT_SORT_KEYS) != 0)
                {
                    for (int i = 0; i < members.Length; i++)
                    {
                        GettableSettable member = members[i];
                        object obj = member.GetValue(tree);
                        WritePair(member.memberType, writer, member.name, obj, i < members.Length - 1);
                    }
                }
                else
                {
                    List<TypePair> tmpPairs = new List<TypePair>(members.Length);
                    for (int i = 0; i < members.Length; i++)
                    {
                        GettableSettable member = members[i];
                        object obj = member.GetValue(tree);
                        tmpPairs.Add(new TypePair(member.memberType, member.name, obj));
                    }

                    WritePairsInOrder(tmpPairs, writer);
                }

                writer.EndObject(writeComma, !isMinified);
            }
        }

        /// <summary>
        /// Empty arrays become bare brackets with no spacing or indent change. In pretty output,
        /// primitive elements share one line, e.g. [ 1, 2, 3 ]; other elements raise the indent and
        /// start each object on its own line. Minified output uses neither.
        /// </summary>
        private void WriteArray(Array list, SerializerWriter writer, ReflectionCache.CachedType elementType,
            bool writeComma)
        {
            if (list.Length == 0)
            {
                writer.BeginArray(0, false, false);
                writer.EndArray(false, false, writeComma);
                return;
            }

            int max = list.Length;
            bool isSpace = !isMinified && elementType.isPrimitive;
            bool isNewline = !isSpace && !isMinified;
            writer.BeginArray(list.Length, isSpace, isNewline);
            if (elementType.customFormatter != null && writer.SupportsCustomFormatters)
            {
                // Byte count is the formatter's per-element size times the element count, e.g. 12
                // bytes by 4 elements gives 48; the whole array is saved and written as one block.
                int size = elementType.customFormatter.Size * list.Length;
                JsonUtils.EnsureSize(ref tmpBytes, size);
                elementType.customFormatter.SaveData(list, tmpBytes);
                writer.WriteCustomData(tmpBytes, size, writeComma);
            }
            else if (isSpace)
            {
                for (int i = 0; i < max; i++)
                {
                    bool more = i < max - 1;
                    object elementValue = list.GetValue(i);
                    WriteValue(elementValue, writer, elementType, more, !isMinified, isMinified);
                    // The space follows the comma only between elements, never after the last one.
                    if (!isMinified & more)
                    {
                        writer.WriteSpace();
                    }
                }
            }
            else
            {
                for (int i = 0; i < max; i++)
                {
                    object elementValue = list.GetValue(i);
                    WriteValue(elementValue, writer, elementType, i < max - 1, !isMinified, isMinified);
                }
            }

            writer.EndArray(isSpace, isNewline, writeComma);
        }

        /// <summary>
        /// Mirrors WriteArray for IList, counting down to find the last element while enumerating:
        /// with 3 items c reads 2, 1, 0, so only the third gets no comma.
        /// </summary>
        private void WriteList(IList list, SerializerWriter writer, ReflectionCache.CachedType elementType,
            bool writeComma)
        {
            if (list.Count == 0)
            {
                writer.BeginArray(0, false, false);
                writer.EndArray(false, false, writeComma);
                return;
            }

            int max = list.Count;
            bool isSpace = !isMinified && elementType.isPrimitive;
            bool isNewline = !isSpace && !isMinified;
            writer.BeginArray(max, isSpace, isNewline);
            if (elementType.customFormatter != null && writer.SupportsCustomFormatters)
            {
                int size = elementType.customFormatter.Size * list.Count;
                JsonUtils.EnsureSize(ref tmpBytes, size);
                elementType.customFormatter.SaveData(list, tmpBytes);
                writer.WriteCustomData(tmpBytes, size, writeComma);
            }
            else if (isSpace)
            {
                int c = max - 1;
                foreach (object elementValue in list)
                {
                    bool more = c-- > 0;
                    WriteValue(elementValue, writer, elementType, more, !isMinified, isMinified);
                    if (!isMinified & more)
                    {
                        writer.WriteSpace();
                    }
                }
            }
            else
            {
                int c = max - 1;
                foreach (object elementValue in list)
                {
                    WriteValue(elementValue, writer, elementType, c-- > 0, !isMinified, isMinified);
                }
            }

            writer.EndArray(isSpace, isNewline, writeComma);
        }

        /// <summary>
        /// Sorts the list in place, then writes each pair with a comma after all but the last.
        /// </summary>
        private void WritePairsInOrder(List<TypePair> tmpPairs, SerializerWriter writer)
        {
            tmpPairs.Sort(alphabeticalSort);
            for (int i = 0, c = tmpPairs.Count; i < c; i++)
            {
                TypePair pair = tmpPairs[i];
                WritePair(pair.expectedType, writer, pair.key, pair.value, i < c - 1);
            }
        }

        /// <summary>
        /// Like WritePair but writes a numeric member index instead of a name; in pretty output
        /// each pair ends its own line.
        /// </summary>
        private void WriteMemberPair(ReflectionCache.CachedType expectedType, SerializerWriter writer, int index, object value, bool writeComma)
        {
            writer.WriteMemberKey(index);
            WriteValue(value, writer, expectedType, writeComma, false, isMinified);
            if (!isMinified)
            {
                writer.WriteLine();
            }
        }

        private void WritePair(ReflectionCache.CachedType expectedType, SerializerWriter writer, string str, object value,
            bool writeComma)
        {
            writer.WriteKey(str, !isMinified);
            WriteValue(value, writer, expectedType, writeComma, false, isMinified);
            if (!isMinified)
            {
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Saves one value through its formatter into the shared buffer and writes exactly Size
        /// bytes of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void WriteCustom(object tree, SerializerWriter writer, bool writeComma,
            ReflectionCache.CachedType cachedType)
        {
            int size = cachedType.customFormatter.Size;
            JsonUtils.EnsureSize(ref tmpBytes, size);
            cachedType.customFormatter.SaveData(tree, tmpBytes);
            writer.WriteCustomData(tmpBytes, size, writeComma);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void WriteValue(object value, SerializerWriter writer, ReflectionCache.CachedType expectedType,
            bool writeComma, bool startObjectWithNewline, bool isMinified)
        {
            // Nulls must stop here because Crawl calls GetType on its argument; primitives never
            // recurse.
            if (expectedType.isPrimitive || value == null)
            {
                writer.WriteValue(value, expectedType, writeComma, isMinified);
            }
            else
            {
                Crawl(value, writer, expectedType, writeComma, startObjectWithNewline);
            }
        }

        /// <summary>
        /// Under TYPE_NAME_LOOKUP the first occurrence of a type returns its assembly-qualified
        /// name as a string and records the next number; later occurrences return that number typed
        /// as int, so writing A, B, A yields name, name, 0. Without the option the full name is
        /// returned each time.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private object GetTypeQualifiedName(Type t, out ReflectionCache.CachedType type)
        {
            if ((options & JsonOptions.TYPE_NAME_LOOKUP) != 0)
            {
                if (typeNameLookup.TryGetValue(t, out int index))
                {
                    type = cache.intType;
                    return index;
                }

                type = cache.stringType;
                typeNameLookup.Add(t, typeNameCounter++);
                return t.AssemblyQualifiedName;
            }

            type = cache.stringType;
            return t.AssemblyQualifiedName;
        }
    }
}
