using System;
using System.Text;

namespace CarrionJson
{
    public static class JsonUtils
    {
        /// <summary>
        /// Paired by index with escapeCodes: escapeCharacters[i] is written as a backslash followed
        /// by escapeCodes[i].
        /// </summary>
        private static readonly char[] escapeCharacters = {
            '\"',
            '\n',
            '\r',
            '\b',
            '\f',
            '\t',
            '\\'
        };

        /// <summary>
        /// One entry longer than escapeCharacters. The extra 'u' has no character pair and starts a
        /// four-hex-digit escape.
        /// </summary>
        private static readonly char[] escapeCodes = {
            '\"',
            'n',
            'r',
            'b',
            'f',
            't',
            '\\',
            'u',
        };

        /// <summary>
        /// The index doubles as the result of BoolToInt: "false" is 0, "true" is 1.
        /// </summary>
        private static readonly string[] boolValues =
        {
            "false",
            "true",
        };

        /// <summary>
        /// The index of 'u', the last entry. Keep it last, or the index pairing with
        /// escapeCharacters breaks.
        /// </summary>
        private static readonly int unicodeEscape = escapeCodes.Length - 1;

        /// <summary>Converts escape codes such as 't', 'n' or 'r' into the characters they stand for.</summary>
        /// <param name="code">escape code to convert.</param>
        /// <returns>character equivalent to the escape code.</returns>
        public static char EscapeCodeToCharacter(char code)
        {
            // Looking up 'u' would index past the end of escapeCharacters, so callers must handle
            // 'u' themselves.
            var index = Array.IndexOf(escapeCodes, code);
            if (index >= 0)
                return escapeCharacters[index];
            // Unknown codes map to themselves, so "\/" decodes as '/'.
            return code;
        }

        /// <summary>
        /// Returns 0 for "false", 1 for "true" and -1 for anything else. The match is
        /// case-sensitive, so "True" gives -1.
        /// </summary>
        public static int BoolToInt(string str)
        {
            return Array.IndexOf(boolValues, str);
        }

        /// <summary>Converts a string into it's equivalent JSON encoded string.</summary>
        /// <param name="str">String to convert.</param>
        /// <returns>JSON encoded string.</returns>
        public static string EscapeString(string str)
        {
            // The capacity assumes at most one extra backslash per character.
            var sb = new StringBuilder(str.Length * 2);

            for (int i = 0; i < str.Length; i++)
            {
                switch (str[i])
                {
                    case '\"':
                        sb.Append('\\');
                        sb.Append('\"');
                        break;
                    case '\n':
                        sb.Append('\\');
                        sb.Append('n');
                        break;
                    case '\r':
                        sb.Append('\\');
                        sb.Append('r');
                        break;
                    case '\b':
                        sb.Append('\\');
                        sb.Append('b');
                        break;
                    case '\f':
                        sb.Append('\\');
                        sb.Append('f');
                        break;
                    case '\t':
                        sb.Append('\\');
                        sb.Append('t');
                        break;
                    case '\\':
                        sb.Append('\\');
                        sb.Append('\\');
                        break;
                    // Other control characters and non-ASCII characters are copied without
                    // escaping.
                    default:
                        sb.Append(str[i]);
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>Converts a JSON encoded string into a string.</summary>
        /// <param name="str">String to convert.</param>
        /// <returns>String decoded from JSON encoded form.</returns>
        public static string UnescapeString(string str)
        {
            var sb = new StringBuilder();
            int unicodeCharacter = 0;
            int unicodeNibbles = 0;
            bool isEscaping = false;
            bool isParsingUnicode = false;

            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];

                if (isParsingUnicode)
                {
                    int v;
                    if (c >= '0' && c <= '9')
                        v = c - '0';
                    else if (c >= 'a' && c <= 'f')
                        v = 10 + c - 'a';
                    else if (c >= 'A' && c <= 'F')
                        v = 10 + c - 'A';
                    else return null;

                    unicodeCharacter = unicodeCharacter << 4 | v;
                    unicodeNibbles++;
                    if (unicodeNibbles != 4) continue;

                    sb.Append((char)unicodeCharacter);
                    isParsingUnicode = false;
                }
                else if (isEscaping)
                {
                    int index = Array.IndexOf(escapeCodes, c);
                    // Checked before index >= 0, because 'u' has no entry in escapeCharacters.
                    if (index == unicodeEscape)
                    {
                        unicodeCharacter = 0;
                        unicodeNibbles = 0;
                        isParsingUnicode = true;
                    }
                    else if (index >= 0)
                        sb.Append(escapeCharacters[index]);
                    else
                        sb.Append(c);

                    isEscaping = false;
                }
                else if (c == '\\')
                    isEscaping = true;
                else
                    sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Converts an Array type into an element type.
        /// </summary>
        /// <remarks>
        /// This handles array types and generic types, using the generic arguments of the
        /// type or of its base type.
        /// </remarks>
        /// <param name="type">Array type to convert.</param>
        /// <returns>Element type.</returns>
        public static Type GetArrayElementType(Type type)
        {
            // Use the generic arguments of the type, or else those of its base type
            var genericTypeArgs = type.GetGenericArguments();
            // Covers non-generic types derived from a generic base, such as a class that extends
            // List<int>. This assumes BaseType is not null.
            if (genericTypeArgs.Length == 0)
                genericTypeArgs = type.BaseType.GetGenericArguments();

            // Use the element type if there is one, otherwise the first generic argument
            var elementType = type.GetElementType();
            if (elementType == null)
            {
                // Returns null when neither an element type nor a generic argument is found.
                if (genericTypeArgs == null || genericTypeArgs.Length < 1)
                    return null;

                elementType = genericTypeArgs[0];
            }

            return elementType;
        }

        /// <summary>
        /// Converts a dictionary type into it's key and value element types
        /// </summary>
        /// <remarks>
        /// Uses the first two generic arguments of the type, such as those of Dictionary&lt;T, K&gt;
        /// </remarks>
        /// <param name="type">Type of the dictionary.</param>
        /// <returns></returns>
        public static (Type keyType, Type valueType) GetDictionaryElementTypes(Type type)
        {
            var parameters = type.GetGenericArguments();
            // Types with fewer than two generic arguments give (null, null), and callers must
            // check for this.
            if (parameters.Length >= 2)
                return (parameters[0], parameters[1]);
            return (null, null);
        }

        /// <summary>
        /// Grows the array to at least newSize and keeps its current elements.
        /// </summary>
        public static void EnsureSize<T>(ref T[] array, int newSize)
        {
            if (array.Length < newSize)
            {
                // Doubling keeps repeated small growth cheap: growing from 4 to 5 gives 8, but
                // growing from 4 to 20 gives 20.
                int sz = array.Length << 1;
                if (sz < newSize) sz = newSize;

                var newPool = new T[sz];
                Array.Copy(array, 0, newPool, 0, array.Length);
                array = newPool;
            }
        }
    }
}
