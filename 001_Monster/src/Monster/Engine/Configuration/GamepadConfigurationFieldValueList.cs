/*
 * Keeps five parallel copies of a value list, one per gamepad family, whose display tokens differ
 * only by a vendor suffix. Every query is forwarded to the copy chosen by the current gamepad
 * vendor. Each copy gets the same values in the same order and sorts them with the same comparer,
 * so a Value's index points to the same entry in all of them.
 */
using System.Collections.Generic;
using Monster.Engine.Input;

namespace Monster.Engine.Configuration {
	public class GamepadConfigurationFieldValueList<T> : ConfigurationFieldValues<T> {
		private readonly GameInput
			input;

		private ControllerVendorCode
			upToDateForVendor = ControllerVendorCode.AUTO;

		private readonly ConfigurationFieldValueList<T>[]
			valueLists = new ConfigurationFieldValueList<T>[5];

		private static readonly string[]
			suffixes = new string[] {
				"_xbox",
				"_ps",
				"_nintendo",
				"_nswitch",
				"_nspro"
		};

		public GamepadConfigurationFieldValueList(GameInput input, IComparer<T> comparer) {
			this.input = input;
			for (int i = 0; i < valueLists.Length; i++) {
				valueLists[i] = new ConfigurationFieldValueList<T>(comparer);
			}
		}

		/// <summary>
		/// Compares the current vendor with the one stored in upToDateForVendor, which starts as
		/// AUTO.
		/// </summary>
		public override bool NeedsUpdate => input.GamepadVendor != upToDateForVendor;

		public GamepadConfigurationFieldValueList<T> AddToken(T value, string token) {
			for (int i = 0; i < valueLists.Length; i++) {
				// Suffix i pairs with list i, and GetCurrentVendor casts the vendor code to pick
				// that same slot.
				valueLists[i].AddToken(value, LocToken.Create(token + suffixes[i]));
			}
			return this;
		}

		public override Value First() => valueLists[GetCurrentVendor()].First();

		public override Value Last() => valueLists[GetCurrentVendor()].Last();

		public override Value Match(T rawValue) => valueLists[GetCurrentVendor()].Match(rawValue);

		public override bool Next(Value current, out Value next) => valueLists[GetCurrentVendor()].Next(current, out next);

		public override bool Previous(Value current, out Value previous) => valueLists[GetCurrentVendor()].Previous(current, out previous);

		public GamepadConfigurationFieldValueList<T> Done() {
			for (int i = 0; i < valueLists.Length; i++) {
				valueLists[i].Done();
			}
			return this;
		}

		private int GetCurrentVendor() {
			// A vendor code past the last list (one set from the console) falls back to the last.
			return EngineMath.Clamp((int)input.GamepadVendor, 0, valueLists.Length - 1);
		}
	}
}
