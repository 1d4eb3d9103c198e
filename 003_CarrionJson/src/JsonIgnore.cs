using System;

namespace CarrionJson
{
    /// <summary>
    /// Ignores a field or property.
    /// </summary>
    public sealed class JsonIgnore : Attribute
    {
        /// <summary>JsonIgnore constructor, takes no arguments.</summary>
        public JsonIgnore()
        {
        }
    }
}
