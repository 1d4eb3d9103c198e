/*
 * Adapts a PropertyInfo to the get/set member contract, passing the instance straight to
 * reflection and taking the member name from the property.
 */
using System.Reflection;

namespace CarrionJson.Reflection
{
    public class Property : GettableSettable
    {
        private readonly PropertyInfo property;

        public Property(ReflectionCache.CachedType cachedType, PropertyInfo property) : base(cachedType, property.Name)
        {
            this.property = property;
        }

        public override object GetValue(object instance)
        {
            return property.GetValue(instance);
        }

        public override void SetValue(object instance, object value)
        {
            property.SetValue(instance, value);
        }
    }
}
