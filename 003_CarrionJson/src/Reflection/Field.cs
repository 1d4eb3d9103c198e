/*
 * Wraps a reflected field behind GettableSettable, so callers read and write it on a given
 * instance through GetValue and SetValue, with the field's name passed to the base.
 */
using System.Reflection;

namespace CarrionJson.Reflection {
    public class Field : GettableSettable {
        private readonly FieldInfo field;
        public Field(ReflectionCache.CachedType cachedType, FieldInfo field) : base(cachedType, field.Name) {
            this.field = field;
        }
        public override object GetValue(object instance) {
            return field.GetValue(instance);
        }
        public override void SetValue(object instance, object value) {
            field.SetValue(instance, value);
        }
    }
}
