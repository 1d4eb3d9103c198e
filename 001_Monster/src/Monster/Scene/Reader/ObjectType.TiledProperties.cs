/*
 * Turns the name, type and value text of raw map-editor properties into typed values, and lets
 * objects look them up by name. TiledObjectProperty parses one raw entry once, filling float, int,
 * bool and color fields from the declared type so callers can read whichever form they need.
 * TranslateProperties builds the name-keyed dictionary that TiledPropertyHolder stores, and
 * TryGetProperty is virtual so subclasses can fall back to other sources. The ref overloads of
 * GetProperty write to the caller's variable only when the property exists, so the value already
 * passed in serves as the default.
 */
using CarrionJson;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

namespace Monster.Scene.Reader
{
    public struct TiledObjectProperty
    {
        public readonly string name;

        public readonly string stringValue;
        public readonly float floatValue;
        public readonly int intValue;
        public readonly Color colorValue;
        public readonly bool boolValue;

        /// <summary>
        /// A default-constructed instance, such as the one GetProperty returns for a missing name,
        /// has a null stringValue, so this is true for it.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(stringValue);

        /// <summary>
        /// Raw entries go into the dictionary keyed by name, so two properties with the same name
        /// make Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, TiledObjectProperty> TranslateProperties(List<RawTiledObjectProperty> properties)
        {
            var result = new Dictionary<string, TiledObjectProperty>();
            foreach (var property in properties)
            {
                result.Add(property.name, new TiledObjectProperty(new RawTiledObjectProperty
                {
                    name = property.name,
                    type = property.type,
                    value = property.value
                }));
            }
            return result;
        }

        /// <summary>
        /// Only the branch matching the type fills the numeric fields; any other type string leaves
        /// them at the zeros set below. stringValue always keeps the raw text.
        /// </summary>
        public TiledObjectProperty(RawTiledObjectProperty rawProperty)
        {
            string type = rawProperty.type;
            string value = rawProperty.value;
            string name = rawProperty.name;

            intValue = 0;
            boolValue = false;
            floatValue = 0.0f;
            colorValue = Color.Transparent;

            if (type.Equals("float"))
            {
                // A failed TryParse writes 0 into the out field, so bad text reads as 0 and false.
                // For "2.7" the int is truncated to 2 and the bool is true.
                float.TryParse(value, out floatValue);
                intValue = (int) floatValue;
                boolValue = floatValue != 0.0f;
            }

            if (type.Equals("int"))
            {
                int.TryParse(value, out intValue);
                floatValue = intValue;
                boolValue = intValue != 0;
            }

            if (type.Equals("bool"))
            {
                bool.TryParse(value, out boolValue);
                intValue = boolValue ? 1 : 0;
                floatValue = intValue;
            }

            if(type.Equals("color"))
            {
                colorValue = TiledUtils.ConvertFromTiledColor(value);
                // A color's int and float forms are its alpha, so an opaque color reads as 255 and
                // true, and a fully transparent one reads as 0 and false.
                floatValue = intValue = colorValue.A;
                boolValue = intValue != 0;
            }

            this.name = name;
            stringValue = value;
        }
    }

    public abstract class TiledPropertyHolder
    {
        private Dictionary<string, TiledObjectProperty> properties;

        public TiledPropertyHolder()
        {
            properties = new Dictionary<string, TiledObjectProperty>();
        }

        public TiledPropertyHolder(List<RawTiledObjectProperty> properties)
        {
            InitializeProperties(properties);
        }

        protected void InitializeProperties(List<RawTiledObjectProperty> properties)
        {
            this.properties = TiledObjectProperty.TranslateProperties(properties);
        }

        /// <summary>
        /// TiledObject overrides this to fall back to its template and object type, so the
        /// GetProperty overloads also see inherited values.
        /// </summary>
        public virtual bool TryGetProperty(string name, out TiledObjectProperty property)
        {
            return properties.TryGetValue(name, out property);
        }

        public bool HasProperty(string name)
        {
            return properties.ContainsKey(name);
        }

        public TiledObjectProperty GetProperty(string name)
        {
            if(TryGetProperty(name, out var property))
            {
                return property;
            }
            // A missing name gives a blank property whose IsEmpty is true and whose numbers are
            // zero.
            return new TiledObjectProperty();
        }

        public void GetProperty(string name, ref float value)
        {
            if(TryGetProperty(name, out var property))
            {
                value = property.floatValue;
            }
        }

        public void GetProperty(string name, ref int value)
        {
            if(TryGetProperty(name, out var property))
            {
                value = property.intValue;
            }
        }

        public void GetProperty(string name, ref uint value)
        {
            if(TryGetProperty(name, out var property))
            {
                // The stored int is cast, so a negative value does not come back as a small
                // number.
                value = (uint) property.intValue;
            }
        }

        public void GetProperty(string name, ref Color value)
        {
            if(TryGetProperty(name, out var property))
            {
                value = property.colorValue;
            }
        }

        public void GetProperty(string name, ref string value)
        {
            if(TryGetProperty(name, out var property))
            {
                value = property.stringValue;
            }
        }

        public void GetProperty(string name, ref bool value)
        {
            if(TryGetProperty(name, out var property))
            {
                value = property.boolValue;
            }
        }
    }
}
