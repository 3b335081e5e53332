/*
 * Limits TextFilterBase to text elements that are one char long. Surrogate pairs and combined
 * sequences fail Matches with size set to their length, and TransformElement sets oflag so no
 * conversion is tried for them.
 */
using System;
using System.Text;
using System.Globalization;
using C1.Framework;
using C1.Win.Input.GrapeCity.Resources;

internal class TextElementFilter : TextFilterBase
{
	public override bool Matches(String s, int index, out int size)
	{
		size = StringInfo.GetNextTextElement(s, index).Length;
		if (size != 1)
			return false;
		return base.Matches(s, index, out size);
	}

	public override string TransformElement(string s, int index, ref int part, out bool oflag)
	{
		part = StringInfo.GetNextTextElement(s, index).Length;
		if (part != 1)
		{
			oflag = true;
			return string.Empty;
		}
		else
		{
			return base.TransformElement(s, index, ref part, out oflag);
		}
	}

	// 書式文字列での「Ｔ」「Ｖ」の使用を禁止する。
	protected override void ValidateFormat(string value)
	{
		if (value != null)
		{
			// Format strings containing 'Ｔ' or 'Ｖ' are refused before the base validation runs.
			if (value.IndexOf('Ｔ') != -1 || value.IndexOf('Ｖ') != -1)
				throw new System.ArgumentException(SR<Strings>.GetString("Exception.TextFilter.Format.Invalid"));
		}
		base.ValidateFormat(value);
	}
}
