using System;
using System.Collections;

namespace CarrionJson
{
    /// <summary>
    /// Allows to control byte-level (de)serialization for a class.
    /// Inherit this if you have a custom type/structure for which you want CarrionJson to automatically and efficiently (de)serialize instead of doing it using reflection.
    /// Use for packet structures to avoid redundant field names and allow bitpacking both for binary and textual serialization.
    /// </summary>
    public abstract class CustomJsonFormatter
    {
        /// <summary>
        /// Fixed number of bytes per element; element i is stored at offset i * Size.
        /// </summary>
        public abstract int Size { get; }

        public abstract void SaveData(object obj, byte[] data);
        public abstract object ReadData(byte[] data);

        public abstract void SaveData(IList obj, byte[] data);
        public abstract void SaveData(Array obj, byte[] data);

        public abstract void ReadData(IList obj, int length, byte[] data);
        public abstract void ReadData(Array obj, int length, byte[] data);
    }

    /// <summary>
    /// Allows to control byte-level (de)serialization for a class.
    /// Inherit this if you have a custom type/structure for which you want CarrionJson to automatically and efficiently (de)serialize instead of doing it using reflection.
    /// Use for packet structures to avoid redundant field names and allow bitpacking both for binary and textual serialization.
    /// </summary>
    public abstract class CustomJsonFormatter<T> : CustomJsonFormatter
    {
        /// <summary>
        /// Scratch space reused across IList calls on this instance and grown through
        /// JsonUtils.EnsureSize.
        /// </summary>
        private T[] buffer = new T[64];
        public abstract unsafe void SaveObject(T obj, byte* data);
        public abstract unsafe T ReadObject(byte* data);

        //non generic methods for boxed objects instead of avoiding them using generics.
        public override unsafe void SaveData(object obj, byte[] data)
        {
            // data must hold at least Size bytes; an empty array throws here because it has no
            // element 0.
            fixed (byte* ptr = &data[0])
            {
                SaveObject((T)obj, ptr);
            }
        }

        public override unsafe object ReadData(byte[] data)
        {
            // A buffer of the wrong size returns default(T) instead of throwing.
            if (data.Length != Size)
            {
                return default(T);
            }
            fixed (byte* ptr = &data[0])
            {
                return ReadObject(ptr);
            }
        }

        public override unsafe void SaveData(IList obj, byte[] data)
        {
            var count = obj.Count;
            JsonUtils.EnsureSize(ref buffer, count);
            // The list is copied into the scratch array first. Element i goes to byte i * Size, so
            // Size 12 puts element 3 at byte 36, and data must hold count * Size bytes.
            obj.CopyTo(buffer, 0);
            fixed (byte* dataPtr = &data[0])
            {
                var size = Size;
                for (int i = 0, offset = 0; i < count; i++, offset += size)
                {
                    SaveObject(buffer[i], dataPtr + offset);
                }
            }
        }

        public override unsafe void SaveData(Array obj, byte[] data)
        {
            fixed (byte* dataPtr = &data[0])
            {
                // obj must be a T[], or the cast throws InvalidCastException.
                var tmpBuf = (T[])obj;
                var count = tmpBuf.Length;
                var size = Size;
                for (int i = 0, offset = 0; i < count; i++, offset += size)
                {
                    SaveObject(tmpBuf[i], dataPtr + offset);
                }
            }
        }

        public override unsafe void ReadData(IList obj, int length, byte[] data)
        {
            // The product is taken as long so that large lengths cannot wrap; 200,000,000 × 16
            // exceeds int.MaxValue.
            if (length < 0 || (long)length * Size > data.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(length));
            }
            JsonUtils.EnsureSize(ref buffer, length);
            // With length 0 and an empty array the pointer is null, but the loop never runs.
            fixed (byte* dataPtr = data)
            {
                var size = Size;
                for (int i = 0, offset = 0; i < length; i++, offset += size)
                {
                    buffer[i] = ReadObject(dataPtr + offset);
                }
            }
            // Elements are appended after any existing items, in stream order.
            for (int i = 0; i < length; i++)
            {
                obj.Add(buffer[i]);
            }
        }

        public override unsafe void ReadData(Array obj, int length, byte[] data)
        {
            if (length < 0 || (long)length * Size > data.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(length));
            }
            fixed (byte* dataPtr = data)
            {
                // obj must be a T[] with at least length slots.
                var tmpBuf = (T[])obj;
                var size = Size;
                for (int i = 0, offset = 0; i < length; i++, offset += size)
                {
                    tmpBuf[i] = ReadObject(dataPtr + offset);
                }
            }
        }
    }
}
