/*
 * Holds object type definitions read from JSON. RawObjectType is the deserialized form, and
 * ObjectType turns it into a named type with an ObjectTypeOrder and a property lookup by name.
 */
using System;
using System.Collections.Generic;

namespace Monster.Scene.Reader
{
	public class RawObjectType
	{
		public List<RawTiledObjectProperty> properties = new List<RawTiledObjectProperty>();
		public string color;
		public string name;
	}

	public class ObjectType
	{
		public readonly string name;
		public readonly ObjectTypeOrder order;
		private readonly Dictionary<string, TiledObjectProperty> properties;

		public ObjectType(string name)
		{
			this.name = name;
			properties = new Dictionary<string, TiledObjectProperty>();
		}

		public ObjectType(RawObjectType type)
		{
			name = type.name;
			// The upper-cased name must match an ObjectTypeOrder member or loading throws; the
			// name-only constructor leaves order at its default. A repeated property name throws
			// from Dictionary.Add.
			if (!Enum.TryParse(name.ToUpper(), out order))
				throw new Exception($"Unknown type: {name}");

			properties = new Dictionary<string, TiledObjectProperty>();
			for (int i = 0; i < type.properties.Count; i++)
				properties.Add(type.properties[i].name, new TiledObjectProperty(type.properties[i]));
		}

		public bool TryGetProperty(string name, out TiledObjectProperty property)
		{
			return properties.TryGetValue(name, out property);
		}
	}
}
