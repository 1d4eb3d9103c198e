/*
 * Lua-callable callbacks that let scripts reset an engine Color to one of the MonoGame named
 * presets, or read and write its packed 32-bit form. Each callback gets a pointer for the first
 * Lua argument from ork.api.CheckVal, casts it to Color*, and reads or writes through it, so the
 * Color it addresses changes in place. All of them use the Lua state and API held by ork, and
 * every one hands any exception to ork.HandleError instead of letting it leave the callback. The
 * return value follows the Lua C-function convention of counting pushed results. The preset and
 * set callbacks push nothing and return 0, while get pushes one integer and returns 1.
 */
using System;
using KeraLua;
using Monster.Engine;
using Microsoft.Xna.Framework;
using System.Runtime.CompilerServices;


namespace MonsterGenerated.Lua
{
    partial class Bindings
    {
        private sealed partial class adw
        {
            /// <summary>
            /// Preset callbacks read only Lua argument 1, the Color to overwrite, so any further
            /// arguments a script passes have no effect.
            /// </summary>
            internal unsafe int OB_dodgerblue(IntPtr state)
            {
                // CheckVal is called inside the try, so a failure while resolving argument 1
                // reaches HandleError the same way as a failure during the store.
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.DodgerBlue;
                }
                catch (Exception err)
                {
                    // If HandleError returns normally, control falls through to return 0, so the
                    // caller sees no results whether or not the store happened.
                    ork.HandleError(err);
                }
                // Lua reads this integer as the number of values pushed. With 0, a Lua expression
                // that uses the call gets nil, so nothing can be chained onto its result.
                return 0;
            }

