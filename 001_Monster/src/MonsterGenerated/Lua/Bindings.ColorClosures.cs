/*
 * Exposes Localization calls and XNA Color operations to Lua as native callbacks. Each method
 * reads its arguments from fixed Lua stack positions, calls the .NET member, and returns how many
 * results it pushed. Objects arrive through CheckObj. Struct values such as Color, Vector3 and
 * Vector4 arrive as pointers from CheckVal into storage held on the Lua side. Struct results are
 * not pushed; they are written into a value the caller passes at the next stack position, and the
 * setters and SetPackedValue variants overwrite the Lua-held Color in place. Every body is wrapped
 * so that exceptions go to HandleError on the shared oqa or owner object.
 */
using System;
using xna = Microsoft.Xna.Framework;
using Monster.Engine;

namespace MonsterGenerated.Lua
{
	internal partial class Bindings 
	{
		private sealed partial class ads
		{
			// auto Monster.Engine.Localization.TranslateFormat
			internal int lua_Monster_Engine_Localization_TranslateFormat_c8f1a1e(nint state)
			{
				// Arguments are read in stack order: self at index 1, the format string at index
				// 2, then four LocToken values at 3 to 6. Every check runs before TranslateFormat
				// is invoked. Whatever TranslateFormat gives back, if anything, is not pushed.
				try
				{
					var arg0 = oqa.api.CheckObj<Monster.Engine.Localization>(oqa.lua, 1);
					var arg1 = oqa.api.CheckObj<Monster.Engine.GarbageFreeString>(oqa.lua, 2);
					var arg2 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 3);
					var arg3 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 4);
					var arg4 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 5);
					var arg5 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 6);
					arg0.TranslateFormat(arg1, arg2, arg3, arg4, arg5);
				}
				catch (Exception e)
				{
					oqa.HandleError(e);
				}
				// The 0 tells Lua this callback left no results on the stack.
				return 0;
			}

			// auto Monster.Engine.Localization.TranslateFormat
			internal int lua_Monster_Engine_Localization_TranslateFormat_5c902c3b(nint state)
			{
				// Same layout as the four-token binding, with a fifth LocToken at index 7. The
				// suffix in the method name is what keeps these same-named overloads apart.
				try
				{
					var arg0 = oqa.api.CheckObj<Monster.Engine.Localization>(oqa.lua, 1);
					var arg1 = oqa.api.CheckObj<Monster.Engine.GarbageFreeString>(oqa.lua, 2);
					var arg2 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 3);
					var arg3 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 4);
					var arg4 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 5);
					var arg5 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 6);
					var arg6 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 7);
					arg0.TranslateFormat(arg1, arg2, arg3, arg4, arg5, arg6);
				}
				catch (Exception e)
				{
					oqa.HandleError(e);
				}
				return 0;
			}

			// auto Monster.Engine.Localization.TranslateFormat
			internal int lua_Monster_Engine_Localization_TranslateFormat_a9b0a051(nint state)
			{
				// The token-plus-string overloads start here. After the format string and one
				// LocToken, the remaining arguments are read as Lua strings through CheckString;
				// this one takes a single string at index 4.
				try
				{
					var arg0 = oqa.api.CheckObj<Monster.Engine.Localization>(oqa.lua, 1);
					var arg1 = oqa.api.CheckObj<Monster.Engine.GarbageFreeString>(oqa.lua, 2);
					var arg2 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 3);
					var arg3 = oqa.lua.CheckString(4);
					arg0.TranslateFormat(arg1, arg2, arg3);
				}
				catch (Exception e)
				{
					oqa.HandleError(e);
				}
				return 0;
			}

			// auto Monster.Engine.Localization.TranslateFormat
			internal int lua_Monster_Engine_Localization_TranslateFormat_6a863bb9(nint state)
			{
				// Two strings, at indices 4 and 5, follow the single LocToken.
				try
				{
					var arg0 = oqa.api.CheckObj<Monster.Engine.Localization>(oqa.lua, 1);
					var arg1 = oqa.api.CheckObj<Monster.Engine.GarbageFreeString>(oqa.lua, 2);
					var arg2 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 3);
					var arg3 = oqa.lua.CheckString(4);
					var arg4 = oqa.lua.CheckString(5);
					arg0.TranslateFormat(arg1, arg2, arg3, arg4);
				}
				catch (Exception e)
				{
					oqa.HandleError(e);
				}
				return 0;
			}

			// auto Monster.Engine.Localization.TranslateFormat
			internal int lua_Monster_Engine_Localization_TranslateFormat_25687ba3(nint state)
			{
				// Strings occupy indices 4 to 6 here. Adding a parameter means extending both the
				// CheckString reads and the TranslateFormat call in matching order.
				try
				{
					var arg0 = oqa.api.CheckObj<Monster.Engine.Localization>(oqa.lua, 1);
					var arg1 = oqa.api.CheckObj<Monster.Engine.GarbageFreeString>(oqa.lua, 2);
					var arg2 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 3);
					var arg3 = oqa.lua.CheckString(4);
					var arg4 = oqa.lua.CheckString(5);
					var arg5 = oqa.lua.CheckString(6);
					arg0.TranslateFormat(arg1, arg2, arg3, arg4, arg5);
				}
				catch (Exception e)
				{
					oqa.HandleError(e);
				}
				return 0;
			}

			// auto Monster.Engine.Localization.TranslateFormat
			internal int lua_Monster_Engine_Localization_TranslateFormat_32ded01e(nint state)
			{
				// Four strings at indices 4 to 7, the highest stack index read by any
				// TranslateFormat binding in this group.
				try
				{
					var arg0 = oqa.api.CheckObj<Monster.Engine.Localization>(oqa.lua, 1);
					var arg1 = oqa.api.CheckObj<Monster.Engine.GarbageFreeString>(oqa.lua, 2);
					var arg2 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 3);
					var arg3 = oqa.lua.CheckString(4);
					var arg4 = oqa.lua.CheckString(5);
					var arg5 = oqa.lua.CheckString(6);
					var arg6 = oqa.lua.CheckString(7);
					arg0.TranslateFormat(arg1, arg2, arg3, arg4, arg5, arg6);
				}
				catch (Exception e)
				{
					oqa.HandleError(e);
				}
				return 0;
			}

			// auto Monster.Engine.Localization.FeedTranslationToContext
			internal int lua_Monster_Engine_Localization_FeedTranslationToContext_406ce0fd(nint state)
			{
				// Reads self, a LocToken at index 2 and a TranslationContext at index 3, then
				// calls FeedTranslationToContext. Nothing is pushed back, so any effect stays with
				// the method and the objects passed in.
				try
				{
					var arg0 = oqa.api.CheckObj<Monster.Engine.Localization>(oqa.lua, 1);
					var arg1 = oqa.api.CheckObj<Monster.Engine.LocToken>(oqa.lua, 2);
					var arg2 = oqa.api.CheckObj<Monster.Engine.TranslationContext>(oqa.lua, 3);
					arg0.FeedTranslationToContext(arg1, arg2);
				}
				catch (Exception e)
				{
					oqa.HandleError(e);
				}
				return 0;
			}

			// auto Monster.Engine.Localization.GetSingle_Meta
			internal int lua_Monster_Engine_Localization_GetSingle_Meta(nint state)
			{
				// Reads no argument and pushes the constant 4, so every call gets the same single
				// result.
				try
				{
					oqa.lua.PushInteger(4);
				}
				catch (Exception e)
				{
					oqa.HandleError(e);
				}
				return 1;
			}
		}

		private sealed unsafe partial class adw
		{
			/// <summary>
			/// Metadata object for this binding group, handed out unchanged by GetMetaObj.
			/// </summary>
			public Monster.Engine.LuaApi.LuaMeta metaObj;

			/// <summary>
			/// Supplies the api used for CheckVal and CheckMeta, the lua stack accessor, and
			/// HandleError to every method below.
			/// </summary>
			public Bindings owner;

			internal Monster.Engine.LuaApi.LuaMeta GetMetaObj()
			{
				return metaObj;
			}

			// auto Microsoft.Xna.Framework.Color.Lerp
			internal int lua_Microsoft_Xna_Framework_Color_Lerp_d6a35484(nint state)
			{
				// Both Colors are dereferenced into local copies, so the inputs are never changed,
				// and the amount at index 3 is a Lua number narrowed to float. The nested unsafe
				// blocks keep earlier locals in scope for the statements that follow.
				try
				{
					unsafe{var arg0 = *(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					unsafe{var arg1 = *(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 2);
					var arg2 = (float) owner.lua.CheckNumber(3);
					// Color.Lerp blends each channel separately; with amount 0.25, an R going from
					// 0 to 200 comes out near 50.
					var ret_arg0 = xna.Color.Lerp(arg0, arg1, (float)arg2);
					// The output slot at index 4 is resolved only after the blend and receives the
					// whole Color. Because the inputs were already copied, this slot may be one of
					// them.
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 4) = ret_arg0;}}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.Multiply
			internal int lua_Microsoft_Xna_Framework_Color_Multiply_8bb09a3c(nint state)
			{
				// Scales every channel, alpha included, by the float at index 2:
				// Color(200,100,50,255) times 0.5 gives about (100,50,25,127). The result is
				// written to the Color at index 3.
				try
				{
					unsafe{var arg0 = *(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					var arg1 = (float) owner.lua.CheckNumber(2);
					var ret_arg0 = xna.Color.Multiply(arg0, (float)arg1);
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 3) = ret_arg0;}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.ToVector3
			internal int lua_Microsoft_Xna_Framework_Color_ToVector3_763ebc69(nint state)
			{
				// Reads through the pointer without copying, then converts to a Vector3 whose
				// components are the channels divided by 255, so R=51 becomes 0.2 and alpha is
				// dropped. The result fills the Vector3 at index 2, a different struct type from
				// the input.
				try
				{
					unsafe{var arg0 = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					var ret_arg0 = (*arg0).ToVector3();
					unsafe{*(Microsoft.Xna.Framework.Vector3*)owner.api.CheckVal(owner.lua, 2) = ret_arg0;}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.ToVector4
			internal int lua_Microsoft_Xna_Framework_Color_ToVector4_763ee949(nint state)
			{
				// Works like the Vector3 conversion but keeps alpha as the fourth component, with
				// each component in the 0 to 1 range.
				try
				{
					unsafe{var arg0 = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					var ret_arg0 = (*arg0).ToVector4();
					unsafe{*(Microsoft.Xna.Framework.Vector4*)owner.api.CheckVal(owner.lua, 2) = ret_arg0;}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.FromNonPremultiplied
			internal int lua_Microsoft_Xna_Framework_Color_FromNonPremultiplied_b33e490b(nint state)
			{
				// Converts a straight-alpha Vector4 into a premultiplied Color by scaling RGB by
				// alpha. The Color is written to index 2.
				try
				{
					unsafe{var arg0 = *(Microsoft.Xna.Framework.Vector4*)owner.api.CheckVal(owner.lua, 1);
					var ret_arg0 = xna.Color.FromNonPremultiplied(arg0);
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 2) = ret_arg0;}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.FromNonPremultiplied
			internal int lua_Microsoft_Xna_Framework_Color_FromNonPremultiplied_848a9b50(nint state)
			{
				// Integer form of the same conversion: four Lua integers at indices 1 to 4 are
				// cast to int, then RGB is scaled by alpha, so (255,128,0,128) gives
				// (128,64,0,128). The Color result goes to index 5.
				try
				{
					var arg0 = (int) owner.lua.CheckInteger(1);
					var arg1 = (int) owner.lua.CheckInteger(2);
					var arg2 = (int) owner.lua.CheckInteger(3);
					var arg3 = (int) owner.lua.CheckInteger(4);
					var ret_arg0 = xna.Color.FromNonPremultiplied((int)arg0, (int)arg1, (int)arg2, (int)arg3);
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 5) = ret_arg0;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.__eq
			internal int lua_Microsoft_Xna_Framework_Color___eq_e25b5585(nint state)
			{
				// Backs Lua's equality metamethod. Index 1 is read through a pointer and index 2
				// is copied, and Color.Equals compares the packed values, so Colors with identical
				// R, G, B and A are equal. The boolean is pushed and one result reported.
				try
				{
					unsafe{var this_arg = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					unsafe{var arg0 = *(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 2);
					bool ret_arg0 = (*this_arg).Equals(arg0);
					owner.lua.PushBoolean(ret_arg0);}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 1;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_Meta
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_Meta(nint state)
			{
				// CheckMeta resolves index 1 to its metadata and an object number, and GetVal
				// turns that pair into the address of the stored Color, which is then replaced
				// whole. The uint cast keeps the Lua integer's low 32 bits in an unchecked
				// context, and that packed value sets all four channels at once.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					var arg0 = (uint) owner.lua.CheckInteger(2);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color((uint)arg0);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_meta_0
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_meta_0(nint state)
			{
				// Uses the same target lookup, but builds the new Color from a Vector4 at index 2
				// whose components are treated as 0-to-1 fractions.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					unsafe{var arg0 = *(Microsoft.Xna.Framework.Vector4*)owner.api.CheckVal(owner.lua, 2);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color(arg0);}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_meta_1
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_meta_1(nint state)
			{
				// Vector3 variant: the constructor sets alpha itself, since the vector carries
				// none.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					unsafe{var arg0 = *(Microsoft.Xna.Framework.Vector3*)owner.api.CheckVal(owner.lua, 2);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color(arg0);}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_meta_2
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_meta_2(nint state)
			{
				// Copies the Color at index 2, replaces its alpha with the int at index 3, and
				// stores the result in the target at index 1. Because the source is copied first,
				// target and source may be the same object.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					unsafe{var arg0 = *(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 2);
					var arg1 = (int) owner.lua.CheckInteger(3);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color(arg0, (int)arg1);}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_meta_3
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_meta_3(nint state)
			{
				// Float-alpha counterpart of the previous variant; the alpha at index 3 is a
				// fraction, so 0.5 means about half opacity.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					unsafe{var arg0 = *(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 2);
					var arg1 = (float) owner.lua.CheckNumber(3);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color(arg0, (float)arg1);}}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_meta_4
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_meta_4(nint state)
			{
				// Three floats at indices 2 to 4 give the RGB fractions, and the constructor fills
				// in alpha.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					var arg0 = (float) owner.lua.CheckNumber(2);
					var arg1 = (float) owner.lua.CheckNumber(3);
					var arg2 = (float) owner.lua.CheckNumber(4);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color((float)arg0, (float)arg1, (float)arg2);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_meta_5
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_meta_5(nint state)
			{
				// Four Lua numbers at indices 2 to 5, each narrowed to float, so any precision
				// beyond float is lost before construction.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					var arg0 = (float) owner.lua.CheckNumber(2);
					var arg1 = (float) owner.lua.CheckNumber(3);
					var arg2 = (float) owner.lua.CheckNumber(4);
					var arg3 = (float) owner.lua.CheckNumber(5);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color((float)arg0, (float)arg1, (float)arg2, (float)arg3);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_meta_6
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_meta_6(nint state)
			{
				// Three ints: the int overload receives the full narrowed value, so handling of
				// values outside 0 to 255 is left to Color's constructor.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					var arg0 = (int) owner.lua.CheckInteger(2);
					var arg1 = (int) owner.lua.CheckInteger(3);
					var arg2 = (int) owner.lua.CheckInteger(4);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color((int)arg0, (int)arg1, (int)arg2);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_meta_7
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_meta_7(nint state)
			{
				// Four-int form of the previous variant, with alpha read from index 5 and passed
				// through the same int overload.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					var arg0 = (int) owner.lua.CheckInteger(2);
					var arg1 = (int) owner.lua.CheckInteger(3);
					var arg2 = (int) owner.lua.CheckInteger(4);
					var arg3 = (int) owner.lua.CheckInteger(5);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color((int)arg0, (int)arg1, (int)arg2, (int)arg3);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.SetPackedValue_meta_8
			internal int lua_Microsoft_Xna_Framework_Color_SetPackedValue_meta_8(nint state)
			{
				// Byte path: each Lua integer is cast to byte before the constructor sees it. In
				// an unchecked context that keeps only the low 8 bits, so 300 arrives as 44 rather
				// than being treated as out of range.
				try
				{
					var this_meta = owner.api.CheckMeta(owner.lua, 1, out int this_obj);
					var arg0 = (byte) owner.lua.CheckInteger(2);
					var arg1 = (byte) owner.lua.CheckInteger(3);
					var arg2 = (byte) owner.lua.CheckInteger(4);
					var arg3 = (byte) owner.lua.CheckInteger(5);
					unsafe{*(Microsoft.Xna.Framework.Color*)(this_meta.GetVal(this_obj)) = new Microsoft.Xna.Framework.Color((byte)arg0, (byte)arg1, (byte)arg2, (byte)arg3);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.set_B
			internal int lua_Microsoft_Xna_Framework_Color_set_B_04ee8a33(nint state)
			{
				// Writes the channel through the pointer into the Lua-held Color itself. The byte
				// cast of the integer at index 2 keeps only the low 8 bits in an unchecked
				// context, so 256 stores 0.
				try
				{
					unsafe{var this_arg = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					(*this_arg).B = (byte) owner.lua.CheckInteger(2);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_B
			internal int lua_Microsoft_Xna_Framework_Color_get_B_04ee8a33(nint state)
			{
				// Reads B through the pointer and pushes it widened to a long, so the value Lua
				// receives lies in 0 to 255.
				try
				{
					unsafe{var this_arg = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					owner.lua.PushInteger((long) (*this_arg).B);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 1;
			}

			// auto Microsoft.Xna.Framework.Color.set_G
			internal int lua_Microsoft_Xna_Framework_Color_set_G_04ed04b0(nint state)
			{
				// Same in-place write as the B setter, applied to G.
				try
				{
					unsafe{var this_arg = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					(*this_arg).G = (byte) owner.lua.CheckInteger(2);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_G
			internal int lua_Microsoft_Xna_Framework_Color_get_G_04ed04b0(nint state)
			{
				// Pushes G as a Lua integer and reports one result.
				try
				{
					unsafe{var this_arg = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					owner.lua.PushInteger((long) (*this_arg).G);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 1;
			}

			// auto Microsoft.Xna.Framework.Color.set_R
			internal int lua_Microsoft_Xna_Framework_Color_set_R_077546fd(nint state)
			{
				// Same in-place write as the B setter, applied to R.
				try
				{
					unsafe{var this_arg = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					(*this_arg).R = (byte) owner.lua.CheckInteger(2);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_R
			internal int lua_Microsoft_Xna_Framework_Color_get_R_077546fd(nint state)
			{
				try
				{
					unsafe{var this_arg = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					owner.lua.PushInteger((long) (*this_arg).R);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 1;
			}

			// auto Microsoft.Xna.Framework.Color.set_A
			internal int lua_Microsoft_Xna_Framework_Color_set_A_04f43094(nint state)
			{
				// Changing A alone does not rescale R, G or B, so a premultiplied Color made by
				// FromNonPremultiplied keeps its old RGB after this write.
				try
				{
					unsafe{var this_arg = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					(*this_arg).A = (byte) owner.lua.CheckInteger(2);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_A
			internal int lua_Microsoft_Xna_Framework_Color_get_A_04f43094(nint state)
			{
				try
				{
					unsafe{var this_arg = (Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1);
					owner.lua.PushInteger((long) (*this_arg).A);}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 1;
			}

			// auto Microsoft.Xna.Framework.Color.get_Transparent
			internal int lua_Microsoft_Xna_Framework_Color_get_Transparent_c1ccfab1(nint state)
			{
				// Named colour getters do not push. Each copies the library constant into the
				// Color at index 1, so the caller supplies the receiving value and its previous
				// contents are overwritten. Transparent has all four channels at zero.
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Transparent;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_AliceBlue
			internal int lua_Microsoft_Xna_Framework_Color_get_AliceBlue_efec02c0(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.AliceBlue;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_AntiqueWhite
			internal int lua_Microsoft_Xna_Framework_Color_get_AntiqueWhite_4a67e4e1(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.AntiqueWhite;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Aqua
			internal int lua_Microsoft_Xna_Framework_Color_get_Aqua_17ce2e20(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Aqua;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Aquamarine
			internal int lua_Microsoft_Xna_Framework_Color_get_Aquamarine_dffac1ed(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Aquamarine;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Azure
			internal int lua_Microsoft_Xna_Framework_Color_get_Azure_4f5b9af7(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Azure;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Beige
			internal int lua_Microsoft_Xna_Framework_Color_get_Beige_4ae2a522(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Beige;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Bisque
			internal int lua_Microsoft_Xna_Framework_Color_get_Bisque_c16fcfb5(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Bisque;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Black
			internal int lua_Microsoft_Xna_Framework_Color_get_Black_055c075d(nint state)
			{
				// Black has R, G and B at zero but A at 255, so unlike Transparent it is opaque.
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Black;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_BlanchedAlmond
			internal int lua_Microsoft_Xna_Framework_Color_get_BlanchedAlmond_36d22e36(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.BlanchedAlmond;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Blue
			internal int lua_Microsoft_Xna_Framework_Color_get_Blue_056af518(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Blue;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_BlueViolet
			internal int lua_Microsoft_Xna_Framework_Color_get_BlueViolet_fa2c3d18(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.BlueViolet;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Brown
			internal int lua_Microsoft_Xna_Framework_Color_get_Brown_07297966(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Brown;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_BurlyWood
			internal int lua_Microsoft_Xna_Framework_Color_get_BurlyWood_4563b52d(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.BurlyWood;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_CadetBlue
			internal int lua_Microsoft_Xna_Framework_Color_get_CadetBlue_47b06406(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.CadetBlue;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Chartreuse
			internal int lua_Microsoft_Xna_Framework_Color_get_Chartreuse_b5f4738c(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Chartreuse;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Chocolate
			internal int lua_Microsoft_Xna_Framework_Color_get_Chocolate_83af7bda(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Chocolate;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Coral
			internal int lua_Microsoft_Xna_Framework_Color_get_Coral_527cbb7b(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Coral;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_CornflowerBlue
			internal int lua_Microsoft_Xna_Framework_Color_get_CornflowerBlue_a97751a4(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.CornflowerBlue;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Cornsilk
			internal int lua_Microsoft_Xna_Framework_Color_get_Cornsilk_fc3d6775(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Cornsilk;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Crimson
			internal int lua_Microsoft_Xna_Framework_Color_get_Crimson_1661e716(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Crimson;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_Cyan
			internal int lua_Microsoft_Xna_Framework_Color_get_Cyan_da03917b(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.Cyan;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkBlue
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkBlue_49c8db49(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkBlue;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkCyan
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkCyan_df488499(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkCyan;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkGoldenrod
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkGoldenrod_0895b16d(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkGoldenrod;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkGray
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkGray_0549eea9(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkGray;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkGreen
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkGreen_687056bf(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkGreen;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkKhaki
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkKhaki_5b8e088c(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkKhaki;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkMagenta
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkMagenta_fdcfb8fc(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkMagenta;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkOliveGreen
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkOliveGreen_630b692b(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkOliveGreen;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkOrange
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkOrange_65e527f3(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkOrange;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkOrchid
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkOrchid_8aa5104a(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkOrchid;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkRed
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkRed_08eaa89a(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkRed;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkSalmon
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkSalmon_27c0a423(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkSalmon;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkSeaGreen
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkSeaGreen_345c42ac(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkSeaGreen;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkSlateBlue
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkSlateBlue_2a956fb8(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkSlateBlue;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkSlateGray
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkSlateGray_8bda7424(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkSlateGray;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkTurquoise
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkTurquoise_0254c84b(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkTurquoise;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DarkViolet
			internal int lua_Microsoft_Xna_Framework_Color_get_DarkViolet_f3e90aec(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DarkViolet;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DeepPink
			internal int lua_Microsoft_Xna_Framework_Color_get_DeepPink_6c108580(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DeepPink;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DeepSkyBlue
			internal int lua_Microsoft_Xna_Framework_Color_get_DeepSkyBlue_116d386f(nint state)
			{
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DeepSkyBlue;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}

			// auto Microsoft.Xna.Framework.Color.get_DimGray
			internal int lua_Microsoft_Xna_Framework_Color_get_DimGray_0ca6f7c7(nint state)
			{
				// Same shape as every named colour getter: the fixed slot at index 1 is filled,
				// nothing is pushed, and 0 is returned.
				try
				{
					unsafe{*(Microsoft.Xna.Framework.Color*)owner.api.CheckVal(owner.lua, 1) = Microsoft.Xna.Framework.Color.DimGray;}
				}
				catch (Exception e)
				{
					owner.HandleError(e);
				}
				return 0;
			}
		}
	}
}
