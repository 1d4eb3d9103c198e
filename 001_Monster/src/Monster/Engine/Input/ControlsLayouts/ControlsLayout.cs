/*
 * Base for input layouts that bind named actions to key combinations taken from configuration
 * fields. Subclasses build their entries through ConnectConfig, which subscribes a change handler
 * to each field. When a setting changes, the handler updates the entry and raises MustRebuild, so
 * a later Rebuild re-runs BuildCombinations. RemoveListeners undoes every subscription made this
 * way.
 */
using Monster.Engine.Configuration;
using Monster.Graphics;
using System.Collections.Generic;
using System.Reflection;

namespace Monster.Engine.Input.ControlsLayouts
{
	public abstract class ControlsLayout
	{
		public KeyCombinationScheme Scheme { get; protected set; }
		public bool MustRebuild { get; protected set; }

		protected KeyCombinationManager manager;
		protected KeyCombinationEntry entry;
		protected GameInput input;
		protected Dictionary<string, KeyCombinationEntryVariants> nameToControlSetting = new Dictionary<string, KeyCombinationEntryVariants>();
		protected List<KeyBindingField> configFields = new List<KeyBindingField>();
		protected List<OnConfigurationChanged<KeyCombinationValue>> callbacks = new List<OnConfigurationChanged<KeyCombinationValue>>();

		public ControlsLayout(KeyCombinationManager manager)
		{
			this.manager = manager;
			this.input = manager.input;
		}

		/// <summary>
		/// Re-runs BuildCombinations and clears MustRebuild, which the handlers from ConnectConfig
		/// raise on any setting change.
		/// </summary>
		public void Rebuild()
		{
			BuildCombinations();
			MustRebuild = false;
		}

		protected abstract void BuildCombinations();

		public void BuildCodeToStringCache()
		{
			// Reflects over public instance fields of type KeyCombinationEntryVariants and keys
			// them by field name, so it must run after a subclass has assigned those fields; a
			// second call throws because Dictionary.Add rejects duplicate keys.
			var fields = GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);

			foreach (var f in fields)
				if (f.FieldType == typeof(KeyCombinationEntryVariants))
					nameToControlSetting.Add(f.Name, (KeyCombinationEntryVariants)f.GetValue(this));
		}

		public void GetCodeToGlyphedString(string name, GlyphedString str, bool forGamepad)
		{
			// An unknown name leaves str untouched.
			if (nameToControlSetting.TryGetValue(name, out KeyCombinationEntryVariants ctrl))
				ctrl.GetCodeToGlyphedString(str, forGamepad);
		}

		protected KeyCombinationEntry ConnectConfig(InputType inputType, KeyBindingField configField, KeyPollMode pollMode = KeyPollMode.IS_PRESSED)
		{
			KeyCombinationEntry entry = new KeyCombinationEntry(inputType, configField.Value, pollMode);

			// The handler captures the local entry, not the entry field, so each setting updates
			// only its own combination.
			OnConfigurationChanged<KeyCombinationValue> cb = (ConfigurationField<KeyCombinationValue> field) =>
			{
				entry.combination = field.Value;
				MustRebuild = true;
			};

			ConnectConfig(configField, cb);
			return entry;
		}

		protected void ConnectConfig(KeyBindingField configField, OnConfigurationChanged<KeyCombinationValue> callback)
		{
			configField.OnChanged += callback;
			configFields.Add(configField);
			callbacks.Add(callback);
		}

		public void RemoveListeners()
		{
			// callbacks and configFields are parallel lists filled together in ConnectConfig, so
			// index i pairs each handler with the field it was added to.
			for (int i = 0, n = callbacks.Count; i < n; i++)
			{
				var cb = callbacks[i];
				var field = configFields[i];
				field.OnChanged -= cb;
			}
		}
	}
}
