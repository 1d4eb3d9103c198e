/*
 * Defines the byte tags of a binary token stream, grouped by high nibble: 0x0_ is null and the
 * scalars, 0x1_ is data, 0x2_ is strings, 0x3_ is booleans, and 0x4_ holds arrays, object
 * delimiters and cached strings. Masking a tag with tokenMask gives its family tag, and the low
 * nibble picks the variant.
 */
using System.Buffers;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using CarrionJson.Reflection;

namespace CarrionJson
{
    public static class JsonBinaryTokens
    {
        /// <summary>
        /// Keeps only the high nibble. For example, boolTrueToken 0x31 &amp; 0xF0 = 0x30 =
        /// boolToken, and stringToken32b 0x22 masks to 0x20.
        /// </summary>
        public const byte tokenMask         = 0b1111_0000;
        
        public const byte nullToken         = 0x0;
        
        public const byte i8Token           = 0x1;
        public const byte i16Token          = 0x2;
        public const byte i32Token          = 0x3;
        public const byte i64Token          = 0x4;
        public const byte d128Token         = 0x5;
        public const byte f32Token          = 0x6;
        public const byte f64Token          = 0x7;
        public const byte ui8Token          = 0x8;
        public const byte ui16Token         = 0x9;
        public const byte ui32Token         = 0xA;
        public const byte ui64Token         = 0xB;
        public const byte typeToken         = 0xC;
        public const byte customToken       = 0xD;
        
        /// <summary>
        /// Each family constant equals its first variant, so a masked tag compares directly against
        /// it.
        /// </summary>
        public const byte dataToken         = 0x10;
        public const byte byteDataToken     = 0x10;
        public const byte uintDataToken     = 0x11;

        public const byte stringToken       = 0x20;
        public const byte stringToken8b     = 0x20;
        public const byte stringToken16b    = 0x21;
        public const byte stringToken32b    = 0x22;

        public const byte boolToken         = 0x30;
        public const byte boolFalseToken    = 0x30;
        public const byte boolTrueToken     = 0x31;

        public const byte binaryArrayBegin  = 0x40;
        public const byte binaryArrayBegin8 = 0x40;
        public const byte binaryArrayBegin16= 0x41;
        public const byte binaryArrayBegin32= 0x42;

        /// <summary>
        /// These share the 0x40 high nibble with the array tags, so masking also maps 0x44, 0x45
        /// and 0x46 to 0x40.
        /// </summary>
        public const byte binaryObjectBegin = 0x44;
        public const byte binaryObjectEnd   = 0x45;

        public const byte cachedString      = 0x46;
    }
}
