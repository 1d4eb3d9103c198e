/*
 * Declares four shared LocToken values for font keys, each built once by LocToken.Create from its
 * string name.
 */
namespace Monster.Engine
{
    public static class FontLocalization
    {
        public static readonly LocToken FONT_DEFAULT = LocToken.Create("font_default");
        public static readonly LocToken FONT_MENU_LARGE = LocToken.Create("font_menu_large");
        public static readonly LocToken FONT_MENU_SMALL = LocToken.Create("font_menu_small");
        public static readonly LocToken FONT_SMALL = LocToken.Create("font_small");
    }
}
