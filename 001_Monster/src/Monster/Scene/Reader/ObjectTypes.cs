/*
 * Loads object types from one JSON file under Content into a name lookup. An unknown name returns
 * a shared type with an empty name and no properties, so GetType never returns null.
 */
using Monster.Engine;
using System.Collections.Generic;
using System.IO;

namespace Monster.Scene.Reader
{
	public class ObjectTypes
	{
		private const string typesPath = "ObjectTypes/object_types.json";

		private readonly TiledLevel level;
		private readonly ObjectType emptyType;

		private readonly Dictionary<string, ObjectType> types = new Dictionary<string, ObjectType>();

		public ObjectTypes(TiledLevel level)
		{
			this.level = level;
			emptyType = new ObjectType("");
		}

		public ObjectType GetType(string name)
		{
			if (types.TryGetValue(name, out ObjectType type))
				return type;

			return emptyType;
		}

		public void ReadObjectTypes()
		{
			var rawTypes = level.engine.JsonUtils.ReadJsonFromFile<RawObjectType[]>(Path.Combine("Content", typesPath));
			// Dictionary.Add throws on two raw types with the same name, and a second call to
			// ReadObjectTypes throws for the same reason.
			for (int i = 0; i < rawTypes.Length; i++)
				types.Add(rawTypes[i].name, new ObjectType(rawTypes[i]));
		}
	}
}
