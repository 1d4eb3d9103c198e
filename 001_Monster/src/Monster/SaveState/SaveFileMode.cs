/*
 * Single-bit flags in a byte, so BINARY | COMPRESSED = 0b11; the value 0 has no name.
 */
namespace Monster.SaveState
{
    public enum SaveFileMode : byte
    {
        BINARY = 0b01,
        COMPRESSED = 0b10
    }
}
