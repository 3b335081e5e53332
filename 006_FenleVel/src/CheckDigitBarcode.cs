using System;
using System.Drawing;

internal class CheckDigitBarcode : Ean13Encoder
{
	public CheckDigitBarcode(ImageExporter p)
		: base(p)
	{
	}

	/// <summary>
	/// Accepts 12 digits whose last one is a valid check digit and returns the first 11 digits
	/// without it; any other input is returned unchanged. The base check is run on the 11 digits
	/// with a leading "0", so it sees 12.
	/// </summary>
	protected new string ComputeCheckDigit(string text)
	{
		//handling bad input 
		if (!HasDigitsAt(text, 0, 12))
		{
			return text;
		}

		String temp = text.Substring(0, 11);
		char Chk;
		//Get checksum
		Chk = base.ComputeCheckDigit("0" + temp);

		if (text[11] == Chk)
		{
			//Strip the check digit
			return temp;
		}
		else
		{
			return text;
		}
	}

	/// <summary>
	/// Returns the 11 data digits with a leading "0" so the base class gets 12 digits, or null when
	/// the text is not exactly 11 data digits.
	/// </summary>
	protected override string ValidateInput(string text)
	{
		String temp = ComputeCheckDigit(text);

		if (IsDigitRun(temp, 0, 11))
		{
			return "0" + temp;
		}
		else
		{
			return null;
		}
	}
	/// <summary>
	/// UPCA extends EAN13's paint method. non-tail text version.
	/// </summary>
	protected override void DrawText(Graphics g, Brush brush, float tx, float ty, SizeF actualSize, string displayText)
	{
		// calc data text
		String realData = ValidateInput(Text);
		// The outer digits are lifted by half a font height so they sit beside the bars, not under
		// them.
		float half = this.Font.GetHeight(g) / 2;
		int pos = 0;

		// draw first digit, left
		DrawDigitGroup(g, brush, realData.Substring(1, 1), pos, 9, tx, ty, actualSize.Height - half, 0);
		pos += 9;

		// draw free zone
		pos += 3;

		// draw left side
		DrawDigitGroup(g, brush, realData.Substring(2, 5), pos, 42, tx, ty, actualSize.Height, 8);
		pos += 42;

		// draw center zone
		pos += 5;

		// draw right side
		DrawDigitGroup(g, brush, realData.Substring(7, 5), pos, 42, tx, ty, actualSize.Height, 8);
		pos += 42;

		// draw free zone
		pos += 3;

		// draw check digit (must be real digit.)
		DrawDigitGroup(g, brush, base.ComputeCheckDigit(realData).ToString(), pos, 9, tx, ty, actualSize.Height - half, 0);
	}
}
