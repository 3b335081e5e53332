using System;
using System.Text;

/// <summary>
/// Implementation of a Codabar barcode encoding algorithm.
/// </summary>
internal class CodabarEncoder : RatioBarcodeBase
{
    #region construction & disposal

    /// <summary>
    /// Initializes a new <see cref="CodabarEncoder"/>.
    /// </summary>
    /// <param name="barcode">The <see cref="ImageExporter"/> object associated with this encoder.</param>
    public CodabarEncoder(ImageExporter barcode)
        : base(barcode)
    {
    }

    #endregion

    #region implementation

    /// <summary>
    /// Method that returns the pattern represented by the specified character.
    /// </summary>
    /// <param name="c">The character to encode.</param>
    /// <returns>The encoded pattern.</returns>
    private string EncodeChar(char c)
    {
        // Each pattern has eight elements, and ToBarStyles normalizes them. Only 0-9, the symbols
        // -$:/.+ and A-D are accepted.
        String f;
        switch (c)
        {
            case '0': f = "nnnnnwwn"; break;
            case '1': f = "nnnnwwnn"; break;
            case '2': f = "nnnwnnwn"; break;
            case '3': f = "wwnnnnnn"; break;
            case '4': f = "nnwnnwnn"; break;
            case '5': f = "wnnnnwnn"; break;
            case '6': f = "nwnnnnwn"; break;
            case '7': f = "nwnnwnnn"; break;
            case '8': f = "nwwnnnnn"; break;
            case '9': f = "wnnwnnnn"; break;
            case '-': f = "nnnwwnnn"; break;
            case '$': f = "nnwwnnnn"; break;
            case ':': f = "wnnnwnwn"; break;
            case '/': f = "wnwnnnwn"; break;
            case '.': f = "wnwnwnnn"; break;
            case '+': f = "nnwnwnwn"; break;
            case 'A': f = "nnwwnwnn"; break;
            case 'B': f = "nwnwnnwn"; break;
            case 'C': f = "nnnwnwwn"; break;
            case 'D': f = "nnnwwwnn"; break;
            default: return null;
        }

        // return the normalized string
        return ToBarStyles(f);
    }
    /// <summary>
    /// Only A to D are accepted as start and stop characters.
    /// </summary>
    private const string StartStopChars = "ABCD";

    /// <summary>
    /// Master encode method that converts text into a Codabar string of patterns.
    /// </summary>
    /// <returns>The Codabar encoding of the source text.</returns>
    protected override string Encode()
    {
        if (string.IsNullOrEmpty(Text))
            return string.Empty;

        // The text is uppercased first so that lowercase a-d are recognized as start and stop
        // characters.
        string source = Text.ToUpper();
        // just in case they let the start or end character out
        if (source.Length < 1 || StartStopChars.IndexOf(source[0]) < 0)
            source = "A" + source;

        // If the text is only "A", it gets a "D" appended, which gives "AD".
        if (source.Length < 2 || StartStopChars.IndexOf(source[source.Length - 1]) < 0)
            source += "D";

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < source.Length; i++)
        {
            string f = EncodeChar(source[i]);
            if (f == null)
            {
                // The error index points into source, which may be shifted by one because of an
                // added leading "A".
                ReportError(ToggleState.Standard, i);
                return null;
            }
            sb.Append(f);
        }

        return sb.ToString();

    }
    #endregion
}
