/*
 * Defines the contract for a finite, ordered set of choices a setting can take, each carried as a
 * Value holding its position, raw value and display token.
 */
namespace Monster.Engine.Configuration {
	public abstract class ConfigurationFieldValues<T> {
		public struct Value {
			public int
				index;

			public readonly T
				value;

			public readonly LocToken
				token;

			public Value(T value) {
				// Index -1 marks a search probe that belongs to no list.
				index = -1;
				token = default;
				this.value = value;
			}

			public Value(int index, T value, LocToken token) {
				this.index = index;
				this.value = value;
				this.token = token;
			}
		}

		public abstract Value Match(T rawValue);
		public abstract bool Next(Value current, out Value next);
		public abstract bool Previous(Value current, out Value previous);
		public abstract Value First();
		public abstract Value Last();
		public virtual bool NeedsUpdate => false;
	}
}
