/*
 * Resolution setting whose text form is parsed by DisplayResolution.FromString and written back
 * through the value's own ToString.
 */
using Monster.Graphics;

namespace Monster.Engine.Configuration
{
    public class DisplayResolutionField : ConfigurationField<DisplayResolution>
    {
        public DisplayResolutionField(ConfigurationFile parentConfig, DisplayResolution defaultValue)
            : base(parentConfig, defaultValue)
        {
        }

        /// <summary>
        /// A parsed value becomes both saved and current without raising a change event. Text that
        /// fails to parse leaves the field untouched and returns false.
        /// </summary>
        public override bool FromString(string str)
        {
            if (DisplayResolution.FromString(str, out var parsed))
            {
                this.savedValue = parsed;
                this.value = parsed;
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
