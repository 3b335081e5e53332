/*
 * Converts the label text into a string of 'n' and 's' runs for a width-coded barcode with two
 * check symbols. A static constructor fills two tables once: Patterns maps each symbol to a digit
 * string of run widths, and ExtendedMap maps other characters to a two-symbol escape. Encode
 * decides whether any character needs escaping and, if so, rewrites the whole text. It then
 * expands each symbol with ToPattern and appends two check symbols that ComputeCheck derives from
 * the rewritten text. The '*' pattern starts the result and the '|' pattern ends it.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Implementation of a Code 93 barcode encoding algorithm.
/// </summary>
internal class Code93Encoder : LinearBarcodeBase
{
	public Code93Encoder(ImageExporter barcode) : base(barcode)
	{
	}

	/// <summary>
	/// Hides the base Data only when accessed through a Code93Encoder reference; the cast throws
	/// InvalidCastException if the associated object is not a ChecksumSettings.
	/// </summary>
	public new ChecksumSettings Data
	{
		get { return (ChecksumSettings)base.Data; }
	}
	/// <summary>
	/// Expands a width string into runs that alternate 'n' (even positions) and 's' (odd
	/// positions), each digit giving the run length; "131112" becomes "nsssnsnss", nine characters.
	/// </summary>
	private string ToPattern(string widths)
	{
		StringBuilder sb = new StringBuilder(widths.Length);
		for (int i = 0; i < widths.Length; i++)
		{
			if (i % 2 == 0)
				sb.Append(new string('n', widths[i] - '0'));
			else
				sb.Append(new string('s', widths[i] - '0'));
		}
		return sb.ToString();
	}

	/// <summary>
	/// Walks from the last symbol to the first with weights 1, 2, ... up to maxWeight, then back to
	/// 1, summing each symbol's position in Characters times its weight, modulo modulus. Symbols
	/// absent from Characters add nothing and do not advance the weight. For "AB" with maxWeight
	/// 20: B (11) x1 + A (10) x2 = 31, and 31 % 47 = 31, which is 'V'.
	/// </summary>
	private int ComputeCheck(StringBuilder sb, int maxWeight, int modulus)
	{
		int sum = 0;
		int weight = 1;
		for (int i = sb.Length - 1; i >= 0; i--)
		{
			int index = Characters.IndexOf(sb[i]);
			if (index >= 0)
			{
				sum += index * weight;
				if (weight == maxWeight) weight = 1;
				else weight++;
			}
		}
		return sum % modulus;
	}
	#region implementation

	private static readonly Dictionary<char, string> Patterns = new Dictionary<char, string>();

	private static readonly Dictionary<char, string> ExtendedMap = new Dictionary<char, string>();

	/// <summary>
	/// Characters listed here do not force extended mode on their own. The shift symbols and the
	/// start/stop markers must always be escaped through ExtendedMap, so none of them is listed.
	/// </summary>
	private const string ReservedChars = "";

	/// <summary>
	/// Positions here are the values ComputeCheck weighs; of its 48 symbols, the trailing '*' at 47
	/// is never chosen as a check because a result modulo 47 is at most 46.
	/// </summary>
	private const string Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%?:!~*";

	static Code93Encoder()
	{
		// encoding table
		Patterns['0'] = "131112";
		Patterns['1'] = "111213";
		Patterns['2'] = "111312";
		Patterns['3'] = "111411";
		Patterns['4'] = "121113";
		Patterns['5'] = "121212";
		Patterns['6'] = "121311";
		Patterns['7'] = "111114";
		Patterns['8'] = "131211";
		Patterns['9'] = "141111";
		Patterns['A'] = "211113";
		Patterns['B'] = "211212";
		Patterns['C'] = "211311";
		Patterns['D'] = "221112";
		Patterns['E'] = "221211";
		Patterns['F'] = "231111";
		Patterns['G'] = "112113";
		Patterns['H'] = "112212";
		Patterns['I'] = "112311";
		Patterns['J'] = "122112";
		Patterns['K'] = "132111";
		Patterns['L'] = "111123";
		Patterns['M'] = "111222";
		Patterns['N'] = "111321";
		Patterns['O'] = "121122";
		Patterns['P'] = "131121";
		Patterns['Q'] = "212112";
		Patterns['R'] = "212211";
		Patterns['S'] = "211122";
		Patterns['T'] = "211221";
		Patterns['U'] = "221121";
		Patterns['V'] = "222111";
		Patterns['W'] = "112122";
		Patterns['X'] = "112221";
		Patterns['Y'] = "122121";
		Patterns['Z'] = "123111";
		Patterns['-'] = "121131";
		Patterns['.'] = "311112";
		Patterns[' '] = "311211";
		Patterns['$'] = "321111";
		Patterns['/'] = "112131";
		Patterns['+'] = "113121";
		Patterns['%'] = "211131";
		Patterns['?'] = "121221";
		Patterns[':'] = "312111";
		Patterns['!'] = "311121";
		Patterns['~'] = "122211";
		Patterns['*'] = "111141";
		// The only entry with seven widths; Encode appends it last, after the second check symbol.
		Patterns['|'] = "1111411";

		// Each escape is a shift symbol found in Patterns followed by a letter, so every mapped
		// character becomes two symbols.
		ExtendedMap['\x00'] = ":U";
		ExtendedMap['\x01'] = "?A";
		ExtendedMap['\x02'] = "?B";
		ExtendedMap['\x03'] = "?C";
		ExtendedMap['\x04'] = "?D";
		ExtendedMap['\x05'] = "?E";
		ExtendedMap['\x06'] = "?F";
		ExtendedMap['\x07'] = "?G";
		ExtendedMap['\x08'] = "?H";
		ExtendedMap['\x09'] = "?I";
		ExtendedMap['\x0A'] = "?J";
		ExtendedMap['\x0B'] = "?K";
		ExtendedMap['\x0C'] = "?L";
		ExtendedMap['\x0D'] = "?M";
		ExtendedMap['\x0E'] = "?N";
		ExtendedMap['\x0F'] = "?O";
		ExtendedMap['\x10'] = "?P";
		ExtendedMap['\x11'] = "?Q";
		ExtendedMap['\x12'] = "?R";
		ExtendedMap['\x13'] = "?S";
		ExtendedMap['\x14'] = "?T";
		ExtendedMap['\x15'] = "?U";
		ExtendedMap['\x16'] = "?V";
		ExtendedMap['\x17'] = "?W";
		ExtendedMap['\x18'] = "?X";
		ExtendedMap['\x19'] = "?Y";
		ExtendedMap['\x1A'] = "?Z";
		ExtendedMap['\x1B'] = ":A";
		ExtendedMap['\x1C'] = ":B";
		ExtendedMap['\x1D'] = ":C";
		ExtendedMap['\x1E'] = ":D";
		ExtendedMap['\x1F'] = ":E";
		ExtendedMap['!'] = "!A";
		ExtendedMap['"'] = "!B";
		ExtendedMap['#'] = "!C";
		ExtendedMap['$'] = "!D";
		ExtendedMap['%'] = "!E";
		ExtendedMap['&'] = "!F";
		ExtendedMap['\''] = "!G";
		ExtendedMap['('] = "!H";
		ExtendedMap[')'] = "!I";
		ExtendedMap['*'] = "!J";
		ExtendedMap['+'] = "!K";
		ExtendedMap[','] = "!L";
		ExtendedMap['/'] = "!O";
		ExtendedMap[':'] = "!Z";
		ExtendedMap[';'] = ":F";
		ExtendedMap['<'] = ":G";
		ExtendedMap['='] = ":H";
		ExtendedMap['>'] = ":I";
		ExtendedMap['?'] = ":J";
		ExtendedMap['@'] = ":V";
		ExtendedMap['['] = ":K";
		ExtendedMap['\\'] = ":L";
		ExtendedMap[']'] = ":M";
		ExtendedMap['^'] = ":N";
		ExtendedMap['_'] = ":O";
		ExtendedMap['`'] = ":W";
		ExtendedMap['a'] = "~A";
		ExtendedMap['b'] = "~B";
		ExtendedMap['c'] = "~C";
		ExtendedMap['d'] = "~D";
		ExtendedMap['e'] = "~E";
		ExtendedMap['f'] = "~F";
		ExtendedMap['g'] = "~G";
		ExtendedMap['h'] = "~H";
		ExtendedMap['i'] = "~I";
		ExtendedMap['j'] = "~J";
		ExtendedMap['k'] = "~K";
		ExtendedMap['l'] = "~L";
		ExtendedMap['m'] = "~M";
		ExtendedMap['n'] = "~N";
		ExtendedMap['o'] = "~O";
		ExtendedMap['p'] = "~P";
		ExtendedMap['q'] = "~Q";
		ExtendedMap['r'] = "~R";
		ExtendedMap['s'] = "~S";
		ExtendedMap['t'] = "~T";
		ExtendedMap['u'] = "~U";
		ExtendedMap['v'] = "~V";
		ExtendedMap['w'] = "~W";
		ExtendedMap['x'] = "~X";
		ExtendedMap['y'] = "~Y";
		ExtendedMap['z'] = "~Z";
		ExtendedMap['{'] = ":P";
		ExtendedMap['|'] = ":Q";
		ExtendedMap['}'] = ":R";
		ExtendedMap['~'] = ":S";
		ExtendedMap['\x7F'] = ":T";
	}

	/// <summary>
	/// Converts the text to an encoded barcode sequence, using the code 93 encoding table.
	/// </summary>
	protected override string Encode()
	{
		// Null or empty text yields an empty string, not the framed start and stop patterns.
		if (string.IsNullOrEmpty(Text))
			return string.Empty;

		StringBuilder sb = new StringBuilder();
		sb.Append(ToPattern(Patterns['*']));

		// encode as extended Code93 if at least one char is a control 
		// character (extended code 93) 
		bool extended = false;
		// One character with an ExtendedMap entry is enough to switch the whole text to escaped
		// form; otherwise it is encoded as written.
		foreach (char c in Text)
			if (c == '*' || (ExtendedMap.ContainsKey(c) && ReservedChars.IndexOf(c) == -1))
			{
				extended = true;
				break;
			}

		// convert the string to its extended code93; if necessary
		StringBuilder source = new StringBuilder();
		if (extended)
		{
			for (int i = 0; i < Text.Length; i++)
			{
				string s;
				if (ExtendedMap.TryGetValue(Text[i], out s))
					source.Append(s);
				else
					source.Append(Text[i]);
			}
		}
		else
		{
			source.Append(Text);
		}

		// encode the barcode, using the encoding table
		for (int i = 0; i < source.Length; i++)
		{
			string sequence;
			// In escaped mode the reported index counts positions in the rewritten sequence, not
			// in Text.
			if (!Patterns.TryGetValue(source[i], out sequence))
			{
				ReportError(ToggleState.Standard, i);
				return null;
			}
			sb.Append(ToPattern(sequence));
		}

		// encode the two check symbols
		int checksum1 = ComputeCheck(source, 20, 47);
		// The result is 0 to 46, always a valid Characters index.
		sb.Append(ToPattern(Patterns[Characters[checksum1]]));

		// compute second check
		source.Append(Characters[checksum1]);
		// The first check symbol was appended to source so this second check, with weights up to
		// 15, covers it too: for "AB", V (31) x1 + B (11) x2 + A (10) x3 = 83, and 83 % 47 = 36,
		// which is '-'.
		int checksum2 = ComputeCheck(source, 15, 47);

		// build the barcode image
		sb.Append(ToPattern(Patterns[Characters[checksum2]]));
		sb.Append(ToPattern(Patterns['|']));

		return sb.ToString();
	}
	#endregion
}
