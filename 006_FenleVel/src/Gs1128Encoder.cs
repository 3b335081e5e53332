/*
 * Turns a source of identifier-prefixed segments into two forms: a readable text with each
 * identifier in parentheses, and encoded data in which an 'Ê' precedes each identifier. TryFormat
 * accepts three input styles. Parenthesized text goes to ParseParenthesized, which builds the
 * encoded form. Text split by 'Ê' or 'f' goes to ParseSeparated, which builds the parenthesized
 * form. Plain text goes to SplitIdentifiers, which cuts it up using the static Rules table.
 * FindRule matches prefixes against that shared table. GetParenthesizedText and GetEncodedData
 * each run TryFormat separately and keep one of its outputs.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal class Gs1128Encoder : DefaultRenderStrategy
{
	/// <summary>
	/// Prefix is matched against the start of a segment. When IsVariable is true, Length is the
	/// total segment length including the prefix, so "01" with 16 allows 14 characters after it.
	/// When it is false, Length is not read and the segment takes everything up to the next
	/// separator or the end of the input.
	/// </summary>
	private class IdentifierRule
	{
		public string Prefix;
		public int Length;
		public bool IsVariable;
		public IdentifierRule(string code, int length, bool isVariable)
		{
			this.Prefix = code;
			this.Length = length;
			this.IsVariable = isVariable;
		}
	}
	#region construction & disposal

	/// <summary>
	/// Initializes a new <see cref="Gs1128Encoder"/>.
	/// </summary>
	/// <param name="barcode">The <see cref="ImageExporter"/> object associated with this encoder.</param>
	public Gs1128Encoder(ImageExporter barcode)
		: base(barcode)
	{
	}
	/// <summary>
	/// Requires a leading '(' and a ')' between any two '(' and returns null when that order
	/// breaks. Parentheses are dropped and an 'Ê' opens each identifier, so "(01)123(10)AB" gives
	/// "Ê01123Ê10AB". TryFormat calls it only on text containing a parenthesis, so source is never
	/// empty here.
	/// </summary>
	private string ParseParenthesized(String source)
	{
		if (source[0] != '(')
		    return null;

		StringBuilder dm = new StringBuilder();
		dm.Append('Ê');
		bool closed = false;
		for (int k = 1; k < source.Length; k++)
		{
			switch (source[k])
			{
			case '(':
				if (!closed)
				    return null;

				closed = false;
				dm.Append('Ê');
				break;
			case ')':
				if (closed)
				    return null;

				closed = true;
				break;
			default:
				dm.Append(source[k]);
				break;
			}
		}
		return dm.ToString();
	}

	/// <summary>
	/// Searched in insertion order and the first prefix match wins, so a prefix must be added
	/// before any shorter prefix it starts with.
	/// </summary>
	private static readonly List<IdentifierRule> Rules;

	static Gs1128Encoder()
	{
		Rules = new List<IdentifierRule>();

		Rules.Add(new IdentifierRule("8001", 18, true));
		Rules.Add(new IdentifierRule("8002", 0, false));
		Rules.Add(new IdentifierRule("8003", 0, false));
		Rules.Add(new IdentifierRule("8004", 0, false));
		Rules.Add(new IdentifierRule("8005", 10, true));
		Rules.Add(new IdentifierRule("8100", 10, true));
		Rules.Add(new IdentifierRule("8101", 14, true));
		Rules.Add(new IdentifierRule("8102", 6, true));
		Rules.Add(new IdentifierRule("240", 0, false));
		Rules.Add(new IdentifierRule("250", 0, false));
		AddSeries("310", 10, true);
		AddSeries("311", 10, true);
		AddSeries("312", 10, true);
		AddSeries("313", 10, true);
		AddSeries("314", 10, true);
		AddSeries("315", 10, true);
		AddSeries("316", 10, true);
		AddSeries("320", 10, true);
		AddSeries("321", 10, true);
		AddSeries("322", 10, true);
		AddSeries("323", 10, true);
		AddSeries("324", 10, true);
		AddSeries("325", 10, true);
		AddSeries("326", 10, true);
		AddSeries("327", 10, true);
		AddSeries("328", 10, true);
		AddSeries("329", 10, true);
		AddSeries("330", 10, true);
		AddSeries("331", 10, true);
		AddSeries("332", 10, true);
		AddSeries("333", 10, true);
		AddSeries("334", 10, true);
		AddSeries("335", 10, true);
		AddSeries("336", 10, true);
		AddSeries("340", 10, true);
		AddSeries("341", 10, true);
		AddSeries("342", 10, true);
		AddSeries("343", 10, true);
		AddSeries("344", 10, true);
		AddSeries("345", 10, true);
		AddSeries("346", 10, true);
		AddSeries("347", 10, true);
		AddSeries("348", 10, true);
		AddSeries("349", 10, true);
		AddSeries("350", 10, true);
		AddSeries("351", 10, true);
		AddSeries("352", 10, true);
		AddSeries("353", 10, true);
		AddSeries("354", 10, true);
		AddSeries("355", 10, true);
		AddSeries("356", 10, true);
		AddSeries("360", 10, true);
		AddSeries("361", 10, true);
		AddSeries("362", 10, true);
		AddSeries("363", 10, true);
		AddSeries("364", 10, true);
		AddSeries("365", 10, true);
		AddSeries("366", 10, true);
		AddSeries("367", 10, true);
		AddSeries("368", 10, true);
		AddSeries("369", 10, true);
		Rules.Add(new IdentifierRule("400", 0, false));
		Rules.Add(new IdentifierRule("410", 16, true));
		Rules.Add(new IdentifierRule("411", 16, true));
		Rules.Add(new IdentifierRule("412", 16, true));
		Rules.Add(new IdentifierRule("420", 0, false));
		Rules.Add(new IdentifierRule("421", 0, false));

		Rules.Add(new IdentifierRule("00", 20, true));
		Rules.Add(new IdentifierRule("01", 16, true));
		Rules.Add(new IdentifierRule("02", 16, true));
		Rules.Add(new IdentifierRule("03", 16, true));
		Rules.Add(new IdentifierRule("04", 18, true));
		Rules.Add(new IdentifierRule("11", 8, true));
		Rules.Add(new IdentifierRule("13", 8, true));
		Rules.Add(new IdentifierRule("15", 8, true));
		Rules.Add(new IdentifierRule("17", 8, true));
		Rules.Add(new IdentifierRule("20", 4, true));
		Rules.Add(new IdentifierRule("231", 4, true));
		Rules.Add(new IdentifierRule("232", 5, true));
		Rules.Add(new IdentifierRule("233", 6, true));
		Rules.Add(new IdentifierRule("234", 7, true));
		Rules.Add(new IdentifierRule("235", 8, true));
		Rules.Add(new IdentifierRule("236", 9, true));
		Rules.Add(new IdentifierRule("237", 10, true));
		Rules.Add(new IdentifierRule("238", 11, true));
		Rules.Add(new IdentifierRule("239", 12, true));

		Rules.Add(new IdentifierRule("10", 0, false));
		Rules.Add(new IdentifierRule("21", 8, true));
		Rules.Add(new IdentifierRule("22", 0, false));
		Rules.Add(new IdentifierRule("30", 0, false));
		Rules.Add(new IdentifierRule("37", 0, false));
		Rules.Add(new IdentifierRule("90", 0, false));
		Rules.Add(new IdentifierRule("91", 0, false));
		Rules.Add(new IdentifierRule("92", 0, false));
		Rules.Add(new IdentifierRule("93", 0, false));
		Rules.Add(new IdentifierRule("94", 0, false));
		Rules.Add(new IdentifierRule("95", 0, false));
		Rules.Add(new IdentifierRule("96", 0, false));
		Rules.Add(new IdentifierRule("97", 0, false));
		Rules.Add(new IdentifierRule("98", 0, false));
		Rules.Add(new IdentifierRule("99", 0, false));
	}

	/// <summary>
	/// Adds nine rules, the prefix followed by each digit 0 through 8, all with the same length and
	/// flag.
	/// </summary>
	private static void AddSeries(string prefix, int length, bool isVariable)
	{
		for (int k = 0; k < 9; k++)
		{
			string s = String.Format("{0}{1}", prefix, k);
			Rules.Add(new IdentifierRule(s, length, isVariable));
		}
	}

	private static IdentifierRule FindRule(string source)
	{
		foreach (IdentifierRule t in Rules)
		{
			if (source.StartsWith(t.Prefix))
			{
				return t;
			}
		}
		return null;
	}

	/// <summary>
	/// Segments that match no rule are copied without parentheses. A leading separator yields an
	/// empty first segment, which matches no rule and adds nothing. Any 'f' in the data also splits
	/// it. "Ê0112345678901234Ê10AB" gives "(01)12345678901234(10)AB".
	/// </summary>
	private string ParseSeparated(string source)
	{
		string[] codes = source.Split(new char[] { 'Ê', 'f' });
		StringBuilder sb = new StringBuilder();
		foreach (string code in codes)
		{
			IdentifierRule s = FindRule(code);
			if (s == null)
			{
				sb.Append(code);
			}
			else
			{
				// A fixed-length segment whose length differs from the rule length is rejected and
				// the method returns null.
				if (s.IsVariable && s.Length != code.Length)
				    return null;
				
				sb.Append(String.Format("({0}){1}", s.Prefix, code.Substring(s.Prefix.Length)));
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// Consumes the source from the front. A rule with IsVariable takes Length characters and the
	/// loop continues on the rest. A rule without it, a rule longer than what remains, or no
	/// matching rule takes everything left and ends the loop; in the no-rule case the text gets no
	/// parentheses. "0112345678901234" followed by "10AB" yields "(01)12345678901234(10)AB" and
	/// "Ê0112345678901234Ê10AB". An empty source leaves both outputs empty.
	/// </summary>
	private void SplitIdentifiers(string source, out string parenthesized, out string encoded)
	{
		StringBuilder sb = new StringBuilder();
		StringBuilder text = new StringBuilder();
		while (source.Length > 0)
		{
			IdentifierRule s = FindRule(source);
			if (s == null)
			{
				sb.Append(source);
				text.Append('Ê');
				text.Append(source);
				break;
			}
			else if (s.IsVariable)
			{
				if (s.Length > source.Length)
				{
					sb.Append(String.Format("({0}){1}", s.Prefix, source.Substring(s.Prefix.Length)));
					text.Append('Ê');
					text.Append(source);
					break;
				}
				sb.Append(String.Format("({0}){1}", s.Prefix, source.Substring(s.Prefix.Length, s.Length - s.Prefix.Length)));
				text.Append('Ê');
				text.Append(source.Substring(0, s.Length));
				source = source.Substring(s.Length);
			}
			else
			{
				sb.Append(String.Format("({0}){1}", s.Prefix, source.Substring(s.Prefix.Length)));
				text.Append('Ê');
				text.Append(source);
				break;
			}
		}
		parenthesized = sb.ToString();
		encoded = text.ToString();
	}
	/// <summary>
	/// Parentheses take precedence over separators when both appear. The first two paths fail when
	/// the derived form is null or empty, while the split path always succeeds.
	/// </summary>
	private bool TryFormat(string source, out string parenthesized, out string encoded)
	{
		if (source.IndexOfAny(new Char[] { '(', ')' }) != -1)
		{
			parenthesized = source;
			encoded = ParseParenthesized(source);
			return !string.IsNullOrEmpty(encoded);
		}
		else if (source.IndexOfAny(new Char[] { 'Ê', 'f' }) != -1)
		{
			encoded = source;
			parenthesized = ParseSeparated(source);
			return !string.IsNullOrEmpty(parenthesized);
		}
		SplitIdentifiers(source, out parenthesized, out encoded);
		return true;
	}
	
	/// <summary>
	/// Method that returns the <see cref="LayoutInfo"/> object where the barcode information is encapsulated.
	/// </summary>
	protected internal override BarcodeLayout CreateLayout()
	{
		// A new LayoutInfo is created on every call.
		return new LayoutInfo();
	}

	/// <summary>
	/// Returns the source text with its application identifiers
	/// indicated within the string with parentheses.
	/// </summary>
	protected override string GetParenthesizedText(string source)
	{
		string parenthesized, encoded;
		// Runs the whole parse; GetEncodedData repeats it for the other output.
		if (TryFormat(source, out parenthesized, out encoded))
		{
			return parenthesized;
		}
		return null;
	}
	
	protected override string GetEncodedData(string source)
	{
		string parenthesized, encoded;
		if (TryFormat(source, out parenthesized, out encoded))
		{
			return encoded;
		}
		return null;
	}
	#endregion

	#region object model

	/// <summary>
	/// Gets the barcode object associated with this encoder.
	/// </summary>
	public LayoutInfo LayoutInfo
	{
		// The cast throws InvalidCastException if base Data is not a LayoutInfo.
		get { return (LayoutInfo)base.Data; }
	}


	#endregion
}
