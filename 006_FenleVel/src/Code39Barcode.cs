/*
 * Encodes Text as a Code 39 symbol: a '*' start, one pattern per character, an optional modulo-43
 * check symbol and a '*' stop, each turned into bar styles by ToBarStyles. When the text needs it,
 * characters outside the basic set are first replaced by two-character pairs from ExtendedChars.
 * Any character still without a pattern makes Encode report an error and return null. The check
 * symbol is added only when ChecksumSettings.Spacing is true; bar widths and height come from the
 * inherited ratio and bar settings.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal class Code39Barcode : RatioBarcodeBase
{
    /// <summary>
    /// Keys are the 43 CharSet characters plus '*'. Each value has ten elements alternating five
    /// bars and five spaces, so every symbol ends in a space that separates it from the next.
    /// </summary>
    private static readonly Dictionary<char, string> Patterns;

    /// <summary>
    /// Maps every ASCII character that has no pattern of its own, plus '*', '$', '/', '+' and '%',
    /// to a pair built only from characters that do have patterns.
    /// </summary>
    private static readonly Dictionary<char, string> ExtendedChars;

    /// <summary>
    /// Having one of these characters does not by itself force escaping; '*' is still tested
    /// separately in Encode.
    /// </summary>
    private static readonly string ReservedChars;

    /// <summary>
    /// A character's position in this 43-character string is its checksum value, and the check
    /// symbol is looked up by that index, so the order matters.
    /// </summary>
    private static readonly string CharSet;

    static Code39Barcode()
    {
        Patterns = new Dictionary<char, string>();
        ExtendedChars = new Dictionary<char, string>();
        ReservedChars = "*$/+%";
        CharSet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
        Patterns.Add('1', "wnnwnnnnwn");
        Patterns.Add('2', "nnwwnnnnwn");
        Patterns.Add('3', "wnwwnnnnnn");
        Patterns.Add('4', "nnnwwnnnwn");
        Patterns.Add('5', "wnnwwnnnnn");
        Patterns.Add('6', "nnwwwnnnnn");
        Patterns.Add('7', "nnnwnnwnwn");
        Patterns.Add('8', "wnnwnnwnnn");
        Patterns.Add('9', "nnwwnnwnnn");
        Patterns.Add('0', "nnnwwnwnnn");
        Patterns.Add('A', "wnnnnwnnwn");
        Patterns.Add('B', "nnwnnwnnwn");
        Patterns.Add('C', "wnwnnwnnnn");
        Patterns.Add('D', "nnnnwwnnwn");
        Patterns.Add('E', "wnnnwwnnnn");
        Patterns.Add('F', "nnwnwwnnnn");
        Patterns.Add('G', "nnnnnwwnwn");
        Patterns.Add('H', "wnnnnwwnnn");
        Patterns.Add('I', "nnwnnwwnnn");
        Patterns.Add('J', "nnnnwwwnnn");
        Patterns.Add('K', "wnnnnnnwwn");
        Patterns.Add('L', "nnwnnnnwwn");
        Patterns.Add('M', "wnwnnnnwnn");
        Patterns.Add('N', "nnnnwnnwwn");
        Patterns.Add('O', "wnnnwnnwnn");
        Patterns.Add('P', "nnwnwnnwnn");
        Patterns.Add('Q', "nnnnnnwwwn");
        Patterns.Add('R', "wnnnnnwwnn");
        Patterns.Add('S', "nnwnnnwwnn");
        Patterns.Add('T', "nnnnwnwwnn");
        Patterns.Add('U', "wwnnnnnnwn");
        Patterns.Add('V', "nwwnnnnnwn");
        Patterns.Add('W', "wwwnnnnnnn");
        Patterns.Add('X', "nwnnwnnnwn");
        Patterns.Add('Y', "wwnnwnnnnn");
        Patterns.Add('Z', "nwwnwnnnnn");
        Patterns.Add('-', "nwnnnnwnwn");
        Patterns.Add('.', "wwnnnnwnnn");
        Patterns.Add(' ', "nwwnnnwnnn");
        Patterns.Add('*', "nwnnwnwnnn");
        Patterns.Add('$', "nwnwnwnnnn");
        Patterns.Add('/', "nwnwnnnwnn");
        Patterns.Add('+', "nwnnnwnwnn");
        Patterns.Add('%', "nnnwnwnwnn");
        ExtendedChars['\0'] = "%U";
        ExtendedChars['\u0001'] = "$A";
        ExtendedChars['\u0002'] = "$B";
        ExtendedChars['\u0003'] = "$C";
        ExtendedChars['\u0004'] = "$D";
        ExtendedChars['\u0005'] = "$E";
        ExtendedChars['\u0006'] = "$F";
        ExtendedChars['\a'] = "$G";
        ExtendedChars['\b'] = "$H";
        ExtendedChars['\t'] = "$I";
        ExtendedChars['\n'] = "$J";
        ExtendedChars['\v'] = "$K";
        ExtendedChars['\f'] = "$L";
        ExtendedChars['\r'] = "$M";
        ExtendedChars['\u000e'] = "$N";
        ExtendedChars['\u000f'] = "$O";
        ExtendedChars['\u0010'] = "$P";
        ExtendedChars['\u0011'] = "$Q";
        ExtendedChars['\u0012'] = "$R";
        ExtendedChars['\u0013'] = "$S";
        ExtendedChars['\u0014'] = "$T";
        ExtendedChars['\u0015'] = "$U";
        ExtendedChars['\u0016'] = "$V";
        ExtendedChars['\u0017'] = "$W";
        ExtendedChars['\u0018'] = "$X";
        ExtendedChars['\u0019'] = "$Y";
        ExtendedChars['\u001a'] = "$Z";
        ExtendedChars['\u001b'] = "%A";
        ExtendedChars['\u001c'] = "%B";
        ExtendedChars['\u001d'] = "%C";
        ExtendedChars['\u001e'] = "%D";
        ExtendedChars['\u001f'] = "%E";
        ExtendedChars['!'] = "/A";
        ExtendedChars['"'] = "/B";
        ExtendedChars['#'] = "/C";
        ExtendedChars['$'] = "/D";
        ExtendedChars['%'] = "/E";
        ExtendedChars['&'] = "/F";
        ExtendedChars['\''] = "/G";
        ExtendedChars['('] = "/H";
        ExtendedChars[')'] = "/I";
        ExtendedChars['*'] = "/J";
        ExtendedChars['+'] = "/K";
        ExtendedChars[','] = "/L";
        ExtendedChars['/'] = "/O";
        ExtendedChars[':'] = "/Z";
        ExtendedChars[';'] = "%F";
        ExtendedChars['<'] = "%G";
        ExtendedChars['='] = "%H";
        ExtendedChars['>'] = "%I";
        ExtendedChars['?'] = "%J";
        ExtendedChars['@'] = "%V";
        ExtendedChars['['] = "%K";
        ExtendedChars['\\'] = "%L";
        ExtendedChars[']'] = "%M";
        ExtendedChars['^'] = "%N";
        ExtendedChars['_'] = "%O";
        ExtendedChars['`'] = "%W";
        ExtendedChars['a'] = "+A";
        ExtendedChars['b'] = "+B";
        ExtendedChars['c'] = "+C";
        ExtendedChars['d'] = "+D";
        ExtendedChars['e'] = "+E";
        ExtendedChars['f'] = "+F";
        ExtendedChars['g'] = "+G";
        ExtendedChars['h'] = "+H";
        ExtendedChars['i'] = "+I";
        ExtendedChars['j'] = "+J";
        ExtendedChars['k'] = "+K";
        ExtendedChars['l'] = "+L";
        ExtendedChars['m'] = "+M";
        ExtendedChars['n'] = "+N";
        ExtendedChars['o'] = "+O";
        ExtendedChars['p'] = "+P";
        ExtendedChars['q'] = "+Q";
        ExtendedChars['r'] = "+R";
        ExtendedChars['s'] = "+S";
        ExtendedChars['t'] = "+T";
        ExtendedChars['u'] = "+U";
        ExtendedChars['v'] = "+V";
        ExtendedChars['w'] = "+W";
        ExtendedChars['x'] = "+X";
        ExtendedChars['y'] = "+Y";
        ExtendedChars['z'] = "+Z";
        ExtendedChars['{'] = "%P";
        ExtendedChars['|'] = "%Q";
        ExtendedChars['}'] = "%R";
        ExtendedChars['~'] = "%S";
        ExtendedChars['\u007f'] = "%T";
    }

    public Code39Barcode(ImageExporter exporter) : base(exporter)
    {
    }

    /// <summary>
    /// Sums the CharSet positions of the encoded characters, skipping any not in CharSet, and
    /// reduces the sum modulo 43. For "AB", 10 + 11 = 21, which selects 'L'.
    /// </summary>
    private int GetCheckIndex(StringBuilder text)
    {
        int sum = 0;
        for (int i = 0; i < text.Length; i++)
        {
            if (CharSet.IndexOf(text[i]) >= 0)
            {
                sum += CharSet.IndexOf(text[i]);
            }
        }
        return sum % 43;
    }

    /// <summary>
    /// ChecksumSettings derives from RatioBarSettings, BarSettings and LineSpacingOptions, so every
    /// Data cast up the hierarchy succeeds.
    /// </summary>
    protected internal override BarcodeLayout CreateLayout()
    {
        return new ChecksumSettings();
    }

    protected override string Encode()
    {
        // Null or empty text gives an empty bar string rather than null, so measuring and drawing
        // still succeed with zero width.
        if (string.IsNullOrEmpty(Text))
        {
            return string.Empty;
        }
        StringBuilder result = new StringBuilder();

        // Append start character.
        result.Append(ToBarStyles(Patterns['*']));

        // Check if the string contains any characters that need to be converted.
        bool needsEscaping = false;
        string text = Text;
        for (int i = 0; i < text.Length; i++)
        {
            char ch = text[i];
            // '*' needs its own test because it is both extended and reserved; the other reserved
            // characters are escaped only when something else forces escaping. For example "A$"
            // stays raw, while "a$" becomes "+A/D".
            if (ch == '*' || (ExtendedChars.ContainsKey(ch) && ReservedChars.IndexOf(ch) == -1))
            {
                needsEscaping = true;
                break;
            }
        }

        // If the string contains any characters that need to be converted,
        // convert them to their escape code representation.
        StringBuilder encoded;
        encoded = new StringBuilder();
        if (needsEscaping)
        {
            for (int i = 0; i < Text.Length; i++)
            {
                // Once escaping is on, every extended character is replaced, including '$' by "/D"
                // and '%' by "/E".
                if (ExtendedChars.TryGetValue(Text[i], out string escape))
                {
                    encoded.Append(escape);
                }
                else
                {
                    encoded.Append(Text[i]);
                }
            }
        }
        else
        {
            // Without escaping the text is copied unchanged, so '$', '/', '+' and '%' encode with
            // their own patterns.
            encoded.Append(Text);
        }

        // Append each character.
        for (int i = 0; i < encoded.Length; i++)
        {
            // Only characters above U+007F can reach this point without a pattern. i indexes the
            // encoded string, which can be longer than Text after escaping.
            if (!Patterns.TryGetValue(encoded[i], out string pattern))
            {
                // Invalid character. Abort barcode generation.
                ReportError(ToggleState.Standard, i);
                return null;
            }
            result.Append(ToBarStyles(pattern));
        }

        // Append check character.
        if (Data.Spacing)
        {
            // '*' is always escaped, so every character left in encoded has a CharSet position and
            // the modulo-43 index stays inside CharSet.
            result.Append(ToBarStyles(Patterns[CharSet[GetCheckIndex(encoded)]]));
        }
        // Append stop character.
        result.Append(ToBarStyles(Patterns['*']));

        return result.ToString();
    }

    /// <summary>
    /// Here Data.Spacing resolves to the checksum flag rather than a width or height.
    /// </summary>
    public ChecksumSettings Data
    {
        get
        {
            return (ChecksumSettings)base.Data;
        }
    }
}
