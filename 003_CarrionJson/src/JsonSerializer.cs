using System;
using System.IO;
using System.Text;
using CarrionJson.Reflection;

namespace CarrionJson
{
    /// <summary>
    /// Serializes C# objects into various formats, and converts those formats back into C# objects.
    /// </summary>
    public class JsonSerializer
    {
        /// <summary>
        /// Shared with both the crawler and the generator, so strings cached while writing and
        /// reading go through one instance.
        /// </summary>
        private StringCache stringCache;
        /// <summary>
        /// The binary reader and writer are created on first use and reused, so one serializer
        /// instance should not be used from two threads at once.
        /// </summary>
        private CsonReader csonReader;
        private CsonWriter csonWriter;
        private readonly JsonOptions options;
        private readonly ObjectCrawler jsonGenerator;
        private readonly ObjectGenerator objectGenerator;
        private readonly ReflectionCache cache;

        /// <summary>Constructs a new instance of JsonSerializer with the specified JsonOptions.</summary>
        /// <param name="options">Options to use during serialization.</param>
        public JsonSerializer(JsonOptions options = JsonOptions.NONE)
        {
            // MINIFIED is read from these options on every Serialize call.
            this.options = options;
            stringCache = new StringCache();
            cache = new ReflectionCache();
            jsonGenerator = new ObjectCrawler(stringCache, cache, options);
            objectGenerator = new ObjectGenerator(stringCache, cache, options);
        }

        /// <summary>
        /// Adds a formatter.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="formatter"></param>
        public JsonSerializer AddFormatter(Type type, CustomJsonFormatter formatter)
        {
            cache.AddFormatter(type, formatter);
            return this;
        }

        /// <summary>
        /// Adds an extra type to the type cache. Used for deserialization of object graphs
        /// containing subtypes which do not get built into the type cache automatically.
        /// </summary>
        /// <param name="type"></param>
        public void AddType(Type type)
        {
            cache.FindType(type);
        }

        /// <summary>
        /// Serializes a tree into the specified output.
        /// </summary>
        /// <param name="tree">Tree to serialize.</param>
        /// <param name="writer">Where to output the serialization results.</param>
        public void Serialize(object tree, SerializerWriter writer)
        {
            jsonGenerator.Reset();
            // tree must not be null, because its runtime type picks the cached type used for the
            // root.
            jsonGenerator.WriteTree(tree, writer, cache.FindType(tree.GetType()), (options & JsonOptions.MINIFIED) != 0);
        }

        /// <summary>
        /// Serializes a tree into a string.
        /// </summary>
        /// <param name="tree">Tree to serialize.</param>
        /// <returns>A JSON encoded version of the tree.</returns>
        public string Serialize(object tree)
        {
            var sb = new StringBuilder();
            // Disposing the writer also closes the StringWriter; sb stays readable afterwards.
            using (var writer = new JsonWriter(new StringWriter(sb)))
                Serialize(tree, writer);
            return sb.ToString();
        }

        public T DeserializeFromBinary<T>(byte[] buffer)
        {
            // Treats the whole buffer as data.
            return DeserializeFromBinary<T>(buffer, buffer.Length);
        }
        /// <summary>
        /// count is the number of valid bytes, for example the value returned by SerializeToBinary
        /// into a reused buffer.
        /// </summary>
        public T DeserializeFromBinary<T>(byte[] buffer, int count)
        {
            if (csonReader == null)
                csonReader = new CsonReader(null);

            // The reader gets the whole array. Reading past count is caught only after the tree is
            // built, by comparing Position.
            csonReader.Reset(buffer);
            var value = Deserialize<T>(csonReader);
            if (csonReader.Position > count)
                throw JsonSyntaxError.CreateUnexpectedEndOfStream(csonReader);

            return value;
        }

        public int SerializeToBinary(object tree, ref byte[] buffer)
        {
            if (csonWriter == null)
                csonWriter = new CsonWriter();

            // Reset clears output from the previous call before writing the new tree.
            csonWriter.Reset();
            Serialize(tree, csonWriter);
            // Writes into the caller's buffer, which may be replaced with a larger one, and
            // returns the byte count to pass to DeserializeFromBinary.
            return csonWriter.GetData(ref buffer);
        }

        public byte[] SerializeToBinary(object tree)
        {
            if (csonWriter == null)
                csonWriter = new CsonWriter();

            csonWriter.Reset();
            Serialize(tree, csonWriter);
            return csonWriter.GetData();
        }

        /// <summary>
        /// Deserializes a JSON encoded tree into an object.
        /// </summary>
        /// <param name="reader">Where to read JSON from.</param>
        /// <returns>C# object graph as generated from the JSON.</returns>
        public T Deserialize<T>(SerializerReader reader)
        {
            // Clears state left by a previous deserialization before reading the next tree.
            objectGenerator.Reset();
            return objectGenerator.GenerateTree<T>(reader);
        }

        /// <summary>
        /// Deserializes a JSON encoded tree into an object.
        /// </summary>
        /// <param name="json">JSON encoded object graph.</param>
        /// <returns>C# object graph as generated from the JSON.</returns>
        public T Deserialize<T>(string json)
        {
            using (var reader = new JsonReader(new StringReader(json)))
                return Deserialize<T>(reader);
        }
    }
}
