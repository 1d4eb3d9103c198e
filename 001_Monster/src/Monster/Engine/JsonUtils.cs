/*
 * Wraps one JsonSerializer built with no options and uses it to read a typed value from a file or
 * a string, and to write any object tree back to a string.
 */
using CarrionJson;
using System.IO;

namespace Monster.Engine
{
    public class JsonUtils
    {
        private readonly JsonSerializer serializer;

        public JsonUtils()
        {
            serializer = new JsonSerializer(JsonOptions.NONE);
        }

        public T ReadJsonFromFile<T>(string contentFile)
        {
            FileStream stream = null;
            StreamReader readStream = null;

            try
            {
                stream = File.OpenRead(contentFile);
                readStream = new StreamReader(stream);
                using (JsonReader reader = new JsonReader(readStream))
                {
                    // From here the reader's using block owns cleanup. Nulling the locals means
                    // the finally disposes the stream and StreamReader only when an earlier step
                    // threw, for example when the StreamReader or JsonReader constructor fails
                    // after the file was opened.
                    stream = null;
                    readStream = null;
                    return serializer.Deserialize<T>(reader);
                }
            }
            finally
            {
                stream?.Dispose();
                readStream?.Dispose();
            }
        }

        public T ReadJson<T>(string str)
        {
            return serializer.Deserialize<T>(str);
        }

        public string WriteJson(object tree)
        {
            return serializer.Serialize(tree);
        }
    }
}
