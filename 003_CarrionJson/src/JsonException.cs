using System;

namespace CarrionJson
{
    /// <summary>
    /// Thrown when a reader can't turn its input into the requested objects.
    /// The message ends with the input around the failing position.
    /// </summary>
    public class JsonException : Exception
    {
        public JsonException(SerializerReader reader, string message)
            : base(message + " At: " + reader.GetAdjacentCodeForError())
        {
        }
    }

    /// <summary>
    /// Thrown when the input breaks the JSON or CSON syntax.
    /// </summary>
    public sealed class JsonSyntaxError : JsonException
    {
        private JsonSyntaxError(SerializerReader reader, string message)
            : base(reader, message)
        {
        }

        public static JsonSyntaxError CreateUnexpectedToken(SerializerReader reader, char token)
        {
            return CreateUnexpectedToken(reader, token.ToString());
        }

        public static JsonSyntaxError CreateUnexpectedToken(SerializerReader reader, string token)
        {
            return new JsonSyntaxError(reader, "Unexpected token: " + JsonUtils.EscapeString(token));
        }

        public static JsonSyntaxError CreateInvalidNumber(SerializerReader reader, string value)
        {
            return new JsonSyntaxError(reader, "Invalid number: " + JsonUtils.EscapeString(value));
        }

        public static JsonSyntaxError CreateUnexpectedEndOfStream(SerializerReader reader)
        {
            return new JsonSyntaxError(reader, "Unexpected end of stream");
        }

        public static JsonSyntaxError CreateUnexpectedFileData(SerializerReader reader)
        {
            return new JsonSyntaxError(reader, "Unexpected data after the end of the root value");
        }
    }
}
