/*
 * Filters and converts characters typed into an InputTextEditor according to its CharCategories
 * flags. Key-down and key-up handlers record whether Control or Alt is held, and OnKeyPress skips
 * filtering then, when there are no restrictions, or for space, backspace and carriage return.
 * ApplyCharFilter optionally converts the character (case, kana type, big kana, width) and then
 * runs four independent checks, accepting it only if all pass; otherwise it marks the key handled.
 * FilterText runs the same filter over a string and keeps only the accepted characters.
 */
using System;
using System.Linq;

using System.Windows.Forms;

using C1.Win.Input;
using C1.Win.Input.Base.Editors;

internal class KeyPressFilter
{
	private readonly InputTextEditor _textbox;

	private bool _shiftState;

	public KeyPressFilter(InputTextEditor textbox)
	{
		_textbox = textbox;
	}

	internal void UpdateModifierState(KeyEventArgs e)
	{
		// The flag is true while Control or Alt is down; Shift does not set it.
		_shiftState = e.Control || e.Alt;
	}

	internal void ResetModifierState(KeyEventArgs e)
	{
		_shiftState = false;
	}

	internal void OnKeyPress(KeyPressEventArgs e)
	{
		if (this._textbox.CharCategories == CharCategories.NoRestrictions || _shiftState)
		{
			return;
		}

		// 空白、BackSpace(0x08) は処理対象外にする		// '\b'=0x08、'\r'=0x0d
		char input = e.KeyChar;
		// These three characters always pass through unfiltered here.
		if (input == ' ' || input == '\b' || input == '\r')
		{
			return;
		}

		ApplyCharFilter(e);
	}

