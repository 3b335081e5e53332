/*
 * Holds per-run text formatting settings and the static tables that link culture names, OpenType
 * script tags and script codes. A TextFormat is a mutable set of font, size, style, decoration,
 * colour, spacing and script values. CopyTo clones every field into another instance, and
 * IsSameFormat reports whether two formats match on the fields it checks. The static constructor
 * fills a culture-name-to-Language dictionary and a tag-indexed ScriptCode array, then builds a
 * reverse ScriptCode-to-tag dictionary from that array. The language guarantees this runs before
 * any static member is used, so CultureToLanguage, TagToScriptCode, SelectScriptTag and
 * ScriptCodeToTag always see complete tables. SequenceRecord stores a start/end pair, and SubRule
 * exposes an array of such records.
 */
#nullable disable warnings

using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Globalization;
using System.Drawing;

namespace C1.Util
{
    public partial class FontSubSet
    {   
        /// <summary>
        /// Mutable format descriptor. Every property is a plain accessor over a private field, with
        /// these exceptions: GlyphAdvanceFactor clamps its input, and Underline, Strikethrough,
        /// FontBold and FontItalic each read and edit a single bit of the decoration or style
        /// flags. Nothing is locked, so a caller that changes properties while another thread reads
        /// them must synchronise itself.
        /// </summary>
        public class TextFormat
        {
            /// <summary>
            /// Leaves every field at its initializer or type default. The non-default starting
            /// values are a 12.0 font size, an advance factor of 1.0, opaque black text and a fully
            /// transparent white background.
            /// </summary>
            public TextFormat()
            {
            }

            /// <summary>
            /// Stored as a reference. IsSameFormat compares this field by reference identity, not
            /// by font equality, so two distinct Font objects describing the same face count as
            /// different.
            /// </summary>
            public Font Font { get { return m_font; } set { m_font = value; } }
            public string FontName { get { return m_fontName; } set { m_fontName = value; } }
            /// <summary>
            /// The array is stored as given and never cloned. CopyTo shares the same array, so
            /// editing its elements in place affects every format that holds it. IsSameFormat
            /// compares the reference, so two arrays with equal contents still count as different
            /// formats.
            /// </summary>
            public FontFeature[] FontFeatures { get { return m_featureList; } set { m_featureList = value; } }
            public Language Language { get { return m_language; } set { m_language = value; } }
            public ScriptTag Script { get { return m_scriptTag; } set { m_scriptTag = value; } }
            /// <summary>
            /// Setting this replaces all decoration bits at once. Underline and Strikethrough below
            /// edit single bits of the same field.
            /// </summary>
            public FontSubSet.TextDecorations TextDecorations { get { return m_decorations; } set { m_decorations = value; } }
            /// <summary>
            /// Sets or clears only the Underline bit and leaves Strikethrough and any other bits
            /// intact. For example, with Underline|Strikethrough set, assigning false leaves just
            /// Strikethrough. The getter is true whenever the bit is present, whatever else is set.
            /// </summary>
            public bool Underline { get { return (m_decorations & TextDecorations.Underline) != TextDecorations.None; } set { if (value) m_decorations |= TextDecorations.Underline; else m_decorations &= (~TextDecorations.Underline); } }
            /// <summary>
            /// Same single-bit pattern as Underline, applied to the Strikethrough bit.
            /// </summary>
            public bool Strikethrough { get { return (m_decorations & TextDecorations.Strikethrough) != TextDecorations.None; } set { if (value) m_decorations |= TextDecorations.Strikethrough; else m_decorations &= (~TextDecorations.Strikethrough); } }
            public float FontSize { get { return m_fontSize; } set { m_fontSize = value; } }
            /// <summary>
            /// This flag is copied by CopyTo and compared by IsSameFormat. Two formats with the
            /// same FontSize but different values here therefore count as different.
            /// </summary>
            public bool FontSizeInGraphicUnits { get { return m_fontSizeInGraphicUnits; } set { m_fontSizeInGraphicUnits = value; } }
            /// <summary>
            /// Setting FontStyle overwrites all style bits. FontBold and FontItalic below touch one
            /// bit each.
            /// </summary>
            public C1.Util.FontStyle FontStyle { get { return m_fontStyle; } set { m_fontStyle = value; } }
            /// <summary>
            /// Sets or clears only the Bold bit of the style flags. Setting FontBold = true on an
            /// Italic style gives Bold|Italic, and setting it false afterwards restores plain
            /// Italic.
            /// </summary>
            public bool FontBold { get { return (m_fontStyle & C1.Util.FontStyle.Bold) != C1.Util.FontStyle.None; } set { if (value) m_fontStyle |= C1.Util.FontStyle.Bold; else m_fontStyle &= (~C1.Util.FontStyle.Bold); } }
            /// <summary>
            /// Same single-bit pattern as FontBold, applied to the Italic bit.
            /// </summary>
            public bool FontItalic { get { return (m_fontStyle & C1.Util.FontStyle.Italic) != C1.Util.FontStyle.None; } set { if (value) m_fontStyle |= C1.Util.FontStyle.Italic; else m_fontStyle &= (~C1.Util.FontStyle.Italic); } }
            /// <summary>
            /// The setter clamps the value to a floor of 0.5 and has no upper bound. Assigning 0.2
            /// stores 0.5, assigning 0.5 stores 0.5, and assigning 1.3 stores 1.3 unchanged. This
            /// setter is the only clamped path; CopyTo writes the field directly, but any value it
            /// copies has already passed this clamp or is the 1.0 initializer.
            /// </summary>
            public float GlyphAdvanceFactor { get { return m_glyphAdvanceFactor; } set { m_glyphAdvanceFactor = Math.Max(value, 0.5f); } }
            public float TransverseOffset { get { return m_transverseOffset; } set { m_transverseOffset = value; } }
            /// <summary>
            /// Null means no line gap has been set. This is distinct from an explicit 0, and
            /// AreLineGapsEqual keeps the two apart.
            /// </summary>
            public float? LineGap { get { return m_lineGap; } set { m_lineGap = value; } }
            public System.Drawing.Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; } }
            public System.Drawing.Color BackColor { get { return m_backColor; } set { m_backColor = value; } }
            /// <summary>
            /// Arbitrary caller data. CopyTo copies the reference and IsSameFormat ignores it, so
            /// formats that differ only in Tag still report as the same.
            /// </summary>
            public object Tag { get { return m_tag; } set { m_tag = value; } }

