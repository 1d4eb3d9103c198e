/*
 * Builds and memoizes reflection metadata. FindType turns a Type, or an assembly-qualified name,
 * into one shared CachedType per type. It registers each entry before PopulateMembers resolves
 * element and member types, so recursive type graphs reuse the entry instead of recursing forever.
 * CachedType classifies the type, picks up a registered custom formatter and lists its
 * serializable members. EnumCache maps enum names and numbers to enum values. Formatters must be
 * added before the types they cover are first looked up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace CarrionJson.Reflection
{
    public class ReflectionCache
    {
        /// <summary>
        /// Public instance members only, so static and non-public members are never listed.
        /// </summary>
        private const BindingFlags publicBinding = BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// Keyed by the exact name string, so two spellings of one type get separate entries that
        /// both point to the same CachedType.
        /// </summary>
        private readonly Dictionary<string, CachedType> requestedTypes          = new Dictionary<string, CachedType>();
        private readonly Dictionary<Type, CachedType> types                     = new Dictionary<Type, CachedType>();
        /// <summary>
        /// Read only when a CachedType is constructed, so a formatter registered later does not
        /// reach types already cached.
        /// </summary>
        private readonly Dictionary<Type, CustomJsonFormatter> formatters       = new Dictionary<Type, CustomJsonFormatter>();

        public CachedType stringType;
        public CachedType intType;

        public ReflectionCache()
        {
            stringType  = FindType(typeof(string));
            intType     = FindType(typeof(int));
        }

        /// <summary>
        /// Keeps two tables: values, keyed by name and by the boxed underlying number, and
        /// strValues, keyed by name and by the number's text. Example, enum E : byte { A = 1, B = 1
        /// }: values holds "A", "B" and (byte)1, and strValues holds "A", "B" and "1", each mapping
        /// to the enum value 1.
        /// </summary>
        public class EnumCache
        {
            private readonly Type enumType;
            private readonly Dictionary<object, object> values      = new Dictionary<object, object>();
            private readonly Dictionary<string, object> strValues   = new Dictionary<string, object>();

            public readonly TypeCode underlyingType;

            public EnumCache(Type enumType)
            {
                this.enumType   = enumType;
                underlyingType  = Type.GetTypeCode(enumType.GetEnumUnderlyingType());

                var names   = enumType.GetEnumNames();

                for (int i = 0; i < names.Length; i++)
                {
                    var key     = Enum.Parse(enumType, names[i]);
                    values.Add(names[i], key);
                    strValues.Add(names[i], key);

                    // The boxed key must have the exact underlying type, because boxed values of
                    // different types never compare equal.
                    object numericKey;
                    switch(underlyingType)
                    {
                        case TypeCode.SByte:    numericKey = (sbyte)key; break;
                        case TypeCode.Byte:     numericKey = (byte)key; break;
                        case TypeCode.Int16:    numericKey = (short)key; break;
                        case TypeCode.UInt16:   numericKey = (ushort)key; break;
                        case TypeCode.Int32:    numericKey = (int)key; break;
                        case TypeCode.UInt32:   numericKey = (uint)key; break;
                        case TypeCode.Int64:    numericKey = (long)key; break;
                        case TypeCode.UInt64:   numericKey = (ulong)key; break;
                        default:                numericKey = (int)key; break;
                    }

                    // Aliased names share one numeric key, so the first name adds it and later
                    // ones skip it, since Add would throw on the duplicate.
                    if (!values.ContainsKey(numericKey))
                    {
                        values.Add(numericKey, key);
                        strValues.Add(numericKey.ToString(), key);
                    }
                }
            }

            /// <summary>
            /// Accepts a name, or a number boxed as exactly the underlying type. Numbers not
            /// declared in the enum still become an enum value through Enum.ToObject. The casts are
            /// unboxing conversions, so a key boxed as another type, such as an int for a byte
            /// enum, misses the table and throws InvalidCastException.
            /// </summary>
            public object Parse(object key)
            {
                object result;
                if (values.TryGetValue(key, out result))
                {
                    return result;
                }

                switch(underlyingType)
                {
                    case TypeCode.SByte:    return Enum.ToObject(enumType, (sbyte)key);
                    case TypeCode.Byte:     return Enum.ToObject(enumType, (byte)key);
                    case TypeCode.Int16:    return Enum.ToObject(enumType, (short)key);
                    case TypeCode.UInt16:   return Enum.ToObject(enumType, (ushort)key);
                    case TypeCode.Int32:    return Enum.ToObject(enumType, (int)key);
                    case TypeCode.UInt32:   return Enum.ToObject(enumType, (uint)key);
                    case TypeCode.Int64:    return Enum.ToObject(enumType, (long)key);
                    case TypeCode.UInt64:   return Enum.ToObject(enumType, (ulong)key);
                    default:                return Enum.ToObject(enumType, (int)key);
                }
            }

            /// <summary>
            /// Accepts a declared name, matched case-sensitively, or decimal text. Undeclared
            /// numbers are parsed with the invariant culture. Non-numeric text throws
            /// FormatException, and text outside the underlying type's range throws
            /// OverflowException.
            /// </summary>
            public object Parse(string key)
            {
                object result;
                if (strValues.TryGetValue(key, out result))
                {
                    return result;
                }

                switch(underlyingType)
                {
                    case TypeCode.SByte:    return Enum.ToObject(enumType, sbyte.Parse(key, CultureInfo.InvariantCulture));
                    case TypeCode.Byte:     return Enum.ToObject(enumType, byte.Parse(key, CultureInfo.InvariantCulture));
                    case TypeCode.Int16:    return Enum.ToObject(enumType, short.Parse(key, CultureInfo.InvariantCulture));
                    case TypeCode.UInt16:   return Enum.ToObject(enumType, ushort.Parse(key, CultureInfo.InvariantCulture));
                    case TypeCode.Int32:    return Enum.ToObject(enumType, int.Parse(key, CultureInfo.InvariantCulture));
                    case TypeCode.UInt32:   return Enum.ToObject(enumType, uint.Parse(key, CultureInfo.InvariantCulture));
                    case TypeCode.Int64:    return Enum.ToObject(enumType, long.Parse(key, CultureInfo.InvariantCulture));
                    case TypeCode.UInt64:   return Enum.ToObject(enumType, ulong.Parse(key, CultureInfo.InvariantCulture));
                    default:                return Enum.ToObject(enumType, int.Parse(key, CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// The classification flags are fixed in the constructor. Element types and members are
        /// filled later by PopulateMembers, and element types stay null for types that are not
        /// collections.
        /// </summary>
        public class CachedType
        {
            public readonly Type type;
            public readonly bool isArray;
            public readonly bool isEnum;
            public readonly bool isNullable;
            public readonly bool isList;
            public readonly bool isGenericList;
            public readonly bool isDictionary;
            public readonly bool isObject;
            public readonly bool isPrimitive;

            public readonly TypeCode            typeCode;
            /// <summary>
            /// Equals typeCode except for enums, where it is TypeCode.Empty, so an enum never
            /// matches as its underlying number.
            /// </summary>
            public readonly TypeCode            matchTypeCode;
            public          CachedType          elementType1;
            public          CachedType          elementType2;
            public          CustomJsonFormatter customFormatter;
            public readonly EnumCache           enumCache;

            private readonly Dictionary<string, GettableSettable> memberMap = new Dictionary<string, GettableSettable>();

            public readonly string name;
            public GettableSettable[] members;

            /// <summary>
            /// For int?, the type field and name keep Nullable`1, while isNullable is set and the
            /// other flags and typeCode describe int.
            /// </summary>
            public CachedType(ReflectionCache cache, Type type)
            {
                this.type       = type;
                name            = type.Name;

                var nullableType    = Nullable.GetUnderlyingType(type);
                isNullable          = nullableType != null;
                type                = nullableType ?? type;

                isArray             = type.IsArray;
                isEnum              = type.IsEnum;
                // Arrays implement IList, so isList is true for them too. isGenericList is true
                // for List<T> itself but not for its subclasses.
                isList              = typeof(IList).IsAssignableFrom(type);
                isGenericList       = type.IsGenericType && type.GetGenericTypeDefinition() == typeof (List<>);
                isDictionary        = typeof(IDictionary).IsAssignableFrom(type);
                isPrimitive         = type.IsPrimitive || type == typeof(string) || isEnum;

                customFormatter     = cache.FindFormatter(type);

                if (isEnum)
                {
                    enumCache       = new EnumCache(type);
                    typeCode        = enumCache.underlyingType;
                    matchTypeCode   = TypeCode.Empty;
                }
                else
                {
                    typeCode        = Type.GetTypeCode(type);
                    matchTypeCode   = typeCode;
                }

                // True for any type whose TypeCode is Object, such as arrays, collections and most
                // classes. False for string, and for enums, whose typeCode is numeric.
                isObject            = typeCode == TypeCode.Object;
            }

            /// <summary>
            /// Collections and enums get an empty member array. Other types list non-ignored public
            /// fields first, then public properties that have a public setter.
            /// </summary>
            public void PopulateMembers(ReflectionCache cache)
            {
                if (isArray || isList)
                {
                    elementType1    = cache.FindType(JsonUtils.GetArrayElementType(type));
                }
                else if(isDictionary)
                {
                    var kv          = JsonUtils.GetDictionaryElementTypes(type);
                    elementType1    = cache.FindType(kv.Item1);
                    elementType2    = cache.FindType(kv.Item2);
                }

                var fields      = type.GetFields(publicBinding);
                var properties  = type.GetProperties(publicBinding);

                if (isArray || isDictionary || isEnum || isList)
                {
                    this.members    = Array.Empty<GettableSettable>();
                    return;
                }

                var members     = new List<GettableSettable>(fields.Length + properties.Length);

                for (int i = 0; i < fields.Length; i++)
                {
                    var field   = fields[i];

                    if (field.GetCustomAttribute<JsonIgnore>() != null)
                    {
                        continue;
                    }

                    var gsField = new Field(cache.FindType(field.FieldType), field);
                    members.Add(gsField);
                    // Add throws if two members report the same name, and FindType rewraps that
                    // exception.
                    memberMap.Add(gsField.name, gsField);
                }

                for (int i = 0; i < properties.Length; i++)
                {
                    var property    = properties[i];

                    // GetSetMethod() returns only a public setter, so read-only properties and
                    // properties with a non-public setter are skipped.
                    if (property.GetCustomAttribute<JsonIgnore>() != null || property.GetSetMethod() == null)
                    {
                        continue;
                    }

                    var gsField = new Property(cache.FindType(property.PropertyType), property);
                    members.Add(gsField);
                    memberMap.Add(gsField.name, gsField);
                }

                this.members    = members.ToArray();
            }

            /// <summary>
            /// Exact, case-sensitive match on the member name. Returns null when there is no match.
            /// </summary>
            public GettableSettable FindMember(string name)
            {
                GettableSettable member;

                if (memberMap.TryGetValue(name, out member))
                {
                    return member;
                }

                return null;
            }
        }

        public CustomJsonFormatter FindFormatter(Type type)
        {
            CustomJsonFormatter formatter;
            if (formatters.TryGetValue(type, out formatter))
            {
                return formatter;
            }
            return null;
        }

        /// <summary>
        /// Throws ArgumentException if the type already has a formatter.
        /// </summary>
        public void AddFormatter(Type type, CustomJsonFormatter formatter)
        {
            formatters.Add(type, formatter);
        }

        public CachedType FindType(string assemblyQualifiedName)
        {
            CachedType type;
            if (requestedTypes.TryGetValue(assemblyQualifiedName, out type))
            {
                return type;
            }

            // Type.GetType returns null for a name it cannot resolve, and that null is cached too,
            // so later calls return null straight from requestedTypes.
            type = FindType(Type.GetType(assemblyQualifiedName));

            requestedTypes[assemblyQualifiedName] = type;

            return type;
        }

        public CachedType FindType(Type type)
        {
            if (type == null)
            {
                return null;
            }

            CachedType cachedType;

            if (!types.TryGetValue(type, out cachedType))
            {
                try
                {
                    cachedType = new CachedType(this, type);
                    // Registered before PopulateMembers, so a self-referencing type, such as a
                    // node with a field of its own type, finds this entry instead of recursing. If
                    // population throws, the partly populated entry stays in the dictionary.
                    types.Add(type, cachedType);
                    
                    cachedType.PopulateMembers(this);
                }
                catch (Exception e)
                {
                    // The new Exception carries only the type name and the inner message. The
                    // original exception type and stack trace are not kept.
                    throw new Exception(string.Format("Type {0} threw an exception: {1}", type.Name, e.Message));
                }
            }

            return cachedType;
        }
    }
}
