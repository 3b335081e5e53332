using System;
using System.Drawing;
using System.Text;

/// <summary>
/// Implementation of an EAN-13 barcode encoding algorithm.
/// </summary>
internal class Ean13Encoder : LinearBarcodeBase
{
    private static readonly string[] ParityTable =
        new string[]{
            "ooooo",// 0
            "oeoee",// 1
            "oeeoe",// 2
            "oeeeo",// 3
            "eooee",// 4
            "eeooe",// 5
            "eeeoo",// 6
            "eoeoe",// 7
            "eoeeo",// 8
            "eeoeo" // 9
        };

    #region construction & disposal
    
    /// <summary>
    /// Initializes a new <see cref="Ean13Encoder"/>.
    /// </summary>
    /// <param name="barcode">The <see cref="ImageExporter"/> object associated with this encoder.</param>
    public Ean13Encoder(ImageExporter barcode)
        : base(barcode)
    {
    }
    #endregion

    #region implementation

    /// <summary>
    /// Calculates the check digit for the specified string of numbers.
    /// </summary>
    /// <param name="data">The string for which to calculate the checksum digit.</param>
    /// <returns>The checksum digit.</returns>
    protected char ComputeCheckDigit(string data)
    {
        // EAN-13 weights start at 1 and EAN-8 weights start at 3, then alternate between 1 and 3
        // through 4 - weight. For "400638133393", the sum of 1×4 + 3×0 + … gives a check digit of
        // 1.
        int sum = 0, weight = GetFirstWeight();
        for (int i = 0; i < data.Length; i++)
        {
            sum += weight * (data[i] - '0');
            weight = 4 - weight;
        }
        // A remainder of 0 would give 10 here, and the next line maps that back to 0.
        sum = 10 - (sum % 10);
        if (sum == 10) sum = 0;
        return (char)((char)sum + '0');
    }
    /// <summary>
    /// Returns the representation of the specified character as a string.
    /// </summary>
    /// <param name="c">The character to transform.</param>
    /// <param name="parity"><see cref="ParityKind"/> of the sequence.</param>
    /// <returns>A string of pattern characters corresponding to the specified character.</returns>
    protected string GetParityPattern(char c, ParityKind parity)
    {
        int value = c - '0';
        switch (parity)
        {
            case ParityKind.Odd:
                return OddPatterns[value];
            case ParityKind.Even:
                return EvenPatterns[value];
            case ParityKind.Right:
                return RightPatterns[value];
            default:
                throw new ArgumentException("Invalid parity for current encoding");
        }
    }
    /// <summary>
    /// Returns the representation of the specified character as a string.
    /// </summary>
    /// <param name="c">The character to transform.</param>
    /// <param name="p">Parity character that affects the encoding.</param>
    /// <returns>A string of pattern characters corresponding to the specified character.</returns>
    protected string GetParityPatternByCode(char c, char p)
    {
        switch (p)
        {
            case 'o':
                return GetParityPattern(c, ParityKind.Odd);
            case 'e':
                return GetParityPattern(c, ParityKind.Even);
            case 'r':
                return GetParityPattern(c, ParityKind.Right);
            default:
                throw new ArgumentException("Invalid parity code.");
        }
    }
    /// <summary>
    /// Overridden in a derived class to return the weight of the first digit of the checksum.
    /// </summary>
    protected virtual int GetFirstWeight()
    {
        return 1;
    }

