using System;

namespace Monster.SaveState
{
    /// <summary>
    /// Marks a field of a <see cref="DataModel{T}"/> that is copied to and from the member of the
    /// same name (or <see cref="name"/>) on the saved object by SaveData and LoadData.
    /// </summary>
    /// <remarks>
    /// PRE_INIT fields are applied before the object's InitializeForLoad and POST_INIT fields
    /// after it. Within each group fields are applied by ascending <see cref="priority"/>, fields
    /// of equal priority in declaration order, base class first. A field is bound only when its
    /// <see cref="saveMode"/> shares a bit with the save mode of the instances in use.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Field)]
    public class BindDataAttribute : Attribute
    {
        public DataBindMode mode;

        /// <summary>
        /// Name of the object's field or property; empty means the data field's own name.
        /// </summary>
        public string name;

        /// <summary>
        /// The value is copied through ICloneable on save and on load, so the saved state and the
        /// live object never share one instance.
        /// </summary>
        public bool clone;

        public LevelObjectSaveMode saveMode;

        /// <summary>
        /// Binding order within the mode; the number is also the field's save key, so keep it
        /// stable.
        /// </summary>
        public int priority;

        public BindDataAttribute(DataBindMode mode = DataBindMode.PRE_INIT, string name = "", bool clone = false,
            LevelObjectSaveMode recordTypeId = LevelObjectSaveMode.ANY, int priority = 0)
        {
            this.mode = mode;
            this.name = name;
            this.clone = clone;
            this.saveMode = recordTypeId;
            this.priority = priority;
        }

        /// <summary>
        /// Some data models spell the priority as order.
        /// </summary>
        public BindDataAttribute(DataBindMode mode, int order, string name = "")
            : this(mode, name, false, LevelObjectSaveMode.ANY, order)
        {
        }

        /// <summary>
        /// Some data models spell the priority as inValue.
        /// </summary>
        public BindDataAttribute(DataBindMode mode, ushort inValue)
            : this(mode, "", false, LevelObjectSaveMode.ANY, inValue)
        {
        }
    }
}
