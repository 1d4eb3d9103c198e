using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Monster.Engine;

namespace Monster.SaveState
{
    /// <summary>
    /// Untyped side of <see cref="DataModel{T}"/>: what <see cref="DataInstances"/> needs to save
    /// and load an object without knowing its type, and the copying of [BindData] fields.
    /// </summary>
    public abstract class DataModel : CopiedData
    {
        private const BindingFlags memberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// The data model type of each saved object type, found once in this assembly.
        /// </summary>
        private static readonly Lazy<Dictionary<Type, Type>> modelTypes = new Lazy<Dictionary<Type, Type>>(FindModelTypes);
        private static readonly Dictionary<Type, Binding[]> bindings = new Dictionary<Type, Binding[]>();

        /// <summary>
        /// One [BindData] field of a data model and the member of the saved object it copies.
        /// </summary>
        private sealed class Binding
        {
            public FieldInfo field;
            public BindDataAttribute attribute;
            public FieldInfo objectField;
            public PropertyInfo objectProperty;

            public Type MemberType => objectField != null ? objectField.FieldType : objectProperty.PropertyType;

            public object Get(object obj) => objectField != null ? objectField.GetValue(obj) : objectProperty.GetValue(obj);

            public void Set(object obj, object value)
            {
                if (objectField != null)
                    objectField.SetValue(obj, value);
                else
                    objectProperty.SetValue(obj, value);
            }
        }

        /// <summary>
        /// The type whose members the bound fields copy.
        /// </summary>
        internal abstract Type ObjectType { get; }
        internal abstract void SaveObject(DataInstances instances, object obj);
        internal abstract void LoadObject(DataInstances instances, GameSystem game, object obj);
        internal abstract object CreateObject();

        /// <summary>
        /// A new data model for an object of the given type, or of its nearest base type that has
        /// one.
        /// </summary>
        internal static DataModel Create(Type objectType)
        {
            for (Type type = objectType; type != null; type = type.BaseType)
            {
                if (modelTypes.Value.TryGetValue(type, out Type modelType))
                    return (DataModel)Activator.CreateInstance(modelType);
            }
            throw new InvalidOperationException("No data model saves " + objectType.FullName + ".");
        }

