/*
 * Decides, one character at a time, whether input passes a format built from key letters such as
 * 'A', 'ａ', 'K', '９' or 'Ｔ', where full-width and half-width letters usually select the full-width
 * and half-width form of a category. ApplyFormat, run from the Format setter, turns the format
 * into CharType bits in _allowTypes and into Include, which a leading '^' turns off. Matches then
 * reads those bits: tab, CR and LF follow Include, an exact All mask matches everything,
 * surrogates need the Surrogate bit, and other characters are split by CharHelper.IsFullWidth into
 * a full-width or a half-width chain of category tests done by the private helpers.
 */
using System;
using System.Globalization;
using C1.Framework;
using C1.Win.Input.GrapeCity.Resources;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 文字列の半角/全角を判定し、入力を抑制
	/// </summary>
	[Serializable]
	internal class TextFilter : CharacterFilter
	{
		/// <summary>
		/// Last format accepted by the setter; it starts empty, which matches the All mask that
		/// _allowTypes starts with.
		/// </summary>
		private string _format = string.Empty;

		#region ** transparent enumerator
		[Serializable]
		[Flags]
		private enum CharType : ulong
		{
			UpperAlphabet = 0x04,
			DBCS_UpperAlphabet = 0x80000006,
			SBCS_UpperAlphabet = 0x40000005,
			LowerAlphabet = 0x20,
			DBCS_LowerAlphabet = 0x80000030,
			SBCS_LowerAlphabet = 0x40000028,
			Number = 0x100,
			DBCS_Number = 0x80000180,
			SBCS_Number = 0x40000140,
			Binary = 0x800,
			DBCS_Binary = 0x80000C00,
			SBCS_Binary = 0x40000A00,
			Hexadecimal = 0x4000,
			DBCS_Hexadecimal = 0x80006000,
			SBCS_Hexadecimal = 0x40005000,
			Symbol = 0x20000,
			DBCS_Symbol = 0x80030000,
			SBCS_Symbol = 0x40028000,
			NumberSymbol = 0x100000,
			DBCS_NumberSymbol = 0x80180000,
			SBCS_NumberSymbol = 0x40140000,
			Katakana = 0x800000,
			DBCS_Katakana = 0x80C00000,
			SBCS_Katakana = 0x40A00000,
			DBCS_Hiragana = 0x81000000,
			Upper_SBCS_Katakana = 0x48000000,
			Upper_DBCS_Katakana = 0x90000000,
			Upper_DBCS_Hiragana = 0xA0000000,

			/// <summary>
			/// All is DBCS_All | SBCS_All, so it holds both 'Ｚ' and 'H'; Matches returns true at
			/// once only when the mask equals it exactly.
			/// </summary>
			All = 0xC6000000,
			DBCS_All = 0x84000000,
			SBCS_All = 0x42000000,

			DBCS = 0x80000000,
			SBCS = 0x40000000,
			Surrogate = 0x100000000,
			Emoji = 0x100000000, //Alias for Surrogate
			IVS = 0x100000000, //Alias for Surrogate
		}
		/// <summary>
		/// Current allowed-type mask; starting as All means a new filter matches every character.
		/// </summary>
		private CharType _allowTypes = CharType.All;
		#endregion

		/// <summary>
		/// 編集可否フォーマットのカスタマイズ
		/// </summary>
		public string Format
		{
			get { return _format; }
			set
			{
				// ApplyFormat runs before _format is stored, so a format it rejects with
				// ArgumentException leaves Format at its old value.
				if (Format != value)
				{
					ApplyFormat(value);
					_format = value;
				}
			}
		}

		/// <summary>
		/// 全角文字を許可するかどうか
		/// </summary>
		public bool AllowDBCS
		{
			// True when the mask has any DBCS_All bit and Include is true, or has none and Include
			// is false; with format "^" (All, Include false) this gives false.
			get { return ((_allowTypes & CharType.DBCS_All) != 0 == Include); }
		}

		/// <summary>
		/// 半角文字を許可するかどうか
		/// </summary>
		public bool AllowSBCS
		{
			// Same test against SBCS_All; since those bits include SBCS, a format such as "A"
			// gives true while Include is true.
			get { return ((_allowTypes & CharType.SBCS_All) != 0 == Include); }
		}

		/// <summary>
		/// セッター
		/// </summary>
		protected virtual void ApplyFormat(string format)
		{
			// Include is reset first so that only a '^' at the start of this format, not one from
			// an earlier format, turns it off.
			Include = true;

			// The old mask is kept so the default branch can put it back when an unknown character
			// is met.
			CharType allowType = _allowTypes;
			_allowTypes = 0;
			if (format == null || format.Length == 0)
			{
				_allowTypes = CharType.All;
			}
			else if (format == "^")
			{
				Include = false;
				_allowTypes = CharType.All;
			}
			else
			{
				// Each recognised letter ORs in its flag, so flags accumulate and repeats change
				// nothing; for example "A9" gives SBCS_UpperAlphabet | SBCS_Number.
				for (int i = 0; i < format.Length; i++)
				{
					switch (format[i])
					{
						case '^':
							// '^' is accepted only at index 0: "^A" sets Include false with only
							// SBCS_UpperAlphabet, while "A^" throws.
							if (i == 0)
							{
								Include = false;
							}
							else
							{
								throw new ArgumentException(SR<Strings>.GetString(CultureInfo.CurrentUICulture, "Exception.TextFilter.Format.Invalid"));
							}
							break;

						case 'Ａ':
							_allowTypes |= CharType.DBCS_UpperAlphabet;
							break;
						case 'A':
							_allowTypes |= CharType.SBCS_UpperAlphabet;
							break;

						case 'ａ':
							_allowTypes |= CharType.DBCS_LowerAlphabet;
							break;
						case 'a':
							_allowTypes |= CharType.SBCS_LowerAlphabet;
							break;

						case 'Ｋ':
							_allowTypes |= CharType.DBCS_Katakana;
							break;
						case 'K':
							_allowTypes |= CharType.SBCS_Katakana;
							break;

						case '９':
							_allowTypes |= CharType.DBCS_Number;
							break;
						case '9':
							_allowTypes |= CharType.SBCS_Number;
							break;

						case '＃':
							_allowTypes |= CharType.DBCS_NumberSymbol;
							break;
						case '#':
							_allowTypes |= CharType.SBCS_NumberSymbol;
							break;

						case '＠':
							_allowTypes |= CharType.DBCS_Symbol;
							break;
						case '@':
							_allowTypes |= CharType.SBCS_Symbol;
							break;

						case 'Ｂ':
							_allowTypes |= CharType.DBCS_Binary;
							break;
						case 'B':
							_allowTypes |= CharType.SBCS_Binary;
							break;

						case 'Ｘ':
							_allowTypes |= CharType.DBCS_Hexadecimal;
							break;
						case 'X':
							_allowTypes |= CharType.SBCS_Hexadecimal;
							break;

						case 'Ｊ':
							_allowTypes |= CharType.DBCS_Hiragana;
							break;

						case 'Ｚ':
							_allowTypes |= CharType.DBCS_All;
							break;
						case 'H':
							_allowTypes |= CharType.SBCS_All;
							break;

						case 'N':
							_allowTypes |= CharType.Upper_SBCS_Katakana;
							break;
						case 'Ｎ':
							_allowTypes |= CharType.Upper_DBCS_Katakana;
							break;

						case 'Ｇ':
							_allowTypes |= CharType.Upper_DBCS_Hiragana;
							break;

						case 'Ｔ':
							_allowTypes |= CharType.Surrogate;
							break;

						// Any character outside this table puts the old mask back and throws, so
						// an unknown letter does not leave a partly built mask behind.
						default:
							_allowTypes = allowType;
							throw new ArgumentException(SR<Strings>.GetString(CultureInfo.CurrentUICulture, "Exception.TextFilter.Format.Invalid"));
					}
				}
			}
		}

		/// <summary>
		/// このクラスで実装されるフィルタ処理
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="nIndex"></param>
		/// <param name="nCharSize"></param>
		/// <returns></returns>
		public override bool Matches(string sText, int nIndex, out int nCharSize)
		{
			// Each call consumes one UTF-16 unit; nCharSize is 1 on every path, including for a
			// surrogate half.
			Char c = sText[nIndex];
			nCharSize = 1;

			//改行とタブは Include の値に従う
			switch ((int)c)
			{
				case 9: //タブ
				case 13:  //キャリッジリターン
				case 10:    //改行
					return Include;
			}
			bool ret = false;

			// The exact-All check comes before any other test, so format "^" still matches every
			// character other than tab, CR and LF.
			if (_allowTypes == CharType.All)
			{
				return true;
			}

			// char.IsSurrogate sees only this one unit, so each half of a pair is matched on its
			// own while the 'Ｔ' bit is set.
			if (char.IsSurrogate(c) && (_allowTypes & CharType.Surrogate) == CharType.Surrogate)
			{
				return true;
			}

			// Full-width characters are checked only against DBCS flags and the rest only against
			// SBCS flags; without the DBCS or SBCS bit in the mask that whole side fails at once.
			if (CharHelper.IsFullWidth(c))
			{
				if ((_allowTypes & CharType.DBCS) != CharType.DBCS)
				{
					return false;
				}

				// The chain stops at the first flag whose test passes; a flag whose test fails
				// falls through to the next one instead of returning.
				if ((_allowTypes & CharType.DBCS_All) == CharType.DBCS_All)
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.DBCS_LowerAlphabet) == CharType.DBCS_LowerAlphabet && IsLowerSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.DBCS_UpperAlphabet) == CharType.DBCS_UpperAlphabet && IsUpperSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.DBCS_Number) == CharType.DBCS_Number && IsDigitSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.DBCS_Binary) == CharType.DBCS_Binary && IsBinarySBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.DBCS_Hexadecimal) == CharType.DBCS_Hexadecimal && IsHexSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.DBCS_Symbol) == CharType.DBCS_Symbol && IsSymbolSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.DBCS_NumberSymbol) == CharType.DBCS_NumberSymbol && IsNumberSymbolSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.DBCS_Katakana) == CharType.DBCS_Katakana && IsKatakanaSBCS(c))
				{
					// With Include true a katakana match is enough; with Include false, a
					// character that IsHiraganaDBCS also accepts matches only when DBCS_Hiragana
					// is set as well.
					if (Include)
					{
						ret = true;
					}
					else if (!IsHiraganaDBCS(c))
					{
						ret = true;
					}
					else
					{
						ret = (_allowTypes & CharType.DBCS_Hiragana) == CharType.DBCS_Hiragana;
					}
				}
				else if ((_allowTypes & CharType.DBCS_Hiragana) == CharType.DBCS_Hiragana && IsHiraganaDBCS(c))
				{
					// Mirror of the katakana case: with Include false, a character that also
					// passes IsKatakanaSBCS is matched here only if DBCS_Katakana is set.
					if (Include)
					{
						ret = true;
					}
					else if (!IsKatakanaSBCS(c))
					{
						ret = true;
					}
					else
					{
						ret = (_allowTypes & CharType.DBCS_Katakana) == CharType.DBCS_Katakana;
					}
				}
				else if ((_allowTypes & CharType.Upper_DBCS_Katakana) == CharType.Upper_DBCS_Katakana && IsKatakanaSBCS(c) && IsUpperDBCSKana(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.Upper_DBCS_Hiragana) == CharType.Upper_DBCS_Hiragana && IsHiraganaDBCS(c) && IsUpperDBCSKana(c))
				{
					ret = true;
				}
			}
			else
			{
				if ((_allowTypes & CharType.SBCS) != CharType.SBCS)
				{
					return false;
				}

				// Half-width chain: same order and stop-at-first-pass rule as the full-width one,
				// with SBCS_ flags and no hiragana cases.
				if ((_allowTypes & CharType.SBCS_All) == CharType.SBCS_All)
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.SBCS_LowerAlphabet) == CharType.SBCS_LowerAlphabet && IsLowerSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.SBCS_UpperAlphabet) == CharType.SBCS_UpperAlphabet && IsUpperSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.SBCS_Number) == CharType.SBCS_Number && IsDigitSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.SBCS_Binary) == CharType.SBCS_Binary && IsBinarySBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.SBCS_Hexadecimal) == CharType.SBCS_Hexadecimal && IsHexSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.SBCS_Symbol) == CharType.SBCS_Symbol && IsSymbolSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.SBCS_NumberSymbol) == CharType.SBCS_NumberSymbol && IsNumberSymbolSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.SBCS_Katakana) == CharType.SBCS_Katakana && IsKatakanaSBCS(c))
				{
					ret = true;
				}
				else if ((_allowTypes & CharType.Upper_SBCS_Katakana) == CharType.Upper_SBCS_Katakana && IsKatakanaSBCS(c) && IsUpperDBCSKana(c))
				{
					ret = true;
				}
			}

			return ret;
		}

		#region methods for filtering
		/// <summary>
		/// 大文字
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsUpperSBCS(Char c)
		{
			return CharHelper.IsUpper(c);
		}

		/// <summary>
		/// 小文字
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsLowerSBCS(Char c)
		{
			return CharHelper.IsLower(c);
		}

		/// <summary>
		/// 数字
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsDigitSBCS(Char c)
		{
			return CharHelper.IsDigit(c);
		}

		/// <summary>
		/// 二進数
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsBinarySBCS(Char c)
		{
			// Full-width input goes through CharHelper.ToHalfWidth first, so it is compared with
			// the half-width '0' and '1'.
			c = (CharHelper.IsFullWidth(c)) ? CharHelper.ToHalfWidth(c) : c;

			return (c == '0' || c == '1');
		}

		/// <summary>
		/// 16進数
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsHexSBCS(Char c)
		{
			// Same half-width step, then letters A to F in either case or any character
			// CharHelper.IsDigit accepts.
			c = (CharHelper.IsFullWidth(c)) ? CharHelper.ToHalfWidth(c) : c;

			return (c == 'A' || c == 'B' || c == 'C' || c == 'D' || c == 'E' || c == 'F' ||
					c == 'a' || c == 'b' || c == 'c' || c == 'd' || c == 'e' || c == 'f' ||
					CharHelper.IsDigit(c));
		}

		/// <summary>
		/// その他の記号
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsSymbolSBCS(Char c)
		{
			// No width step here: Char.IsSymbol and Char.IsPunctuation take the character as
			// given, full-width or not.
			return (Char.IsSymbol(c) || Char.IsPunctuation(c));
		}

		/// <summary>
		/// 数字の羅列に必要な記号
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsNumberSymbolSBCS(Char c)
		{
			// After the half-width step, digits plus + - $ % \ , . pass; a full-width character
			// whose half-width form is '%' passes too.
			c = (CharHelper.IsFullWidth(c)) ? CharHelper.ToHalfWidth(c) : c;

			return (CharHelper.IsDigit(c) || c == '+' || c == '-' || c== '$' || c== '%' || c== '\\' || c == ',' || c == '.');
		}

		/// <summary>
		/// カタカナ
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsKatakanaSBCS(Char c)
		{
			return CharHelper.IsKatakana(c);
		}
		#endregion

		#region methods for filtering FullWidth
		/// <summary>
		/// ひらがな
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsHiraganaDBCS(Char c)
		{
			return CharHelper.IsHiragana(c);
		}

		/// <summary>
		/// 大文字カタカナ
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsUpperDBCSKana(Char c)
		{
			return CharHelper.IsUpperKana(c);
		}
		#endregion
	}
}
