/*
 * Turns a numeric string led by 0 or 1 into a bar pattern of six compressed digits, and draws the
 * human-readable digits under it. Encode and DrawText both start from the inherited check-digit
 * stripping. Then padAndCheckAndConvert splits off the leading digit and two five-digit halves,
 * computes a check digit, and has convertFrom8To6 squeeze the halves into six digits. The check
 * digit picks a parity pattern, from the table chosen by the leading digit.
 */
using System;
using System.Text;
using System.Drawing;
using System.Globalization;

internal class FourStateBarcode : CheckDigitBarcode
{
	public FourStateBarcode(ImageExporter p)
		: base(p)
	{
	}

	/// <summary>
	/// Compresses the two halves by trailing zeros, e.g. "12000"+"00345" gives "123450",
	/// "12300"+"00045" gives "123453", "12340"+"00006" gives "123464", "12345"+"00007" gives
	/// "123457". It returns null when the right half is too large to fit.
	/// </summary>
	private string convertFrom8To6(string ln_l, string ln_r, char check)
	{
		int product = int.Parse(ln_r, CultureInfo.InvariantCulture);

		if (ln_l.EndsWith("000") || ln_l.EndsWith("100") || ln_l.EndsWith("200"))
		{
			if (product > 999)
				return null;

			return ln_l.Substring(0, 2) + ln_r.Substring(2, 3) + ln_l[2].ToString();
		}
		else if (ln_l.EndsWith("00"))
		{
			if (product > 99)
				return null;

			return ln_l.Substring(0, 3) + ln_r.Substring(3, 2) + "3";
		}
		else if (ln_l.EndsWith("0"))
		{
			if (product > 9)
				return null;

			return ln_l.Substring(0, 4) + ln_r.Substring(4, 1) + "4";
		}
		else
		{
			if (product < 5 || product > 9)
			{
				return null;
			}
			else
			{
				return ln_l + ln_r.Substring(4, 1);
			}
		}
	}

	/// <summary>
	/// The check is computed through an Ean13Encoder cast, so the base algorithm runs rather than
	/// CheckDigitBarcode's hiding method. On failure text becomes null and false is returned.
	/// </summary>
	private bool padAndCheckAndConvert(ref string text, out char topDigit, out string ln_l, out string ln_r, out char check)
	{
		topDigit = text[0];
		ln_l = text.Substring(1, 5);
		ln_r = text.Substring(6, 5);

		check = ((Ean13Encoder)this).ComputeCheckDigit("0" + text);

		text = convertFrom8To6(ln_l, ln_r, check);

		return text != null;
	}

	/// <summary>
	/// Indexed by check-digit value 0-9; each even-table entry is the letter-for-letter swap of the
	/// same odd-table entry.
	/// </summary>
	private static readonly string[] odd_pattern_odd_lead = {
	"eeeooo",
	"eeoeoo",
	"eeooeo",
	"eeoooe",
	"eoeeoo",
	"eooeeo",
	"eoooee",
	"eoeoeo",
	"eoeooe",
	"eooeoe"
};

	private static readonly string[] even_pattern_even_lead = {
	"oooeee",
	"ooeoee",
	"ooeeoe",
	"ooeeeo",
	"oeooee",
	"oeeooe",
	"oeeeoo",
	"oeoeoe",
	"oeoeeo",
	"oeeoeo"
};



	protected override string Encode()
	{
		String data = ComputeCheckDigit(Text);
		// Input that fails the digit test or has a leading digit other than 0 or 1 is reported and
		// yields null.
		if (!HasDigitsAt(data, 0, 11) || data[0] != '0' && data[0] != '1')
		{
			ReportError(ToggleState.Standard, 0);
			return null;
		}
		char tdgt;
		string l, r;
		char chkchr;
		if (!padAndCheckAndConvert(ref data, out tdgt, out l, out r, out chkchr))
		{
			ReportError(ToggleState.Standard, 0);
			return null;
		}
		StringBuilder result = new StringBuilder();
		result.Append("sssssssss"); //start 9
		result.Append("nsn"); //left_guard 3
		//left data coding
		int chkVal = chkchr - 48;
		// chkchr - 48 maps '0'-'9' to indexes 0-9; each pattern letter sets odd or even coding for
		// one of the six digits.
		String usePattern = (tdgt == '0') ? odd_pattern_odd_lead[chkVal] : even_pattern_even_lead[chkVal];
		for (int i = 0; i < 6; i++)
		{
			result.Append(GetParityPatternByCode(data[i], usePattern[i]));
		}
		result.Append("snsns"); //center_guard 5
		result.Append("n"); //right_guard 1
		result.Append("sssssssss"); //end 9
		return result.ToString();
	}

	/// <summary>
	/// Text positions follow Encode's segments: 9 for the start, 3 for the left guard, 42 for six
	/// digits, and 6 for the center and right guards together.
	/// </summary>
	protected override void DrawText(Graphics g, Brush brush, float tx, float ty, SizeF actualSize, string displayText)
	{
		String data = ComputeCheckDigit(this.Text);
		char tdgt;
		string l, r;
		char chkchr;
		padAndCheckAndConvert(ref data, out tdgt, out l, out r, out chkchr);

		float half = this.Font.GetHeight(g) / 2;
		int pos = 0;

		// draw first digit
		DrawDigitGroup(g, brush, tdgt.ToString(), pos, 9, tx, ty, actualSize.Height - half, 0);
		pos += 9;

		// draw left zone
		pos += 3;

		// draw left side
		DrawDigitGroup(g, brush, data, pos, 42, tx, ty, actualSize.Height, 8);
		pos += 42;

		// draw center zone
		pos += 6;

		// draw check digit
		DrawDigitGroup(g, brush, chkchr.ToString(), pos, 9, tx, ty, actualSize.Height - half, 0);
	}
}
