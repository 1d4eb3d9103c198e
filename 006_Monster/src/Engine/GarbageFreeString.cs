/*
 * Fluent wrapper over one StringBuilder that appends numbers through LowLevelText into a static
 * 64-char buffer shared by all instances, then copies only the written slice, so no temporary
 * number strings are created.
 */
using System.Text;

namespace Monster.Engine;
public class GarbageFreeString {
	private readonly StringBuilder sb;

	public GarbageFreeString(int capacity) {
		sb = new StringBuilder(capacity);
	}

	public GarbageFreeString Clear() {
		sb.Clear();
		return this;
	}

	public GarbageFreeString Append(char c) {
		sb.Append(c);
		return this;
	}

	public GarbageFreeString Append(char[] chars, int index, int count) {
		sb.Append(chars, index, count);
		return this;
	}

	public GarbageFreeString Append(string constString) {
		sb.Append(constString);
		return this;
	}

	public GarbageFreeString Append(long number, int radix = 10) {
		// An invalid radix makes Itoa return false, and then nothing is appended.
		if (LowLevelText.Itoa(number, radix, numbuffer, out int index, out int count)) {
			sb.Append(numbuffer, index, count);
		}
		return this;
	}

	public GarbageFreeString Append(double number, int precision = 14) {
		LowLevelText.Dtoa(number, precision, numbuffer, out int index, out int count);
		sb.Append(numbuffer, index, count);
		return this;
	}

	public GarbageFreeString AppendBytes(long bytes) {
		// Shifts truncate: 1536 bytes gives "1 KiB", and 3 GiB minus one byte gives "2 GiB".
		if (bytes >= 1024 * 1024 * 1024) {
			Append(bytes >> 30).Append(" GiB");
		} else if (bytes >= 1024 * 1024) {
			Append(bytes >> 20).Append(" MiB");
		} else if (bytes >= 1024) {
			Append(bytes >> 10).Append(" KiB");
		} else {
			Append(bytes).Append(" B");
		}
		return this;
	}

	/// <summary>
	/// Hands out the inner builder itself, so edits made through it show up in this object.
	/// </summary>
	public static implicit operator StringBuilder(GarbageFreeString gfs) {
		return gfs.sb;
	}

	public override string ToString() => sb.ToString();

	private static readonly char[] numbuffer = new char[64];
}