	internal void ApplyCharFilter(KeyPressEventArgs e)
	{
		var classes = this._textbox.CharCategories;
		char ch = e.KeyChar;
		// Conversion happens only with AutoConvert; without it, characters are only validated.
		if (classes.HasFlag(CharCategories.AutoConvert))
		{
			if (CharHelper.IsAlphabet(ch))
			{
				// Case is forced only when exactly one case flag is set, e.g.
				// UpperCase|AutoConvert turns 'a' into 'A', which then passes the case check.
				if (classes.HasFlag(CharCategories.UpperCase) && !(classes.HasFlag(CharCategories.LowerCase)))
				{
					if (!CharHelper.IsUpper(ch))
					{
						ch = char.ToUpper(ch);
					}
				}

				if (classes.HasFlag(CharCategories.LowerCase) && !(classes.HasFlag(CharCategories.UpperCase)))
				{
					if (!CharHelper.IsLower(ch))
					{
						ch = char.ToLower(ch);
					}
				}
			}

			if (classes.HasFlag(CharCategories.Hiragana) && !(classes.HasFlag(CharCategories.Katakana)))
			{
				// ひらがなに変換できるか？（変換できる場合は、全角される）
				if (!CharHelper.IsHiragana(ch))
				{
					// The character is widened before the hiragana conversion.
					if(!CharHelper.IsFullWidth(ch))
					{
						ch = CharHelper.ToFullWidth(ch);
					}
					ch = CharHelper.ToHiragana(ch);
				}
			}
			else if (classes.HasFlag(CharCategories.Katakana) && !(classes.HasFlag(CharCategories.Hiragana)))
			{
				// カタカナに変換できるか？（変換できる場合は、全角される）
				if (!CharHelper.IsKatakana(ch))
				{
					ch = CharHelper.ToKatakana(ch);
				}
			}

			if (classes.HasFlag(CharCategories.BigKana))
			{
				if (!CharHelper.IsUpperKana(ch))
				{
					ch = CharHelper.ToUpperKana(ch);
				}
			}

			if (classes.HasFlag(CharCategories.SingleByte) && !(classes.HasFlag(CharCategories.DoubleByte)))
			{
				if (CharHelper.IsFullWidth(ch))
				{
					ch = CharHelper.ToHalfWidth(ch);
				}
			}

			if (classes.HasFlag(CharCategories.DoubleByte) && !(classes.HasFlag(CharCategories.SingleByte)))
			{
				if (!CharHelper.IsFullWidth(ch))
				{
					ch = CharHelper.ToFullWidth(ch);
				}
			}
		}

		// 半角・全角 の検証
		bool r1 = true;
		// Width check: with neither width flag any character passes; with both, either width
		// passes.
		if (classes.HasFlag(CharCategories.DoubleByte) || classes.HasFlag(CharCategories.SingleByte))
		{
			r1 = false;

			if (classes.HasFlag(CharCategories.SingleByte) && !CharHelper.IsFullWidth(ch))
			{
				// 半角なら入力可
				r1 = true;
			}

			if (classes.HasFlag(CharCategories.DoubleByte) && CharHelper.IsFullWidth(ch))
			{
				// 全角なら入力可
				r1 = true;
			}
		}

		// 英字大文字/小文字の検証
		bool r2 = true;
		// The case check applies only to alphabet characters; digits and symbols always pass it.
		if (CharHelper.IsAlphabet(ch))
		{
			if (classes.HasFlag(CharCategories.UpperCase) || classes.HasFlag(CharCategories.LowerCase))
			{
				r2 = false;

				if (classes.HasFlag(CharCategories.UpperCase) && CharHelper.IsUpper(ch))
				{
					// 大文字の場合のみ、入力可
					r2 = true;
				}

				if (classes.HasFlag(CharCategories.LowerCase) && CharHelper.IsLower(ch))
				{
					// 小文字の場合のみ、入力可
					r2 = true;
				}
			}
		}

		// 文字列/数字/記号の検証
		bool r3 = true;
		if (classes.HasFlag(CharCategories.Letter) || classes.HasFlag(CharCategories.Number) || classes.HasFlag(CharCategories.Symbol))
		{
			r3 = false;

			if (classes.HasFlag(CharCategories.Letter) && CharHelper.IsAlphabet(ch))
			{
				// 英字なら入力可
				r3 = true;
			}

			if (classes.HasFlag(CharCategories.Number) && CharHelper.IsDigit(ch))
			{
				// 数値なら入力可
				r3 = true;
			}

			if (classes.HasFlag(CharCategories.Symbol) && CharHelper.IsSymbol(ch))
			{
				// 記号なら入力可
				r3 = true;
			}
		}

		// カタカナ/ひらがなの検証
		bool r4 = true;
		if (classes.HasFlag(CharCategories.Katakana) || classes.HasFlag(CharCategories.Hiragana))
		{
			r4 = false;

			if (classes.HasFlag(CharCategories.Katakana) && CharHelper.IsKatakana(ch))
			{
				// カタカナなら入力可
				r4 = true;
			}

			if (classes.HasFlag(CharCategories.Hiragana) && CharHelper.IsHiragana(ch))
			{
				// ひらがななら入力可
				r4 = true;
			}
		}

		// 大文字カタカナ/ひらがなの検証
		if (r4)
		{
			// BigKana rejects small kana even when the kana-type check passed.
			if (classes.HasFlag(CharCategories.BigKana))
			{
				if (!CharHelper.IsBigKana(ch))
				{
					// 小文字のかな文字なら入力不可
					r4 = false;
				}
			}
		}

		// 条件
		if (r1 && r2 && r3 && r4)
		{
			// An accepted key is replaced by the converted character.
			e.KeyChar = ch;
		}
		else
		{
			// Handled = true suppresses the keystroke.
			e.Handled = true;
		}
	}

	internal string FilterText(string value)
	{
		if (value == null)
		{
			throw new ArgumentNullException();
		}

		// The buffer matches the input length because each character is either kept or dropped,
		// never expanded; i counts the kept ones.
		char[] sb = new char[value.Length];
		int i = 0;

		foreach (var ch in value)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(ch);

			// Unlike OnKeyPress, this calls the filter directly, so space, backspace and carriage
			// return are checked too.
			ApplyCharFilter(e);

			if (!e.Handled)
			{
				sb[i++] = e.KeyChar;
			}
		}

		return new string(sb.Take(i).ToArray());
	}
}
