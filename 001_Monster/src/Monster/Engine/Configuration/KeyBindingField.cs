/*
 * Key binding setting kept as up to two GameKeyCode names joined by " + ", e.g. "LeftShift + E".
 * FromString parses that form back and raises the change event only when the binding actually
 * differs.
 */
using System;
using System.Text;
using Monster.Engine.Input;

namespace Monster.Engine.Configuration
{
    public class KeyBindingField : ConfigurationField<KeyCombinationValue>
    {
        /// <summary>
        /// Shared scratch buffer for FromString; its length of 2 is the limit on codes per
        /// combination.
        /// </summary>
        private static readonly GameKeyCode[] tmpCodes = new GameKeyCode[2];

        public KeyBindingField(ConfigurationFile parentConfig, KeyCombinationValue defaultValue)
            : base(parentConfig, defaultValue)
        {
        }

        public override bool FromString(string str)
        {
            var parts = str.Split('+');
            // Parts after the second are ignored, so "A + B + C" yields A and B.
            var length = Math.Min(2, parts.Length);

            for (int i = 0; i < length; i++)
            {
                // Trimmed, so the " + " separator that ToString writes reads back in.
                if (Enum.TryParse(parts[i].Trim(), out tmpCodes[i]))
                {
                    continue;
                }

                // Parsing stops at the first unknown name and keeps only the codes before it:
                // "LeftShift + Foo" gives LeftShift alone, while "Foo + E" gives nothing and
                // returns false.
                length = i;
                break;
            }

            if (length > 0)
            {
                savedValue = new KeyCombinationValue(tmpCodes, length);

                // The change event fires only when the parsed combination differs from the current
                // value.
                if (!this.value.Equals(savedValue))
                {
                    this.value = savedValue;
                    TriggerOnChanged();
                }

                return true;
            }

            return false;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < Value.count; i++)
            {
                builder.Append(Value[i]);

                if (i != Value.count-1)
                {
                    builder.Append(" + ");
                }
            }

            return builder.ToString();
        }
    }
}
