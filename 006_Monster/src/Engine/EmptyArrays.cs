/*
 * Shared zero-length arrays, one per element type, to hand out in place of new empty arrays; being
 * empty, callers cannot change their contents.
 */
namespace Monster.Engine;
public static class EmptyArrays {
	public static readonly string[] emptyString = new string[0];
	public static readonly sbyte[] emptySbyte = new sbyte[0];
	public static readonly byte[] emptyByte = new byte[0];
	public static readonly int[] emptyInt = new int[0];
	public static readonly uint[] emptyUint = new uint[0];
	public static readonly long[] emptyLong = new long[0];
	public static readonly ulong[] emptyUlong = new ulong[0];
}
