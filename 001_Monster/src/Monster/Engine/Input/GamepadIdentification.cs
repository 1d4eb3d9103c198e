using System;
using Microsoft.Xna.Framework.Input;

namespace Monster.Engine.Input
{
    /// <summary>
    /// Picks the glyph family of a connected pad from the name the driver reports; any pad not
    /// recognised counts as an Xbox pad.
    /// </summary>
    public static class GamepadIdentification
    {
        public static ControllerVendorCode IdentifyGamepad(int index)
        {
            string name = GamePad.GetCapabilities(index).DisplayName ?? "";

            if (Has(name, "Pro Controller"))
                return ControllerVendorCode.NINTENDO_SWITCH_PRO;
            if (Has(name, "Joy-Con") || Has(name, "Switch"))
                return ControllerVendorCode.NINTENDO_SWITCH;
            if (Has(name, "Nintendo") || Has(name, "Wii"))
                return ControllerVendorCode.NINTENDO;
            if (Has(name, "PS3") || Has(name, "PS4") || Has(name, "PS5") || Has(name, "PlayStation") || Has(name, "DualShock") || Has(name, "DualSense") || Has(name, "Sony"))
                return ControllerVendorCode.PLAYSTATION;
            return ControllerVendorCode.XBOX;
        }

        private static bool Has(string name, string part) => name.Contains(part, StringComparison.OrdinalIgnoreCase);
    }
}
