/*
 * Wraps a kana character and enumerates its script, width and size variants for character-filter
 * conversion. The constructors reject a first character that is neither hiragana nor katakana.
 * SetChars keeps a second character only when a half-width katakana pair combines into one
 * full-width character. ConvertedChar reduces any variant to one large hiragana. The enumerator
 * builds every variant up front and walks them with a cursor.
 */
using System;
using System.Collections;
using C1.Framework;
using C1.Win.Input;
using C1.Win.Input.GrapeCity.Resources;

internal class KanaConvertedCharSet : CharSetBase
{
	char[] chars;

	public KanaConvertedCharSet(char first)
		: base()
	{
		if (!(CharHelper.IsHiragana(first) || CharHelper.IsKatakana(first)))
			throw new ArgumentException(SR<Strings>.GetString("KanaConvertedCharSetEnumerator.KanaConvertedCharSet"));
		SetChars(new char[] { first });
	}

	public KanaConvertedCharSet(char first, char second)
		: base()
	{
		if (!(CharHelper.IsHiragana(first) || CharHelper.IsKatakana(first)))
			throw new ArgumentException(SR<Strings>.GetString("KanaConvertedCharSetEnumerator.KanaConvertedCharSet"));
		SetChars(new char[] { first, second });
	}

	private void SetChars(char[] source)
	{
		Boolean converted = false;
		// The return value of ToFullWidth is discarded; only its converted flag decides whether
		// both source characters are kept. Otherwise the second character is dropped.
		if (source.Length == 2 && CharHelper.IsKatakana(source[0]) && !CharHelper.IsFullWidth(source[0]))
			CharHelper.ToFullWidth(out converted, source);

		if (converted)
			chars = source;
		else
			chars = new char[] { source[0] };
	}

	public override char[] Chars
	{
		get
		{
			// A copy is returned so callers cannot change the stored characters.
			return (char[])chars.Clone();
		}
	}

	public override char ConvertedChar
	{
		get
		{
			Char cs;
			// Half-width input is first widened using both stored characters, then mapped to
			// hiragana, and small kana are raised, so every variant of one kana gives the same
			// result.
			if (!CharHelper.IsFullWidth(chars[0]))
			{
				Boolean size;
				cs = CharHelper.ToFullWidth(out size, chars);
				cs = CharHelper.ToHiragana(cs);
			}
			else
				cs = CharHelper.ToHiragana(chars[0]);
			if (CharHelper.IsLowerKana(cs))
				return CharHelper.ToUpperKana(cs);
			else
				return cs;
		}
	}

	public override CharSetEnumerator GetEnumerator()
	{
		return new KanaVariantEnumerator(this);
	}

	private class KanaVariantEnumerator : CharSetEnumerator
	{
		private char[][] variants;
		private Int32 position;

		/// <summary>
		/// Adds the character, then its small or large counterpart when one exists.
		/// </summary>
		private void AddHiraganaVariants(char ch, ArrayList list)
		{
			list.Add(new char[] { ch });
			if (CharHelper.IsLowerKana(ch))
				list.Add(new char[] { CharHelper.ToUpperKana(ch) });
			else if (CharHelper.HasLowerKana(ch))
				list.Add(new char[] { CharHelper.ToLowerKana(ch) });
		}

		private void AddKatakanaVariants(char ch, ArrayList list)
		{
			list.Add(new char[] { ch });
			if (CharHelper.IsLowerKana(ch))
				list.Add(new char[] { CharHelper.ToUpperKana(ch) });
			else if (CharHelper.HasLowerKana(ch))
				list.Add(new char[] { CharHelper.ToLowerKana(ch) });
		}

		private void AddHalfWidthVariants(char[] source, ArrayList list)
		{
			// The first clone protects the caller's array, which may be owner.chars; the second
			// keeps the list's first entry from changing when source[0] is modified.
			source = (char[])source.Clone();
			list.Add(source.Clone());
			if (CharHelper.IsLowerKana(source[0]))
			{
				source[0] = CharHelper.ToUpperKana(source[0]);
				list.Add(source);
			}
			else if (CharHelper.HasLowerKana(source[0]))
			{
				source[0] = CharHelper.ToLowerKana(source[0]);
				list.Add(source);
			}
		}

		public KanaVariantEnumerator(KanaConvertedCharSet owner)
		{
			if (owner == null)
				throw new ArgumentNullException("owner");
			ArrayList list = new ArrayList();
			// Variants are listed in order: hiragana input gives hiragana, katakana, half-width;
			// half-width gives half-width, katakana, hiragana; full katakana gives katakana,
			// half-width, hiragana. CharacterFilter.Convert returns the first passing variant, so
			// this order sets the preference.
			if (CharHelper.IsHiragana(owner.chars[0]))
			{
				Char cs = owner.chars[0];
				AddHiraganaVariants(cs, list);
				cs = CharHelper.ToKatakana(cs);
				AddKatakanaVariants(cs, list);
				AddHalfWidthVariants(CharHelper.ToHalfWidthEx(cs), list);
			}
			else
			{
				if (!CharHelper.IsFullWidth(owner.chars[0]))
				{
					AddHalfWidthVariants(owner.chars, list);
					Boolean cs;
					Char da = CharHelper.ToFullWidth(out cs, owner.chars);
					AddKatakanaVariants(da, list);

					// For this one half-width pair, the hiragana variant is added as a fixed
					// two-character array instead of going through ToHiragana.
					if (owner.chars.Length == 2 && owner.chars[0] == '\uFF73' && owner.chars[1] == '\uFF9E')
						list.Add(new char[] { 'う', '゛' });
					else
					{
						da = CharHelper.ToHiragana(da);
						AddHiraganaVariants(da, list);
					}
				}
				else
				{
					Char cs = owner.chars[0];
					AddKatakanaVariants(cs, list);
					AddHalfWidthVariants(CharHelper.ToHalfWidthEx(cs), list);
					cs = CharHelper.ToHiragana(cs);
					AddHiraganaVariants(cs, list);
				}
			}
			variants = (char[][])list.ToArray(typeof(char[]));
			// Starting at -1 makes the first MoveNextChars land on entry 0; CurrentChars is null
			// before that and after the end.
			this.position = -1;
		}

		public char[] CurrentChars
		{
			get
			{
				if (position >= 0 && position < variants.Length)
					return variants[position];
				else
					return null;
			}
		}

		public void ResetCursor()
		{
			position = -1;
		}

		public Boolean MoveNextChars()
		{
			position++;
			return (position < variants.Length);
		}
	}
}
