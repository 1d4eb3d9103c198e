/*
 * Holds one typed setting as two copies: a working value, edited through Value and
 * RestoreDefaults, and a saved value that Apply commits, Discard reverts to, and FromString and
 * ToString read and write as text. Edits through Value or RestoreDefaults call the parent
 * ConfigurationFile's OnChange. Apply, Discard and RaiseEvent fire OnChanged unless the parent's
 * supressEvents flag is set. The non-generic base lets one file hold fields of mixed types behind
 * a single type.
 */
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Runtime.CompilerServices;

namespace Monster.Engine.Configuration {
	public abstract class ConfigurationField {
		public abstract bool FromString(string str);
		public abstract void RaiseEvent();
		public abstract void RestoreDefaults();
		public abstract void Apply();
		public abstract void Discard();
		public abstract bool IsChanged { get; }
		public abstract bool IsDefault { get; }

		public bool
			isDefaultValueSaved = true;
	}

	public class ConfigurationField<T> : ConfigurationField where T : IEquatable<T> {
		private readonly ConfigurationFile
			parentConfig;

		protected readonly T
			defaultValue;

		private readonly TypeCode
			code;

		protected T
			savedValue,
			value;

		public override bool IsDefault => value.Equals(defaultValue);

		public ConfigurationField(ConfigurationFile parentConfig, T defaultValue) {
			// Cached so FromString can test for Boolean without looking up T's type code on every
			// call.
			code = Type.GetTypeCode(typeof(T));
			this.parentConfig = parentConfig;
			this.defaultValue = defaultValue;
			value = savedValue = defaultValue;
		}

		public override bool FromString (string str) {
			try {
				// nullptrs have no string representations and are not supported.
				if (str == null) {
					// Only the working value is reset here; savedValue keeps its old content, so
					// IsChanged can become true after a null load.
					value = this.defaultValue;
					return false;
				}

				if (code == TypeCode.Boolean) {
					// Only the exact string "0" reads as false; "1", "false" or any other text
					// reads as true.
					savedValue = (T)(object)(str.Equals("0") ? false : true);
				}
				else {
					savedValue = (T)Convert.ChangeType(str, typeof(T));
				}
				// Both copies end up equal to the parsed text. A failed conversion throws before
				// savedValue is assigned, so the catch returns false with both copies untouched.
				if (!value.Equals(savedValue)) {
					value = savedValue;
					OnChanged?.Invoke(this);
				}
				return true;
			}
			catch (Exception) {
				return false;
			}
		}

		public override string ToString() {
			// Floats and doubles use the round-trip "R" format so reloading the text yields the
			// same value, and bools are written as "1"/"0" to match what FromString accepts.
			switch (Type.GetTypeCode(typeof(T))) {
				case TypeCode.Single:
					return ((float)(object)savedValue).ToString("R");
				case TypeCode.Boolean:
					return (bool)(object)savedValue ? "1" : "0";
				case TypeCode.Double:
					return ((double)(object)savedValue).ToString("R");
				default:
					return savedValue.ToString();
			}
		}

		public T Value {
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get {
				return this.value;
			}
			set {
				// setting the value to a new value
				// notifies the parent config object.
				if (!this.value.Equals(value)) {
					this.value = value;
					parentConfig.OnChange(this);
				}
			}
		}

		public override void RaiseEvent() {
			if (!parentConfig.supressEvents)
				OnChanged?.Invoke(this);
		}

		public override void RestoreDefaults() {
			if (!value.Equals(defaultValue)) {
				value = defaultValue;
				parentConfig.OnChange(this);
			}
		}

		#region APPLY/DISCARD
		public override bool IsChanged => !savedValue.Equals(value);

		public override void Apply() {
			if (!savedValue.Equals(value)) {
				savedValue = value;
				if (!parentConfig.supressEvents)
					OnChanged?.Invoke(this);
			}
		}

		public override void Discard() {
			bool
				changed = !value.Equals(savedValue);
			value = savedValue;
			if (changed && !parentConfig.supressEvents)
				OnChanged?.Invoke(this);
		}
		#endregion

		protected void TriggerOnChanged() {
			OnChanged?.Invoke(this);
		}

		public event OnConfigurationChanged<T>
			OnChanged;
	}
}
