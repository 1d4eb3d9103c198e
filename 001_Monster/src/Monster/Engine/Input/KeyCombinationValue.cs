using System;
using Microsoft.Xna.Framework.Input;
using Monster.Graphics;

namespace Monster.Engine.Input
{
    /// <summary>
    /// Up to maxSize keys held together, in the order they were bound. A None key is skipped, so
    /// (A, None) has count 1; the default value has count 0 and never triggers.
    /// </summary>
    public readonly struct KeyCombinationValue : IEquatable<KeyCombinationValue>
    {
        public const int maxSize = 2;

        public readonly GameKeyCode key0;
        public readonly GameKeyCode key1;
        public readonly byte count;

        public KeyCombinationValue(GameKeyCode key0, GameKeyCode key1 = GameKeyCode.None)
        {
            this.key0 = key0 != GameKeyCode.None ? key0 : key1;
            this.key1 = key0 != GameKeyCode.None ? key1 : GameKeyCode.None;
            count = (byte)((this.key0 != GameKeyCode.None ? 1 : 0) + (this.key1 != GameKeyCode.None ? 1 : 0));
        }

        /// <summary>
        /// Appends key to the keys of value; a full combination has its last key replaced.
        /// </summary>
        public KeyCombinationValue(KeyCombinationValue value, GameKeyCode key)
            : this(value.count == 0 ? key : value.key0, value.count == 0 ? GameKeyCode.None : key)
        {
        }

        public KeyCombinationValue(GameKeyCode[] keys, int length)
            : this(length > 0 ? keys[0] : GameKeyCode.None, length > 1 ? keys[1] : GameKeyCode.None)
        {
        }

        public GameKeyCode this[int i] => i == 0 ? key0 : i == 1 ? key1 : throw new IndexOutOfRangeException();

        public bool Contains(GameKeyCode code)
        {
            return (count > 0 && key0 == code) || (count > 1 && key1 == code);
        }

        /// <summary>
        /// Reads the keyboard directly, past the bindings: true while every key of the combination
        /// is down.
        /// </summary>
        public bool RawIsPressed(KeyboardState keyboard)
        {
            return count > 0 && keyboard.IsKeyDown((Keys)key0) && (count < 2 || keyboard.IsKeyDown((Keys)key1));
        }

        public void AppendToGlyphedString(GlyphedString str)
        {
            for (int i = 0; i < count; i++)
            {
                if (i > 0)
                    str.Append(" + ");
                str.Append(this[i]);
            }
        }

        public bool Equals(KeyCombinationValue other)
        {
            return count == other.count && key0 == other.key0 && key1 == other.key1;
        }

        public override bool Equals(object obj) => obj is KeyCombinationValue other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(key0, key1);
    }
}
