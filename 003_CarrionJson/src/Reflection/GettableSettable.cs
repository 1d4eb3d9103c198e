/*
 * Base for a reflected member, holding its name, that name's UTF-8 bytes and its declared type
 * entry, with subclasses supplying get and set.
 */
using System.Text;

namespace CarrionJson.Reflection
{
    public abstract class GettableSettable
    {
        public int _tmpStrId = -1;
        public readonly string name;
        public readonly byte[] nameBytes;
        public readonly ReflectionCache.CachedType memberType;

        protected GettableSettable(ReflectionCache.CachedType memberType, string name)
        {
            this.memberType = memberType;

            this.name = name;
            // The UTF-8 bytes are computed once, here.
            nameBytes = Encoding.UTF8.GetBytes(name);
        }

        public abstract void SetValue(object instance, object value);

        public abstract object GetValue(object instance);
    }
}
