/*
 * Groups the sounds for activate, select, action and alt-action events; Stylesheet picks one by
 * context flags.
 */
using Monster.Sounds;

namespace Monster.Engine.UI
{
    public class SoundStyleDescription
    {
        public StylesheetContext context = StylesheetContext.ANY;
        public SoundDescription onActivate;
        public SoundDescription onSelect;
        public SoundDescription onAction;
        public SoundDescription onAltAction;
    }
}
