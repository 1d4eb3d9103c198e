/*
 * Holds a set of labelled values kept sorted by a caller-supplied comparer, so that any raw value
 * can be snapped to an entry and stepped through. Values are added with AddToken. Done must run
 * before Match, Next or Previous, because it sorts the list and rewrites each entry's index to its
 * sorted position.
 */
using System.Collections.Generic;

namespace Monster.Engine.Configuration {
	public class ConfigurationFieldValueList<T> : ConfigurationFieldValues<T> {
		private readonly Comparer
			comparer;

		private readonly List<Value>
			valueNodes = new();

		private readonly Dictionary<T, Value>
			tokens = new();

		public ConfigurationFieldValueList(IComparer<T> comparer) {
			this.comparer = new(comparer);
		}

		public ConfigurationFieldValueList<T> AddToken(T value, string strValue) {
			Value
				node = new(valueNodes.Count, value, LocToken.CreateLiteral(strValue));
			valueNodes.Add(node);
			// Dictionary.Add throws on a duplicate key, so each value can be registered only once.
			tokens.Add(value, node);
			return this;
		}

		public ConfigurationFieldValueList<T> AddToken(T value, LocToken token) {
			Value
				node = new(valueNodes.Count, value, token);
			valueNodes.Add(node);
			tokens.Add(value, node);
			return this;
		}

		public ConfigurationFieldValueList<T> Done() {
			valueNodes.Sort(comparer);
			for (
				int i = 0, c = valueNodes.Count;
				i < c;
				i++
			) {
				Value
					node = valueNodes[i];
				node.index = i;
				// Value is a struct, so the updated copy has to be stored back into the list.
				valueNodes[i] = node;
			}
			return this;
		}

		public override Value Match(T rawValue) {
			// The probe built from rawValue has index -1, which does not matter because the
			// comparer looks only at value.
			int
				indexOfClosest = valueNodes.BinarySearch(new(rawValue), comparer);
			if (indexOfClosest < 0)
				indexOfClosest = -indexOfClosest - 1;
			if (indexOfClosest == valueNodes.Count)
				indexOfClosest--;

			return valueNodes[indexOfClosest];
		}

		public override bool Previous(Value current, out Value next) {
			if (current.index > 0) {
				next = valueNodes[current.index - 1];
				return true;
			}
			next = current;
			return false;
		}

		public override bool Next(Value current, out Value next) {
			if (current.index < valueNodes.Count - 1) {
				next = valueNodes[current.index + 1];
				return true;
			}
			next = current;
			return false;
		}

		public override Value First() => valueNodes[0];

		public override Value Last() => valueNodes[valueNodes.Count - 1];

		private class Comparer : IComparer<Value> {
			private readonly IComparer<T>
				comparer;

			public Comparer(IComparer<T> comparer) {
				this.comparer = comparer;
			}

			public int Compare(Value x, Value y) {
				return comparer.Compare(x.value, y.value);
			}
		}
	}
}
