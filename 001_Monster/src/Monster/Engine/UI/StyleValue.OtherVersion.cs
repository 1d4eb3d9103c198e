/*
 * Pairs a number with a StyleUnit and resolves it to a whole number of pixels against a given
 * size.
 */
namespace Monster.Engine.UI
{
	public struct StyleValue
	{
		public float value;
		public StyleUnit unit;
        public int unitValue;

        public StyleUnit Unit => unit;

        public StyleValue(float value, StyleUnit unit, int unitValue = 0)
        {
            this.value = value;
            this.unit = unit;
            this.unitValue = unitValue;
        }

        /// <summary>
        /// Zero pixels, used by the StyleRect factories for empty edges.
        /// </summary>
        public static StyleValue ZERO = CreatePixels(0);

        public static StyleValue Create(float value, StyleUnit unit, int unitValue = 0)
        {
            return new StyleValue(value, unit, unitValue);
        }

        public static StyleValue CreateRatio(float ratio)
        {
            return new StyleValue(ratio, StyleUnit.RATIO);
        }

        public static StyleValue CreatePixels(float pixels)
        {
            return new StyleValue(pixels, StyleUnit.PIXELS);
        }

        /// <summary>
        /// PIXELS returns the value truncated; RATIO scales size and truncates, e.g. 0.5 of 300
        /// gives 150; UNDEFINED or any other unit gives 0.
        /// </summary>
        public int ComputeValue(int size)
        {
            switch (unit)
            {
                case StyleUnit.PIXELS:
                    return (int)value;
                case StyleUnit.RATIO:
                    return (int)(size * value);
            }
            return 0;
        }
    }
}
