/*
 * A FormatMatcher that also treats the prolonged sound mark U+30FC (ー) as matched, with length 1,
 * before deferring to the base matching.
 */
using System;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("Microsoft.Design", "CA1812:AvoidUninstantiatedInternalClasses")]
class KanaTransformer : FormatMatcher
{
	public override Boolean MatchAt(String text, Int32 start, out Int32 length)
	{
		if (text[start] == '\u30fc')
		{
			length = 1;
			return Include;
		}
		return base.MatchAt(text, start, out length);
	}
}
