using Monster.Engine.UI;
using Monster.Engine.UI.BasicControls;

namespace Monster.Menu.Controls
{
    /// <summary>
    /// Button base for settings rows; takes no action handler because subclasses attach their own.
    /// </summary>
    public abstract class SettingsItem : Button
    {
        public abstract void RestoreDefaults();
        public abstract void UpdateValue();
        protected SettingsItem(UIManager manager, Engine.LocToken captionID) : base(manager, captionID, null)
        {
        }
    }
}
