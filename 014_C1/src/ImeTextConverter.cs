/*
 * Splits Japanese text into TextSegment lists that carry per-clause readings, using
 * MsimeDictionary conversions or an Ime's committed result. ReadComposition builds an
 * ImeComposition from the IME's result clauses, and ToSegments refines each clause through
 * LookupSegments into fixed segments. Throughout, a clause whose output equals its reading gets an
 * empty reading, so its DisplayText shows the text itself.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Collections.Generic;
using C1.Win.Input.GrapeCity.Editors;
using C1.Win.Input.GrapeCity.Framework.Input;

static class ImeTextConverter
{
	/// <summary>除外文字パターン解析制御文字。</summary>
	private static Char CancelCharFullWidth = 'Ｊ';
	/// <summary>除外文字パターン解析制御文字。</summary>
	private static Char CancelCharHalfWidth = 'Ｋ';
	/// <summary>半角スペース文字。</summary>
	public const Char HalfWidthSpace = ' ';
	/// <summary>全角スペース文字。</summary>
	public const Char FullWidthSpace = '　';
	/// <summary>
	/// 引数で指定した文字列を分解した文字列の配列を返します。
	/// </summary>
	/// <param name="s">指定した文字列</param>
	/// <returns>分解した文字列の配列</returns>
	public static TextSegmentList GetSegments(String s)
	{
		MsimeDictionary dictionary = new MsimeDictionary();
		ImeComposition composition;
		TextSegmentList segments;

		composition = dictionary.ReverseConvert(s);
		if (composition != null)
		{
			segments = new TextSegmentList();
			foreach(ImeClause i in composition.Clauses)
			{
				// A clause with empty Input makes the TextSegment constructor throw.
				segments.Add(new TextSegment(i.Input, i.Output == i.Reading ? String.Empty : i.Reading));
			}
			return segments;
		}
		// Null when the dictionary gives no reverse conversion.
		return null;
	}

	/// <summary>
	/// 引数で指定した文字列を分解した文字列の配列を返します。
	/// </summary>
	/// <param name="text">分解操作の対象文字列</param>
	/// <param name="reading">対象文字列の読み</param>
	/// <returns>分解した文字列の配列</returns>
	public static TextSegmentList LookupSegments(String text, String reading)
	{
		MsimeDictionary dictionary = new MsimeDictionary();
		IList<ImeComposition> conversions = dictionary.GetConversions(reading);
		IList<ImeComposition> readings;

		// An exact forward match wins: the result is one fixed segment spanning all of text with
		// the given reading, not split into clauses.
		if (conversions != null)
		{
			foreach(ImeComposition i in conversions)
			{
				if (i.Output == text)
				{
					return new TextSegmentList() { new TextSegment(text, reading, true) };
				}
			}
		}

		readings = dictionary.GetReverseConversions(text);
		if (readings != null && readings.Count > 0)
		{
			// Falls back to the first reverse conversion when none has exactly this reading; e.g.
			// with three candidates and no match, readings[0] is split into unfixed segments.
			ImeComposition selected = readings[0];
			TextSegmentList segments;
			foreach(ImeComposition i in readings)
			{
				if (i.Reading == reading)
				{
					selected = i;
					break;
				}
			}

			segments = new TextSegmentList();
			foreach(ImeClause j in selected.Clauses)
			{
				segments.Add(new TextSegment(j.Input, j.Output == j.Reading ? String.Empty : j.Reading));
			}
			return segments;
		}
		return null;
	}

	/// <summary>
	/// Like the reverse path of LookupSegments, but picks the first candidate whose reading begins
	/// reading, else the first candidate; reading must not be null.
	/// </summary>
	public static TextSegmentList GetSegmentsByPrefix(String text, String reading)
	{
		MsimeDictionary dictionary = new MsimeDictionary();
		IList<ImeComposition> readings = dictionary.GetReverseConversions(text);
		if (readings != null && readings.Count > 0)
		{
			ImeComposition selected = readings[0];
			TextSegmentList segments;
			foreach(ImeComposition i in readings)
			{
				if (reading.StartsWith(i.Reading))
				{
					selected = i;
					break;
				}
			}

			segments = new TextSegmentList();
			foreach(ImeClause j in selected.Clauses)
			{
				segments.Add(new TextSegment(j.Input, j.Output == j.Reading ? String.Empty : j.Reading));
			}
			return segments;
		}
		return null;
	}

	/// <summary>
	/// Same as GetSegmentsByPrefix, but matches candidate readings against the end of reading.
	/// </summary>
	public static TextSegmentList GetSegmentsBySuffix(String text, String reading)
	{
		MsimeDictionary dictionary = new MsimeDictionary();
		IList<ImeComposition> readings = dictionary.GetReverseConversions(text);
		if (readings != null && readings.Count > 0)
		{
			ImeComposition selected = readings[0];
			TextSegmentList segments;
			foreach(ImeComposition i in readings)
			{
				if (reading.EndsWith(i.Reading))
				{
					selected = i;
					break;
				}
			}

			segments = new TextSegmentList();
			foreach(ImeClause j in selected.Clauses)
			{
				segments.Add(new TextSegment(j.Input, j.Output == j.Reading ? String.Empty : j.Reading));
			}
			return segments;
		}
		return null;
	}

	/// <summary>
	/// 未確定文字列からアプリケーションが使用する文字列を作成して返します。
	/// </summary>
	/// <param name="ime">文字列取得操作対象のIMEのIF</param>
	/// <returns>文字列</returns>
	public static ImeComposition ReadComposition(Ime ime)
	{
		// Only an enabled, active IME with Japanese culture (LCID 1041) is read; otherwise null is
		// returned.
		if (ime != null && ime.Enable && ime.IsActive && ime.Language.Culture.LCID == 1041)
		{
			// 日本語 ※ 日本語以外はプロパティが NotSupported で帰る可能性が高い。
			Int32 pieceCount = ime.CompositionWindow.ResultClauses.Length;
			Int32 pieceCount2 = ime.CompositionWindow.ResultReadingClauses.Length;
			// Output and reading clauses are paired by index, so the counts must match and be
			// non-zero: 2 and 2 yields two clauses, while 2 and 3 yields null.
			if (pieceCount > 0 && pieceCount == pieceCount2)
			{
				// 変換は取得できている
				String s1 = ime.CompositionWindow.ResultString;
				String s2 = ime.CompositionWindow.ResultReadingString;
				ImeComposition conversion = new ImeComposition();
				conversion.Input = s1;
				conversion.Output = s1;
				conversion.Reading = s2;
				for(Int32 k = 0; k < pieceCount; k++)
				{
					Ime.ImeCompositionClause clause1 = ime.CompositionWindow.ResultClauses[k];
					String outputString = s1.Substring(clause1.Start, clause1.Length);

					Ime.ImeCompositionClause clause2 = ime.CompositionWindow.ResultReadingClauses[k];
					String readingString = s2.Substring(clause2.Start, clause2.Length);
					// Stored readings are converted to hiragana.
					readingString = ConvertKana(readingString, KanaMode.Hiragana);

					ImeClause part = new ImeClause();
					part.Input = outputString;
					part.Output = outputString;
					part.Reading = readingString;
					conversion.Clauses.Add(part);
				}
				return conversion;
			}
		}
		return null;
	}

	public static TextSegmentList ToSegments(ImeComposition conversion)
	{
		TextSegmentList segments = new TextSegmentList();
		// conversion must not be null. Every resulting segment is fixed, including those
		// LookupSegments returned unfixed.
		foreach(ImeClause i in conversion.Clauses)
		{
			TextSegmentList cs = LookupSegments(i.Output, i.Reading);
			if (cs != null)
			{
				foreach(TextSegment j in cs)
				{
					segments.Add(new TextSegment(j.Text, j.Reading, true));
				}
				continue;
			}
			// When LookupSegments gives nothing, the clause is kept whole.
			segments.Add(new TextSegment(i.Input, i.Output == i.Reading ? String.Empty : i.Reading, true));
		}
		return segments;
	}

	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
	public static String ConvertKana(String text, KanaMode kanaMode)
	{
		if (String.IsNullOrEmpty(text))
			return text;
		KanaTransformer format = new KanaTransformer();
		// Any KanaMode other than these three leaves the transformer's default format.
		if (kanaMode == KanaMode.Katakana)
			format.Format = "^KH" + ImeTextConverter.CancelCharFullWidth;
		else if (kanaMode == KanaMode.Hiragana)
			format.Format = "^KH" + ImeTextConverter.CancelCharHalfWidth;
		else if (kanaMode == KanaMode.Disable)
			format.Format = "^" + ImeTextConverter.CancelCharFullWidth + ImeTextConverter.CancelCharHalfWidth;

		StringBuilder sb = new StringBuilder();
		for(Int32 i = 0; i < text.Length; i++)
		{
			// Spaces bypass the transformer: Disable makes them half-width, Katakana and Hiragana
			// make them full-width, and other modes keep them as they are.
			if (IsSpace(text[i]))
			{
				if (kanaMode == KanaMode.Disable)
				{
					sb.Append(ImeTextConverter.HalfWidthSpace);
					continue;
				}
				else if (kanaMode == KanaMode.Katakana || kanaMode == KanaMode.Hiragana)
				{
					sb.Append(ImeTextConverter.FullWidthSpace);
					continue;
				}
				sb.Append(text[i]);
				continue;
			}
			Int32 length;
			// GetText takes i by reference and returns converted text; a null or empty result
			// appends nothing.
			String t12 = format.GetText(text, ref i, out length);
			if (!String.IsNullOrEmpty(t12))
				sb.Append(t12);
			// Undoes the loop's i++ so the next pass starts at the index GetText left in i.
			i--;
		}
		return sb.ToString();
	}

	/// <summary>
	/// 指定した文字が半角スペースか全角スペースかを判定します。
	/// </summary>
	/// <param name="c">判定対象の文字</param>
	public static Boolean IsSpace(Char c)
	{
		return c == ImeTextConverter.HalfWidthSpace || c == ImeTextConverter.FullWidthSpace;
	}
}