            /// <summary>
            /// The default size is 12.0. Whether it is in points or graphic units depends on
            /// m_fontSizeInGraphicUnits, which starts false.
            /// </summary>
            float m_fontSize = 12.0f;
            float m_glyphAdvanceFactor = 1.0f;
            /// <summary>
            /// Alpha 255 with zero RGB, so default text is opaque black.
            /// </summary>
            Color m_foreColor = Color.FromArgb(255, 0, 0, 0);
            /// <summary>
            /// Alpha 0, so the default background is fully transparent; its white RGB has no
            /// visible effect while alpha stays 0.
            /// </summary>
            Color m_backColor = Color.FromArgb(0, 255, 255, 255);
            /// <summary>
            /// Null until assigned. The code here never loads or disposes it; the field only holds
            /// the reference it is given.
            /// </summary>
            Font m_font;
            string m_fontName;
            FontFeature[] m_featureList;
            /// <summary>
            /// Nullable so that "not set" differs from a gap of zero. See AreLineGapsEqual.
            /// </summary>
            float? m_lineGap;
            ScriptTag m_scriptTag;
            Language m_language;
            FontSubSet.TextDecorations m_decorations;
            C1.Util.FontStyle m_fontStyle;
            float m_transverseOffset;
            bool m_fontSizeInGraphicUnits;
            object m_tag;

            /// <summary>
            /// Overwrites every field of destination, including FontName and Tag, which
            /// IsSameFormat does not compare. It writes fields directly, bypassing the property
            /// setters. The copy is shallow: the Font, feature array and Tag object end up shared
            /// by both formats. A null destination throws NullReferenceException on the first
            /// assignment. Copying an instance onto itself leaves it unchanged.
            /// </summary>
            public void CopyTo(TextFormat destination)
            {
                destination.m_font = m_font;
                destination.m_fontName = m_fontName;
                destination.m_featureList = m_featureList;
                destination.m_lineGap = m_lineGap;
                destination.m_fontSize = m_fontSize;
                destination.m_glyphAdvanceFactor = m_glyphAdvanceFactor;
                destination.m_transverseOffset = m_transverseOffset;
                destination.m_foreColor = m_foreColor;
                destination.m_backColor = m_backColor;
                destination.m_scriptTag = m_scriptTag;
                destination.m_language = m_language;
                destination.m_decorations = m_decorations;
                destination.m_fontStyle = m_fontStyle;
                destination.m_fontSizeInGraphicUnits = m_fontSizeInGraphicUnits;
                destination.m_tag = m_tag;
            }

            /// <summary>
            /// Returns false at the first mismatch and true only when all checks pass. The font
            /// check compares this instance's font with the font argument, not with destination's
            /// font; all other fields are compared against destination. FontName and Tag are not
            /// compared. Floats use exact ==, so sizes 12.0 and 12.0001 differ, and a NaN size
            /// never matches, even against itself. A null destination throws once the font check
            /// passes.
            /// </summary>
            internal bool IsSameFormat(TextFormat destination, Font font)
            {
                // Reference identity only. Two separately created Font objects for the same face
                // fail this check.
                if (!ReferenceEquals(m_font, font))
                    return false;

                if (m_fontStyle != destination.m_fontStyle)
                    return false;

                // Exact float comparison with no tolerance. Sizes that differ only by rounding
                // still make the formats different.
                if (m_fontSize != destination.m_fontSize)
                    return false;

                if (m_foreColor != destination.m_foreColor)
                    return false;

                if (m_transverseOffset != destination.m_transverseOffset)
                    return false;

                if (m_backColor != destination.m_backColor)
                    return false;

                if (m_decorations != destination.m_decorations)
                    return false;

                if (m_language != destination.m_language)
                    return false;

                if (m_glyphAdvanceFactor != destination.m_glyphAdvanceFactor)
                    return false;

                // Array reference comparison, not element comparison. Two null feature lists
                // match, but two separate arrays with identical features do not.
                if (m_featureList != destination.m_featureList)
                    return false;

                // Delegates to the nullable-aware helper so that an unset gap and an explicit gap
                // are told apart.
                if (!AreLineGapsEqual(destination.m_lineGap))
                    return false;

                if (m_fontSizeInGraphicUnits != destination.m_fontSizeInGraphicUnits)
                    return false;

                // The script tag is compared last. Deva text tagged deva and Deva text tagged dev2
                // therefore count as different formats.
                if (m_scriptTag != destination.m_scriptTag)
                    return false;

                return true;
            }

            /// <summary>
            /// Compares this instance's line gap with rhs, treating null as its own value. Null and
            /// null give true; null and 0 give false; 2.0 and 2.0 give true; 2.0 and 2.5 give
            /// false. Two present values use exact float ==.
            /// </summary>
            internal bool AreLineGapsEqual(float? rhs)
            {
                bool hasValueLhs = m_lineGap.HasValue;
                bool hasValueRhs = rhs.HasValue;

                // Only when both sides have a value are the floats themselves compared.
                if (hasValueLhs && hasValueRhs)
                    return m_lineGap.Value == rhs.Value;

                // At least one side is null here. The result is true only when both are null, so
                // an unset gap never equals any explicit gap, including 0.
                return hasValueLhs == hasValueRhs;
            }

            /// <summary>
            /// Maps a culture to a Language in two steps. A specific culture is first replaced by
            /// its parent, then the resulting name is looked up in the static dictionary. For
            /// example, "de-DE" becomes "de", which maps to German. A neutral "fr" is used as is
            /// and maps to French. A null culture, or a name missing from the table, yields
            /// Language.Default.
            /// </summary>
            static public Language CultureToLanguage(CultureInfo culture)
            {
                Language language = Language.Default;

                if (culture != null)
                {
                    // Only one parent step is taken, so a three-part name loses just its last
                    // part. For example, "uz-Latn-UZ" becomes "uz-Latn", which is then looked up
                    // as it stands. The invariant culture is not neutral and is its own parent, so
                    // it reaches the empty-name branch below.
                    if (!culture.IsNeutralCulture)
                        culture = culture.Parent;

                    Language val;
                    string cultureName = culture.Name;
                    // An empty name means the invariant culture. It is mapped to English rather
                    // than looked up, since the table has no entry for an empty key.
                    if (cultureName.Length == 0)
                    {
                        language = Language.English;
                    }
                    else if (s_cultureToLanguageTable.TryGetValue(cultureName, out val))
                        language = val;
                }
                // Still Language.Default if the culture was null or its name, after the parent
                // step, is not a key in the table.
                return language;
            }