            /// <summary>
            /// The assignment replaces all four bytes of the Color, alpha included, not only the
            /// red, green and blue channels.
            /// </summary>
            internal unsafe int OB_firebrick(IntPtr state)
            {
                // The previous value is never read before the store, so the old color is lost
                // unless a script first reads it through the get callback.
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Firebrick;
                }
                catch (Exception err)
                {
                    // The caught exception is passed on as it is, so HandleError receives its
                    // original type and stack trace rather than only a message.
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Named presets such as this one have alpha 255, so a Color that was partly
            /// transparent becomes fully opaque after this call.
            /// </summary>
            internal unsafe int OB_floralwhite(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.FloralWhite;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// The IntPtr from CheckVal is cast to Color* with no check of its own. The store needs
            /// four writable bytes behind it, because Color is a single packed 32-bit value.
            /// </summary>
            internal unsafe int OB_forestgreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.ForestGreen;
                }
                catch (Exception err)
                {
                    // Catching the base Exception type means no managed exception from the lookup
                    // or the store propagates out of this callback into the Lua interpreter that
                    // called it.
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Fuchsia and Magenta are the same MonoGame color, (255, 0, 255, 255), so this
            /// callback and the magenta one store the identical packed value 0xFFFF00FF.
            /// </summary>
            internal unsafe int OB_fuchsia(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Fuchsia;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Gainsboro is the grey (220, 220, 220). After this call the get callback pushes
            /// 0xFFDCDCDC, which is 4292664540.
            /// </summary>
            internal unsafe int OB_gainsboro(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Gainsboro;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// The store goes through a pointer, so the change lands in whatever memory CheckVal
            /// resolved for argument 1 instead of in a local copy that would be discarded.
            /// </summary>
            internal unsafe int OB_ghostwhite(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.GhostWhite;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// The unsafe modifier is what permits the Color* cast and the dereference in the body.
            /// Without it none of these callbacks compile.
            /// </summary>
            internal unsafe int OB_gold(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Gold;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Each preset callback differs from its neighbours only in the Color property it
            /// stores. A preset added alongside them should keep the same try, HandleError and
            /// return 0 shape to behave like the rest.
            /// </summary>
            internal unsafe int OB_goldenrod(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Goldenrod;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Gray is (128, 128, 128, 255). Packed with red in the lowest byte and alpha in the
            /// highest, that is 0xFF808080, which the get callback reads back as 4286611584.
            /// </summary>
            internal unsafe int OB_gray(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Gray;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // Zero here is correct even on success, because the preset is delivered by writing
                // into argument 1, not by a return value.
                return 0;
            }

            /// <summary>
            /// Green here is the half-intensity (0, 128, 0), packed as 0xFF008000. Full-intensity
            /// green is the Lime preset further down.
            /// </summary>
            internal unsafe int OB_green(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Green;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_greenyellow(IntPtr state)
            {
                // The store sits inside the try so that HandleError sees any exception, whether it
                // comes from resolving argument 1 or from writing through the pointer.
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.GreenYellow;
                }
                catch (Exception err)
                {
                    // The exception is not rethrown here. If HandleError returns, the callback
                    // ends normally and Lua continues as after any zero-result call.
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// A preset property is a fixed valid Color, so within this body the only steps that
            /// can throw are resolving argument 1 and writing to it.
            /// </summary>
            internal unsafe int OB_honeydew(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Honeydew;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Calling this and then the get callback gives the same result as passing that packed
            /// integer to the set callback, because both routes write the same 32 bits.
            /// </summary>
            internal unsafe int OB_hotpink(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.HotPink;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// The int(IntPtr) shape is that of a Lua C function: it receives a Lua state pointer
            /// and returns how many results it pushed.
            /// </summary>
            internal unsafe int OB_indianred(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.IndianRed;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // Reporting more than zero results here would make Lua take stack slots this
                // method never filled.
                return 0;
            }

            /// <summary>
            /// Success is not signalled to Lua at all. A script learns that the call worked only by
            /// the absence of an error and by the changed Color.
            /// </summary>
            internal unsafe int OB_indigo(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Indigo;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Ivory, like the other presets, is taken from the MonoGame static Color property at
            /// call time, so scripts cannot adjust the preset through this callback.
            /// </summary>
            internal unsafe int OB_ivory(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Ivory;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_khaki(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Khaki;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Calls on the same argument do not blend. If two presets are applied in turn to the
            /// same Color, the later one simply replaces the earlier.
            /// </summary>
            internal unsafe int OB_lavender(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Lavender;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_lavenderblush(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LavenderBlush;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Only the color value differs between this and the other presets. Argument checking
            /// and error routing are identical, so a change to that pattern has to be applied to
            /// every callback here.
            /// </summary>
            internal unsafe int OB_lawngreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LawnGreen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_lemonchiffon(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LemonChiffon;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // Nothing was pushed, so 0 keeps the count Lua receives in step with the stack.
                return 0;
            }

            internal unsafe int OB_lightblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// A call with no arguments gives CheckVal nothing at index 1 to resolve, and whatever
            /// it throws is handled by the catch below.
            /// </summary>
            internal unsafe int OB_lightcoral(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightCoral;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_lightcyan(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightCyan;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_lightgoldenrodyellow(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightGoldenrodYellow;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// LightGray is (211, 211, 211), lighter than the Gray preset's 128 per channel.
            /// Packed, it is 0xFFD3D3D3.
            /// </summary>
            internal unsafe int OB_lightgray(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightGray;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_lightgreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightGreen;
                }
                catch (Exception err)
                {
                    // Errors from any preset go through the single ork.HandleError entry point, so
                    // how script errors are reported is decided there and not in this file.
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_lightpink(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightPink;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_lightsalmon(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightSalmon;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// The target is fully replaced, so applying this preset twice in a row has the same
            /// effect as applying it once.
            /// </summary>
            internal unsafe int OB_lightseagreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightSeaGreen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // This zero is returned on both the success path and the handled-error path.
                return 0;
            }

            internal unsafe int OB_lightskyblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightSkyBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// LightSlateGray and SlateGray are distinct presets, so the two callbacks leave
            /// different packed values in the target.
            /// </summary>
            internal unsafe int OB_lightslategray(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightSlateGray;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_lightsteelblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightSteelBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_lightyellow(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LightYellow;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Lime is full-intensity green, (0, 255, 0), packed as 0xFF00FF00, which is 4278255360
            /// as an integer.
            /// </summary>
            internal unsafe int OB_lime(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Lime;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// LimeGreen is a different, darker preset than Lime, so these two callbacks store
            /// different values despite the similar names.
            /// </summary>
            internal unsafe int OB_limegreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.LimeGreen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_linen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Linen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// This stores the same value as the fuchsia callback: 0xFFFF00FF, which get reads back
            /// as 4294902015.
            /// </summary>
            internal unsafe int OB_magenta(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Magenta;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Maroon is (128, 0, 0). With red in the lowest byte it packs to 0xFF000080, which is
            /// 4278190208.
            /// </summary>
            internal unsafe int OB_maroon(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Maroon;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_mediumaquamarine(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MediumAquamarine;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // Returning 0 also keeps the callback from reporting a result it did not push
                // after a handled error.
                return 0;
            }

            internal unsafe int OB_mediumblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MediumBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_mediumorchid(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MediumOrchid;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_mediumpurple(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MediumPurple;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_mediumseagreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MediumSeaGreen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Medium-prefixed presets are ordinary MonoGame Color properties and are stored
            /// exactly like the rest.
            /// </summary>
            internal unsafe int OB_mediumslateblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MediumSlateBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_mediumspringgreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MediumSpringGreen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // The count is 0 because the new color is seen through argument 1 rather than
                // returned.
                return 0;
            }

            internal unsafe int OB_mediumturquoise(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MediumTurquoise;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_mediumvioletred(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MediumVioletRed;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// MidnightBlue replaces every channel of the target, alpha included, like every other
            /// preset here.
            /// </summary>
            internal unsafe int OB_midnightblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MidnightBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_mintcream(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MintCream;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_mistyrose(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MistyRose;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_moccasin(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Moccasin;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// MonoGameOrange is a preset specific to MonoGame rather than one of the common web
            /// color names, and its bytes come from the library.
            /// </summary>
            internal unsafe int OB_monogameorange(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.MonoGameOrange;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_navajowhite(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.NavajoWhite;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Navy is (0, 0, 128). Blue sits in the third byte, so the packed value is 0xFF800000,
            /// which is 4286578688.
            /// </summary>
            internal unsafe int OB_navy(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Navy;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // Like the other presets, this pushes nothing for Lua to receive.
                return 0;
            }

            internal unsafe int OB_oldlace(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.OldLace;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Olive is (128, 128, 0), packed as 0xFF008080. The byte order reverses the usual
            /// RRGGBB hex spelling, which would read 808000.
            /// </summary>
            internal unsafe int OB_olive(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Olive;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_olivedrab(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.OliveDrab;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Orange, OrangeRed and MonoGameOrange are three separate presets with distinct stored
            /// values.
            /// </summary>
            internal unsafe int OB_orange(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Orange;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_orangered(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.OrangeRed;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_orchid(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Orchid;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_palegoldenrod(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.PaleGoldenrod;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // The return is outside the try, so one return statement covers both the success
                // path and the handled-error path.
                return 0;
            }

            internal unsafe int OB_palegreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.PaleGreen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_paleturquoise(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.PaleTurquoise;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_palevioletred(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.PaleVioletRed;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_papayawhip(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.PapayaWhip;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_peachpuff(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.PeachPuff;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_peru(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Peru;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Pink, HotPink and LightPink are separate presets, and each callback stores only its
            /// own.
            /// </summary>
            internal unsafe int OB_pink(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Pink;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_plum(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Plum;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_powderblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.PowderBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Purple is (128, 0, 128), which packs to 0xFF800080. The get callback would then push
            /// 4286578816.
            /// </summary>
            internal unsafe int OB_purple(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Purple;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Red is (255, 0, 0, 255), packed as 0xFF0000FF = 4278190335: red in the lowest byte,
            /// alpha in the highest.
            /// </summary>
            internal unsafe int OB_red(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Red;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_rosybrown(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.RosyBrown;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_royalblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.RoyalBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // A script that wants the new value must call the get callback afterwards, because
                // nothing comes back from this call.
                return 0;
            }

            internal unsafe int OB_saddlebrown(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.SaddleBrown;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_salmon(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Salmon;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_sandybrown(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.SandyBrown;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_seagreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.SeaGreen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_seashell(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.SeaShell;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_sienna(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Sienna;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Silver is (192, 192, 192), packed as 0xFFC0C0C0.
            /// </summary>
            internal unsafe int OB_silver(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Silver;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // As with every preset, the count of 0 holds whether the store succeeded or
                // HandleError ran.
                return 0;
            }

            internal unsafe int OB_skyblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.SkyBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_slateblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.SlateBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_slategray(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.SlateGray;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Snow is near white but not equal to it, so reading it back with get gives a value
            /// below 4294967295.
            /// </summary>
            internal unsafe int OB_snow(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Snow;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_springgreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.SpringGreen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_steelblue(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.SteelBlue;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_tan(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Tan;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Teal is (0, 128, 128), packed as 0xFF808000, with green and blue in the middle bytes
            /// and a zero red byte at the bottom.
            /// </summary>
            internal unsafe int OB_teal(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Teal;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_thistle(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Thistle;
                }
                catch (Exception err)
                {
                    // Thistle, like every preset, is written over the full 32 bits of the target.
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_tomato(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Tomato;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_turquoise(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Turquoise;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_violet(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Violet;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            internal unsafe int OB_wheat(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Wheat;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// White sets every byte to 255, giving 0xFFFFFFFF = 4294967295, the largest value the
            /// get callback can push.
            /// </summary>
            internal unsafe int OB_white(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.White;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// WhiteSmoke is (245, 245, 245), just below White. Packed, it is 0xFFF5F5F5.
            /// </summary>
            internal unsafe int OB_whitesmoke(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.WhiteSmoke;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Yellow is (255, 255, 0), with the red and green bytes full, so it packs to
            /// 0xFF00FFFF.
            /// </summary>
            internal unsafe int OB_yellow(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.Yellow;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // This is the same zero-result convention as the other presets.
                return 0;
            }

            internal unsafe int OB_yellowgreen(IntPtr state)
            {
                try
                {
                    *(Color*)ork.api.CheckVal(ork.lua, 1) = Color.YellowGreen;
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                return 0;
            }

            /// <summary>
            /// Writes a packed 32-bit color from Lua argument 2 into the Color at argument 1. Byte
            /// 0 is red, then green and blue, with alpha in the top byte, so 0xFF0000FF is opaque
            /// red.
            /// </summary>
            internal unsafe int OB_set(IntPtr state)
            {
                // Both argument checks and the store share one try, so a failure in any of them
                // goes through HandleError.
                try
                {
                    // Argument 1 is resolved first, so a bad target fails before argument 2 is
                    // examined.
                    var cobj = (Color*)ork.api.CheckVal(ork.lua, 1);
                    // CheckInteger returns a 64-bit Lua integer. In the default unchecked context
                    // the cast keeps only the low 32 bits, so -1 becomes 0xFFFFFFFF (opaque white)
                    // and 4294967551 (2^32 + 255) becomes 255, which is red 255 with alpha 0. A
                    // float with an integral value such as 3.0 passes as an integer, while 3.5
                    // does not.
                    cobj->PackedValue = (uint)ork.lua.CheckInteger(2);
                }
                catch (Exception err)
                {
                    // If argument 2 fails its check, the PackedValue assignment never runs and the
                    // Color keeps its old value.
                    ork.HandleError(err);
                }
                // Set pushes nothing back, matching the preset callbacks.
                return 0;
            }

            /// <summary>
            /// Pushes the packed value of the Color at argument 1 as one Lua integer. For inputs 0
            /// to 4294967295 it is the exact inverse of the set callback.
            /// </summary>
            internal unsafe int OB_get(IntPtr state)
            {
                // Only the lookup and the push are inside the try, and the Color itself is not
                // modified here.
                try
                {
                    // Argument 1 is resolved the same way as in the setters, so set and get act on
                    // the same Color when given the same argument.
                    var cobj = (Color*)ork.api.CheckVal(ork.lua, 1);
                    // The uint widens to a non-negative 64-bit integer, so a color set from -1
                    // reads back as 4294967295 rather than -1.
                    ork.lua.PushInteger(cobj->PackedValue);
                }
                catch (Exception err)
                {
                    ork.HandleError(err);
                }
                // One result is reported to Lua, matching the single PushInteger above.
                return 1;
            }
        }
    }
}
