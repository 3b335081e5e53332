/*
 * Builds a bar string in which every digit becomes two full-height and three short bars, framed by
 * full bars. It draws each bar bottom-aligned. Encode keeps only the digits of Text, appends a
 * check digit, and maps each digit to its five-bar pattern. DrawChar then paints one bar per
 * pattern letter.
 */
using System;
using System.Text;
using System.Drawing;

internal class PostnetBarcode : BarcodeBase
{
	internal const float FullBarHeight = 37.5f;
	internal const float ShortBarHeight = 15f;

	public PostnetBarcode(ImageExporter p)
		: base(p)
	{
	}

	/// <summary>
	/// Non-digits are dropped; the appended digit brings the digit sum to a multiple of 10, e.g.
	/// "12345" sums to 15, so 5 is appended, giving "123455". A sum already divisible by 10 appends
	/// 0.
	/// </summary>
	private string calcCheckSum(string text)
	{
		int sum_e = 0;
		StringBuilder digitOnlyStr = new StringBuilder("");
		for (int i = 0; i < text.Length; i++)
		{
			if (char.IsDigit(text[i]))
			{
				sum_e += text[i] - '0';
				digitOnlyStr.Append(text[i]);
			}
		}

		int shortedSum = (10 - sum_e % 10) % 10;
		if (digitOnlyStr.Length == 0)
		{
			//If no digit, it can't calculate checksum
			return String.Empty;
		}
		digitOnlyStr.Append(shortedSum);

		return digitOnlyStr.ToString();
	}


	/// <summary>
	/// Uppercase N is a full bar and lowercase n a short bar; every digit has exactly two full
	/// bars.
	/// </summary>
	protected virtual string GetDigitPattern(char c)
	{
		switch (c)
		{
			case '0': return "NNnnn";
			case '1': return "nnnNN";
			case '2': return "nnNnN";
			case '3': return "nnNNn";
			case '4': return "nNnnN";
			case '5': return "nNnNn";
			case '6': return "nNNnn";
			case '7': return "NnnnN";
			case '8': return "NnnNn";
			case '9': return "NnNnn";
			default:
				throw new ArgumentException();
		}
	}

	/// <summary>
	/// N and n cover a bar plus its gap, matching DrawChar's advance; the closing E has no trailing
	/// gap.
	/// </summary>
	protected override float GetCharWidth(char c) =>
		c switch
		{
			'E' => Data.Spacing,
			'N' => Data.Spacing * 2f,
			'n' => Data.Spacing * 2f,
			_ => throw new ArgumentException(),
		};

	protected override float GetCharHeight(char c)
	{
		switch (c)
		{
			case 'E':
			case 'N': return FullBarHeight;
			case 'n': return ShortBarHeight;
			default:
				throw new ArgumentException();
		}
	}

	protected override void DrawChar(Graphics g, Brush brush, char c, ref float x, float y)
	{
		float width = Data.Spacing;
		float height = GetCharHeight(c);

		// Offsetting by FullBarHeight - height puts every bar on a shared bottom line, so short
		// bars rise only 15 from it.
		g.FillRectangle(brush, x, y + FullBarHeight - height, width, height);

		x = x + width * 2;
	}

	protected internal override BarcodeLayout CreateLayout()
	{
		return new ScaledDefaults();
	}

	/// <summary>
	/// Null or empty Text, or Text with no digits, produces an empty string rather than an error.
	/// </summary>
	protected override string Encode()
	{
		if (string.IsNullOrEmpty(Text))
		{
			return string.Empty;
		}
		else
		{
			string chkDigit = calcCheckSum(Text);
			if (string.IsNullOrEmpty(chkDigit))
				return string.Empty;
			else
			{
				StringBuilder result = new StringBuilder();
				result.Append("N");
				for (int i = 0; i < chkDigit.Length; i++)
				{
					result.Append(GetDigitPattern(chkDigit[i]));
				}
				result.Append("E");
				return result.ToString();
			}
		}
	}

	/// <summary>
	/// CreateLayout returns a ScaledDefaults, the type this property casts base.Data to.
	/// </summary>
	public new ScaledDefaults Data
	{
		get
		{
			return (ScaledDefaults)base.Data;
		}
	}
}