    /// <summary>
    /// The first digit is not encoded directly. It only selects the odd/even parity of digits 2 to
    /// 7.
    /// </summary>
    protected virtual void EncodeBody(string a, char c, StringBuilder b)
    {
        // look up the parity string
        string parity = ParityTable[a[0] - '0'];

        // draw first data character
        b.Append(GetParityPattern(a[1], ParityKind.Odd));
        b.Append(GetParityPatternByCode(a[2], parity[0]));
        b.Append(GetParityPatternByCode(a[3], parity[1]));
        b.Append(GetParityPatternByCode(a[4], parity[2]));
        b.Append(GetParityPatternByCode(a[5], parity[3]));
        b.Append(GetParityPatternByCode(a[6], parity[4]));
        // The center guard is five modules wide, and the right half uses the right-side patterns.
        b.Append("snsns");// draw central guardbar
        b.Append(GetParityPattern(a[7], ParityKind.Right));
        b.Append(GetParityPattern(a[8], ParityKind.Right));
        b.Append(GetParityPattern(a[9], ParityKind.Right));
        b.Append(GetParityPattern(a[10], ParityKind.Right));
        b.Append(GetParityPattern(a[11], ParityKind.Right));
        b.Append(GetParityPattern(c, ParityKind.Right));
    }
    protected virtual string ValidateInput(string source)
    {
        // Exactly 12 digits are required, and the check digit is always computed, never read from
        // the input.
        if (!IsDigitRun(source, 0, 12))
            return null;

        return source;
    }
    /// <summary>
    /// Method that converts a string of numbers into an Code EAN string of patterns.
    /// 
    /// This method expects to receive a 12-digit string.  If it receives a 12-digit numeric
	/// string, this method calculates and adds the check digit before encoding the string.
    /// </summary>
    /// <returns>
    /// The encoding of the source text or null if this encoder cannot encode the source text.
    /// </returns>
    protected override string Encode()
    {
        string source = ValidateInput(Text);
        if (source == null)
        {
            ReportError(ToggleState.Standard, 0);
            return null;
        }

        char checkDigit = ComputeCheckDigit(source);

        StringBuilder sb = new StringBuilder();
        // Nine blank modules serve as the left quiet zone, and the right quiet zone mirrors it.
        sb.Append("sssssssss");
        sb.Append("nsn");
        EncodeBody(source, checkDigit, sb);
        sb.Append("nsn");
        sb.Append("sssssssss");

        return sb.ToString();
    }
    protected void DrawDigitGroup(Graphics g, Brush br, string text, int offset, int width, float x, float y, float height, float textOffset)
    {
        // Offset and width are given in modules and converted using the spacing from Data.
        x += offset * ((LineSpacingOptions)Data).Spacing;
        float groupWidth = width * ((LineSpacingOptions)Data).Spacing;
        DrawTextBlock(g, br, text, x, y, groupWidth, height, textOffset);
    }
    protected override void DrawText(Graphics g, Brush br, float x, float dy, SizeF size, string text)
	{
		// This assumes Encode succeeded, because invalid text would make source null here.
		string source = ValidateInput(Text);
		int k = 0;

		// The leading digit is drawn inside the nine-module quiet zone, to the left of the guard
		// bar.
		DrawDigitGroup(g, br, source.Substring(0, 1), k, 9, x, dy, size.Height, 0);
		k += 9;
		k += 3;// left guard bar

		DrawDigitGroup(g, br, source.Substring(1, 6), k, 7 * 6, x, dy, size.Height, 8);
		k += 7 * 6;
		k += 5; // 'middle' guard bar

		DrawDigitGroup(g, br, source.Substring(7, 5) + ComputeCheckDigit(source), k, 7 * 6, x, dy, size.Height, 8);
	}
	#endregion

	#region constants

    protected enum ParityKind
    {
        Odd, Even, Right
    }

    private static readonly string[] OddPatterns =
        new string[]{
            "sssnnsn",// 0
            "ssnnssn",// 1
            "ssnssnn",// 2
            "snnnnsn",// 3
            "snsssnn",// 4
            "snnsssn",// 5
            "snsnnnn",// 6
            "snnnsnn",// 7
            "snnsnnn",// 8
            "sssnsnn" // 9
        };

    private static readonly string[] EvenPatterns =
        new string[]{
            "snssnnn",// 0
            "snnssnn",// 1
            "ssnnsnn",// 2
            "snssssn",// 3
            "ssnnnsn",// 4
            "snnnssn",// 5
            "ssssnsn",// 6
            "ssnsssn",// 7
            "sssnssn",// 8
            "ssnsnnn" // 9
        };

    private static readonly string[] RightPatterns =
        new string[]{
            "nnnssns",// 0
            "nnssnns",// 1
            "nnsnnss",// 2
            "nssssns",// 3
            "nsnnnss",// 4
            "nssnnns",// 5
            "nsnssss",// 6
            "nsssnss",// 7
            "nssnsss",// 8
            "nnnsnss" // 9
        };

	#endregion
}
