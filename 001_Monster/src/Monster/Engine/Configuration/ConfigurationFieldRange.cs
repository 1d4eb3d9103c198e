/*
 * Builds a fixed, ordered list of integer choices from min to max in equal steps, each labelled
 * with its own number, and snaps any integer onto it.
 */
using static Monster.Engine.Configuration.ConfigurationFieldValues<int>;

namespace Monster.Engine.Configuration {
	public class ConfigurationFieldRange : ConfigurationFieldValues<int> {
		private readonly int
			min,
			step;

		private readonly Value[]
			values;

		public ConfigurationFieldRange(int min, int max, int step) {
			this.min = min;
			this.step = step;
			// Integer division drops a partial last step: min 0, max 10, step 3 gives 4 entries,
			// 0, 3, 6 and 9.
			values = new Value[(max - min) / step + 1];
			for (int
				i = 0,
				value = 0;
				i < values.Length;
				i++,
				value += step
			) {
				values[i] = new Value(i, min + value, LocToken.CreateLiteral((min + value).ToString()));
			}
		}

		public override Value First() => values[0];

		public override Value Last() => values[values.Length - 1];

		public override Value Match(int rawValue) {
			// Rounds down to the entry at or below the input and clamps out-of-range input: with
			// min 0 and step 3, 7 gives index 2 (value 6), and 50 gives the last entry.
			rawValue = EngineMath.Clamp((rawValue - min) / step, 0, values.Length - 1);
			return values[rawValue];
		}

		public override bool Next(Value current, out Value next) {
			if (current.index < values.Length - 1) {
				next = values[current.index + 1];
				return true;
			}
			next = current;
			return false;
		}

		public override bool Previous(Value current, out Value previous) {
			if (current.index > 0) {
				previous = values[current.index - 1];
				return true;
			}
			previous = current;
			return false;
		}
	}
}
