/*
 * Tracks the key-binding fields of one menu context and resolves clashes. When one field takes a
 * combination another field already holds, that other field receives the changed field's previous
 * combination, so the two bindings swap instead of duplicating.
 */
using Monster.Engine.Configuration;

namespace Monster.Menu.Controls
{
    public class KeyBindingConfigValidator
    {
        private const int maxFieldsPerContext = 10;
        int count;
        public readonly KeyBindingField[] configFieldsAffected = new KeyBindingField[maxFieldsPerContext];

        public KeyBindingConfigValidator()
        {

        }
        public void Clear()
        {
            System.Array.Clear(configFieldsAffected, 0, count);
            count = 0;
        }
        /// <summary>
        /// Holds at most maxFieldsPerContext (10) fields between calls to Clear.
        /// </summary>
        public void AddField(KeyBindingField field)
        {
            configFieldsAffected[count++] = field;
        }
        public void Validate(Engine.Input.KeyCombinationValue oldValue, KeyBindingField field)
        {
            for (int i = 0; i < count; i++)
            {
                var currentField = configFieldsAffected[i];
                if(currentField != field)
                {
                    if(currentField.Value.Equals(field.Value))
                    {
                        currentField.Value = oldValue;
                    }
                }
            }
        }
    }
}