        /// <summary>
        /// Where two models save the same type, the one declared inside that type wins.
        /// </summary>
        private static Dictionary<Type, Type> FindModelTypes()
        {
            var map = new Dictionary<Type, Type>();
            foreach (Type type in typeof(DataModel).Assembly.GetTypes())
            {
                if (type.IsAbstract || type.ContainsGenericParameters || !type.IsSubclassOf(typeof(DataModel)))
                    continue;
                for (Type b = type.BaseType; b != null; b = b.BaseType)
                {
                    if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(DataModel<>))
                    {
                        Type objectType = b.GetGenericArguments()[0];
                        if (!map.ContainsKey(objectType) || type.DeclaringType == objectType)
                            map[objectType] = type;
                        break;
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// Copies every bound field from the object into this model.
        /// </summary>
        private protected void SaveFields(DataInstances instances, object obj)
        {
            foreach (Binding binding in GetBindings(GetType(), ObjectType))
            {
                if (!IsBound(binding, instances))
                    continue;
                object value = binding.Get(obj);
                binding.field.SetValue(this, ToData(value, binding.field.FieldType, instances, binding.attribute.clone));
            }
        }

        /// <summary>
        /// Copies the bound fields of one mode from this model back into the object.
        /// </summary>
        private protected void LoadFields(DataInstances instances, GameSystem game, object obj, DataBindMode mode)
        {
            foreach (Binding binding in GetBindings(GetType(), ObjectType))
            {
                if (binding.attribute.mode != mode || !IsBound(binding, instances))
                    continue;
                Type memberType = binding.MemberType;
                object value = FromData(binding.field.GetValue(this), memberType, binding, obj, instances, game);
                // A missing value leaves a struct member as it is.
                if (value == null && memberType.IsValueType && Nullable.GetUnderlyingType(memberType) == null)
                    continue;
                binding.Set(obj, value);
            }
        }

        private static bool IsBound(Binding binding, DataInstances instances)
        {
            return instances == null || (binding.attribute.saveMode & instances.saveMode) != 0;
        }

        private static Binding[] GetBindings(Type modelType, Type objectType)
        {
            lock (bindings)
            {
                if (!bindings.TryGetValue(modelType, out Binding[] result))
                {
                    result = FindBindings(modelType, objectType);
                    bindings.Add(modelType, result);
                }
                return result;
            }
        }

        /// <summary>
        /// Base class fields come first, then each group is ordered by priority; OrderBy keeps
        /// declaration order among equal priorities. A name that is not a member falls back to the
        /// field's own name; a field with no member at all is reported once and left out.
        /// </summary>
        private static Binding[] FindBindings(Type modelType, Type objectType)
        {
            var chain = new List<Type>();
            for (Type type = modelType; type != typeof(DataModel); type = type.BaseType)
                chain.Insert(0, type);

            var found = new List<Binding>();
            foreach (Type type in chain)
            {
                foreach (FieldInfo field in type.GetFields(memberFlags))
                {
                    var attribute = field.GetCustomAttribute<BindDataAttribute>();
                    if (attribute == null)
                        continue;
                    var binding = new Binding { field = field, attribute = attribute };
                    bool named = !string.IsNullOrEmpty(attribute.name) && FindMember(objectType, attribute.name, binding);
                    if (!named && !FindMember(objectType, field.Name, binding))
                    {
                        Out.Error("Save data " + modelType.FullName + "." + field.Name + " has no member to bind in " + objectType.FullName);
                        continue;
                    }
                    found.Add(binding);
                }
            }
            return found.OrderBy(b => b.attribute.priority).ToArray();
        }

        /// <summary>
        /// A field or a settable property of the object's type or its base types; a get-only
        /// auto-property is set through its backing field.
        /// </summary>
        private static bool FindMember(Type objectType, string name, Binding binding)
        {
            for (Type type = objectType; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, memberFlags);
                if (field != null)
                {
                    binding.objectField = field;
                    return true;
                }
                PropertyInfo property = type.GetProperty(name, memberFlags);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    if (property.GetSetMethod(true) != null)
                    {
                        binding.objectProperty = property;
                        return true;
                    }
                    field = type.GetField("<" + name + ">k__BackingField", memberFlags);
                    if (field != null)
                    {
                        binding.objectField = field;
                        return true;
                    }
                }
            }
            return false;
        }

        private static object ToData(object value, Type dataType, DataInstances instances, bool clone)
        {
            if (dataType == typeof(Ref))
                return instances.Save(Unwrap(value));
            if (IsRefCollection(dataType))
            {
                if (value == null)
                    return null;
                var items = new List<object>();
                // A pool saves its live objects.
                foreach (object item in value is IObjectPool pool ? pool.GetStateForSavegame() : (IEnumerable)value)
                    items.Add(item);
                IList refs = NewCollection(dataType, items.Count);
                for (int i = 0; i < items.Count; i++)
                    Put(refs, i, instances.Save(Unwrap(items[i])));
                return refs;
            }
            if (typeof(ICopy).IsAssignableFrom(dataType))
            {
                if (value == null)
                    return null;
                var copy = (ICopy)Activator.CreateInstance(dataType);
                copy.Save(value);
                return copy;
            }
            if (IsCopyCollection(dataType))
            {
                if (value == null)
                    return null;
                var source = (IList)value;
                Type copyType = ElementType(dataType);
                IList copies = NewCollection(dataType, source.Count);
                for (int i = 0; i < source.Count; i++)
                {
                    var copy = (ICopy)Activator.CreateInstance(copyType);
                    copy.Save(source[i]);
                    Put(copies, i, copy);
                }
                return copies;
            }
            return ToValue(value, dataType, clone);
        }

        private static object FromData(object data, Type memberType, Binding binding, object obj, DataInstances instances, GameSystem game)
        {
            if (data is Ref dataRef)
                return Wrap(instances.Load<object>(dataRef), memberType);
            if (data != null && IsRefCollection(data.GetType()))
            {
                var refs = (IList)data;
                if (typeof(IObjectPool).IsAssignableFrom(memberType))
                {
                    var pooled = new List<object>(refs.Count);
                    for (int i = 0; i < refs.Count; i++)
                        pooled.Add(instances.Load<object>((Ref)refs[i]));
                    var pool = (IObjectPool)(binding.Get(obj) ?? Activator.CreateInstance(memberType, refs.Count));
                    pool.SetStateFromSavegame(pooled);
                    return pool;
                }
                Type itemType = ElementType(memberType);
                var items = new List<object>(refs.Count);
                for (int i = 0; i < refs.Count; i++)
                    items.Add(Wrap(instances.Load<object>((Ref)refs[i]), itemType));
                // A live list is refilled in place, so objects holding it keep seeing it. It is
                // cleared only after the loads, which may have added to it.
                IList result = binding.Get(obj) as IList;
                if (result == null || result.IsFixedSize)
                    result = NewCollection(memberType, items.Count);
                else
                    result.Clear();
                for (int i = 0; i < items.Count; i++)
                    Put(result, i, items[i]);
                return result;
            }
            if (data is ICopy copy)
                return copy.Load(binding.Get(obj), game);
            if (data != null && IsCopyCollection(data.GetType()))
            {
                var copies = (IList)data;
                // Objects that exist already, for example joints made by InitializeForLoad, are
                // updated in place.
                if (binding.Get(obj) is IList live && live.Count == copies.Count)
                {
                    for (int i = 0; i < copies.Count; i++)
                        live[i] = ((ICopy)copies[i]).Load(live[i], game);
                    return live;
                }
                IList result = NewCollection(memberType, copies.Count);
                for (int i = 0; i < copies.Count; i++)
                    Put(result, i, ((ICopy)copies[i]).Load(null, game));
                return result;
            }
            return ToValue(data, memberType, binding.attribute.clone);
        }

        /// <summary>
        /// Same-type values are copied as they are (cloned when asked); enums and numbers of
        /// another type are converted.
        /// </summary>
        private static object ToValue(object value, Type type, bool clone)
        {
            if (value == null)
                return null;
            if (clone && value is ICloneable cloneable)
                return cloneable.Clone();
            if (type.IsInstanceOfType(value))
                return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
                return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target)));
            return Convert.ChangeType(value, target);
        }

        /// <summary>
        /// Objects are referenced directly or through a handle.
        /// </summary>
        private static object Unwrap(object value) => value is IHandle handle ? handle.BaseValue : value;

        private static object Wrap(object value, Type type)
        {
            if (!typeof(IHandle).IsAssignableFrom(type))
                return value;
            return value == null ? Activator.CreateInstance(type) : Activator.CreateInstance(type, value);
        }

        private static bool IsRefCollection(Type type) => typeof(RefList).IsAssignableFrom(type) || type == typeof(Ref[]);

        private static bool IsCopyCollection(Type type)
        {
            return typeof(IList).IsAssignableFrom(type) && ElementType(type) is Type itemType && typeof(ICopy).IsAssignableFrom(itemType);
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray)
                return type.GetElementType();
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    return t.GetGenericArguments()[0];
            }
            return typeof(object);
        }

        private static IList NewCollection(Type type, int count)
        {
            return type.IsArray ? Array.CreateInstance(type.GetElementType(), count) : (IList)Activator.CreateInstance(type);
        }

        private static void Put(IList collection, int index, object value)
        {
            if (collection is Array)
                collection[index] = value;
            else
                collection.Add(value);
        }
    }

    /// <summary>
    /// The saved state of one object of type T. OnSave and OnLoad default to SaveData and
    /// LoadData; models override them to save what binding cannot.
    /// </summary>
    public abstract class DataModel<T> : DataModel
    {
        public virtual void OnSave(DataInstances instances, T entity)
        {
            SaveData(instances, entity);
        }

        public virtual void OnLoad(DataInstances instances, GameSystem game, T entity)
        {
            LoadData(instances, game, entity);
        }

        /// <summary>
        /// Copies the [BindData] fields whose save mode matches the instances' (all of them when
        /// instances is null) from the object.
        /// </summary>
        protected void SaveData(DataInstances instances, T entity)
        {
            SaveFields(instances, entity);
        }

        /// <summary>
        /// Applies the PRE_INIT fields, runs the object's InitializeForLoad, then applies the
        /// POST_INIT fields.
        /// </summary>
        protected void LoadData(DataInstances instances, GameSystem game, T entity)
        {
            LoadFields(instances, game, entity, DataBindMode.PRE_INIT);
            if (entity is ISaveable saveable)
                saveable.InitializeForLoad(game);
            LoadFields(instances, game, entity, DataBindMode.POST_INIT);
        }

        /// <summary>
        /// Applies the PRE_INIT and POST_INIT fields to an object that is already initialized.
        /// </summary>
        protected void LoadDataWithoutInit(DataInstances instances, GameSystem game, T entity)
        {
            LoadFields(instances, game, entity, DataBindMode.PRE_INIT);
            LoadFields(instances, game, entity, DataBindMode.POST_INIT);
        }

        internal override Type ObjectType => typeof(T);

        internal override void SaveObject(DataInstances instances, object obj) => OnSave(instances, (T)obj);

        internal override void LoadObject(DataInstances instances, GameSystem game, object obj) => OnLoad(instances, game, (T)obj);

        internal override object CreateObject() => Activator.CreateInstance(typeof(T), true);
    }
}
