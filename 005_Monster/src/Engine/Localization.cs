/*
 * Stores translated text per locale and turns localization tokens into output text. Each
 * LocaleEntry keeps, per token index, the literal parts, one byte per gap naming the format
 * parameter that fills it, and a joined string with "??" in the gaps. Localization maps locale
 * names to entries and selects the current one, falling back to "EN". It loads the current
 * locale's fonts from its font-name strings, and formats text by interleaving parts with
 * parameters held in static scratch arrays. Those arrays are shared by every instance and call.
 * ToBinary and FromBinary use a matching layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformAPI;

namespace Monster.Engine;

//this enum must be in the same order as in LocalizationTokens.tt
public enum LocalizationLanguage
{
    /// <summary>
    /// PlatformLanguageToString casts PlatformLanguage straight to this enum, so inserting or
    /// reordering members changes which code a platform language maps to.
    /// </summary>
    English,
    Polish,
    German,
    Spanish,
    French,
    BrazilianPortuguese,
    Russian,
    Japanese,
    Korean,
    TraditionalChinese,
    SimplifiedChinese,
}

/// <summary>
/// The translations for one locale, indexed by token index; name is the key the locale is stored
/// under in Localization.
/// </summary>
public class LocaleEntry
{
    public readonly string name;
    /// <summary>
    /// One string per token: the parts joined with "??". LoadFonts also uses these strings as font
    /// asset names.
    /// </summary>
    private readonly string[] strings;
    private readonly string[][] parts;
    /// <summary>
    /// One entry per gap between parts, holding the parameter number for that gap, so each array is
    /// one shorter than its parts array.
    /// </summary>
    private readonly byte[][] indices;

    private LocaleEntry()
    {
    }

    /// <summary>
    /// Each pre-parsed array alternates between literals at even slots and parameter specs at odd
    /// slots. For example, ["Hi ", "0", ", ", "1", "!"] gives parts ["Hi ", ", ", "!"], indices
    /// [0,1] and the string "Hi ??, ??!".
    /// </summary>
    public LocaleEntry(string name, string[][] preParsedParts)
    {
        this.name = name;

        var localizationParts = new List<string[]>();
        var tmpparts = new List<string>();
        var tmpstrings = new List<string>();
        var localizationIndices = new List<byte[]>();
        for (int i = 0; i < preParsedParts.Length; ++i)
        {
            var parts = preParsedParts[i];
            // For a five-element array this gives (5-1)/2 = 2 gaps. With an even-length array the
            // trailing parameter slot gets no index, and the k guard keeps the write in bounds.
            var indices = new byte[(parts.Length - 1) / 2];
            tmpparts.Clear();
            for (int j = 0, k = 0; j < parts.Length; j += 2)
            {
                tmpparts.Add(parts[j]);
                int indexOfIndex = j + 1;
                if (indexOfIndex < parts.Length && k < indices.Length)
                    indices[k++] = (byte)Math.Max(Math.Min(Localization.maxFormatParams, parts[indexOfIndex][0] - '0'), 0);
            }

            var stringsArray = tmpparts.ToArray();

            localizationParts.Add(stringsArray);
            localizationIndices.Add(indices);
            tmpstrings.Add(String.Join("??", stringsArray));
        }

        this.strings = tmpstrings.ToArray();
        this.parts = localizationParts.ToArray();
        this.indices = localizationIndices.ToArray();
    }

    /// <summary>
    /// Takes parts and indices already split, for example from FromBinary, and rebuilds the joined
    /// strings from them.
    /// </summary>
    public LocaleEntry(string name, string[][] parts, byte[][] indices)
    {
        this.name = name;
        this.parts = parts;
        this.parts = parts;
        this.indices = indices;

        strings = new string[parts.Length];
        for (int i = 0; i < parts.Length; ++i)
        {
            var p = parts[i];
            strings[i] = String.Join("??", p, 0, p.Length);
        }
    }

    /// <summary>
    /// Returns the joined form, with "??" in place of every parameter.
    /// </summary>
    public string GetString(int i)
    {
        return strings[i];
    }

    public void GetParts(int i, out string[] parts, out byte[] indices)
    {
        indices = this.indices[i];
        parts = this.parts[i];
    }

    /// <summary>
    /// Loads fontsCount fonts named by this locale's strings starting at firstFontIndex, writing
    /// them from slot 0. For example, firstFontIndex 100 with a count of 3 loads strings[100..102]
    /// into fonts[0..2].
    /// </summary>
    public void LoadFonts(ContentManager manager, SpriteFont[] fonts, int firstFontIndex, int fontsCount)
    {
        int afterLastFontIndex = firstFontIndex + fontsCount;
        for (int i = firstFontIndex; i < afterLastFontIndex; ++i)
        {
            fonts[i - firstFontIndex] = manager.Load<SpriteFont>(strings[i]);
        }
    }

    /// <summary>
    /// The layout is the name, then for each token an int part count and the parts, then for each
    /// token a byte count and the index bytes. No token count is written, so the reader must supply
    /// it.
    /// </summary>
    public void ToBinary(BinaryWriter writer)
    {
        writer.Write(name);
        for (int i = 0; i < parts.Length; ++i)
        {
            var p = parts[i];
            writer.Write(p.Length);
            for (int j = 0; j < p.Length; ++j)
                writer.Write(p[j]);
        }

        for (int i = 0; i < indices.Length; ++i)
        {
            var ind = indices[i];
            writer.Write((byte)ind.Length);
            writer.Write(ind);
        }
    }

    /// <summary>
    /// totalStrings must equal the number of tokens the writer stored, or the following reads go
    /// out of step.
    /// </summary>
    public static LocaleEntry FromBinary(int totalStrings, BinaryReader reader)
    {
        string name = reader.ReadString();
        string[][] parts = new string[totalStrings][];
        byte[][] indices = new byte[totalStrings][];
        for (int i = 0; i < parts.Length; ++i)
        {
            int totalParts = reader.ReadInt32();
            string[] ps = new string[totalParts];
            for (int j = 0; j < totalParts; ++j)
                ps[j] = reader.ReadString();
            parts[i] = ps;
        }

        for (int i = 0; i < indices.Length; ++i)
        {
            byte n = reader.ReadByte();
            indices[i] = reader.ReadBytes(n);
        }

        return new LocaleEntry(name, parts, indices);
    }
}

/// <summary>
/// Receives a translation piece by piece. BeginTranslation comes first, then literals and parameter
/// numbers in text order, then FinalizeTranslation.
/// </summary>
public abstract class TranslationContext
{
    public abstract void BeginTranslation();
    public abstract void AppendString(string str);
    public abstract void AppendParameter(int index);
    public abstract void FinalizeTranslation();
}

public class Localization : IEnumerable<string>
{
    /// <summary>
    /// The token index of the first font token; GetFont subtracts it to find a slot in
    /// allSpriteFonts.
    /// </summary>
    private int firstFontIndex;
    private SpriteFont defaultFont;
    private SpriteFont[] allSpriteFonts;
    private LocaleEntry currentLocale;

    /// <summary>
    /// Raised only when SetLocale actually switches to a different entry.
    /// </summary>
    public event Action OnLocaleChange;

    /// <summary>
    /// Produces the locale codes used as dictionary keys; any unlisted value maps to "EN".
    /// </summary>
    public static string PlatformLanguageToString(LocalizationLanguage language)
    {
        switch (language)
        {
            case LocalizationLanguage.English: return "EN";
            case LocalizationLanguage.Polish: return "PL";
            case LocalizationLanguage.German: return "GER";
            case LocalizationLanguage.Spanish: return "SP";
            case LocalizationLanguage.French: return "FR";
            case LocalizationLanguage.BrazilianPortuguese: return "PTBR";
            case LocalizationLanguage.Russian: return "RU";
            case LocalizationLanguage.Japanese: return "JP";
            case LocalizationLanguage.Korean: return "KO";
            case LocalizationLanguage.TraditionalChinese: return "TCH";
            case LocalizationLanguage.SimplifiedChinese: return "SCH";
            default: return "EN";
        }
    }

    /// <summary>
    /// The platform's languages come in the same order as LocalizationLanguage.
    /// </summary>
    public static string PlatformLanguageToString(PlatformLanguage language) => PlatformLanguageToString((LocalizationLanguage)language);

    /// <summary>
    /// Dictionary.Add throws on a duplicate name, so every locale name must be unique.
    /// </summary>
    private readonly Dictionary<string, LocaleEntry> locales = new Dictionary<string, LocaleEntry>();

    private Localization()
    {
    }

    public Localization(LocaleEntry[] locales)
    {
        for (int i = 0; i < locales.Length; ++i)
            this.locales.Add(locales[i].name, locales[i]);
    }

    /// <summary>
    /// Sets the size of both scratch arrays and the upper clamp for parsed parameter digits.
    /// </summary>
    public const int maxFormatParams = 4;

    /// <summary>
    /// Writes one parameter straight into the output and receives the parameter number being
    /// filled.
    /// </summary>
    public delegate void ParamEvaluator(GarbageFreeString str, int index);

    /// <summary>
    /// These are static and shared, so one TranslateFormat call must finish before another starts.
    /// An evaluator that formats again would overwrite the slots in use.
    /// </summary>
    private static readonly string[] tmpParams = new string[maxFormatParams];
    private static readonly ParamEvaluator[] tmpParamEvaluators = new ParamEvaluator[maxFormatParams];

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public string Translate(LocToken token)
    {
        return token.index < 0 ? token.token : currentLocale.GetString(token.index);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, ParamEvaluator paramKey1)
    {
        // Fills the scratch slots and lets FormatEvaluators consume them and then clear them.
        tmpParamEvaluators[0] = paramKey1;
        FormatEvaluators(str, key, 1);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, ParamEvaluator paramKey1,
        ParamEvaluator paramKey2)
    {
        tmpParamEvaluators[0] = paramKey1;
        tmpParamEvaluators[1] = paramKey2;
        FormatEvaluators(str, key, 2);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, ParamEvaluator paramKey1, ParamEvaluator paramKey2,
        ParamEvaluator paramKey3)
    {
        tmpParamEvaluators[0] = paramKey1;
        tmpParamEvaluators[1] = paramKey2;
        tmpParamEvaluators[2] = paramKey3;
        FormatEvaluators(str, key, 3);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, ParamEvaluator paramKey1, ParamEvaluator paramKey2,
        ParamEvaluator paramKey3, ParamEvaluator paramKey4)
    {
        tmpParamEvaluators[0] = paramKey1;
        tmpParamEvaluators[1] = paramKey2;
        tmpParamEvaluators[2] = paramKey3;
        tmpParamEvaluators[3] = paramKey4;
        FormatEvaluators(str, key, 4);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, LocToken paramKey1)
    {
        // Token parameters are translated to strings first, then substituted like plain strings.
        tmpParams[0] = Translate(paramKey1);
        Format(str, key, 1);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, LocToken paramKey1, LocToken paramKey2)
    {
        tmpParams[0] = Translate(paramKey1);
        tmpParams[1] = Translate(paramKey2);
        Format(str, key, 2);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, LocToken paramKey1, LocToken paramKey2,
        LocToken paramKey3)
    {
        tmpParams[0] = Translate(paramKey1);
        tmpParams[1] = Translate(paramKey2);
        tmpParams[2] = Translate(paramKey3);
        Format(str, key, 3);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, LocToken paramKey1, LocToken paramKey2,
        LocToken paramKey3, LocToken paramKey4)
    {
        tmpParams[0] = Translate(paramKey1);
        tmpParams[1] = Translate(paramKey2);
        tmpParams[2] = Translate(paramKey3);
        tmpParams[3] = Translate(paramKey4);
        Format(str, key, 4);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, string paramKey1)
    {
        tmpParams[0] = paramKey1;
        Format(str, key, 1);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, string param1, string param2)
    {
        tmpParams[0] = param1;
        tmpParams[1] = param2;
        Format(str, key, 2);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, string param1, string param2, string param3)
    {
        tmpParams[0] = param1;
        tmpParams[1] = param2;
        tmpParams[2] = param3;
        Format(str, key, 3);
    }

    public void TranslateFormat(GarbageFreeString str, LocToken key, string param1, string param2, string param3,
        string param4)
    {
        tmpParams[0] = param1;
        tmpParams[1] = param2;
        tmpParams[2] = param3;
        tmpParams[3] = param4;
        Format(str, key, 4);
    }

    /// <summary>
    /// Streams the translation into context instead of building a string. For example, parts ["Hi
    /// ", "!"] with indices [0] produce Begin, AppendString("Hi "), AppendParameter(0),
    /// AppendString("!") and Finalize. The parameter number is passed on without checking its
    /// range.
    /// </summary>
    public void FeedTranslationToContext(LocToken key, TranslationContext context)
    {
        context.BeginTranslation();
        if (key.index == -1)
        {
            context.AppendString(key.token);
            context.FinalizeTranslation();
            return;
        }

        currentLocale.GetParts(key.index, out var parts, out var indices);
        if (parts.Length != 0)
        {
            int nextIndex = 0;
            for (int i = 0; i < parts.Length - 1; ++i)
            {
                context.AppendString(parts[i]);
                int nextIndexRaw = indices[nextIndex++];
                context.AppendParameter(nextIndexRaw);
            }

            context.AppendString(parts[parts.Length - 1]);
        }

        context.FinalizeTranslation();
    }

    /// <summary>
    /// Writes each part, then the parameter its gap names. A gap whose number is at or above
    /// totalParams gets "??". For example, "Hi ?? and ??" with indices [0,1], called with one
    /// parameter "Al", yields "Hi Al and ??".
    /// </summary>
    private void Format(GarbageFreeString str, LocToken key, int totalParams)
    {
        if (key.index == -1)
        {
            str.Append(key.token);
            return;
        }

        currentLocale.GetParts(key.index, out var parts, out var indices);
        if (parts.Length != 0)
        {
            int nextIndex = 0;
            for (int i = 0; i < parts.Length - 1; ++i)
            {
                str.Append(parts[i]);
                int nextIndexRaw = indices[nextIndex++];
                if (nextIndexRaw < totalParams)
                    str.Append(tmpParams[nextIndexRaw]);
                else
                {
                    str.Append("??");
                }
            }

            str.Append(parts[parts.Length - 1]);
        }
    }

    /// <summary>
    /// Works like Format but calls an evaluator per gap. A null evaluator also writes "??".
    /// </summary>
    private void FormatEvaluators(GarbageFreeString str, LocToken key, int totalParams)
    {
        if (key.index == -1)
        {
            str.Append(key.token);
            return;
        }

        currentLocale.GetParts(key.index, out var parts, out var indices);
        if (parts.Length != 0)
        {
            int nextIndex = 0;
            for (int i = 0; i < parts.Length - 1; ++i)
            {
                str.Append(parts[i]);
                int nextIndexRaw = indices[nextIndex++];
                if (nextIndexRaw < totalParams)
                {
                    var p = tmpParamEvaluators[nextIndexRaw];
                    if (p != null)
                        p(str, nextIndexRaw);
                    else
                    {
                        str.Append("??");
                    }
                }
                else
                {
                    str.Append("??");
                }
            }

            str.Append(parts[parts.Length - 1]);
        }

        for (int i = 0; i < tmpParamEvaluators.Length; ++i)
            tmpParamEvaluators[i] = null; //this is to reset the static and to prevent a closure leaking the garbage
    }

    /// <summary>
    /// Font tokens map to slots by offset from firstFontIndex. Any token below that range falls
    /// back to slot 0, the default font.
    /// </summary>
    public SpriteFont GetFont(LocToken fontToken)
    {
        int index = fontToken.index - firstFontIndex;
        return index < 0 ? allSpriteFonts[0] : allSpriteFonts[index];
    }

    public SpriteFont DefaultFont => defaultFont;

    /// <summary>
    /// An unknown name falls back to "EN" and returns false. It reloads only if "EN" isn't already
    /// current, and "EN" must exist, or the dictionary lookup throws.
    /// </summary>
    public bool SelectLocale(ContentManager content, string localeName)
    {
        if (locales.TryGetValue(localeName, out var loc))
        {
            SetLocale(content, loc);
            return true;
        }
        else
        {
            if (currentLocale == null || !this.currentLocale.name.Equals("EN"))
                SetLocale(content, locales["EN"]);
            return false;
        }
    }

    /// <summary>
    /// Compares by reference, so selecting the same entry again reloads no fonts and raises no
    /// event. The font array is allocated once and overwritten on each switch, and slot 0 becomes
    /// the default font.
    /// </summary>
    private void SetLocale(ContentManager content, LocaleEntry newLocale)
    {
        if (this.currentLocale != newLocale)
        {
            this.currentLocale = newLocale;

            firstFontIndex = LocalizationTokens.FirstFontIndex;
            int totalFonts = LocalizationTokens.FontsCount;
            if (allSpriteFonts == null)
                allSpriteFonts = new SpriteFont[totalFonts];
            currentLocale.LoadFonts(content, allSpriteFonts, firstFontIndex, totalFonts);
            defaultFont = allSpriteFonts[0];
            OnLocaleChange?.Invoke();
        }
    }

    /// <summary>
    /// Every locale's fonts go through the same ContentManager into the same array. Afterwards, the
    /// array holds the fonts of whichever locale was enumerated last. currentLocale and defaultFont
    /// are left unchanged.
    /// </summary>
    public void LoadAllLocales(ContentManager content)
    {
        firstFontIndex = LocalizationTokens.FirstFontIndex;
        int totalFonts = LocalizationTokens.FontsCount;
        if (allSpriteFonts == null)
            allSpriteFonts = new SpriteFont[totalFonts];
        foreach (var l in locales)
            l.Value.LoadFonts(content, allSpriteFonts, firstFontIndex, totalFonts);
    }

    /// <summary>
    /// Only the locale count is written. FromBinary assumes each entry holds exactly
    /// LocalizationTokens.TotalTokens tokens.
    /// </summary>
    public void ToBinary(BinaryWriter writer)
    {
        writer.Write(locales.Count);
        foreach (var l in locales.Values)
        {
            l.ToBinary(writer);
        }
    }

    public static Localization FromBinary(BinaryReader reader)
    {
        var toRet = new Localization();
        int count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            var locale = LocaleEntry.FromBinary(LocalizationTokens.TotalTokens, reader);
            toRet.locales.Add(locale.name, locale);
        }

        return toRet;
    }

    /// <summary>
    /// Enumerates the names of the loaded locales.
    /// </summary>
    public IEnumerator<string> GetEnumerator()
    {
        return locales.Keys.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return locales.Keys.GetEnumerator();
    }
}
