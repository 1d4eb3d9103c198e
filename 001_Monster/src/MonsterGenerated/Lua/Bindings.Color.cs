// Auto-generated lua bindings
using Monster;
using Monster.Engine;
using System;
using KeraLua;
using CarrionJson;
using Microsoft.Xna.Framework;

namespace MonsterGenerated.Lua
{
    internal partial class Bindings
    {

        #region Microsoft.Xna.Framework.Color
        /// <summary>
        /// Builds the Lua-facing type for the XNA framework Color struct: it gathers
        /// name-to-handler pairs into one registration array, hands that array with the Color type
        /// to the binding API, then publishes the result under a script-visible name. Lua scripts
        /// reach construction, arithmetic, conversion, per-channel access and the named preset
        /// colors only through the string keys in that array, so a key string is the public script
        /// API even where the C# handler name differs. Callers supply both the registration name
        /// and the short global name. The optional element meta feeds only the deferred lookup used
        /// by the "reserve" entry. The finished meta object is returned to the caller.
        /// </summary>
        private LuaApi.LuaMeta Generate_Microsoft_Xna_Framework_Color(string metaName, string shortName, LuaApi.LuaMeta genMeta = null, LuaApi.LuaMeta elementMeta = null, LuaApi.LuaMeta elementArrMeta = null)
        {
            // Stays null until AddGenType returns a value; nothing between this declaration and
            // that assignment reads it, so the variable exists only to carry the registered meta
            // to the SetGlobal call and the return.
            LuaApi.LuaMeta metaObj = null;
            
            // A Func rather than an immediate call, so GetGenericMetaType is not run while this
            // method builds the table; it runs only if and when the Func is invoked. It pairs the
            // Ref type with the elementMeta captured from this call, so every invocation looks up
            // with the same element meta. A null elementMeta is passed through as is. Because the
            // lambda captures the parameter, it reads the parameter's value at the time the Func
            // is invoked, not a copy taken here.
            Func<LuaApi.LuaMeta> GetGenMeta = () => api.GetGenericMetaType(typeof(Monster.Engine.LuaApi.Ref), elementMeta);

            var funcs = new LuaRegister[] { new LuaRegister { name = "reserve", function = CreateReserve(GetGenMeta) },
            new LuaRegister { name = "Lerp", function = LuaLerp_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "Multiply", function = LuaMultiply_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "ToVector3", function = LuaToVector3_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "ToVector4", function = LuaToVector4_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "ToString", function = LuaToString_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "FromNonPremultiplied", function = LuaFromNonPremultiplied_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "FromNonPremultiplied_0", function = LuaFromNonPremultiplied_0_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "Equals", function = LuaEquals_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "GetHashCode", function = LuaGetHashCode_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create", function = Lua_create_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create_0", function = Lua_create_0_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create_1", function = Lua_create_1_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create_2", function = Lua_create_2_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create_3", function = Lua_create_3_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create_4", function = Lua_create_4_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create_5", function = Lua_create_5_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create_6", function = Lua_create_6_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create_7", function = Lua_create_7_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "create_8", function = Lua_create_8_Microsoft_Xna_Framework_Color },
            new LuaRegister { name = "set_B", function = Lua_Set_Microsoft_Xna_Framework_Color_B },
            new LuaRegister { name = "get_B", function = Lua_B_Microsoft_Xna_Framework_Color_B },
            new LuaRegister { name = "set_G", function = Lua_Set_Microsoft_Xna_Framework_Color_G },
            new LuaRegister { name = "get_G", function = Lua_G_Microsoft_Xna_Framework_Color_G },
            new LuaRegister { name = "set_R", function = Lua_Set_Microsoft_Xna_Framework_Color_R },
            new LuaRegister { name = "get_R", function = Lua_R_Microsoft_Xna_Framework_Color_R },
            new LuaRegister { name = "set_A", function = Lua_Set_Microsoft_Xna_Framework_Color_A },
            new LuaRegister { name = "get_A", function = Lua_A_Microsoft_Xna_Framework_Color_A },
            new LuaRegister { name = "get_Transparent", function = Lua_Get_Microsoft_Xna_Framework_Color_Transparent },
            new LuaRegister { name = "get_AliceBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_AliceBlue },
            new LuaRegister { name = "get_AntiqueWhite", function = Lua_Get_Microsoft_Xna_Framework_Color_AntiqueWhite },
            new LuaRegister { name = "get_Aqua", function = Lua_Get_Microsoft_Xna_Framework_Color_Aqua },
            new LuaRegister { name = "get_Aquamarine", function = Lua_Get_Microsoft_Xna_Framework_Color_Aquamarine },
            new LuaRegister { name = "get_Azure", function = Lua_Get_Microsoft_Xna_Framework_Color_Azure },
            new LuaRegister { name = "get_Beige", function = Lua_Get_Microsoft_Xna_Framework_Color_Beige },
            new LuaRegister { name = "get_Bisque", function = Lua_Get_Microsoft_Xna_Framework_Color_Bisque },
            new LuaRegister { name = "get_Black", function = Lua_Get_Microsoft_Xna_Framework_Color_Black },
            new LuaRegister { name = "get_BlanchedAlmond", function = Lua_Get_Microsoft_Xna_Framework_Color_BlanchedAlmond },
            new LuaRegister { name = "get_Blue", function = Lua_Get_Microsoft_Xna_Framework_Color_Blue },
            new LuaRegister { name = "get_BlueViolet", function = Lua_Get_Microsoft_Xna_Framework_Color_BlueViolet },
            new LuaRegister { name = "get_Brown", function = Lua_Get_Microsoft_Xna_Framework_Color_Brown },
            new LuaRegister { name = "get_BurlyWood", function = Lua_Get_Microsoft_Xna_Framework_Color_BurlyWood },
            new LuaRegister { name = "get_CadetBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_CadetBlue },
            new LuaRegister { name = "get_Chartreuse", function = Lua_Get_Microsoft_Xna_Framework_Color_Chartreuse },
            new LuaRegister { name = "get_Chocolate", function = Lua_Get_Microsoft_Xna_Framework_Color_Chocolate },
            new LuaRegister { name = "get_Coral", function = Lua_Get_Microsoft_Xna_Framework_Color_Coral },
            new LuaRegister { name = "get_CornflowerBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_CornflowerBlue },
            new LuaRegister { name = "get_Cornsilk", function = Lua_Get_Microsoft_Xna_Framework_Color_Cornsilk },
            new LuaRegister { name = "get_Crimson", function = Lua_Get_Microsoft_Xna_Framework_Color_Crimson },
            new LuaRegister { name = "get_Cyan", function = Lua_Get_Microsoft_Xna_Framework_Color_Cyan },
            new LuaRegister { name = "get_DarkBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkBlue },
            new LuaRegister { name = "get_DarkCyan", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkCyan },
            new LuaRegister { name = "get_DarkGoldenrod", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkGoldenrod },
            new LuaRegister { name = "get_DarkGray", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkGray },
            new LuaRegister { name = "get_DarkGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkGreen },
            new LuaRegister { name = "get_DarkKhaki", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkKhaki },
            new LuaRegister { name = "get_DarkMagenta", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkMagenta },
            new LuaRegister { name = "get_DarkOliveGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkOliveGreen },
            new LuaRegister { name = "get_DarkOrange", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkOrange },
            new LuaRegister { name = "get_DarkOrchid", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkOrchid },
            new LuaRegister { name = "get_DarkRed", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkRed },
            new LuaRegister { name = "get_DarkSalmon", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkSalmon },
            new LuaRegister { name = "get_DarkSeaGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkSeaGreen },
            new LuaRegister { name = "get_DarkSlateBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkSlateBlue },
            new LuaRegister { name = "get_DarkSlateGray", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkSlateGray },
            new LuaRegister { name = "get_DarkTurquoise", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkTurquoise },
            new LuaRegister { name = "get_DarkViolet", function = Lua_Get_Microsoft_Xna_Framework_Color_DarkViolet },
            new LuaRegister { name = "get_DeepPink", function = Lua_Get_Microsoft_Xna_Framework_Color_DeepPink },
            new LuaRegister { name = "get_DeepSkyBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_DeepSkyBlue },
            new LuaRegister { name = "get_DimGray", function = Lua_Get_Microsoft_Xna_Framework_Color_DimGray },
            new LuaRegister { name = "get_DodgerBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_DodgerBlue },
            new LuaRegister { name = "get_Firebrick", function = Lua_Get_Microsoft_Xna_Framework_Color_Firebrick },
            new LuaRegister { name = "get_FloralWhite", function = Lua_Get_Microsoft_Xna_Framework_Color_FloralWhite },
            new LuaRegister { name = "get_ForestGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_ForestGreen },
            new LuaRegister { name = "get_Fuchsia", function = Lua_Get_Microsoft_Xna_Framework_Color_Fuchsia },
            new LuaRegister { name = "get_Gainsboro", function = Lua_Get_Microsoft_Xna_Framework_Color_Gainsboro },
            new LuaRegister { name = "get_GhostWhite", function = Lua_Get_Microsoft_Xna_Framework_Color_GhostWhite },
            new LuaRegister { name = "get_Gold", function = Lua_Get_Microsoft_Xna_Framework_Color_Gold },
            new LuaRegister { name = "get_Goldenrod", function = Lua_Get_Microsoft_Xna_Framework_Color_Goldenrod },
            new LuaRegister { name = "get_Gray", function = Lua_Get_Microsoft_Xna_Framework_Color_Gray },
            new LuaRegister { name = "get_Green", function = Lua_Get_Microsoft_Xna_Framework_Color_Green },
            new LuaRegister { name = "get_GreenYellow", function = Lua_Get_Microsoft_Xna_Framework_Color_GreenYellow },
            new LuaRegister { name = "get_Honeydew", function = Lua_Get_Microsoft_Xna_Framework_Color_Honeydew },
            new LuaRegister { name = "get_HotPink", function = Lua_Get_Microsoft_Xna_Framework_Color_HotPink },
            new LuaRegister { name = "get_IndianRed", function = Lua_Get_Microsoft_Xna_Framework_Color_IndianRed },
            new LuaRegister { name = "get_Indigo", function = Lua_Get_Microsoft_Xna_Framework_Color_Indigo },
            new LuaRegister { name = "get_Ivory", function = Lua_Get_Microsoft_Xna_Framework_Color_Ivory },
            new LuaRegister { name = "get_Khaki", function = Lua_Get_Microsoft_Xna_Framework_Color_Khaki },
            new LuaRegister { name = "get_Lavender", function = Lua_Get_Microsoft_Xna_Framework_Color_Lavender },
            new LuaRegister { name = "get_LavenderBlush", function = Lua_Get_Microsoft_Xna_Framework_Color_LavenderBlush },
            new LuaRegister { name = "get_LawnGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_LawnGreen },
            new LuaRegister { name = "get_LemonChiffon", function = Lua_Get_Microsoft_Xna_Framework_Color_LemonChiffon },
            new LuaRegister { name = "get_LightBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_LightBlue },
            new LuaRegister { name = "get_LightCoral", function = Lua_Get_Microsoft_Xna_Framework_Color_LightCoral },
            new LuaRegister { name = "get_LightCyan", function = Lua_Get_Microsoft_Xna_Framework_Color_LightCyan },
            new LuaRegister { name = "get_LightGoldenrodYellow", function = Lua_Get_Microsoft_Xna_Framework_Color_LightGoldenrodYellow },
            new LuaRegister { name = "get_LightGray", function = Lua_Get_Microsoft_Xna_Framework_Color_LightGray },
            new LuaRegister { name = "get_LightGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_LightGreen },
            new LuaRegister { name = "get_LightPink", function = Lua_Get_Microsoft_Xna_Framework_Color_LightPink },
            new LuaRegister { name = "get_LightSalmon", function = Lua_Get_Microsoft_Xna_Framework_Color_LightSalmon },
            new LuaRegister { name = "get_LightSeaGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_LightSeaGreen },
            new LuaRegister { name = "get_LightSkyBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_LightSkyBlue },
            new LuaRegister { name = "get_LightSlateGray", function = Lua_Get_Microsoft_Xna_Framework_Color_LightSlateGray },
            new LuaRegister { name = "get_LightSteelBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_LightSteelBlue },
            new LuaRegister { name = "get_LightYellow", function = Lua_Get_Microsoft_Xna_Framework_Color_LightYellow },
            new LuaRegister { name = "get_Lime", function = Lua_Get_Microsoft_Xna_Framework_Color_Lime },
            new LuaRegister { name = "get_LimeGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_LimeGreen },
            new LuaRegister { name = "get_Linen", function = Lua_Get_Microsoft_Xna_Framework_Color_Linen },
            new LuaRegister { name = "get_Magenta", function = Lua_Get_Microsoft_Xna_Framework_Color_Magenta },
            new LuaRegister { name = "get_Maroon", function = Lua_Get_Microsoft_Xna_Framework_Color_Maroon },
            new LuaRegister { name = "get_MediumAquamarine", function = Lua_Get_Microsoft_Xna_Framework_Color_MediumAquamarine },
            new LuaRegister { name = "get_MediumBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_MediumBlue },
            new LuaRegister { name = "get_MediumOrchid", function = Lua_Get_Microsoft_Xna_Framework_Color_MediumOrchid },
            new LuaRegister { name = "get_MediumPurple", function = Lua_Get_Microsoft_Xna_Framework_Color_MediumPurple },
            new LuaRegister { name = "get_MediumSeaGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_MediumSeaGreen },
            new LuaRegister { name = "get_MediumSlateBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_MediumSlateBlue },
            new LuaRegister { name = "get_MediumSpringGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_MediumSpringGreen },
            new LuaRegister { name = "get_MediumTurquoise", function = Lua_Get_Microsoft_Xna_Framework_Color_MediumTurquoise },
            new LuaRegister { name = "get_MediumVioletRed", function = Lua_Get_Microsoft_Xna_Framework_Color_MediumVioletRed },
            new LuaRegister { name = "get_MidnightBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_MidnightBlue },
            new LuaRegister { name = "get_MintCream", function = Lua_Get_Microsoft_Xna_Framework_Color_MintCream },
            new LuaRegister { name = "get_MistyRose", function = Lua_Get_Microsoft_Xna_Framework_Color_MistyRose },
            new LuaRegister { name = "get_Moccasin", function = Lua_Get_Microsoft_Xna_Framework_Color_Moccasin },
            new LuaRegister { name = "get_MonoGameOrange", function = Lua_Get_Microsoft_Xna_Framework_Color_MonoGameOrange },
            new LuaRegister { name = "get_NavajoWhite", function = Lua_Get_Microsoft_Xna_Framework_Color_NavajoWhite },
            new LuaRegister { name = "get_Navy", function = Lua_Get_Microsoft_Xna_Framework_Color_Navy },
            new LuaRegister { name = "get_OldLace", function = Lua_Get_Microsoft_Xna_Framework_Color_OldLace },
            new LuaRegister { name = "get_Olive", function = Lua_Get_Microsoft_Xna_Framework_Color_Olive },
            new LuaRegister { name = "get_OliveDrab", function = Lua_Get_Microsoft_Xna_Framework_Color_OliveDrab },
            new LuaRegister { name = "get_Orange", function = Lua_Get_Microsoft_Xna_Framework_Color_Orange },
            new LuaRegister { name = "get_OrangeRed", function = Lua_Get_Microsoft_Xna_Framework_Color_OrangeRed },
            new LuaRegister { name = "get_Orchid", function = Lua_Get_Microsoft_Xna_Framework_Color_Orchid },
            new LuaRegister { name = "get_PaleGoldenrod", function = Lua_Get_Microsoft_Xna_Framework_Color_PaleGoldenrod },
            new LuaRegister { name = "get_PaleGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_PaleGreen },
            new LuaRegister { name = "get_PaleTurquoise", function = Lua_Get_Microsoft_Xna_Framework_Color_PaleTurquoise },
            new LuaRegister { name = "get_PaleVioletRed", function = Lua_Get_Microsoft_Xna_Framework_Color_PaleVioletRed },
            new LuaRegister { name = "get_PapayaWhip", function = Lua_Get_Microsoft_Xna_Framework_Color_PapayaWhip },
            new LuaRegister { name = "get_PeachPuff", function = Lua_Get_Microsoft_Xna_Framework_Color_PeachPuff },
            new LuaRegister { name = "get_Peru", function = Lua_Get_Microsoft_Xna_Framework_Color_Peru },
            new LuaRegister { name = "get_Pink", function = Lua_Get_Microsoft_Xna_Framework_Color_Pink },
            new LuaRegister { name = "get_Plum", function = Lua_Get_Microsoft_Xna_Framework_Color_Plum },
            new LuaRegister { name = "get_PowderBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_PowderBlue },
            new LuaRegister { name = "get_Purple", function = Lua_Get_Microsoft_Xna_Framework_Color_Purple },
            new LuaRegister { name = "get_Red", function = Lua_Get_Microsoft_Xna_Framework_Color_Red },
            new LuaRegister { name = "get_RosyBrown", function = Lua_Get_Microsoft_Xna_Framework_Color_RosyBrown },
            new LuaRegister { name = "get_RoyalBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_RoyalBlue },
            new LuaRegister { name = "get_SaddleBrown", function = Lua_Get_Microsoft_Xna_Framework_Color_SaddleBrown },
            new LuaRegister { name = "get_Salmon", function = Lua_Get_Microsoft_Xna_Framework_Color_Salmon },
            new LuaRegister { name = "get_SandyBrown", function = Lua_Get_Microsoft_Xna_Framework_Color_SandyBrown },
            new LuaRegister { name = "get_SeaGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_SeaGreen },
            new LuaRegister { name = "get_SeaShell", function = Lua_Get_Microsoft_Xna_Framework_Color_SeaShell },
            new LuaRegister { name = "get_Sienna", function = Lua_Get_Microsoft_Xna_Framework_Color_Sienna },
            new LuaRegister { name = "get_Silver", function = Lua_Get_Microsoft_Xna_Framework_Color_Silver },
            new LuaRegister { name = "get_SkyBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_SkyBlue },
            new LuaRegister { name = "get_SlateBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_SlateBlue },
            new LuaRegister { name = "get_SlateGray", function = Lua_Get_Microsoft_Xna_Framework_Color_SlateGray },
            new LuaRegister { name = "get_Snow", function = Lua_Get_Microsoft_Xna_Framework_Color_Snow },
            new LuaRegister { name = "get_SpringGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_SpringGreen },
            new LuaRegister { name = "get_SteelBlue", function = Lua_Get_Microsoft_Xna_Framework_Color_SteelBlue },
            new LuaRegister { name = "get_Tan", function = Lua_Get_Microsoft_Xna_Framework_Color_Tan },
            new LuaRegister { name = "get_Teal", function = Lua_Get_Microsoft_Xna_Framework_Color_Teal },
            new LuaRegister { name = "get_Thistle", function = Lua_Get_Microsoft_Xna_Framework_Color_Thistle },
            new LuaRegister { name = "get_Tomato", function = Lua_Get_Microsoft_Xna_Framework_Color_Tomato },
            new LuaRegister { name = "get_Turquoise", function = Lua_Get_Microsoft_Xna_Framework_Color_Turquoise },
            new LuaRegister { name = "get_Violet", function = Lua_Get_Microsoft_Xna_Framework_Color_Violet },
            new LuaRegister { name = "get_Wheat", function = Lua_Get_Microsoft_Xna_Framework_Color_Wheat },
            new LuaRegister { name = "get_White", function = Lua_Get_Microsoft_Xna_Framework_Color_White },
            new LuaRegister { name = "get_WhiteSmoke", function = Lua_Get_Microsoft_Xna_Framework_Color_WhiteSmoke },
            new LuaRegister { name = "get_Yellow", function = Lua_Get_Microsoft_Xna_Framework_Color_Yellow },
            new LuaRegister { name = "get_YellowGreen", function = Lua_Get_Microsoft_Xna_Framework_Color_YellowGreen },
            new LuaRegister { name = "set_PackedValue", function = Lua_Set_Microsoft_Xna_Framework_Color_PackedValue },
            new LuaRegister { name = "get_PackedValue", function = Lua_PackedValue_Microsoft_Xna_Framework_Color_PackedValue },
            new LuaRegister { name = "__close", function = closeFunc },
            new LuaRegister { name = "__gc", function = gcFunc },
            new LuaRegister { name = "free", function = closeFunc },
            new LuaRegister()};
            
            // Registers the completed array together with the CLR Color type and metaName, and
            // keeps the returned meta object. The funcs array must be complete before this call
            // because it is passed in as an argument; entries added to the local afterward are not
            // part of this call. The trailing 4 is passed through as given.
            metaObj = api.AddGenType(typeof(Microsoft.Xna.Framework.Color), metaName, funcs, 4);

            // Must run after AddGenType, because it is called on the object that call returns; if
            // metaObj were still null here, the call would throw a NullReferenceException. The
            // name used here is shortName, which is separate from the metaName given at
            // registration, so the two can differ.
            metaObj.SetGlobal(shortName);

            // Hands back the same meta object that was registered and then passed to SetGlobal, so
            // the caller holds a reference to the type that scripts now see.
            return metaObj;
        }
        #endregion
    }
}