            /// <summary>
            /// Runs once, before any static member is used. It fills three tables in a required
            /// order: the culture table, then the tag-to-code array, then the reverse dictionary,
            /// which is derived from the array and must come after it. Dictionary.Add throws on a
            /// duplicate key. Any exception here surfaces as a TypeInitializationException on every
            /// later use of TextFormat, so a repeated key in either dictionary breaks the whole
            /// type.
            /// </summary>
            static TextFormat()
            {
                // Keys must match CultureInfo.Name exactly, because the dictionary uses the
                // default case-sensitive ordinal comparer. Some keys carry a script or region
                // suffix; these are reached only when the parent step in CultureToLanguage yields
                // that exact name.
                s_cultureToLanguageTable.Add("aa", Language.Afar);
                s_cultureToLanguageTable.Add("af", Language.Afrikaans);
                s_cultureToLanguageTable.Add("ak", Language.Akan);
                s_cultureToLanguageTable.Add("am", Language.Amharic);
                s_cultureToLanguageTable.Add("ar", Language.Arabic);
                s_cultureToLanguageTable.Add("arn", Language.Mapudungun);
                s_cultureToLanguageTable.Add("as", Language.Assamese);
                s_cultureToLanguageTable.Add("ast", Language.Asturian);
                s_cultureToLanguageTable.Add("az", Language.AzerbaijaniLatin);
                s_cultureToLanguageTable.Add("az-Cyrl", Language.AzerbaijaniLatin);
                s_cultureToLanguageTable.Add("az-Latn", Language.AzerbaijaniLatin);
                s_cultureToLanguageTable.Add("ba", Language.Bashkir);
                s_cultureToLanguageTable.Add("be", Language.Belarusian);
                s_cultureToLanguageTable.Add("bem", Language.Bemba);
                s_cultureToLanguageTable.Add("bg", Language.Bulgarian);
                s_cultureToLanguageTable.Add("bin", Language.Edo);
                s_cultureToLanguageTable.Add("bm", Language.BambaraLatin);
                s_cultureToLanguageTable.Add("bm-Latn", Language.BambaraLatin);
                s_cultureToLanguageTable.Add("bn", Language.Bengali);
                s_cultureToLanguageTable.Add("bo", Language.TibetanTibetScript);
                s_cultureToLanguageTable.Add("br", Language.Breton);
                s_cultureToLanguageTable.Add("brx", Language.Bodo);
                s_cultureToLanguageTable.Add("bs", Language.BosnianLatin);
                s_cultureToLanguageTable.Add("bs-Cyrl", Language.BosnianLatin);
                s_cultureToLanguageTable.Add("bs-Latn", Language.BosnianLatin);
                s_cultureToLanguageTable.Add("ca", Language.Catalan);
                s_cultureToLanguageTable.Add("ca-ES", Language.Catalan);
                s_cultureToLanguageTable.Add("ce", Language.Chechen);
                s_cultureToLanguageTable.Add("cgg", Language.Chiga);
                s_cultureToLanguageTable.Add("chr", Language.Cherokee);
                s_cultureToLanguageTable.Add("chr-Cher", Language.Cherokee);
                s_cultureToLanguageTable.Add("co", Language.Corsican);
                s_cultureToLanguageTable.Add("cs", Language.Czech);
                s_cultureToLanguageTable.Add("cu", Language.Chuvash);
                s_cultureToLanguageTable.Add("cy", Language.Welsh);
                s_cultureToLanguageTable.Add("da", Language.Danish);
                s_cultureToLanguageTable.Add("de", Language.German);
                s_cultureToLanguageTable.Add("dje", Language.Zarma);
                s_cultureToLanguageTable.Add("dsb", Language.LowerSorbian);
                s_cultureToLanguageTable.Add("dv", Language.Divehi);
                s_cultureToLanguageTable.Add("dz", Language.Dzongkha);
                s_cultureToLanguageTable.Add("ee", Language.Ewe);
                s_cultureToLanguageTable.Add("el", Language.Greek);
                s_cultureToLanguageTable.Add("en", Language.English);
                s_cultureToLanguageTable.Add("eo", Language.Esperanto);
                s_cultureToLanguageTable.Add("es", Language.Spanish);
                s_cultureToLanguageTable.Add("et", Language.Estonian);
                s_cultureToLanguageTable.Add("eu", Language.Basque);
                s_cultureToLanguageTable.Add("fa", Language.Farsi);
                s_cultureToLanguageTable.Add("fr", Language.French);
                s_cultureToLanguageTable.Add("ff", Language.FulahLatin);
                s_cultureToLanguageTable.Add("ff-Latn", Language.FulahLatin);
                s_cultureToLanguageTable.Add("fi", Language.Finnish);
                s_cultureToLanguageTable.Add("fil", Language.Filipino);
                s_cultureToLanguageTable.Add("fo", Language.Faroese);
                s_cultureToLanguageTable.Add("fur", Language.Friulian);
                s_cultureToLanguageTable.Add("fy", Language.WesternFrisian);
                s_cultureToLanguageTable.Add("ga", Language.Irish);
                s_cultureToLanguageTable.Add("gd", Language.ScottishGaelic);
                s_cultureToLanguageTable.Add("gl", Language.Galician);
                s_cultureToLanguageTable.Add("gn", Language.Guarani);
                s_cultureToLanguageTable.Add("gsw", Language.Alsatian);
                s_cultureToLanguageTable.Add("gu", Language.Gujarati);
                s_cultureToLanguageTable.Add("guz", Language.Gusii);
                s_cultureToLanguageTable.Add("gv", Language.Manx);
                s_cultureToLanguageTable.Add("ha", Language.HausaLatin);
                s_cultureToLanguageTable.Add("ha-Latn", Language.HausaLatin);
                s_cultureToLanguageTable.Add("haw", Language.Hawaiian);
                s_cultureToLanguageTable.Add("he", Language.Hebrew);
                s_cultureToLanguageTable.Add("hi", Language.Hindi);
                s_cultureToLanguageTable.Add("hr", Language.Croatian);
                s_cultureToLanguageTable.Add("hsb", Language.UpperSorbian);
                s_cultureToLanguageTable.Add("hu", Language.Hungarian);
                s_cultureToLanguageTable.Add("hy", Language.Armenian);
                s_cultureToLanguageTable.Add("ia", Language.InterlingueLatin);
                s_cultureToLanguageTable.Add("ibb", Language.Ibibio);
                s_cultureToLanguageTable.Add("id", Language.Indonesian);
                s_cultureToLanguageTable.Add("ig", Language.Igbo);
                s_cultureToLanguageTable.Add("ii", Language.Yi);
                s_cultureToLanguageTable.Add("is", Language.Icelandic);
                s_cultureToLanguageTable.Add("it", Language.Italian);
                s_cultureToLanguageTable.Add("iu", Language.InuktitutLatin);
                s_cultureToLanguageTable.Add("iu-Cans", Language.InuktitutLatin);
                s_cultureToLanguageTable.Add("iu-Latn", Language.InuktitutLatin);
                s_cultureToLanguageTable.Add("ja", Language.Japanese);
                s_cultureToLanguageTable.Add("jv", Language.JavaneseLatin);
                s_cultureToLanguageTable.Add("jv-Java", Language.JavaneseLatin);
                s_cultureToLanguageTable.Add("jv-Latn", Language.JavaneseLatin);
                s_cultureToLanguageTable.Add("ka", Language.Georgian);
                s_cultureToLanguageTable.Add("kab", Language.Kabyle);
                s_cultureToLanguageTable.Add("kam", Language.Kamba);
                s_cultureToLanguageTable.Add("kde", Language.Makonde);
                s_cultureToLanguageTable.Add("kea", Language.CapeVerdeanCreoleLatin);
                s_cultureToLanguageTable.Add("ki", Language.Kikuyu);
                s_cultureToLanguageTable.Add("kk", Language.Kazakh);
                s_cultureToLanguageTable.Add("kl", Language.Greenlandic);
                s_cultureToLanguageTable.Add("kln", Language.Kalenjin);
                s_cultureToLanguageTable.Add("km", Language.Khmer);
                s_cultureToLanguageTable.Add("kn", Language.Kannada);
                s_cultureToLanguageTable.Add("ko", Language.Korean);
                s_cultureToLanguageTable.Add("kok", Language.Konkani);
                s_cultureToLanguageTable.Add("kr", Language.Kanuri);
                s_cultureToLanguageTable.Add("ks", Language.KashmiriPerso_arabic);
                s_cultureToLanguageTable.Add("ks-Arab", Language.KashmiriPerso_arabic);
                s_cultureToLanguageTable.Add("ks-Deva", Language.KashmiriPerso_arabic);
                s_cultureToLanguageTable.Add("ksh", Language.Colognian);
                s_cultureToLanguageTable.Add("ku", Language.Kurdish);
                s_cultureToLanguageTable.Add("ku-Arab", Language.Kurdish);
                s_cultureToLanguageTable.Add("kw", Language.Cornish);
                s_cultureToLanguageTable.Add("ky", Language.Kyrgyz);
                s_cultureToLanguageTable.Add("la", Language.LatinScript);
                s_cultureToLanguageTable.Add("lb", Language.Luxembourgish);
                s_cultureToLanguageTable.Add("lg", Language.Luganda);
                s_cultureToLanguageTable.Add("ln", Language.Lingala);
                s_cultureToLanguageTable.Add("lo", Language.Lao);
                s_cultureToLanguageTable.Add("lrc", Language.NorthernLuri);
                s_cultureToLanguageTable.Add("lt", Language.Lithuanian);
                s_cultureToLanguageTable.Add("lu", Language.LubaKatanga);
                s_cultureToLanguageTable.Add("luo", Language.Luo);
                s_cultureToLanguageTable.Add("luy", Language.Luyia);
                s_cultureToLanguageTable.Add("lv", Language.Latvian);
                s_cultureToLanguageTable.Add("mer", Language.Meru);
                s_cultureToLanguageTable.Add("mfe", Language.Morisyen);
                s_cultureToLanguageTable.Add("mg", Language.Malagasy);
                s_cultureToLanguageTable.Add("mgh", Language.MakhuwaMeetto);
                s_cultureToLanguageTable.Add("mi", Language.Maori);
                s_cultureToLanguageTable.Add("mk", Language.Macedonian);
                s_cultureToLanguageTable.Add("ml", Language.Malayalam);
                s_cultureToLanguageTable.Add("mn", Language.MongolianCyrillic);
                s_cultureToLanguageTable.Add("mn-Cyrl", Language.MongolianCyrillic);
                s_cultureToLanguageTable.Add("mni", Language.Manipuri);
                s_cultureToLanguageTable.Add("mn-Mong", Language.MongolianCyrillic);
                s_cultureToLanguageTable.Add("moh", Language.Mohawk);
                s_cultureToLanguageTable.Add("mr", Language.Marathi);
                s_cultureToLanguageTable.Add("ms", Language.MalayLatin);
                s_cultureToLanguageTable.Add("mt", Language.Maltese);
                s_cultureToLanguageTable.Add("my", Language.Burmese);
                s_cultureToLanguageTable.Add("mzn", Language.Mazanderani);
                s_cultureToLanguageTable.Add("nb", Language.NorwegianBokmal);
                s_cultureToLanguageTable.Add("nd", Language.NorthNdebele);
                s_cultureToLanguageTable.Add("nds", Language.PlattdeutschNiederdeutsch);
                s_cultureToLanguageTable.Add("ne", Language.Nepali);
                s_cultureToLanguageTable.Add("nl", Language.Dutch);
                s_cultureToLanguageTable.Add("nn", Language.NorwegianNynorsk);
                s_cultureToLanguageTable.Add("no", Language.NorwegianBokmal);
                s_cultureToLanguageTable.Add("nqo", Language.NKo);
                s_cultureToLanguageTable.Add("nr", Language.NorthNdebele);
                s_cultureToLanguageTable.Add("nyn", Language.Nyankole);
                s_cultureToLanguageTable.Add("oc", Language.Occitan_post1500);
                s_cultureToLanguageTable.Add("om", Language.OromoWest);
                s_cultureToLanguageTable.Add("or", Language.Odia);
                s_cultureToLanguageTable.Add("os", Language.Ossetian);
                s_cultureToLanguageTable.Add("pa", Language.Punjabi_Gurmukhi);
                s_cultureToLanguageTable.Add("pa-Arab", Language.Punjabi_Gurmukhi);
                s_cultureToLanguageTable.Add("pap", Language.Papiamento);
                s_cultureToLanguageTable.Add("pl", Language.Polish);
                s_cultureToLanguageTable.Add("prs", Language.Dari);
                s_cultureToLanguageTable.Add("ps", Language.Pashto);
                s_cultureToLanguageTable.Add("pt", Language.Portuguese);
                s_cultureToLanguageTable.Add("quc", Language.KʼicheLatin);
                s_cultureToLanguageTable.Add("quc-Latn", Language.KʼicheLatin);
                s_cultureToLanguageTable.Add("quz", Language.Quechua);
                s_cultureToLanguageTable.Add("rm", Language.Romansh);
                s_cultureToLanguageTable.Add("rn", Language.Rundi);
                s_cultureToLanguageTable.Add("ro", Language.Romanian);
                s_cultureToLanguageTable.Add("ru", Language.Russian);
                s_cultureToLanguageTable.Add("rw", Language.Kinyarwanda);
                s_cultureToLanguageTable.Add("sa", Language.Sanskrit);
                s_cultureToLanguageTable.Add("sah", Language.Yakut);
                s_cultureToLanguageTable.Add("sd", Language.SindhiPerso_arabic);
                s_cultureToLanguageTable.Add("sd-Arab", Language.SindhiPerso_arabic);
                s_cultureToLanguageTable.Add("sd-Deva", Language.SindhiPerso_arabic);
                s_cultureToLanguageTable.Add("se", Language.NorthernSami);
                s_cultureToLanguageTable.Add("seh", Language.Sena);
                s_cultureToLanguageTable.Add("sg", Language.Sango);
                s_cultureToLanguageTable.Add("shi", Language.TachelhitLatin);
                s_cultureToLanguageTable.Add("shi-Latn", Language.TachelhitLatin);
                s_cultureToLanguageTable.Add("shi-Tfng", Language.TachelhitLatin);
                s_cultureToLanguageTable.Add("si", Language.Sinhala);
                s_cultureToLanguageTable.Add("sk", Language.Slovak);
                s_cultureToLanguageTable.Add("sl", Language.Slovenian);
                s_cultureToLanguageTable.Add("sma", Language.SouthernSami);
                s_cultureToLanguageTable.Add("smj", Language.LuleSami);
                s_cultureToLanguageTable.Add("smn", Language.InariSami);
                s_cultureToLanguageTable.Add("sms", Language.SkoltSami);
                s_cultureToLanguageTable.Add("sn", Language.ShonaLatin);
                s_cultureToLanguageTable.Add("sn-Latn", Language.ShonaLatin);
                s_cultureToLanguageTable.Add("so", Language.Somali);
                s_cultureToLanguageTable.Add("sq", Language.Albanian);
                s_cultureToLanguageTable.Add("sr", Language.SerbianCyrillic);
                s_cultureToLanguageTable.Add("sr-Cyrl", Language.SerbianCyrillic);
                s_cultureToLanguageTable.Add("sr-Latn", Language.SerbianCyrillic);
                s_cultureToLanguageTable.Add("ss", Language.Swati);
                s_cultureToLanguageTable.Add("st", Language.SesothoVerbatim);
                s_cultureToLanguageTable.Add("sv", Language.Swedish);
                s_cultureToLanguageTable.Add("syr", Language.Syriac);
                s_cultureToLanguageTable.Add("ta", Language.Tamil);
                s_cultureToLanguageTable.Add("te", Language.Telugu);
                s_cultureToLanguageTable.Add("tg", Language.TajikCyrillic);
                s_cultureToLanguageTable.Add("tg-Cyrl", Language.TajikCyrillic);
                s_cultureToLanguageTable.Add("th", Language.Thai);
                s_cultureToLanguageTable.Add("ti", Language.Tigrinya);
                s_cultureToLanguageTable.Add("tig", Language.Tigre);
                s_cultureToLanguageTable.Add("tk", Language.Turkmen);
                s_cultureToLanguageTable.Add("to", Language.Tonga);
                s_cultureToLanguageTable.Add("tr", Language.Turkish);
                s_cultureToLanguageTable.Add("ts", Language.Tsonga);
                s_cultureToLanguageTable.Add("tt", Language.TatarCyrillic);
                s_cultureToLanguageTable.Add("tzm", Language.CentralAtlasTamazight);
                s_cultureToLanguageTable.Add("tzm-Arab", Language.CentralAtlasTamazight);
                s_cultureToLanguageTable.Add("tzm-Latn", Language.CentralAtlasTamazight);
                s_cultureToLanguageTable.Add("tzm-Tfng", Language.CentralAtlasTamazight);
                s_cultureToLanguageTable.Add("ug", Language.UyghurCyrillic);
                s_cultureToLanguageTable.Add("uk", Language.Ukrainian);
                s_cultureToLanguageTable.Add("ur", Language.Urdu);
                s_cultureToLanguageTable.Add("uz", Language.UzbekLatin);
                s_cultureToLanguageTable.Add("uz-Arab", Language.UzbekLatin);
                s_cultureToLanguageTable.Add("uz-Cyrl", Language.UzbekLatin);
                s_cultureToLanguageTable.Add("uz-Latn", Language.UzbekLatin);
                s_cultureToLanguageTable.Add("ve", Language.Venda);
                s_cultureToLanguageTable.Add("vi", Language.Vietnamese);
                s_cultureToLanguageTable.Add("vo", Language.Volapük);
                s_cultureToLanguageTable.Add("wo", Language.Wolof);
                s_cultureToLanguageTable.Add("xh", Language.Xhosa);
                s_cultureToLanguageTable.Add("xog", Language.Soga);
                s_cultureToLanguageTable.Add("yi", Language.Yiddish);
                s_cultureToLanguageTable.Add("yo", Language.Yoruba);
                s_cultureToLanguageTable.Add("zgh", Language.MoroccoTamazight);
                s_cultureToLanguageTable.Add("zgh-Tfng", Language.MoroccoTamazight);
                s_cultureToLanguageTable.Add("zh", Language.ChineseSimplified);
                s_cultureToLanguageTable.Add("zh-CHS", Language.ChineseSimplified);
                s_cultureToLanguageTable.Add("zh-CHT", Language.ChineseTraditional);
                s_cultureToLanguageTable.Add("zh-Hans", Language.ChineseSimplified);
                s_cultureToLanguageTable.Add("zh-Hant", Language.ChineseTraditional);
                s_cultureToLanguageTable.Add("zu", Language.Zulu);

                // The array length is the number of enum names, and each slot is indexed by the
                // tag's integer value. Every ScriptTag used below must therefore have a value from
                // 0 to count-1; otherwise the assignment throws inside the static constructor.
                // Slots that are never assigned keep default(ScriptCode).
                int tableSize = Enum.GetNames(typeof(ScriptTag)).Length;
                ScriptCode[] ScriptTagToScriptCodeTable = new ScriptCode[tableSize];
                // The static field points at the array before it is filled. All writes go through
                // the local, and both refer to the same array.
                s_scriptTagToScriptCode = ScriptTagToScriptCodeTable;
                // Unknown, DFLT, byzm and musc all map to Zxxx. The reverse loop skips Zxxx, so
                // none of these four tags can be returned from the dictionary lookup.
                ScriptTagToScriptCodeTable[(int)ScriptTag.Unknown] = ScriptCode.Zxxx;
                ScriptTagToScriptCodeTable[(int)ScriptTag.DFLT] = ScriptCode.Zxxx;
                ScriptTagToScriptCodeTable[(int)ScriptTag.adlm] = ScriptCode.Adlm;
                ScriptTagToScriptCodeTable[(int)ScriptTag.aghb] = ScriptCode.Aghb;
                ScriptTagToScriptCodeTable[(int)ScriptTag.ahom] = ScriptCode.Ahom;
                ScriptTagToScriptCodeTable[(int)ScriptTag.arab] = ScriptCode.Arab;
                ScriptTagToScriptCodeTable[(int)ScriptTag.armi] = ScriptCode.Armi;
                ScriptTagToScriptCodeTable[(int)ScriptTag.armn] = ScriptCode.Armn;
                ScriptTagToScriptCodeTable[(int)ScriptTag.avst] = ScriptCode.Avst;
                ScriptTagToScriptCodeTable[(int)ScriptTag.bali] = ScriptCode.Bali;
                ScriptTagToScriptCodeTable[(int)ScriptTag.bamu] = ScriptCode.Bamu;
                ScriptTagToScriptCodeTable[(int)ScriptTag.bass] = ScriptCode.Bass;
                ScriptTagToScriptCodeTable[(int)ScriptTag.batk] = ScriptCode.Batk;
                ScriptTagToScriptCodeTable[(int)ScriptTag.beng] = ScriptCode.Beng;
                // Paired tags such as beng/bng2 both map to the same script code. TagToScriptCode
                // gives Beng for either tag, but the reverse dictionary cannot hold both, which is
                // why the loop skips these codes.
                ScriptTagToScriptCodeTable[(int)ScriptTag.bng2] = ScriptCode.Beng;
                ScriptTagToScriptCodeTable[(int)ScriptTag.bhks] = ScriptCode.Bhks;
                ScriptTagToScriptCodeTable[(int)ScriptTag.bopo] = ScriptCode.Bopo;
                ScriptTagToScriptCodeTable[(int)ScriptTag.brah] = ScriptCode.Brah;
                ScriptTagToScriptCodeTable[(int)ScriptTag.brai] = ScriptCode.Brai;
                ScriptTagToScriptCodeTable[(int)ScriptTag.bugi] = ScriptCode.Bugi;
                ScriptTagToScriptCodeTable[(int)ScriptTag.buhd] = ScriptCode.Buhd;
                ScriptTagToScriptCodeTable[(int)ScriptTag.byzm] = ScriptCode.Zxxx;
                ScriptTagToScriptCodeTable[(int)ScriptTag.cakm] = ScriptCode.Cakm;
                ScriptTagToScriptCodeTable[(int)ScriptTag.cans] = ScriptCode.Cans;
                ScriptTagToScriptCodeTable[(int)ScriptTag.cari] = ScriptCode.Cari;
                ScriptTagToScriptCodeTable[(int)ScriptTag.cham] = ScriptCode.Cham;
                ScriptTagToScriptCodeTable[(int)ScriptTag.cher] = ScriptCode.Cher;
                ScriptTagToScriptCodeTable[(int)ScriptTag.copt] = ScriptCode.Copt;
                ScriptTagToScriptCodeTable[(int)ScriptTag.cprt] = ScriptCode.Cprt;
                ScriptTagToScriptCodeTable[(int)ScriptTag.cyrl] = ScriptCode.Cyrl;
                ScriptTagToScriptCodeTable[(int)ScriptTag.deva] = ScriptCode.Deva;
                ScriptTagToScriptCodeTable[(int)ScriptTag.dev2] = ScriptCode.Deva;
                ScriptTagToScriptCodeTable[(int)ScriptTag.dsrt] = ScriptCode.Dsrt;
                ScriptTagToScriptCodeTable[(int)ScriptTag.dupl] = ScriptCode.Dupl;
                ScriptTagToScriptCodeTable[(int)ScriptTag.egyp] = ScriptCode.Egyp;
                ScriptTagToScriptCodeTable[(int)ScriptTag.elba] = ScriptCode.Elba;
                ScriptTagToScriptCodeTable[(int)ScriptTag.ethi] = ScriptCode.Ethi;
                ScriptTagToScriptCodeTable[(int)ScriptTag.geor] = ScriptCode.Geor;
                ScriptTagToScriptCodeTable[(int)ScriptTag.gujr] = ScriptCode.Gujr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.gjr2] = ScriptCode.Gujr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.glag] = ScriptCode.Glag;
                ScriptTagToScriptCodeTable[(int)ScriptTag.goth] = ScriptCode.Goth;
                ScriptTagToScriptCodeTable[(int)ScriptTag.gran] = ScriptCode.Gran;
                ScriptTagToScriptCodeTable[(int)ScriptTag.grek] = ScriptCode.Grek;
                ScriptTagToScriptCodeTable[(int)ScriptTag.guru] = ScriptCode.Guru;
                ScriptTagToScriptCodeTable[(int)ScriptTag.gur2] = ScriptCode.Guru;
                ScriptTagToScriptCodeTable[(int)ScriptTag.hang] = ScriptCode.Hang;
                ScriptTagToScriptCodeTable[(int)ScriptTag.hani] = ScriptCode.Hani;
                ScriptTagToScriptCodeTable[(int)ScriptTag.hano] = ScriptCode.Hano;
                ScriptTagToScriptCodeTable[(int)ScriptTag.hatr] = ScriptCode.Hatr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.hebr] = ScriptCode.Hebr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.hluw] = ScriptCode.Hluw;
                ScriptTagToScriptCodeTable[(int)ScriptTag.hmng] = ScriptCode.Hmng;
                ScriptTagToScriptCodeTable[(int)ScriptTag.hung] = ScriptCode.Hung;
                ScriptTagToScriptCodeTable[(int)ScriptTag.ital] = ScriptCode.Ital;
                ScriptTagToScriptCodeTable[(int)ScriptTag.jamo] = ScriptCode.Jamo;
                ScriptTagToScriptCodeTable[(int)ScriptTag.java] = ScriptCode.Java;
                ScriptTagToScriptCodeTable[(int)ScriptTag.kali] = ScriptCode.Kali;
                // kana maps to Hrkt. The reverse loop adds Hrkt→kana, and the extra entries below
                // also route Hira and Kana to kana.
                ScriptTagToScriptCodeTable[(int)ScriptTag.kana] = ScriptCode.Hrkt;
                ScriptTagToScriptCodeTable[(int)ScriptTag.khar] = ScriptCode.Khar;
                ScriptTagToScriptCodeTable[(int)ScriptTag.khmr] = ScriptCode.Khmr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.khoj] = ScriptCode.Khoj;
                ScriptTagToScriptCodeTable[(int)ScriptTag.knda] = ScriptCode.Knda;
                ScriptTagToScriptCodeTable[(int)ScriptTag.knd2] = ScriptCode.Knda;
                ScriptTagToScriptCodeTable[(int)ScriptTag.kthi] = ScriptCode.Kthi;
                ScriptTagToScriptCodeTable[(int)ScriptTag.lana] = ScriptCode.Lana;
                ScriptTagToScriptCodeTable[(int)ScriptTag.laoo] = ScriptCode.Laoo;
                ScriptTagToScriptCodeTable[(int)ScriptTag.latn] = ScriptCode.Latn;
                ScriptTagToScriptCodeTable[(int)ScriptTag.lepc] = ScriptCode.Lepc;
                ScriptTagToScriptCodeTable[(int)ScriptTag.limb] = ScriptCode.Limb;
                ScriptTagToScriptCodeTable[(int)ScriptTag.lina] = ScriptCode.Lina;
                ScriptTagToScriptCodeTable[(int)ScriptTag.linb] = ScriptCode.Linb;
                ScriptTagToScriptCodeTable[(int)ScriptTag.lisu] = ScriptCode.Lisu;
                ScriptTagToScriptCodeTable[(int)ScriptTag.lyci] = ScriptCode.Lyci;
                ScriptTagToScriptCodeTable[(int)ScriptTag.lydi] = ScriptCode.Lydi;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mahj] = ScriptCode.Mahj;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mand] = ScriptCode.Mand;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mani] = ScriptCode.Mani;
                ScriptTagToScriptCodeTable[(int)ScriptTag.marc] = ScriptCode.Marc;
                // The math tag maps to Zmth rather than to a writing-system code. It still enters
                // the reverse dictionary as Zmth→math.
                ScriptTagToScriptCodeTable[(int)ScriptTag.math] = ScriptCode.Zmth;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mend] = ScriptCode.Mend;
                ScriptTagToScriptCodeTable[(int)ScriptTag.merc] = ScriptCode.Merc;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mero] = ScriptCode.Mero;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mlym] = ScriptCode.Mlym;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mlm2] = ScriptCode.Mlym;
                ScriptTagToScriptCodeTable[(int)ScriptTag.modi] = ScriptCode.Modi;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mong] = ScriptCode.Mong;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mroo] = ScriptCode.Mroo;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mtei] = ScriptCode.Mtei;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mult] = ScriptCode.Mult;
                ScriptTagToScriptCodeTable[(int)ScriptTag.musc] = ScriptCode.Zxxx;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mymr] = ScriptCode.Mymr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.mym2] = ScriptCode.Mymr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.narb] = ScriptCode.Narb;
                ScriptTagToScriptCodeTable[(int)ScriptTag.nbat] = ScriptCode.Nbat;
                ScriptTagToScriptCodeTable[(int)ScriptTag.newa] = ScriptCode.Newa;
                ScriptTagToScriptCodeTable[(int)ScriptTag.nko] = ScriptCode.Nkoo;
                ScriptTagToScriptCodeTable[(int)ScriptTag.ogam] = ScriptCode.Ogam;
                ScriptTagToScriptCodeTable[(int)ScriptTag.olck] = ScriptCode.Olck;
                ScriptTagToScriptCodeTable[(int)ScriptTag.orkh] = ScriptCode.Orkh;
                ScriptTagToScriptCodeTable[(int)ScriptTag.orya] = ScriptCode.Orya;
                ScriptTagToScriptCodeTable[(int)ScriptTag.ory2] = ScriptCode.Orya;
                ScriptTagToScriptCodeTable[(int)ScriptTag.osge] = ScriptCode.Osge;
                ScriptTagToScriptCodeTable[(int)ScriptTag.osma] = ScriptCode.Osma;
                ScriptTagToScriptCodeTable[(int)ScriptTag.palm] = ScriptCode.Palm;
                ScriptTagToScriptCodeTable[(int)ScriptTag.pauc] = ScriptCode.Pauc;
                ScriptTagToScriptCodeTable[(int)ScriptTag.perm] = ScriptCode.Perm;
                ScriptTagToScriptCodeTable[(int)ScriptTag.phag] = ScriptCode.Phag;
                ScriptTagToScriptCodeTable[(int)ScriptTag.phli] = ScriptCode.Phli;
                ScriptTagToScriptCodeTable[(int)ScriptTag.phlp] = ScriptCode.Phlp;
                ScriptTagToScriptCodeTable[(int)ScriptTag.phnx] = ScriptCode.Phnx;
                ScriptTagToScriptCodeTable[(int)ScriptTag.plrd] = ScriptCode.Plrd;
                ScriptTagToScriptCodeTable[(int)ScriptTag.prti] = ScriptCode.Prti;
                ScriptTagToScriptCodeTable[(int)ScriptTag.rjng] = ScriptCode.Rjng;
                ScriptTagToScriptCodeTable[(int)ScriptTag.runr] = ScriptCode.Runr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.samr] = ScriptCode.Samr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.sarb] = ScriptCode.Sarb;
                ScriptTagToScriptCodeTable[(int)ScriptTag.saur] = ScriptCode.Saur;
                ScriptTagToScriptCodeTable[(int)ScriptTag.sgnw] = ScriptCode.Sgnw;
                ScriptTagToScriptCodeTable[(int)ScriptTag.shaw] = ScriptCode.Shaw;
                ScriptTagToScriptCodeTable[(int)ScriptTag.shrd] = ScriptCode.Shrd;
                ScriptTagToScriptCodeTable[(int)ScriptTag.sidd] = ScriptCode.Sidd;
                ScriptTagToScriptCodeTable[(int)ScriptTag.sind] = ScriptCode.Sind;
                ScriptTagToScriptCodeTable[(int)ScriptTag.sinh] = ScriptCode.Sinh;
                ScriptTagToScriptCodeTable[(int)ScriptTag.sora] = ScriptCode.Sora;
                ScriptTagToScriptCodeTable[(int)ScriptTag.sund] = ScriptCode.Sund;
                ScriptTagToScriptCodeTable[(int)ScriptTag.sylo] = ScriptCode.Sylo;
                ScriptTagToScriptCodeTable[(int)ScriptTag.syrc] = ScriptCode.Syrc;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tagb] = ScriptCode.Tagb;
                ScriptTagToScriptCodeTable[(int)ScriptTag.takr] = ScriptCode.Takr;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tale] = ScriptCode.Tale;
                ScriptTagToScriptCodeTable[(int)ScriptTag.talu] = ScriptCode.Talu;
                ScriptTagToScriptCodeTable[(int)ScriptTag.taml] = ScriptCode.Taml;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tang] = ScriptCode.Tang;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tavt] = ScriptCode.Tavt;
                ScriptTagToScriptCodeTable[(int)ScriptTag.telu] = ScriptCode.Telu;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tel2] = ScriptCode.Telu;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tfng] = ScriptCode.Tfng;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tglg] = ScriptCode.Tglg;
                ScriptTagToScriptCodeTable[(int)ScriptTag.thaa] = ScriptCode.Thaa;
                ScriptTagToScriptCodeTable[(int)ScriptTag.thai] = ScriptCode.Thai;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tibt] = ScriptCode.Tibt;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tirh] = ScriptCode.Tirh;
                ScriptTagToScriptCodeTable[(int)ScriptTag.tml2] = ScriptCode.Taml;
                ScriptTagToScriptCodeTable[(int)ScriptTag.ugar] = ScriptCode.Ugar;
                ScriptTagToScriptCodeTable[(int)ScriptTag.vaii] = ScriptCode.Vaii;
                ScriptTagToScriptCodeTable[(int)ScriptTag.wara] = ScriptCode.Wara;
                ScriptTagToScriptCodeTable[(int)ScriptTag.xpeo] = ScriptCode.Xpeo;
                ScriptTagToScriptCodeTable[(int)ScriptTag.xsux] = ScriptCode.Xsux;
                ScriptTagToScriptCodeTable[(int)ScriptTag.yiii] = ScriptCode.Yiii;

                // The number passed is only an initial capacity. The dictionary grows as needed,
                // so a wrong estimate changes only allocation, not results.
                Dictionary<ScriptCode, ScriptTag> dict = new Dictionary<ScriptCode, ScriptTag>(tableSize - 16);
                s_scriptCodeToScriptTag = dict;
                // Starts at index 2, so slots 0 and 1 are never added.
                for (int i = 2; i < tableSize; ++i)
                {
                    // The code read from the forward table decides whether this tag index enters
                    // the reverse map.
                    ScriptCode sc = ScriptTagToScriptCodeTable[i];
                    // this set of scripts uses others tags
                    if (sc == ScriptCode.Beng || sc == ScriptCode.Deva || sc == ScriptCode.Gujr ||
                        sc == ScriptCode.Guru || sc == ScriptCode.Knda || sc == ScriptCode.Mlym ||
                        sc == ScriptCode.Mymr || sc == ScriptCode.Orya || sc == ScriptCode.Taml || sc == ScriptCode.Telu ||
                        // pseudo scripts
                        sc == ScriptCode.Zxxx)
                        continue;

                    // The cast assumes the array index equals the enum value, which holds because
                    // the forward table was filled by that same value. Without the skip above, Add
                    // would throw on the second tag of a pair; for example, dev2 arriving after
                    // deva would repeat the Deva key and fail the static constructor.
                    dict.Add(sc, (ScriptTag)i);
                }
                // script variants that share the tag of their main script
                dict.Add(ScriptCode.Hira, ScriptTag.kana);
                // Together with Hira above, both kana forms map to the kana tag. A round trip
                // loses the distinction: Hira gives kana here, and TagToScriptCode(kana) gives
                // Hrkt, not Hira.
                dict.Add(ScriptCode.Kana, ScriptTag.kana);
                // Script variants that share a tag also round-trip to their main code. For
                // example, Latf gives latn, and TagToScriptCode(latn) gives Latn.
                dict.Add(ScriptCode.Cyrs, ScriptTag.cyrl);
                dict.Add(ScriptCode.Latf, ScriptTag.latn);
                dict.Add(ScriptCode.Latg, ScriptTag.latn);
                dict.Add(ScriptCode.Syre, ScriptTag.syrc);
                dict.Add(ScriptCode.Syrj, ScriptTag.syrc);
                dict.Add(ScriptCode.Syrn, ScriptTag.syrc);
            }

            /// <summary>
            /// Indexed by (ushort)ScriptTag. It is written only by the static constructor and read
            /// by TagToScriptCode.
            /// </summary>
            static ScriptCode[] s_scriptTagToScriptCode; // ScriptTagToScriptCode table
            /// <summary>
            /// Holds one tag per script code, except the paired-tag scripts and Zxxx, which
            /// SelectScriptTag resolves through its switch.
            /// </summary>
            static Dictionary<ScriptCode, ScriptTag> s_scriptCodeToScriptTag; // ScriptCodeToScriptTag dictionary
            /// <summary>
            /// Created at field initialization and filled in the static constructor.
            /// CultureToLanguage only reads it after that.
            /// </summary>
            static Dictionary<string, Language> s_cultureToLanguageTable = new Dictionary<string, Language>();

            /// <summary>
            /// A direct array read. latn gives Latn, and both beng and bng2 give Beng. A value
            /// outside the array's range throws IndexOutOfRangeException.
            /// </summary>
            internal static ScriptCode TagToScriptCode(ScriptTag tag)
            {
                return s_scriptTagToScriptCode[(ushort)tag];
            }

            /// <summary>
            /// Resolves a tag in three tiers. First it tries the reverse dictionary, which covers
            /// single-tag scripts and the added variants. If that misses, the switch picks the old
            /// or new tag for the ten paired scripts. Anything else, including Zxxx, falls back to
            /// DFLT.
            /// </summary>
            internal static ScriptTag SelectScriptTag(ScriptCode scriptCode, bool useOldTags)
            {
                ScriptTag tag;
                // A hit returns at once, and useOldTags has no effect. Only the paired scripts,
                // which were kept out of the dictionary, reach the switch.
                if (!s_scriptCodeToScriptTag.TryGetValue(scriptCode, out tag))
                {
                    // Each case returns the old tag when useOldTags is true and the
                    // second-generation tag otherwise.
                    switch (scriptCode)
                    {
                        case ScriptCode.Beng:
                            // For example, Beng with useOldTags false gives bng2, and with true
                            // gives beng. Both tags map back to Beng in TagToScriptCode.
                            tag = useOldTags ? ScriptTag.beng : ScriptTag.bng2;
                            break;
                        case ScriptCode.Deva:
                            tag = useOldTags ? ScriptTag.deva : ScriptTag.dev2;
                            break;
                        case ScriptCode.Gujr:
                            tag = useOldTags ? ScriptTag.gujr : ScriptTag.gjr2;
                            break;
                        case ScriptCode.Guru:
                            tag = useOldTags ? ScriptTag.guru : ScriptTag.gur2;
                            break;
                        case ScriptCode.Knda:
                            tag = useOldTags ? ScriptTag.knda : ScriptTag.knd2;
                            break;
                        case ScriptCode.Mlym:
                            tag = useOldTags ? ScriptTag.mlym : ScriptTag.mlm2;
                            break;
                        case ScriptCode.Mymr:
                            tag = useOldTags ? ScriptTag.mymr : ScriptTag.mym2;
                            break;
                        case ScriptCode.Orya:
                            tag = useOldTags ? ScriptTag.orya : ScriptTag.ory2;
                            break;
                        case ScriptCode.Taml:
                            tag = useOldTags ? ScriptTag.taml : ScriptTag.tml2;
                            break;
                        case ScriptCode.Telu:
                            tag = useOldTags ? ScriptTag.telu : ScriptTag.tel2;
                            break;
                        default:
                            // Used for Zxxx, which was excluded from the dictionary, and for any
                            // code that appears in neither the dictionary nor the cases above.
                            tag = ScriptTag.DFLT;
                            break;
                    }
                }

                return tag;
            }

            /// <summary>
            /// Converts a <see cref="ScriptCode"/> to its corresponding <see cref="ScriptTag"/> used in OpenType fonts.
            /// </summary>
            static public ScriptTag ScriptCodeToTag(ScriptCode scriptCode, bool useOldTags = false)
            {
                // Inherited, and any code whose numeric value is 998 or more, return Unknown
                // without a lookup; every other code goes to SelectScriptTag. The default
                // useOldTags of false selects the newer tags. For example, ScriptCodeToTag(Deva)
                // gives dev2, ScriptCodeToTag(Deva, true) gives deva, and
                // ScriptCodeToTag(Inherited) gives Unknown.
                return scriptCode == ScriptCode.Inherited || (ushort)scriptCode >= 998 ? ScriptTag.Unknown : SelectScriptTag(scriptCode, useOldTags);
            }
        }

        /// <summary>
        /// An immutable pair of ints. The setters are private and called only from the constructor.
        /// Nothing checks that start does not exceed end.
        /// </summary>
        class SequenceRecord
        {
            int m_start;
            int m_end;

            /// <summary>
            /// Stores both values through the private setters, so the pair cannot change after
            /// construction.
            /// </summary>
            public SequenceRecord(int start, int end)
            {
                this.Start = start;
                this.End = end;
            }

            public int Start
            {
                get { return m_start; }
                private set { m_start = value; }
            }

            public int End
            {
                get { return m_end; }
                private set { m_end = value; }
            }
        }

        partial class SubRule
        {
            /// <summary>
            /// Starts null until Ranges is assigned.
            /// </summary>
            SequenceRecord[] m_ranges;

            int m_count;
            ushort[] m_values;

            Coverage m_coverage;

            internal SubRule()
            {
            }

            /// <summary>
            /// Returns and stores the array reference itself. Changing elements through either
            /// reference is seen by the SubRule, and assigning null is accepted.
            /// </summary>
            public SequenceRecord[] Ranges
            {
                get { return m_ranges; }
                set { m_ranges = value; }
            }
        }
    }
}
