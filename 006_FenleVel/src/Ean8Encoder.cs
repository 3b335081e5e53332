using System.Drawing;
using System.Text;

/// <summary>
/// Implementation of an EAN-8 barcode encoding algorithm.
/// </summary>
internal class Ean8Encoder : Ean13Encoder
{
    #region construction & disposal

    /// <summary>
    /// Initializes a new <see cref="Ean8Encoder"/>.
    /// </summary>
    /// <param name="barcode">The <see cref="ImageExporter"/> object associated with this encoder.</param>
    public Ean8Encoder(ImageExporter barcode)
        : base(barcode)
    {
    }
    #endregion

    #region implementation

    /// <summary>
    /// Method that returns the EAN8 source if it holds exactly seven digits.
    /// </summary>
    /// <param name="source">The source string.</param>
    /// <returns>The source string, or null if it is not valid.</returns>
    protected override string ValidateInput(string source)
    {
        // Exactly seven digits are required, and the eighth is the computed check digit.
        if (!IsDigitRun(source, 0, 7))
            return null;

        return source;
    }

    /// <summary>
    /// EAN-8 weights start at 3, so the last data digit gets weight 3, as it does in EAN-13.
    /// </summary>
    protected override int GetFirstWeight()
    {
        return 3;
    }

    protected override void EncodeBody(string a, char c, StringBuilder b)
    {
        // EAN-8 has no parity digit, so all four left-hand digits use odd patterns.
        b.Append(GetParityPattern(a[0], ParityKind.Odd));
        b.Append(GetParityPattern(a[1], ParityKind.Odd));
        b.Append(GetParityPattern(a[2], ParityKind.Odd));
        b.Append(GetParityPattern(a[3], ParityKind.Odd));
        b.Append("snsns");
        b.Append(GetParityPattern(a[4], ParityKind.Right));
        b.Append(GetParityPattern(a[5], ParityKind.Right));
        b.Append(GetParityPattern(a[6], ParityKind.Right));
        b.Append(GetParityPattern(c, ParityKind.Right));
    }
    protected override void DrawText(Graphics g, Brush b, float x, float dy, SizeF size, string text)
	{
		string source = ValidateInput(Text);
		// The first group starts at 12, after the nine-module quiet zone and the three-module left
		// guard.
		int k = 12;

		DrawDigitGroup(g, b, source.Substring(0, 4), k, 7 * 4, x, dy, size.Height, 8);
		k += 7 * 4;
		k += 5; // 'middle' guard bar

		DrawDigitGroup(g, b, source.Substring(4, 3) + ComputeCheckDigit(source), k, 7 * 4, x, dy, size.Height, 8);
	}
	#endregion
}
