/*
 * Round-trip tests for the CarrionJson serializer, in JSON text and in the binary form read by
 * DeserializeFromBinary. Sample builds a nested Node holding an escaped quote, a 300-character
 * name, empty lists and dictionaries keyed by string and by enum, and AssertSame compares what a
 * round trip must keep. Further tests cover a quote char, skipping a member the target type lacks,
 * a custom formatter and malformed input.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using CarrionJson;
using Xunit;

namespace Monster.Tests
{
    public class CarrionJsonTests
    {
        public enum Kind { NONE, HUMAN, MONSTER }

        public class Node
        {
            public string name;
            public Kind kind;
            public List<Node> children;
            public Dictionary<string, List<int>> scores;
            public Dictionary<Kind, float> weights;
            /// <summary>
            /// Sample sets this to 7. The JSON test checks that its name never appears in the text,
            /// and AssertSame expects the default 0 after reading.
            /// </summary>
            [JsonIgnore] public int cached;
        }

        public struct Point { public short x, y; }

        public class Path { public Point start; public List<Point> points; }

        public class Reading { public char mark; }

        public class OldSave { public uint[] marks; public int level; }

        public class NewSave { public int level; }

        /// <summary>
        /// Writes a Point as four raw bytes: x as a short at offset 0 and y at offset 2, matching
        /// Size. The counters let a test see how often each direction was used.
        /// </summary>
        public class PointFormatter : CustomJsonFormatter<Point>
        {
            public int saved, read;
            public override int Size => 4;
            public unsafe override void SaveObject(Point p, byte* data) { saved++; *(short*)data = p.x; *(short*)(data + 2) = p.y; }
            public unsafe override Point ReadObject(byte* data) { read++; return new Point { x = *(short*)data, y = *(short*)(data + 2) }; }
        }

        static Node Sample() => new Node
        {
            name = "root \"lab\"", kind = Kind.MONSTER, cached = 7,
            children = new List<Node> { new Node { name = new string('x', 300), kind = Kind.HUMAN, children = new List<Node>() } },
            scores = new Dictionary<string, List<int>> { ["a"] = new List<int> { 1, -2, 3 }, ["b"] = new List<int>() },
            weights = new Dictionary<Kind, float> { [Kind.HUMAN] = 0.5f },
        };

        static void AssertSame(Node a, Node b)
        {
            Assert.Equal((a.name, a.kind), (b.name, b.kind));
            // The ignored field is not written, so the freshly read Node keeps the int default.
            Assert.Equal(0, b.cached);
            Assert.Equal(a.children.Count, b.children.Count);
            Assert.Equal((a.children[0].name, a.children[0].kind), (b.children[0].name, b.children[0].kind));
            // Dictionaries are compared by key and value, and the value lists element by element,
            // so the empty list under "b" must come back too.
            Assert.Equal(a.scores, b.scores);
            Assert.Equal(a.weights, b.weights);
        }

        [Fact]
        public void Json_RoundTripsNestedObject_LeavesOutIgnored()
        {
            var serializer = new JsonSerializer(JsonOptions.NONE);
            var sb = new StringBuilder();
            using (var jw = new JsonWriter(new StringWriter(sb)))
                serializer.Serialize(Sample(), jw);
            Assert.DoesNotContain("cached", sb.ToString());
            using var jr = new JsonReader(new StringReader(sb.ToString()));
            AssertSame(Sample(), serializer.Deserialize<Node>(jr));
        }

        [Fact]
        public void Cson_RoundTripsNestedObject()
        {
            var serializer = new JsonSerializer(JsonOptions.NONE);
            byte[] bytes = serializer.SerializeToBinary(Sample());
            // The byte count is passed here; the test below relies on the overload that takes only
            // the array.
            AssertSame(Sample(), serializer.DeserializeFromBinary<Node>(bytes, bytes.Length));
        }

        [Fact]
        public void Json_RoundTripsQuoteChar()
        {
            var serializer = new JsonSerializer();
            // Serialize gives a string and Deserialize reads one, so a quote inside a char value
            // must be escaped and restored.
            Assert.Equal('"', serializer.Deserialize<Reading>(serializer.Serialize(new Reading { mark = '"' })).mark);
        }

        [Fact]
        public void Cson_SkipsUnknownUintArrayMember()
        {
            var serializer = new JsonSerializer();
            // OldSave declares marks before level, and NewSave has no marks, so reading must step
            // over the unknown uint array to reach level 4.
            byte[] bytes = serializer.SerializeToBinary(new OldSave { marks = new uint[] { 1, 2, 3 }, level = 4 });
            Assert.Equal(4, serializer.DeserializeFromBinary<NewSave>(bytes).level);
        }

        [Fact]
        public void CustomFormatter_UsedWritingAndReading()
        {
            var formatter = new PointFormatter();
            var serializer = new JsonSerializer().AddFormatter(typeof(Point), formatter);
            var path = new Path { start = new Point { x = -3, y = 9 }, points = new List<Point> { new Point { x = 1, y = 2 }, new Point { x = 300, y = -4 } } };
            byte[] bytes = serializer.SerializeToBinary(path);
            var back = serializer.DeserializeFromBinary<Path>(bytes, bytes.Length);
            Assert.Equal(path.start, back.start);
            Assert.Equal(path.points, back.points);
            // Three Points pass through: start plus the two list elements. One save and one read
            // each proves the formatter serves both a field and list items.
            Assert.Equal((3, 3), (formatter.saved, formatter.read));
        }

        [Fact]
        public void Reader_RefusesMalformedJson()
        {
            var serializer = new JsonSerializer();
            // "2x" is not a valid number inside the array, so reading must throw JsonSyntaxError.
            Assert.Throws<JsonSyntaxError>(() => serializer.Deserialize<Node>("{\"kind\": \"HUMAN\", \"scores\": {\"a\": [1, 2x]}}"));
        }
    }
}
